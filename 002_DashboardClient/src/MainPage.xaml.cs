/*
 * Hosts the shell page: a content frame for the dashboard, configuration and administration pages,
 * the navigation buttons and a collapsible tree column. Once server preloading is done,
 * NavigateToFirst opens the dashboard when any valid license exists; otherwise it opens
 * administration and disables the dashboard and configurator buttons. License collection changes
 * reapply that rule. Each navigation goes through CheckSaveChanges, which asks about pending
 * changes on the current page and only then navigates and marks the matching button pressed. Dock
 * and Undock collapse or restore the tree column, using the width remembered by
 * TreeTab_SizeChanged.
 */
using System;
using System.Collections.Specialized;
using System.Windows;
using System.Windows.Browser;
using System.Windows.Controls;
using System.Windows.Navigation;
using DashboardClient.Controls;
using DashboardClient.DashboardClientService;
using DashboardClient.Utility;
using Telerik.Windows.Controls;
using SaveChangesDialog = CommonControlLib.MessageBoxWindow;
using System.Collections.Generic;
using DashboardClient.UserObjects;
using CommonControlLib.Brands;
using PropertiesHelper.Resources.Labels;
using System.Windows.Threading;
using System.Threading;
using CommonControlLib;
using PropertiesHelper.Resources.Messages;
using CommonControlLib.UserControls;

namespace DashboardClient
{
  public partial class MainPage : BasePage
  {
    #region Constants
    /// <summary>
    /// Relative URIs given to ContentFrame.Navigate and compared with the host navigation state.
    /// </summary>
    public const string URI_DASHBOARD = "/DashboardPage";
    public const string URI_EDIT_DASHBOARD = "/EditSettingsPage";
    public const string URI_ADMINISTRATION = "/AdministrationPage";

    public const double SIDE_TABS_WIDTH = 260;

    /// <summary>
    /// Visual states used to show the navigation buttons as raised or pressed.
    /// </summary>
    private const string BTN_STATE_NORMAL = "NormalEx";
    private const string BTN_STATE_PRESSED = "PressedEx";
    #endregion

    #region Private fields
    /// <summary>
    /// Page shown in ContentFrame, set by ContentFrame_Navigated and checked for unsaved changes
    /// before leaving it.
    /// </summary>
    private BasePage _page;
    /// <summary>
    /// Set in the constructor, so Current returns the most recently constructed page.
    /// </summary>
    private static MainPage _instance;
    #endregion

    #region Public properties
    public CompanyTree Tree
    {
      get
      {
        return _companyTreePanel._companyTree;
      }
    }

    public TemplatesTable Templates
    {
      get
      {
        return _companyTreePanel._templatesTable;
      }
    }

    public static MainPage Current
    {
      get { return _instance; }
    }

    //used for Dock/Undock
    public double PropertiesTabWidth = 260;
    /// <summary>
    /// While false, size changes do not overwrite PropertiesTabWidth.
    /// </summary>
    private bool _propertiesTabVisible = true;

    public double TreeTabWidth = 260;
    /// <summary>
    /// While false, TreeTab_SizeChanged ignores size changes, so the 0 width set by HideTree is not
    /// stored as the width to restore.
    /// </summary>
    private bool _treeTabVisible = true;
    #endregion

    #region Constructor

    public MainPage()
    {
      Telerik.Windows.Controls.StyleManager.ApplicationTheme = new Windows7Theme();
      InitializeComponent();
      // Preloading may end before or after Loaded, so both this handler and MainPage_Loaded call
      // NavigateToFirst.
      ServerProxy.Instance.LoadingCompleted += Instance_LoadingCompleted;
      ApplyBranding();

      Loaded += MainPage_Loaded;

      SiteController.Instance.SiteAdded += Instance_SiteCollectionChanged;
      SiteController.Instance.SiteDeleted += Instance_SiteCollectionChanged;

      // Set before the context menu is built, since the menu receives this page.
      _instance = this;
      _contextMenu = new CompanyTreeContextMenu(this);
      RadContextMenu.SetContextMenu(this, _contextMenu);
      _txtName.Text = PermissionManager.Instance.CurrentUser.Username;

      LicenseController.Instance.Licenses.CollectionChanged += Licenses_CollectionChanged;
      _menuBorder.DataContext = new LocalTimer();

    }

    private void _menuBorderLoaded(object sender, RoutedEventArgs e)
    {
      // If the username area is 300 wide and the buttons 240, the menu border's minimum width
      // grows by 60.
      var w = _usernameLoggedin.ActualWidth - this._menuButtons.ActualWidth;
      if(w > 0)
        _menuBorder.MinWidth += w;
    }

    private void ApplyBranding()
    {
      _logo.BrandName = BrandConfManager.Instance.Read("BrandName");
      _logo.LogoSize = new Size(250d, 60d);
    }

    private void Instance_LoadingCompleted(object sender, EventArgs e)
    {
         NavigateToFirst();
    }

    private void NavigateToFirst()
    {
      if (LicenseController.Instance.ValidLisensesCount > 0)
      {
        // The busy indicator started below is stopped by this handler once the company has loaded.
        CompanyController.Instance.CompanyLoaded += Instance_CompanyLoaded;
        EnableNavigation(true);
        _busyLoad.StartBusyIndicatorIfNotRunning(MessageResources.Busy_LoadingData);
        // The host navigation state is rewritten only when it holds some other non-empty state; an
        // empty state is left as is.
        if (Application.Current.Host.NavigationState != URI_DASHBOARD
          && Application.Current.Host.NavigationState != "")
        {
          Application.Current.Host.NavigationState = URI_DASHBOARD;
        }
        NavigateToPage(URI_DASHBOARD);

      }
      else
      {
        EnableNavigation(false);

        if (Application.Current.Host.NavigationState != URI_ADMINISTRATION
          && Application.Current.Host.NavigationState != "")
        {
          Application.Current.Host.NavigationState = URI_ADMINISTRATION;
        }
        NavigateToPage(URI_ADMINISTRATION);
      }
    }

    private void Instance_CompanyLoaded(object sender, EventArgs e)
    {
      _busyLoad.StopBusyIndicator();
    }

    private void Licenses_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
    {
      // When the last valid license goes away, the user is moved to administration, the only
      // section whose button stays enabled.
      if (LicenseController.Instance.ValidLisensesCount == 0)
      {
        this.EnableNavigation(false);
        this.NavigateToPage(URI_ADMINISTRATION);
      }
      else
      {
        EnableNavigation(true);
      }
    }

    void MainPage_Loaded(object sender, RoutedEventArgs e)
    {

      if (ServerProxy.Instance.IsPreloadingCompleted)
      {
        NavigateToFirst();
      }
    }

    private void Instance_SiteCollectionChanged(object sender, SiteEventArgs e)
    {
      // Reassigning the data context rebinds the tree after a site is added or deleted.
      _companyTreePanel._companyTree._tree.DataContext = CompanyController.Instance.Company;
    }

    #endregion

    #region UI helper

    private void NavigateToPage(string pageUri)
    {

      // A page that does not implement ISaveChanges arrives as null, and the callback then runs at
      // once with true.
      CheckSaveChanges(_page as ISaveChanges, (navigate) =>
      {
        if (navigate)
        {
          this.UnpressAllbuttons();
          // ContentFrame_Navigated updates _page once the new page arrives.
          ContentFrame.Navigate(new Uri(pageUri, UriKind.RelativeOrAbsolute));
          UpdateLayout();
          if (pageUri == URI_DASHBOARD)
          {
            VisualStateManager.GoToState(_cmdDashboard, BTN_STATE_PRESSED, true);
            _cmdDashboard.IsChecked = true;
          }
          else if (pageUri == URI_EDIT_DASHBOARD)
          {
            VisualStateManager.GoToState(_cmdConfigurator, BTN_STATE_PRESSED, true);
            _cmdConfigurator.IsChecked = true;
          }
          else if (pageUri == URI_ADMINISTRATION)
          {
            VisualStateManager.GoToState(_cmdSettings, BTN_STATE_PRESSED, true);
            _cmdSettings.IsChecked = true;
          }
        }
      });
    }

    private void _cmdDashboard_Click(object sender, RoutedEventArgs e)
    {
      NavigateToPage(URI_DASHBOARD);
    }

    private void _cmdSettings_Click(object sender, RoutedEventArgs e)
    {
      NavigateToPage(URI_ADMINISTRATION);
    }

    private void _cmdConfigurator_Click(object sender, RoutedEventArgs e)
    {
      NavigateToPage(URI_EDIT_DASHBOARD);
    }

    /// <summary>
    /// Disabled buttons keep their current visual state; IsChecked is cleared on all three.
    /// </summary>
    public void UnpressAllbuttons()
    {
    
      if (_cmdDashboard.IsEnabled)
        VisualStateManager.GoToState(_cmdDashboard, BTN_STATE_NORMAL, true);
      _cmdDashboard.IsChecked = false;

      if (_cmdSettings.IsEnabled)
        VisualStateManager.GoToState(_cmdSettings, BTN_STATE_NORMAL, true);
      _cmdSettings.IsChecked = false;

      if (_cmdConfigurator.IsEnabled)
        VisualStateManager.GoToState(_cmdConfigurator, BTN_STATE_NORMAL, true);
      _cmdConfigurator.IsChecked = false;
    }

    /// <summary>
    /// The administration button is not touched here, so it stays usable without a license.
    /// </summary>
    private void EnableNavigation(bool isEnabled)
    {
      if (isEnabled)
      {
        VisualStateManager.GoToState(_cmdDashboard, BTN_STATE_NORMAL, true);
        VisualStateManager.GoToState(_cmdConfigurator, BTN_STATE_NORMAL, true);
      }

      _cmdDashboard.IsEnabled = isEnabled;
      _cmdConfigurator.IsEnabled = isEnabled;
    }

    private void ContentFrame_Navigated(object sender, NavigationEventArgs e)
    {
      if (e.Content == null) return;
      // Every page loaded in the frame must derive from BasePage, or this cast throws.
      _page = (BasePage)e.Content;
    }

    private void ContentFrame_Navigating(object sender, NavigatingCancelEventArgs e)
    {
      // A false flag cancels exactly one navigation and is reset so the next one proceeds.
      if (!_isNavigationAllowed)
      {
        e.Cancel = true;
        _isNavigationAllowed = true;
      }

    }


    private void _cmdLogout_Click(object sender, RoutedEventArgs e)
    {
      var logoutMessageBoxWindow = new SaveChangesDialog(string.Format(MessageResources.Logout_Confirmation, MessageBoxIconType.Question));
      logoutMessageBoxWindow.Closed += this.LogoutMessageBoxWindowClosed;
      logoutMessageBoxWindow.Show();
    }

    private void _cmdHelp_Click(object sender, RoutedEventArgs e)
    {
      string url = Application.Current.Host.Source.AbsoluteUri;
      // The help path is built relative to the site root, which is the host address cut at the
      // ClientBin folder. Without that folder in the address, the package's own folder is the
      // root.
      int index = url.IndexOf(@"/ClientBin");
      if (index < 0)
        index = url.LastIndexOf('/');
      // Everything from the cut point onward is dropped; the help path for the two-letter language
      // of the current culture is then appended and opened in a window named Help.
      url = url.Remove(index);
      HtmlPage.Window.Navigate(new Uri(url + BrandConfManager.Instance.GetHelpFilePath(System.Threading.Thread.CurrentThread.CurrentCulture.TwoLetterISOLanguageName)), "Help");
    }

    #endregion

    #region save changes

    /// <summary>
    /// Holds one pending callback; opening a second dialog before the first closes replaces it.
    /// </summary>
    private Action<bool> _saveChangesAction;

    public void CheckSaveChanges(ISaveChanges page, Action<bool> action)
    {
      // Only a page that reports pending changes opens the dialog; the callback then waits until
      // the dialog closes.
      if (page != null && page.IsNeedSave)
      {
        _saveChangesAction = action;
        SaveChangesDialog dialog = new SaveChangesDialog(string.Format(MessageResources.General_SaveChanges, MessageBoxIconType.Question));
        dialog.Tag = page;
        dialog.Closed += SaveChangesWindow_Closed;
        dialog.Show();
      }
      else
      {
        if (action != null)
          action(true);
      }
    }

    private void SaveChangesWindow_Closed(object sender, EventArgs e)
    {

      // Any answer other than Yes or No leaves result false, so the callback gets false and no
      // navigation happens.
      bool result = false;
      MessageBoxResult dialogResult = (sender as SaveChangesDialog).MessageBoxWindowResult;
      // The page was stored in Tag when the dialog was opened, so the right page is saved or
      // restored.
      ISaveChanges page = (sender as SaveChangesDialog).Tag as ISaveChanges;
      if (dialogResult == MessageBoxResult.Yes)
      {
        page.Save();
        result = true;
      }
      else if (dialogResult == MessageBoxResult.No)
      {
        page.Restore();
        result = true;
      }

      if (_saveChangesAction != null)
      {
        _saveChangesAction(result);
        // Cleared after use so a later dialog closing does not run it again.
        _saveChangesAction = null;
      }
    }

    private void LogoutMessageBoxWindowClosed(object sender, EventArgs e)
    {
        var messageboxDialog = (CommonControlLib.MessageBoxWindow)sender;
        // Only an OK answer stops the load indicator, shows the logout indicator and logs out.
        if (messageboxDialog.MessageBoxWindowResult == MessageBoxResult.OK)
        {
            _busyLoad.StopBusyIndicator();
            _busyLogout.StartBusyIndicatorIfNotRunning(MessageResources.Busy_Logout_Message);
            HelperMethods.Logout();
        }
    }
    #endregion

    internal void SetNotFoundMessage(string elementName)
    {
      var significantMessageBoxWindow = new SaveChangesDialog(string.Format(MessageResources.WorkOrder_Search_NotFound, elementName, MessageBoxIconType.Exclamation));
      significantMessageBoxWindow.Show();
    }

    #region Dock/undock methods

    public void Dock()
    {
      // Both flags go false first so the size changes caused by collapsing do not overwrite the
      // remembered widths.
      _propertiesTabVisible = false;
      _treeTabVisible = false;
      HideTree();
    }

    public void Undock()
    {
      _propertiesTabVisible = true;
      _treeTabVisible = true;
      ShowTree();
    }

    public void HideTree()
    {
      try
      {
        _treeTabVisible = false;
        // Both the tree column and the column after it shrink to 0 pixels.
        MainLayout.ColumnDefinitions[0].Width = new GridLength(0, GridUnitType.Pixel);
        MainLayout.ColumnDefinitions[1].Width = new GridLength(0, GridUnitType.Pixel);
        UpdateLayout();
      }
      catch (Exception) { }
    }

    public void ShowTree()
    {
      try
      {
        _treeTabVisible = true;
        // The tree column returns to the last width recorded while it was visible, and the next
        // column to 3 pixels.
        MainLayout.ColumnDefinitions[0].Width = new GridLength(TreeTabWidth, GridUnitType.Pixel);
        MainLayout.ColumnDefinitions[1].Width = new GridLength(3, GridUnitType.Pixel);
        UpdateLayout();
      }
      catch (Exception) { }
    }

    #endregion

    private void ComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
    {
      if (MainPage.Current == null || _cbTheme == null)
      {
        return;
      }

      // ThemeContainer is looked up on the current page, not through a field.
      var theme = (System.Windows.Controls.Theming.Theme)MainPage.Current.FindName("ThemeContainer");

      string themeName = (_cbTheme.SelectedItem as ComboBoxItem).Content as string;

      // An item whose content is not a string clears the theme; a name such as X loads
      // /System.Windows.Controls.Theming.X;component/Theme.xaml.
      if (themeName == null)
      {
        theme.ThemeUri = null;
      }
      else
      {
        theme.ThemeUri =
            new Uri("/System.Windows.Controls.Theming." + themeName + ";component/Theme.xaml", UriKind.RelativeOrAbsolute);
      }
    }

    private void _cmdAbout_Click(object sender, RoutedEventArgs e)
    {
      AboutWindow aw = new AboutWindow();
      aw.Show();
    }

    internal override void EnablePageByPermission()
    {

    }




    private void TreeTab_SizeChanged(object sender, SizeChangedEventArgs e)
    {
      if (_treeTabVisible)
      {
        // The width is recorded only while the tree is shown, which is what ShowTree restores.
        TreeTabWidth = e.NewSize.Width;
      }
    }

    public void PropertiesTab_SizeChanged(object sender, SizeChangedEventArgs e)
    {
      if (_propertiesTabVisible)
      {
        // The width is recorded only while the properties tab is marked visible.
        PropertiesTabWidth = e.NewSize.Width;
      }
    }
  }
}
