using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using DashboardClient.UserObjects;
using DashboardClient.DashboardClientService;
using DashboardClient.Pages;
using CommonControlLib;
using PropertiesHelper.Resources.Messages;

namespace DashboardClient.Controls
{
  public partial class CompanyTreePanel : UserControl
  {
    /// <summary>
    /// Bounds are for resizing the panel width; a width outside 150..430 is meant to be clamped to
    /// these.
    /// </summary>
    private const int MIN_WIDTH = 150;
    private const int MAX_WIDTH = 430;

    public static int CONPANY_TREE_TAB_INDEX = 0;
    public static int TEMPLATES_TAB_INDEX = 2;

    public event EventHandler<SelectionChangedEventArgs> TabSelectionChanged;

    public bool EditEnable = false;

    private Action<bool> _saveChangesAction = null;

    public CompanyTreePanel()
    {
      InitializeComponent();

      // The tree's items source is set only once the company has loaded, so the tree stays empty
      // until the callback runs.
      CompanyController.Instance.LoadCompany(() => {
        _companyTree._tree.ItemsSource = CompanyController.Instance.Company;
      });
      TemplateController.Instance.LoadTemplates(null);
    }

    /// <summary>
    /// Select node in company tree
    /// </summary>
    /// <param name="element">Object to find in the tree</param>
    /// <param name="collapseTree">True - collapse all other trees nodes</param>
    public void OpenTreeToItem(SearchControl.SearchInfo element, bool collapseTree)
    {
      _TabControl.SelectedIndex = CONPANY_TREE_TAB_INDEX;
      _companyTree.OpenTreeToItem(element, collapseTree);
    }

    public void SetTabsVisiblity()
    {
      _treeTab.Visibility = Visibility.Visible;
      _searchTab.Visibility = Visibility.Visible;
      _templatesTab.Visibility = Visibility.Visible;

      // With no current page, or one that reports no edit mode, the templates tab is hidden, and a
      // selection on it is first moved back to the company tree.
      if (BasePage.CurrentPage == null || !BasePage.CurrentPage.CheckEdit())
      {
        if (_TabControl.SelectedItem == _templatesTab)
          _TabControl.SelectedIndex = CONPANY_TREE_TAB_INDEX;

        _templatesTab.Visibility = Visibility.Collapsed;
      }

      //not allowed to visit template tab if not selected dashboardconfigurator page (or any other page except settingspage) - opened from administration edit tab
      if (BasePage.CurrentPage is EditSettingsPage && !((BasePage.CurrentPage as EditSettingsPage).SelectedPage is DashboardConfiguratorPage)) 
      {
        if (_TabControl.SelectedItem == _templatesTab)
          _TabControl.SelectedIndex = CONPANY_TREE_TAB_INDEX;
      }
    }

    /// <summary>
    /// Asks to save or discard edits only when leaving a tab on an edit settings page; other
    /// changes are passed on at once.
    /// </summary>
    private void _TabControl_SelectionChanged(object sender, SelectionChangedEventArgs e)
    {
      //for first binding (without user clicking)
      if (e.RemovedItems.Count == 0)
      {
        if (TabSelectionChanged != null)
          TabSelectionChanged(this, e);

        return;
      }

      //check this change only for edit pages
      if (!(BasePage.CurrentPage is EditSettingsPage))
      {
        if (TabSelectionChanged != null)
          TabSelectionChanged(this, e);

        return;
      }

      var itemFrom = e.RemovedItems[0] as TabItem;
      var itemTo = e.AddedItems[0] as TabItem;

      //no edit for company tree changed to search
      if (itemFrom == _treeTab && itemTo == _searchTab)
        return;

      //no edit for cahnges inside serch & tree tabs
      if (itemFrom == _searchTab)
        itemFrom = _treeTab;
      if (itemFrom == itemTo)
        return;

      // The tab's content is expected to be a Border whose child may implement ISaveChanges; a
      // null child skips the prompt.
      CheckSaveChanges((itemFrom.Content as Border).Child as ISaveChanges, (navigate) =>
      {
        if (navigate)
        {
          if (TabSelectionChanged != null)
            TabSelectionChanged(this, e);
        }
        else
        {
          // When the user cancels, the previous tab is selected again, which raises this handler
          // once more with the tabs swapped.
          _TabControl.SelectedItem = itemFrom;
        }
      });      
    }

    /// <summary>
    /// Runs the action with true at once if nothing needs saving; otherwise the action waits until
    /// the prompt closes.
    /// </summary>
    public void CheckSaveChanges(ISaveChanges page, Action<bool> action)
    {
      if (page != null && page.IsNeedSave)
      {
        // Only one pending action is kept; a second prompt before the first closes replaces it.
        _saveChangesAction = action;

        MessageBoxWindow msg = new MessageBoxWindow(
           string.Format(MessageResources.General_SaveChanges, MessageBoxIconType.Question));
        msg.Tag = page;
        msg.Closed += new EventHandler(SaveChangesWindow_Closed);
        msg.Show();
      }
      else
      {
        if (action != null) action(true);
      }
    }

    private void SaveChangesWindow_Closed(object sender, EventArgs e)
    {
      // Any result other than Yes or No (such as cancel) leaves this false, so the caller stays
      // where it is.
      bool result = false;
            
      MessageBoxResult res = (sender as MessageBoxWindow).MessageBoxWindowResult;
      if (res == MessageBoxResult.Yes)
      {
        // Saves or restores the tab's page, stored in the window's Tag.
        var page = (sender as MessageBoxWindow).Tag as ISaveChanges;

        page.Save();
        result = true;
      }
      else if (res == MessageBoxResult.No)
      {
        var page = (sender as MessageBoxWindow).Tag as ISaveChanges;

        page.Restore();
        result = true;
      }

      if (_saveChangesAction != null)
      {
        _saveChangesAction(result);
        // Cleared after use so a later close of another window cannot run a stale action.
        _saveChangesAction = null;
      }
    }
  }
}
