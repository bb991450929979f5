/*
 * Administration page that holds several tabs and gates them on license count and administrator
 * rights. With no valid license, the users and application tabs are disabled and the licenses tab
 * is forced into view, and every change to the license collection reevaluates this. The
 * ISaveChanges members forward to the page hosted in the selected tab. When the user switches
 * tabs, the page being left is checked for unsaved edits; a message box lets the user save or
 * discard them, or cancel, which sends the selection back to the old tab.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using System.Windows.Navigation;
using DashboardClient.DashboardClientService;
using DashboardClient.UserObjects;
using Telerik.Windows.Controls;
using CommonControlLib;
using PropertiesHelper.Resources.Messages;

namespace DashboardClient.Pages
{
  public partial class AdministrationPage : BasePage, ISaveChanges
  {
    /// <summary>
    /// Holds the one pending continuation for an open save prompt; a second prompt before the first
    /// closes replaces it.
    /// </summary>
    Action<bool /*save*/> _saveChangesAction = null;
    
    /// <summary>
    /// The constructor of this object.
    /// </summary>
    public AdministrationPage()
    {
      InitializeComponent();
      if (LicenseController.Instance.ValidLisensesCount == 0)
      {
        _usersTab.IsEnabled = false;
        _applicationTab.IsEnabled = false;
        _tab.SelectedItem = _licensesTab;
      }
      LicenseController.Instance.Licenses.CollectionChanged += new System.Collections.Specialized.NotifyCollectionChangedEventHandler(Licenses_CollectionChanged);
    }

    protected override void OnNavigatedTo(NavigationEventArgs e)
    {
      MainPage.Current.HideTree();
      base.OnNavigatedTo(e);
    }

    void Licenses_CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
    {
      if (LicenseController.Instance.ValidLisensesCount > 0)
      {
        _usersTab.IsEnabled = true;
        // The application tab needs both a valid license and an administrator user.
        _applicationTab.IsEnabled = PermissionManager.Instance.CurrentUser.IsAdministrator;
      }
      else
      {
        _usersTab.IsEnabled = false;
        _applicationTab.IsEnabled = false;
        _tab.SelectedItem = _licensesTab;
      }
    }

    #region ISaveChanges

    public bool IsNeedSave
    {
      get
      {
        BasePage page = (_tab.SelectedItem as TabItem).Content as BasePage;
        // Tab content that is not a BasePage implementing ISaveChanges reports nothing to save,
        // and Save and Restore then do nothing.
        return page is ISaveChanges && (page as ISaveChanges).IsNeedSave;
      }
    }
    
    public void Save()
    {
      BasePage page = (_tab.SelectedItem as TabItem).Content as BasePage;
      if (page is ISaveChanges)
      {
        (page as ISaveChanges).Save();
      }
    }

    public void Restore()
    {
      BasePage page = (_tab.SelectedItem as TabItem).Content as BasePage;
      if (page is ISaveChanges)
      {
        (page as ISaveChanges).Restore();
      }
    }

    public void CheckSaveChanges(ISaveChanges page, Action<bool /*save*/> action)
    {
      // With nothing to save, the continuation runs at once with true, so callers treat that like
      // a successful save.
      if (page != null && page.IsNeedSave)
      {
        _saveChangesAction = action;
        MessageBoxWindow saveChangesWindow = new MessageBoxWindow(string.Format(PropertiesHelper.Resources.Messages.MessageResources.General_SaveChanges, MessageBoxIconType.Info));
        // The page rides on the window's Tag so the close handler knows which page to save or
        // restore.
        saveChangesWindow.Tag = page;
        saveChangesWindow.Closed += new EventHandler(SaveChangesWindow_Closed);
        saveChangesWindow.Show();
      }
      else if (action != null)
      {
        action(true);
      }
    }
    
    void SaveChangesWindow_Closed(object sender, EventArgs e)
    {
      bool needSave = false;
      MessageBoxResult result = (sender as MessageBoxWindow).MessageBoxWindowResult;
      ISaveChanges page = (sender as MessageBoxWindow).Tag as ISaveChanges;
      // Yes saves and No restores, and both pass true; any other result, such as closing without
      // choosing, passes false.
      if (result == MessageBoxResult.Yes)
      {
        page.Save();
        needSave = true;
      }
      else if (result == MessageBoxResult.No)
      {
        page.Restore();
        needSave = true;
      }
      
      if (_saveChangesAction != null)
      {
        _saveChangesAction(needSave);
        // Cleared after use so the same continuation cannot run for a later prompt.
        _saveChangesAction = null;
      }
    }

    #endregion

    void _tab_SelectionChanged(object sender, SelectionChangedEventArgs e)
    {
      if (_tab == null || _tab.SelectedItem == null)
      {
        return;
      }

      // RemovedItems[0] is the tab being left, which is the one whose edits need checking.
      BasePage prevPage = (e.RemovedItems[0] as TabItem).Content as BasePage;
      CheckSaveChanges(prevPage as ISaveChanges, (bool navigate) =>
      {
        if (!navigate)
        {
          // A false answer reselects the old tab, undoing the switch the user just made.
          _tab.SelectedItem = e.RemovedItems[0] as TabItem;
        }
      });
    }
    
    internal override void EnablePageByPermission()
    {
    }
  }
}
