/*
 * Dashboard page that ties the company tree, a map, a dashboard monitor and a properties panel
 * together. Tree selection drives everything: SetSelectedObject fills the site, server and graph
 * panels, centers the map on the relevant site and points the monitor at the right server.
 * Server-update and site-delete events keep the panels and map pins current while the page is
 * shown; those handlers are attached on navigation to the page and detached on navigation away.
 * Load and unload remember docking and whether the monitor was toggling, so the next load restores
 * the same state. A static instance and a static map size are shared with other code.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using System.Windows.Navigation;
using DashboardClient.Controls;
using DashboardClient.DashboardClientService;
using DashboardClient.UserObjects;
using Telerik.Windows.Controls;
using CommonControlLib.SecurityManager;
using PropertiesHelper.Resources.Messages;

namespace DashboardClient.Pages
{
  public partial class DashboardPage : BasePage
  {
    /// <summary>
    /// Set by the constructor, so Current returns the most recently constructed page.
    /// </summary>
    private static DashboardPage _instance = null;
    /// <summary>
    /// Grid size recorded only while no map exists; LoadMap applies it to each new Map.
    /// </summary>
    public static Size _mapSize;

    private const int MIN_WIDTH = 150;
    private const int MAX_WIDTH = 430;

    public Map _map = null;

    /// <summary>
    /// Survives navigation so OnNavigatedTo can reapply the last dock state.
    /// </summary>
    private bool _isDocked;
    private bool _isTransition = false;

    #region Constructor
    /// <summary>
    /// The constructor of this object.
    /// </summary>
    public DashboardPage()
    {
      _instance = this;

      // Required to initialize variables
      InitializeComponent();

      _mapGrid.SizeChanged += new SizeChangedEventHandler(_mapGrid_SizeChanged);
      SiteController.Instance.PropertyChanged += new PropertyChangedEventHandler(SiteController_PropertyChanged);
      _contextMenu = new MapContextMenu(this);
      RadContextMenu.SetContextMenu(this, _contextMenu);
    }

    #endregion

    #region INavigatedToSupport

    /// <summary>
    /// Overriding the OnNavigatedTo.
    /// </summary>
    /// <param name="e">The event parameters</param>
    protected override void OnNavigatedTo(NavigationEventArgs e)
    {
      if (_isDocked)
      {
        Dock();
      }
      else
      {
        Undock();
      }

      MainPage.Current.Tree.TreeItemChanged += new EventHandler(OnCompanyTreeItemChanged);
      ServerController.Instance.ServerUpdated += new EventHandler<ServerEventArgs>(Instance_ServerUpdated);
      SiteController.Instance.SiteDeleted += new EventHandler<SiteEventArgs>(Instance_SiteDeleted);

      base.OnNavigatedTo(e);
    }

    protected override void OnNavigatedFrom(NavigationEventArgs e)
    {
      // Removing a freshly created delegate works because delegates compare equal by target and
      // method, so these lines undo the subscriptions made in OnNavigatedTo.
      MainPage.Current.Tree.TreeItemChanged -= new EventHandler(OnCompanyTreeItemChanged);
      ServerController.Instance.ServerUpdated -= new EventHandler<ServerEventArgs>(Instance_ServerUpdated);
      SiteController.Instance.SiteDeleted -= new EventHandler<SiteEventArgs>(Instance_SiteDeleted);

      base.OnNavigatedFrom(e);
    }

    #endregion INavigatedToSupport

    void Instance_SiteDeleted(object sender, SiteEventArgs e)
    {
      // Deleting the selected site clears all three panels, since the server and graph under it
      // are gone too.
      if (e.ReferredSite != null && e.ReferredSite.IsSelected)
      {
        ShowProperties(null, null, AccordControl.PanelID.Site);
        ShowProperties(null, null, AccordControl.PanelID.Server);
        ShowProperties(null, null, AccordControl.PanelID.UserGraph);
      }
    }

    void Instance_ServerUpdated(object sender, ServerEventArgs e)
    {
      // The server panel is rebuilt only when the updated server is the dashboard currently shown.
      if (ServerController.Instance.SelectedDashboard != null && e.SelectedServer != null && ServerController.Instance.SelectedDashboard.Id == e.SelectedServer.Id)
      {
        ShowProperties(new PropertyServer(e.SelectedServer), e.SelectedServer.ServerName, AccordControl.PanelID.Server);
      }

      // Pins exist only once a map is loaded.
      if (_map == null)
      {
        return;
      }

      foreach (Site site in SiteController.Instance.SitesCollection)
      {
        // A site matching both the affected id and the server's SiteID has its pin updated twice.
        if (site.Id == e.AffectedSite)
        {
          _map.UpdatePinPoint(site, false);
        }
        if (e.SelectedServer != null && site.Id == e.SelectedServer.SiteID)
        {
          _map.UpdatePinPoint(site, false);
        }
      }
    }

    private void _mapGrid_SizeChanged(object sender, SizeChangedEventArgs e)
    {
      if (_map != null)
      {
        // Once a map exists, size changes go straight to it and _mapSize stops being updated.
        _map.Size = new Size(e.NewSize.Width, e.NewSize.Height);
        this.UpdateLayout();
      }
      else
      {
        _mapSize = e.NewSize;
      }
    }

    private void SiteController_PropertyChanged(object sender, PropertyChangedEventArgs e)
    {
      // Any replacement of the site collection rebuilds the whole map.
      if (e.PropertyName == "SitesCollection")
      {
        LoadMap();
      }
    }

    public void LoadMap()
    {
      // Each call replaces the grid's Map with a new one, and _map points to it.
      if (_map != null)
      {
        _mapGrid.Children.Remove(_map);
      }
      _map = new Map();
      _map.SetMapProviders(null);
      _map.Size = _mapSize;
      _mapGrid.Children.Add(_map);
      _mapGrid.UpdateLayout();
    }

    public static DashboardPage Current
    {
      get { return _instance; }
    }

    private void OnCompanyTreeItemChanged(object sender, EventArgs e)
    {
      // The tree is shared across pages, so changes are ignored unless this page is the one
      // showing.
      if (CurrentPage != this)
      {
        return;
      }

      CompanyTree tree = sender as CompanyTree;
      if (tree == null)
      {
        return;
      }

      RadTreeViewItem currContainer = tree._tree.SelectedContainer;
      if (currContainer != null)
      {
        SetSelectedObject(currContainer);
      }
    }

    private void SetSelectedObject(RadTreeViewItem currContainer)
    {
      // The map is created on first use so that centering below has a target.
      if (_map == null)
      {
        LoadMap();
      }
      
      // The tree nests Company, Site, Server and UserGraph; the branches read parent containers by
      // that nesting.
      if (currContainer.Item is Company)
      {
        ShowProperties(null, null, AccordControl.PanelID.Site);
        ShowProperties(null, null, AccordControl.PanelID.Server);
        ShowProperties(null, null, AccordControl.PanelID.UserGraph);
      }
      else if (currContainer.Item is Site)
      {
        ShowProperties(new PropertySite(currContainer.Item as Site), (currContainer.Item as Site).Name, AccordControl.PanelID.Site);
        ShowProperties(null, null, AccordControl.PanelID.Server);
        ShowProperties(null, null, AccordControl.PanelID.UserGraph);
        
        _map.Center = new Telerik.Windows.Controls.Map.Location((currContainer.Item as Site).Latitude, (currContainer.Item as Site).Longitude);
      }
      else if (currContainer.Item is Server)
      {
        // While the monitor is still loading, SetTransition decides whether it runs; otherwise it
        // is stopped before the new server is selected.
        if (DashboardMonitor.IsLoading)
        {
          SetTransition();
          DashboardMonitor.Select(currContainer.Item as Server);
        }
        else
        {
          DashboardMonitor.Stop();
          DashboardMonitor.Select(currContainer.Item as Server);
        }
        
        RadTreeViewItem parentContainer = currContainer.ParentItem;
        // The parent container is the server's site; the graph panel is left as it was.
        ShowProperties(new PropertySite(parentContainer.Item as Site), (parentContainer.Item as Site).Name, AccordControl.PanelID.Site);
        ShowProperties(new PropertyServer(currContainer.Item as Server), (currContainer.Item as Server).ServerName, AccordControl.PanelID.Server);
      }
      else if (currContainer.Item is UserGraph)
      {
        GraphController.Instance.ChangeSelectedItemOnDemand(currContainer.Item as UserGraph);

        // A graph's parent is its server and the server's parent is its site.
        RadTreeViewItem ServerContainer = currContainer.ParentItem;
        RadTreeViewItem SiteContainer = ServerContainer.ParentItem;
        ShowProperties(new PropertySite(SiteContainer.Item as Site), (SiteContainer.Item as Site).Name, AccordControl.PanelID.Site);
        ShowProperties(new PropertyServer(ServerContainer.Item as Server), (ServerContainer.Item as Server).ServerName, AccordControl.PanelID.Server);
        ShowProperties(new PropertyUserGraph(currContainer.Item as UserGraph), (currContainer.Item as UserGraph).Name, AccordControl.PanelID.UserGraph);
        _map.Center = new Telerik.Windows.Controls.Map.Location((SiteContainer.Item as Site).Latitude, (SiteContainer.Item as Site).Longitude);
        
        if (DashboardMonitor.IsLoading)
        {
          SetTransition();
          DashboardMonitor.Select(ServerContainer.Item as Server);
        }
        else
        {
          DashboardMonitor.Stop();
          DashboardMonitor.Select(ServerContainer.Item as Server);
        }
      }
    }
    
    private void SetTransition()
    {
      // On first load the config flag decides; on page load the toggling state saved at the last
      // unload decides. Other trigger values leave the monitor untouched.
      if (DashboardMonitor.Transition == Dashboard.TransitionTrigger.firstLoad)
      {
        if (!ConfigController.Config.IsTransitionEnabled)
        {
          DashboardMonitor.Stop();
        }
        else
        {
          DashboardMonitor.Start();
        }
      }
      else if (DashboardMonitor.Transition == Dashboard.TransitionTrigger.pageLoad)
      {
        if (!_isTransition)
        {
          DashboardMonitor.Stop();
        }
        else
        {
          DashboardMonitor.Start();
        }
      }
    }
    
    internal void SetSelectedServer(Server server, Site site)
    {
      // A null server does nothing; a non-null server needs a non-null site, whose name and
      // coordinates are read.
      if (server != null)
      {
        ShowProperties(new PropertySite(site), site.Name, AccordControl.PanelID.Site);
        ShowProperties(new PropertyServer(server), server.ServerName, AccordControl.PanelID.Server);
        // The graph panel is kept only when the controller's graph is still marked selected.
        if (GraphController.Instance.SelectedUserGraph != null && GraphController.Instance.SelectedUserGraph.IsSelected)
        {
          ShowProperties(new PropertyUserGraph(GraphController.Instance.SelectedUserGraph), GraphController.Instance.SelectedUserGraph.Name, AccordControl.PanelID.UserGraph);
        }
        else
        {
          ShowProperties(null, null, AccordControl.PanelID.UserGraph);
        }
        _map.Center = new Telerik.Windows.Controls.Map.Location(site.Latitude, site.Longitude);
      }
    }

    #region Properties
    public void ShowProperties(PropertyObject obj, string header, AccordControl.PanelID panel)
    {
      accordProp.ShowItem(obj, header, panel);
    }
    #endregion Generation_Of_Properties

    public void Dock()
    {
      _isDocked = true;
      // Zero star widths collapse the two side columns so the monitor takes the row.
      LayoutRoot.ColumnDefinitions[1].Width = new GridLength(0, GridUnitType.Star);
      LayoutRoot.ColumnDefinitions[2].Width = new GridLength(0, GridUnitType.Star);
      MainPage.Current.Dock();
      DashboardMonitor.UpdateLayout();
      this.UpdateLayout();
    }

    public void Undock()
    {
      _isDocked = false;
      // Column 1 gets three star parts and column 2 takes its share from the main page's stored
      // properties width.
      LayoutRoot.ColumnDefinitions[1].Width = new GridLength(3, GridUnitType.Star);
      LayoutRoot.ColumnDefinitions[2].Width = new GridLength(MainPage.Current.PropertiesTabWidth, GridUnitType.Star);
      MainPage.Current.Undock();
      DashboardMonitor.UpdateLayout();
      this.UpdateLayout();
    }

    private void Page_Loaded(object sender, RoutedEventArgs e)
    {
      SetTransition();
      // Drag and drop in the shared tree is switched off while the dashboard is shown.
      MainPage.Current.Tree._tree.IsDragDropEnabled = false;
      if (_map != null)
      {
        _map.SetMapProviders(null);
      }
      
      RadTreeViewItem currContainer = MainPage.Current.Tree._tree.SelectedContainer;
      if (currContainer != null)
      {
        if (currContainer.Item is Server)
        {
          // If the selection is the dashboard already displayed, it is reloaded and re-marked
          // selected, and SetSelectedObject is skipped.
          if (currContainer.Item as Server == ServerController.Instance.SelectedDashboard)
          {
            ServerController.Instance.ReloadCurrent();
            (currContainer.Item as Server).IsSelected = true;
            return;
          }
        }
        else if (currContainer.Item is UserGraph)
        {
          // For a graph, the same shortcut applies when its server is the dashboard already
          // displayed.
          if (ServerController.ServerCollection.FirstOrDefault(s => s.Id == (currContainer.Item as UserGraph).ServerID) == ServerController.Instance.SelectedDashboard)
          {
            ServerController.Instance.ReloadCurrent();
            (currContainer.Item as UserGraph).IsSelected = true;
            return;
          }
        }
        SetSelectedObject(currContainer);
        DashboardMonitor.UpdateLayout();
      }
      else
      {
        // With nothing selected in the tree, the first company is selected instead.
        CompanyController.Instance.SelectFirst();
        DashboardMonitor.UpdateLayout();
      }
    }

    private void Page_Unloaded(object sender, RoutedEventArgs e)
    {
      // Saved so the next SetTransition under a page-load trigger restarts toggling only if it was
      // running.
      _isTransition = DashboardMonitor.IsToggling;
      if (GraphController.Instance.SelectedUserGraph != null)
      {
        // The selected graph is cleared so returning to the page does not show a stale graph
        // selection.
        GraphController.Instance.SelectedUserGraph.IsSelected = false;
        GraphController.Instance.SelectedUserGraph = null;
      }
    }

    internal override void EnablePageByPermission()
    {
      bool isAdmin = PermissionManager.Instance.CurrentUser.IsAdministrator;

      // Saving, deleting and closing alarms are enabled for administrators only.
      tblAlarms.btnSaveToFile.IsEnabled = isAdmin;
      tblAlarms.btnDelete.IsEnabled = isAdmin;
      tblAlarms.btnClose.IsEnabled = isAdmin;
      tblAlarms.btnSaveToFileClosed.IsEnabled = isAdmin;
      tblAlarms.btnDeleteClosed.IsEnabled = isAdmin;
    }

    private void _tabControl_SizeChanged(object sender, SizeChangedEventArgs e)
    {
      MainPage.Current.PropertiesTab_SizeChanged(sender, e);
    }
  }
}
