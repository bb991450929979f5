/*
 * Runs the settings editor: a tab control holds a graphs configurator page and a sites/map page,
 * next to a property accordion and a toolbar of save, import, export and template buttons. On
 * navigation it subscribes to company tree, template table, site/server controller and child page
 * events. Selection changes lead to LoadControls, which picks the tab and fills the site, server
 * and user-graph property panels by walking up from the selected tree node. SetButtonsVisibility
 * then rebuilds the toolbar, and EnablePageByPermission narrows it for non-administrators. Save
 * and Restore go to the selected child page and then to the accordion, and the save button's
 * animation and icon follow their pending-change flags.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Rectangle = System.Windows.Shapes.Rectangle;
using DashboardClient.UserObjects;
using CommonControlLib.UserControls;
using DashboardClient.DashboardClientService;
using DashboardClient.Controls;
using System.Xml.Serialization;
using Telerik.Windows.Controls;
using PropertiesHelper;

namespace DashboardClient.Pages
{
    /// <summary>
    /// This page represents new design mode.
    /// In this mode user can create our own graphs dashboard
    /// </summary>
    public partial class EditSettingsPage : BasePage, ISaveChanges
    {
        /// <summary>
        /// Gets selected tab's page
        /// </summary>
        public Page SelectedPage
        {
            // Casts the selected tab to TabItem and returns its content as a Page, or null when
            // the content is not a Page. SetButtonsVisibility, Save and Restore branch on the
            // runtime type of this value.
            get { return (_settingsTabControl.SelectedItem as TabItem).Content as Page; }
        }

        /// <summary>
        /// Current instance
        /// </summary>
        public static EditSettingsPage Current
        {
            get { return _instance; }
        }
        /// <summary>
        /// Every constructor call overwrites this, so Current refers to the most recently created
        /// page.
        /// </summary>
        private static EditSettingsPage _instance;

        /// <summary>
        /// Constructor - initialize component
        /// </summary>
        public EditSettingsPage()
        {
            InitializeComponent();
            // Assigned before the designer check, so Current is set in design mode too.
            _instance = this;

            //---Designer - Return---
            if (System.ComponentModel.DesignerProperties.GetIsInDesignMode(this))
                return;

            // The designer returns above, before this call. At run time it brings the toolbar in
            // line with the initially selected tab; it reads MainPage.Current and the permission
            // manager.
            SetButtonsVisibility();
        }

        /// <summary>
        /// Initialize components and fill property panels in Properties tab
        /// </summary>
        protected override void OnNavigatedTo(System.Windows.Navigation.NavigationEventArgs e)
        {
            // Restores the properties column to the width kept on MainPage;
            // _tabControl_SizeChanged forwards later size changes to MainPage.
            LayoutRoot.ColumnDefinitions[2].Width = new GridLength(MainPage.Current.PropertiesTabWidth, GridUnitType.Pixel);
            MainPage.Current.ShowTree();
            // Tree selection changes and template table changes both end in LoadControls, so the
            // tab and property panels follow whichever list the user is working in.
            MainPage.Current.Tree.TreeItemChanged += new EventHandler(OnCompanyTreeItemChanged);
            MainPage.Current.Templates.TemplateTableItemChanged += new EventHandler(OnTemplatesTableItemChanged);
            accordProp.SitePropertiesChanged += new EventHandler<SitePropertiesChangedEventArgs>(accordProp_SitePropertiesChanged);
            SiteController.Instance.SiteDeleted += new EventHandler<DashboardClientService.SiteEventArgs>(Instance_SiteDeleted);
            SiteController.Instance.SiteAdded += new EventHandler<DashboardClientService.SiteEventArgs>(Instance_SiteAdded);
            SiteController.Instance.SiteUpdated += new EventHandler<DashboardClientService.SiteEventArgs>(Instance_SiteUpdated);
            ServerController.Instance.ServerUpdated += new EventHandler<DashboardClientService.ServerEventArgs>(Instance_ServerUpdated);

            // Change notifications from the two child pages and the accordion only drive the save
            // button's icon and animation.
            _graphsTabPage.GraphsModified += new EventHandler<DashboardConfiguratorPage.GraphEventArgs>(Dashboard_GraphsModified);
            _mapsTabPage.SitesModified += new EventHandler(Dashboard_SitesModified);
            accordProp.PropertiesModified += new EventHandler(AccordProp_PropertiesModified);
            MainPage.Current._companyTreePanel.TabSelectionChanged += new EventHandler<SelectionChangedEventArgs>(_companyTreePanel_TabSelectionChanged);

            // Builds the first tab and property state from the current company tree selection. The
            // save icon then shows whether graph changes are pending.
            LoadControls(MainPage.Current.Tree._tree);
            btnSave.SetIcon(DashboardConfiguratorPage.Current.IsNeedSave);
            base.OnNavigatedTo(e);
        }

        private void _companyTreePanel_TabSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            SetButtonsVisibility();
            // On the templates tab the company tree selection does not apply, so the null path
            // shows the graphs tab with empty panels. Any other tab reloads from the tree.
            if ((sender as CompanyTreePanel)._TabControl.SelectedIndex == CompanyTreePanel.TEMPLATES_TAB_INDEX)
            {
                LoadControls(null);
            }
            else
            {
                LoadControls(MainPage.Current.Tree._tree);
            }
        }

        /// <summary>
        /// Called when page navigated from
        /// </summary>
        protected override void OnNavigatedFrom(System.Windows.Navigation.NavigationEventArgs e)
        {
            // Removing a newly created delegate still detaches the handler, because delegate
            // removal matches on target and method, not on the instance.
            MainPage.Current.Tree.TreeItemChanged -= new EventHandler(OnCompanyTreeItemChanged);
            MainPage.Current.Templates.TemplateTableItemChanged -= new EventHandler(OnTemplatesTableItemChanged);
            accordProp.SitePropertiesChanged -= new EventHandler<SitePropertiesChangedEventArgs>(accordProp_SitePropertiesChanged);
            SiteController.Instance.SiteDeleted -= new EventHandler<DashboardClientService.SiteEventArgs>(Instance_SiteDeleted);
            SiteController.Instance.SiteAdded -= new EventHandler<DashboardClientService.SiteEventArgs>(Instance_SiteAdded);
            SiteController.Instance.SiteUpdated -= new EventHandler<DashboardClientService.SiteEventArgs>(Instance_SiteUpdated);
            ServerController.Instance.ServerUpdated -= new EventHandler<DashboardClientService.ServerEventArgs>(Instance_ServerUpdated);
            MainPage.Current._companyTreePanel.TabSelectionChanged -= new EventHandler<SelectionChangedEventArgs>(_companyTreePanel_TabSelectionChanged);

            base.OnNavigatedFrom(e);
        }

        private void Instance_SiteUpdated(object sender, DashboardClientService.SiteEventArgs e)
        {
            // Rebuilds the accordion items so an updated site's values show, then sets the icon
            // from the accordion's pending flag.
            accordProp.RefreshItems();
            btnSave.SetIcon(accordProp.IsNeedSave);
        }

        private void Instance_ServerUpdated(object sender, DashboardClientService.ServerEventArgs e)
        {
            // Re-shows the server panel only when the configurator is showing a Server, not a
            // template, whose Id equals the updated server's Id. Otherwise the event is ignored.
            if (DashboardConfiguratorPage.Current.ServerOrTemplate is Server && DashboardConfiguratorPage.Current.ServerOrTemplate.Id == e.SelectedServer.Id)
                ShowProperties(new PropertyServer(e.SelectedServer), e.SelectedServer.ServerName, AccordControl.PanelID.Server);
        }

        private void Instance_SiteDeleted(object sender, DashboardClientService.SiteEventArgs e)
        {
            // When the deleted site was the selected one, all three panels are cleared so no
            // properties of the removed site stay on screen.
            if (e.ReferredSite != null && e.ReferredSite.IsSelected)
            {
                ShowProperties(null, null, AccordControl.PanelID.Site);
                ShowProperties(null, null, AccordControl.PanelID.Server);
                ShowProperties(null, null, AccordControl.PanelID.UserGraph);
            }
        }

        private void Instance_SiteAdded(object sender, DashboardClientService.SiteEventArgs e)
        {
            // Only a site added by this client gets selected, so an addition made by another
            // client does not change this user's selection.
            if (e.ReferredSite != null && e.ChangeByCurrClient)
                e.ReferredSite.IsSelected = true;
        }

        private void accordProp_SitePropertiesChanged(object sender, SitePropertiesChangedEventArgs e)
        {
            // Passes the modified site and its IsCurrent flag to the map so the matching pin is
            // redrawn.
            _mapsTabPage._map.UpdatePinPoint(e.RefModifiedSite, e.IsCurrent);
        }

        private void OnCompanyTreeItemChanged(object sender, EventArgs e)
        {
            // Senders that are not a CompanyTree are ignored.
            CompanyTree companyTree = sender as CompanyTree;
            if (companyTree == null)
                return;
            
            LoadControls(companyTree._tree);
        }

        private void OnTemplatesTableItemChanged(object sender, EventArgs e)
        {
            // A template selection has no site or server behind it, so the null-tree path clears
            // the panels and shows the graphs tab.
            LoadControls(null);
            SetButtonsVisibility();
        }

        /// <summary>
        /// Maps the selected tree node onto a tab and the three property panels. For example, a
        /// user graph node walks up two ParentItem levels (graph, server, site) and fills all three
        /// panels. A server node walks up one level and clears the graph panel. A null tree stands
        /// for template mode.
        /// </summary>
        private void LoadControls(RadTreeView tree)
        {
            if (tree == null)
            {
                SetSelectedTab(_graphs);
                ShowProperties(null, null, AccordControl.PanelID.Site);
                ShowProperties(null, null, AccordControl.PanelID.Server);
                ShowProperties(null, null, AccordControl.PanelID.UserGraph);
                SetButtonsVisibility();
                return;
            }

            RadTreeViewItem container = tree.SelectedContainer;
            object selectedItem = tree.SelectedItem;
            // && binds tighter than ||, so this reads as "no container and no item" or "a
            // Company". Both show the map tab with empty panels and fit the map.
            if (container == null && selectedItem == null || selectedItem is Company)
            {
                SetSelectedTab(_maps);
                ShowProperties(null, null, AccordControl.PanelID.Site);
                ShowProperties(null, null, AccordControl.PanelID.Server);
                ShowProperties(null, null, AccordControl.PanelID.UserGraph);
                _mapsTabPage.FitMap();
            }
            else if (selectedItem is Site)
            {

                SetSelectedTab(_maps);
                // The header is the site's Name; the server and graph panels are cleared because a
                // site selection carries neither.
                ShowProperties(new PropertySite(container.Item as Site), (container.Item as Site).Name, AccordControl.PanelID.Site);
                ShowProperties(null, null, AccordControl.PanelID.Server);
                ShowProperties(null, null, AccordControl.PanelID.UserGraph);
                
            }
            else if (selectedItem is Server)
            {
                SetSelectedTab(_graphs);
                // A server node's parent container holds its Site, which fills the site panel
                // alongside the server panel.
                RadTreeViewItem siteContainer = container.ParentItem;

                ShowProperties(new PropertySite(siteContainer.Item as Site), (siteContainer.Item as Site).Name, AccordControl.PanelID.Site);
                ShowProperties(new PropertyServer(container.Item as Server), (container.Item as Server).ServerName, AccordControl.PanelID.Server);
                ShowProperties(null, null, AccordControl.PanelID.UserGraph);
            }
            else if (selectedItem is UserGraph)
            {
                SetSelectedTab(_graphs);
                RadTreeViewItem serverContainer = container.ParentItem;
                // Two levels up from a user graph is the site node; the middle level is the server
                // node.
                RadTreeViewItem siteContainer = serverContainer.ParentItem;

                ShowProperties(new PropertySite(siteContainer.Item as Site), (siteContainer.Item as Site).Name, AccordControl.PanelID.Site);
                ShowProperties(new PropertyServer(serverContainer.Item as Server), (serverContainer.Item as Server).ServerName, AccordControl.PanelID.Server);
                ShowProperties(new PropertyUserGraph(container.Item as UserGraph), (container.Item as UserGraph).Name, AccordControl.PanelID.UserGraph);
            }
            // Runs after every non-null branch; the null branch makes its own call before
            // returning.
            SetButtonsVisibility();
        }

        /// <summary>
        /// Five end states: on the configurator page with the templates tab it depends on whether
        /// no template, a user template or a system template is selected; on the configurator page
        /// with the company tree all graph tools show; on the sites page only Save; otherwise
        /// nothing. Each branch sets all eight buttons, so the result never depends on the previous
        /// state.
        /// </summary>
        private void SetButtonsVisibility()
        {
            if (SelectedPage is DashboardConfiguratorPage)
            {
                if (MainPage.Current._companyTreePanel._templatesTab.IsSelected)
                {
                    if (MainPage.Current.Templates.SelectedTemplate == null)
                    {
                        // With no template selected, the template buttons stay visible but
                        // disabled.
                        btnDelete.Visibility = Visibility.Visible;
                        btnDelete.IsEnabled = false;
                        btnImport.Visibility = Visibility.Visible;
                        btnImport.IsEnabled = false;
                        btnExport.Visibility = Visibility.Visible;
                        btnExport.IsEnabled = false;
                        btnSaveAsTemplate.Visibility = Visibility.Collapsed;
                        btnSaveAsTemplate.IsEnabled = false;
                        btnApplyTemplate.Visibility = Visibility.Collapsed;
                        btnApplyTemplate.IsEnabled = false;
                        btnSave.Visibility = Visibility.Visible;
                        btnSave.IsEnabled = false;
                        btnApplyTemplateOnServer.Visibility = Visibility.Visible;
                        btnApplyTemplateOnServer.IsEnabled = false;
                        btnDeleteTemplate.Visibility = Visibility.Visible;
                        btnDeleteTemplate.IsEnabled = false;                      
                    }
                    else if (!MainPage.Current.Templates.SelectedTemplate.SystemTemplate)
                    {
                        // A user template can be edited, saved, deleted, imported into and
                        // exported.
                        btnDelete.Visibility = Visibility.Visible;
                        btnDelete.IsEnabled = true;
                        btnImport.Visibility = Visibility.Visible;
                        btnImport.IsEnabled = true;
                        btnExport.Visibility = Visibility.Visible;
                        btnExport.IsEnabled = true;
                        btnSaveAsTemplate.Visibility = Visibility.Collapsed;
                        btnSaveAsTemplate.IsEnabled = false;
                        btnApplyTemplate.Visibility = Visibility.Collapsed;
                        btnApplyTemplate.IsEnabled = false;
                        btnSave.Visibility = Visibility.Visible;
                        btnSave.IsEnabled = true;
                        btnApplyTemplateOnServer.Visibility = Visibility.Visible;
                        // Apply-on-server is enabled only when the template's design grid matches
                        // the configured grid. For example, 3 design columns and 2 design rows
                        // enable it under a 3-column, 2-row config; 4 columns and 2 rows disable
                        // it.
                        btnApplyTemplateOnServer.IsEnabled = (MainPage.Current.Templates.SelectedTemplate.DesignCols == ConfigController.Config.NumOfCols) &&
                            (MainPage.Current.Templates.SelectedTemplate.DesignRows == ConfigController.Config.NumOfRows);
                        btnDeleteTemplate.Visibility = Visibility.Visible;
                        btnDeleteTemplate.IsEnabled = true;
                    }
                    else
                    {
                        // A system template can only be exported or applied on a server; saving,
                        // importing and deleting it stay disabled.
                        btnDelete.Visibility = Visibility.Visible;
                        btnDelete.IsEnabled = false;
                        btnImport.Visibility = Visibility.Visible;
                        btnImport.IsEnabled = false;
                        btnExport.Visibility = Visibility.Visible;
                        btnExport.IsEnabled = true;
                        btnSaveAsTemplate.Visibility = Visibility.Collapsed;
                        btnSaveAsTemplate.IsEnabled = false;
                        btnApplyTemplate.Visibility = Visibility.Collapsed;
                        btnApplyTemplate.IsEnabled = false;
                        btnSave.Visibility = Visibility.Visible;
                        btnSave.IsEnabled = false;
                        btnApplyTemplateOnServer.Visibility = Visibility.Visible;
                        btnApplyTemplateOnServer.IsEnabled = (MainPage.Current.Templates.SelectedTemplate.DesignCols == ConfigController.Config.NumOfCols) &&
                            (MainPage.Current.Templates.SelectedTemplate.DesignRows == ConfigController.Config.NumOfRows);
                        btnDeleteTemplate.Visibility = Visibility.Visible;
                        btnDeleteTemplate.IsEnabled = false;
                    }
                }   
                else
                {
                    // In company tree mode the graph tools and the save-as/apply template buttons
                    // show, while the two template-only buttons are collapsed.
                    btnDelete.Visibility = Visibility.Visible;
                    btnDelete.IsEnabled = true;
                    btnImport.Visibility = Visibility.Visible;
                    btnImport.IsEnabled = true;
                    btnExport.Visibility = Visibility.Visible;
                    btnExport.IsEnabled = true;
                    btnSaveAsTemplate.Visibility = Visibility.Visible;
                    btnSaveAsTemplate.IsEnabled = true;
                    btnApplyTemplate.Visibility = Visibility.Visible;
                    btnApplyTemplate.IsEnabled = true;
                    btnSave.Visibility = Visibility.Visible;
                    btnSave.IsEnabled = true;
                    btnApplyTemplateOnServer.Visibility = Visibility.Collapsed;
                    btnApplyTemplateOnServer.IsEnabled = false;
                    btnDeleteTemplate.Visibility = Visibility.Collapsed;
                    btnDeleteTemplate.IsEnabled = false;
                }
            }
            else if (SelectedPage is SitesPage)
            {
                // The sites page only needs Save.
                btnDelete.Visibility = Visibility.Collapsed;
                btnDelete.IsEnabled = false;
                btnImport.Visibility = Visibility.Collapsed;
                btnImport.IsEnabled = false;
                btnExport.Visibility = Visibility.Collapsed;
                btnExport.IsEnabled = false;
                btnSaveAsTemplate.Visibility = Visibility.Collapsed;
                btnSaveAsTemplate.IsEnabled = false;
                btnApplyTemplate.Visibility = Visibility.Collapsed;
                btnApplyTemplate.IsEnabled = false;
                btnSave.Visibility = Visibility.Visible;
                btnSave.IsEnabled = true;
                btnApplyTemplateOnServer.Visibility = Visibility.Collapsed;
                btnApplyTemplateOnServer.IsEnabled = false;
                btnDeleteTemplate.Visibility = Visibility.Collapsed;
                btnDeleteTemplate.IsEnabled = false;
            }
            else
            {
                // Any other page hides and disables every button.
                btnDelete.Visibility = Visibility.Collapsed;
                btnDelete.IsEnabled = false;
                btnImport.Visibility = Visibility.Collapsed;
                btnImport.IsEnabled = false;
                btnExport.Visibility = Visibility.Collapsed;
                btnExport.IsEnabled = false;
                btnSaveAsTemplate.Visibility = Visibility.Collapsed;
                btnSaveAsTemplate.IsEnabled = false;
                btnApplyTemplate.Visibility = Visibility.Collapsed;
                btnApplyTemplate.IsEnabled = false;
                btnSave.Visibility = Visibility.Collapsed;
                btnSave.IsEnabled = false;
                btnApplyTemplateOnServer.Visibility = Visibility.Collapsed;
                btnApplyTemplateOnServer.IsEnabled = false;
                btnDeleteTemplate.Visibility = Visibility.Collapsed;
                btnDeleteTemplate.IsEnabled = false;            
        }
            // Must run last: it ANDs the permission into the states set above, and any later
            // assignment would overwrite it.
            EnablePageByPermission();
        }
        
        private void SetSelectedTab(TabItem item)
        {
            _settingsTabControl.SelectedItem = item;
            // After the tab switch, the company tree panel updates which of its own tabs are
            // visible.
            MainPage.Current._companyTreePanel.SetTabsVisiblity();
        }

        /// <summary>
        /// Called when tab modified
        /// </summary>
        private void Dashboard_GraphsModified(object sender, DashboardConfiguratorPage.GraphEventArgs e)
        {
            // SaveFailed always stops the animation. SaveCompleted stops it only when neither the
            // configurator nor the accordion still has pending changes, so it keeps running while
            // an accordion save is outstanding.
            if (e.PropertyName == "SaveFailed" ||
                (e.PropertyName == "SaveCompleted" && !DashboardConfiguratorPage.Current.IsNeedSave && !accordProp.IsNeedSave))
            {
                btnSave.StopAnimation();
            }
            btnSave.SetIcon(DashboardConfiguratorPage.Current.IsNeedSave);
        }
        private void Dashboard_SitesModified(object sender, EventArgs e)
        {
            // Stops the animation only when both the sites page and the accordion are clean; the
            // icon follows the sites page flag.
            if (!SitesPage.Current.IsNeedSave && !accordProp.IsNeedSave)
            {
                btnSave.StopAnimation();
            }
            btnSave.SetIcon(SitesPage.Current.IsNeedSave);
        }
        private void AccordProp_PropertiesModified(object sender, EventArgs e)
        {
            // This check reads the configurator page's flag together with the accordion's; the
            // icon follows the accordion alone.
            if (!DashboardConfiguratorPage.Current.IsNeedSave && !accordProp.IsNeedSave)
            {
                btnSave.StopAnimation();
            }
            btnSave.SetIcon(accordProp.IsNeedSave);
        }

        /// <summary>
        /// Export graphs settings
        /// </summary>
        private void btnExport_Click(object sender, RoutedEventArgs e)
        {
            DashboardConfiguratorPage.Current.Export();
        }

        /// <summary>
        /// Import graphs settings
        /// </summary>
        private void btnImport_Click(object sender, RoutedEventArgs e)
        {
            // Import, export, template and delete actions all go to the configurator page's
            // Current instance.
            DashboardConfiguratorPage.Current.Import();
        }

        /// <summary>
        /// Opens window for tempalate graphs saving
        /// </summary>
        private void btnSaveAsTemplate_Click(object sender, RoutedEventArgs e)
        {
            DashboardConfiguratorPage.Current.SaveTemplate();
        }

        /// <summary>
        /// Opens window for template graphs selection
        /// </summary>
        private void btnApplyTemplate_Click(object sender, RoutedEventArgs e)
        {
            // ApplyDTemplate is called as named; this page only forwards the click.
            DashboardConfiguratorPage.Current.ApplyDTemplate();
        }

        /// <summary>
        /// Deletes selected user graph
        /// </summary>
        private void btnDelete_Click(object sender, RoutedEventArgs e)
        {
            DashboardConfiguratorPage.Current.DeleteSelectedUserGraphs();
        }

        /// <summary>
        /// Saves graphs if modified
        /// </summary>
        private void btnSave_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Save resets the button state and rethrows on failure, so the click handler only
                // has to absorb the exception.
                Save();
            }
            catch (System.Exception)
            {
                // The page has already said why nothing was saved.
            }
        }

        /// <summary>
        /// Shows item in properties tab
        /// </summary>
        public void ShowProperties(PropertyObject obj, string header, AccordControl.PanelID panel)
        {
            // Callers pass a null object and null header to clear a panel, as LoadControls does
            // for panels its selection does not cover.
            accordProp.ShowItem(obj, header, panel);
        }

        #region ISaveChanges Members

        public bool IsNeedSave
        {
            get
            {
                // True when any of the three sources has pending changes, whichever tab is shown.
                return (DashboardConfiguratorPage.Current.IsNeedSave || SitesPage.Current.IsNeedSave || accordProp.IsNeedSave);
            }
        }

        /// <summary>
        /// Saves the selected child page's changes first and then the accordion's, starting the
        /// animation before each save. If the child save throws, the accordion save does not run.
        /// The other child page's pending changes are not saved here.
        /// </summary>
        public void Save()
        {
            try
            {
                if (SelectedPage is DashboardConfiguratorPage)
                {
                    if (DashboardConfiguratorPage.Current.IsNeedSave)
                    {
                        //Edit mode - tooltip
                        btnSave.StartAnimation();
                        //Save graphics modification
                        DashboardConfiguratorPage.Current.Save();
                    }
                }
                else if (SelectedPage is SitesPage)
                {
                    if (SitesPage.Current.IsNeedSave)
                    {
                        //Need save sites modification
                        btnSave.StartAnimation();
                        SitesPage.Current.Save();
                    }
                }
                if (accordProp.IsNeedSave)
                {
                    //Need save properties modification
                    btnSave.StartAnimation();
                    accordProp.Save();
                }
            }
            catch (System.Exception)
            {
                // On failure the animation stops and the icon is reset from the selected page's
                // flag. The accordion's flag then replaces it only when it is true, so pending
                // accordion changes keep the icon showing.
                btnSave.StopAnimation();
                if (SelectedPage is DashboardConfiguratorPage)
                    btnSave.SetIcon(DashboardConfiguratorPage.Current.IsNeedSave);
                else if (SelectedPage is SitesPage)
                    btnSave.SetIcon(SitesPage.Current.IsNeedSave);
                if (accordProp.IsNeedSave)
                    btnSave.SetIcon(accordProp.IsNeedSave);
                // Tells the caller of ISaveChanges that nothing was saved.
                throw;
            }
        }


        /// <summary>
        /// Same order as Save: the selected child page is restored, then the accordion if it has
        /// pending changes. Exceptions are not caught here.
        /// </summary>
        public void Restore()
        {
            if (SelectedPage is DashboardConfiguratorPage)
            {
                //Edit mode - restore graphs
                DashboardConfiguratorPage.Current.Restore();
            }
            else if (SelectedPage is SitesPage)
            {
                //Edit mode - restore sites
                SitesPage.Current.Restore();
            }
            if (accordProp.IsNeedSave)
            {
                accordProp.Restore();
            }
        }
        #endregion

        private void _settingsTabControl_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            // Only the first newly selected item is considered.
            TabItem addedItem = e.AddedItems[0] as TabItem;
            // With nothing selected in the tree, the controller's selected dashboard is selected
            // before the current container is read.
            if (MainPage.Current.Tree._tree.SelectedContainer == null && ServerController.Instance.SelectedDashboard != null)
                ServerController.Instance.SelectedDashboard.IsSelected = true;
            RadTreeViewItem currSelected = MainPage.Current.Tree._tree.SelectedContainer;
            // The graphs tab works on a server. An already selected server is kept. Otherwise a
            // server is chosen: the company's first site's first server, or the site's first
            // server, falling back to the first server in the collection (for example, for a site
            // with no servers). Then the current node is deselected and the server selected. With
            // a user graph selected, no branch picks a server, so it is only deselected.
            if (addedItem == _graphs)
            {                
                if(currSelected != null && currSelected.Item is Server)
                    return;
                Server server = null;
                if (currSelected == null)
                {
                    server = ServerController.ServerCollection.FirstOrDefault(null);
                }
                else if (currSelected.Item is Company)
                {
                    Site site = (currSelected.Item as Company).Sites.FirstOrDefault();
                    server = site != null ? site.Servers.FirstOrDefault() : null;
                    if (server == null)
                    {
                        server = ServerController.ServerCollection.FirstOrDefault(null);
                    }
                }
                else if (currSelected.Item is Site)
                {
                    server = (currSelected.Item as Site).Servers.FirstOrDefault();
                    if (server == null)
                    {
                        server = ServerController.ServerCollection.FirstOrDefault(null);
                    }
                }
                if (currSelected != null)
                {
                    currSelected.IsSelected = false;
                }
                if (server != null)
                {
                    server.IsSelected = true;
                }
            }
            else if (addedItem == _maps)
            {
                if (currSelected == null)
                {
                    // The map tab with nothing selected selects the first company and stops.
                    CompanyController.Instance.SelectFirst();
                    return;
                }
                if (currSelected.Item is Server)
                {
                    currSelected.IsSelected = false;
                    // A selected server is swapped for its owning site, found by matching the site
                    // Id with the server's SiteID.
                    SiteController.Instance.SitesCollection.FirstOrDefault(s => s.Id == (currSelected.Item as Server).SiteID).IsSelected = true;
                }
                if (currSelected.Item is UserGraph)
                {
                    // For a user graph, its server is found by ServerID, then that server's site
                    // by SiteID, and the site is selected in place of the graph.
                    Server server = ServerController.ServerCollection.FirstOrDefault(s => s.Id == (currSelected.Item as UserGraph).ServerID);
                    currSelected.IsSelected = false;
                    SiteController.Instance.SitesCollection.FirstOrDefault(s => s.Id == server.SiteID).IsSelected = true;
                }
            }
        }

        private void btnApplyTemplateOnServer_Click(object sender, RoutedEventArgs e)
        {
            // Apply-on-server goes to the configurator, while template deletion below goes to
            // MainPage's template table.
            DashboardConfiguratorPage.Current.ApplyTemplateOnServer();
        }

        private void btnDeleteTemplate_Click(object sender, RoutedEventArgs e)
        {
            MainPage.Current.Templates.DeleteSelected();
        }
        internal override void EnablePageByPermission()
        {          
            // Only administrators keep any button enabled; for every other user all eight end up
            // disabled.
            bool isEnabled = PermissionManager.Instance.CurrentUser.IsAdministrator;
            
            // The AND keeps buttons that SetButtonsVisibility disabled still disabled for
            // administrators.
            btnDelete.IsEnabled = btnDelete.IsEnabled && isEnabled;
            btnImport.IsEnabled = btnImport.IsEnabled && isEnabled;
            btnExport.IsEnabled = btnExport.IsEnabled && isEnabled;
            btnSaveAsTemplate.IsEnabled = btnSaveAsTemplate.IsEnabled && isEnabled;
            btnApplyTemplate.IsEnabled = btnApplyTemplate.IsEnabled && isEnabled;
            btnSave.IsEnabled = btnSave.IsEnabled && isEnabled;
            btnApplyTemplateOnServer.IsEnabled = btnApplyTemplateOnServer.IsEnabled && isEnabled;
            btnDeleteTemplate.IsEnabled = btnDeleteTemplate.IsEnabled && isEnabled;
        }

        private void _tabControl_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            // Forwards size changes to MainPage's handler; OnNavigatedTo reads the column width
            // back from MainPage.PropertiesTabWidth.
            MainPage.Current.PropertiesTab_SizeChanged(sender, e);
        }

        private void EditSettingsPage_Loaded(object sender, RoutedEventArgs e)
        {
            // Uses the same fallback as the tab selection handler: when the page loads with no
            // tree selection, the controller's selected dashboard becomes selected.
            if (MainPage.Current.Tree._tree.SelectedContainer == null && ServerController.Instance.SelectedDashboard != null)
                ServerController.Instance.SelectedDashboard.IsSelected = true;
        }
    }
}
