/*
 * Lets the user edit the graphs of one server or template: pick the container in the company tree
 * or the templates table, drag graphs onto the layout grid, then save, delete, export or import
 * them as CSV, or apply templates. ServerOrTemplate holds the current container. Every switch runs
 * UnloadUserGraphs, then the setter, then LoadUserGraphs, which moves the graph event handlers and
 * rebinds the list and the grid. Graph changes reach listeners through GraphsModified. Bulk
 * replacements (import, applying a template) first remove every graph, counting the removal
 * callbacks, then save the new graphs and rebind only after every save callback has arrived.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Collections.ObjectModel;
using System.IO;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using System.Windows.Navigation;

using Telerik.Windows.Controls;
using Telerik.Windows.Controls.DragDrop;

using DashboardClient.DashboardClientService;
using DashboardClient.UserObjects;

using PropertiesHelper.Resources.Captions;
using PropertiesHelper.Resources.Messages;

using DashboardClient.Controls;

namespace DashboardClient.Pages
{
    public partial class DashboardConfiguratorPage : BasePage, ISaveChanges
    {
        /// <summary>
        /// Event data naming the graph property that changed. An empty string is sent when the
        /// whole graph set was reloaded or a save check failed.
        /// </summary>
        public class GraphEventArgs : EventArgs
        {
            private string _propertyName;

            public string PropertyName
            {
                get { return _propertyName; }
                set { _propertyName = value; }
            }

            public GraphEventArgs(string property)
            {
                this._propertyName = property;
            }
        }

        /// <summary>
        /// Raised with the graph as sender for forwarded property changes, and with the page as
        /// sender for loads, save failures and failed save checks.
        /// </summary>
        public event EventHandler<GraphEventArgs> GraphsModified;

        /// <summary>
        /// Delimiters of the CSV format. Commas separate the fields of a line. Inside the VALUES
        /// field, '+' separates items. In a category or value item, '@' separates the type from the
        /// name, e.g. "T1@a+T2@b" holds two values.
        /// </summary>
        private const char PARSE_DELIMITER = ',';
        private const char PARSE_ARRAY_DELIMITER = '+';
        private const char PARSE_INNER_DELIMITER = '@';
        /// <summary>
        /// Field indexes in the order GenerateDataLine writes them. COUNT is 12, the exact number
        /// of comma-separated fields ParseLine accepts.
        /// </summary>
        private enum ParsedValues
        {
            NAME,
            VISIBLE,
            LOCATION,
            TYPE,
            CATEGORY1,
            CATEGORY2,
            VALUES,
            DISPLAYTYPE,
            INTERVAL,
            RELATIVE,
            ALARM,
            THRESHOLD,
            COUNT
        }

        /// <summary>
        /// Stores this instance for Current, hooks all four Telerik drag-and-drop phases on the
        /// page, and allows drops on _targetList. The config subscription is made once here rather
        /// than in Loaded.
        /// </summary>
        public DashboardConfiguratorPage()
        {
            _instance = this;
            // Required to initialize variables
            InitializeComponent();
            this.Loaded += new RoutedEventHandler(DashboardConfiguratorPage_Loaded);
            this.Unloaded += new RoutedEventHandler(DashboardConfiguratorPage_Unloaded);
            
            RadDragAndDropManager.AddDragQueryHandler(this, OnDragQuery);
            RadDragAndDropManager.AddDragInfoHandler(this, OnDragInfo);
            RadDragAndDropManager.AddDropQueryHandler(this, OnDropQuery);
            RadDragAndDropManager.AddDropInfoHandler(this, OnDropInfo);
            RadDragAndDropManager.SetAllowDrop(_targetList, true);

            ConfigController.Instance.ConfigUpdated += new EventHandler<BooleanEventArgs>(ConfigUpdated);
        }

        /// <summary>
        /// Collection of a container that was left while it still had unsaved changes. Its graphs
        /// keep their handlers so the save outcome still reaches GraphsModified.
        /// UserGraph_PropertyChanged detaches them and sets this to null on the next SaveCompleted
        /// or SaveFailed.
        /// </summary>
        ObservableCollection<UserGraph> _oldUserGraphs = new ObservableCollection<UserGraph>();

        private IGraphsContainer _serverOrTemplate;
        /// <summary>
        /// The setter changes only the field and the name box. Callers must call UnloadUserGraphs
        /// before it and LoadUserGraphs after it to move the subscriptions and bindings.
        /// </summary>
        public IGraphsContainer ServerOrTemplate
        {
            get { return _serverOrTemplate; }
            set
            {
                _serverOrTemplate = value;
                _txtServerName.Text = _serverOrTemplate == null ? "" : _serverOrTemplate.Name;
            }
        }

        protected override void OnNavigatingFrom(NavigatingCancelEventArgs e)
        {
            base.OnNavigatingFrom(e);
        }

        /// <summary>
        /// True until the first Loaded. The first load applies the configured default view; later
        /// loads keep whichever view toggle is checked.
        /// </summary>
        bool _firstLoad = true;
        /// <summary>
        /// Subscribes to controller and main-page events each time the page loads, and turns on
        /// dragging from the company tree. It then treats the tree's current selection as a fresh
        /// change.
        /// </summary>
        private void DashboardConfiguratorPage_Loaded(object sender, RoutedEventArgs e)
        {
            ServerController.Instance.SelectedOnDemand += new EventHandler<ServerEventArgs>(Server_SelectedOnDemand);
            GraphController.Instance.SelectedOnDemand += new EventHandler<SelectedUserGraphArgs>(UserGraph_SelectedOnDemand);

            MainPage.Current._companyTreePanel.TabSelectionChanged += new EventHandler<SelectionChangedEventArgs>(_companyTreePanel_TabSelectionChanged);
            MainPage.Current.Tree.TreeItemChanged += new EventHandler(OnCompanyTreeItemChanged);
            MainPage.Current.Templates.TemplateTableItemChanged += new EventHandler(OnTemplatesTableItemChanged);
            MainPage.Current.Tree._tree.IsDragDropEnabled = true;
            // Picks up a server already selected before the page loaded. It does nothing if that
            // server is already the current container, so returning to the page keeps its graphs.
            OnCompanyTreeItemChanged(MainPage.Current.Tree, new EventArgs());

            if (_firstLoad)
            {
                _firstLoad = false;
                SetViewMode(ConfigController.Config.DefaultView);
            }
            else
            {
                RefreshView();
            }
        }

        private void _companyTreePanel_TabSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Reads AddedItems[0], so a selection change with no added tab is not expected here.
            // Any tab other than the templates tab is treated as the company tree.
            if (e.AddedItems[0] == MainPage.Current._companyTreePanel._templatesTab)
                OnTemplatesTableItemChanged(MainPage.Current.Templates, new EventArgs());
            else
                OnCompanyTreeItemChanged(MainPage.Current.Tree, new EventArgs());
        }

        /// <summary>
        /// Undoes the Loaded subscriptions. If the list had a selection, clearing it raises
        /// SelectionChanged, which forwards null to GraphController.
        /// </summary>
        private void DashboardConfiguratorPage_Unloaded(object sender, RoutedEventArgs e)
        {
            ServerController.Instance.SelectedOnDemand -= Server_SelectedOnDemand;
            GraphController.Instance.SelectedOnDemand -= UserGraph_SelectedOnDemand;

            MainPage.Current.Tree.TreeItemChanged -= new EventHandler(OnCompanyTreeItemChanged);
            MainPage.Current.Templates.TemplateTableItemChanged -= new EventHandler(OnTemplatesTableItemChanged);

            if (GraphController.Instance.SelectedUserGraph != null)
            {
                this._targetList.SelectedItem = null;
            }
        }

        private static DashboardConfiguratorPage _instance;
        public static DashboardConfiguratorPage Current
        {
            get { return _instance; }
        }

        /// <summary>
        /// Only a valid configuration update redraws the layout, using the view mode currently
        /// checked.
        /// </summary>
        private void ConfigUpdated(object sender, BooleanEventArgs e)
        {
            if (e.IsValid)
            {
                RefreshView();
            }
        }

        /// <summary>
        /// Mirrors a selection made elsewhere into the layout list. A hidden graph leaves the list
        /// selection as it was.
        /// </summary>
        private void UserGraph_SelectedOnDemand(object sender, SelectedUserGraphArgs e)
        {
            if (GraphController.Instance.SelectedUserGraph != null && GraphController.Instance.SelectedUserGraph.Visible == true)
            {
                this._targetList.SelectedItem = GraphController.Instance.SelectedUserGraph;
            }
        }

        /// <summary>
        /// A selected Server is used directly. A selected UserGraph is mapped to the server whose
        /// Id equals its ServerID. Other items, or a ServerID with no match, change nothing.
        /// Selecting another graph of the current server also changes nothing, so unsaved edits and
        /// the list stay in place.
        /// </summary>
        private void OnCompanyTreeItemChanged(object sender, EventArgs e)
        {
            CompanyTree tree = sender as CompanyTree;
            if (tree == null) return;
            RadTreeViewItem selectedItem = tree._tree.SelectedContainer;
            if (selectedItem != null)
            {
                Server selectedServer = null;
                if (selectedItem.Item is Server)
                {
                    selectedServer = selectedItem.Item as Server;
                }
                else if (selectedItem.Item is UserGraph)
                {
                    selectedServer = ServerController.ServerCollection.FirstOrDefault(s => s.Id == (selectedItem.Item as UserGraph).ServerID);
                }
                if (selectedServer != null && selectedServer != this.ServerOrTemplate)
                {
                    UnloadUserGraphs();
                    this.ServerOrTemplate = selectedServer;
                    LoadUserGraphs();

                    // Servers are always editable, unlike system templates.
                    this._usersGraphTable.IsEnabled = true;
                    this._newGraphArea.IsEnabled = true;

                    this.RefreshView();

                    this.UpdateLayout();
                    LayoutGridPanel.CurrentInstance.UpdateSize();
                }
            }
        }

        /// <summary>
        /// Always reloads, even when the same template or no template is selected. With null,
        /// SetItemsSource unbinds both views and nothing is refreshed. A system template disables
        /// the graph table and the new-graph area, so it can be viewed but not edited.
        /// </summary>
        private void OnTemplatesTableItemChanged(object sender, EventArgs e)
        {
            TemplatesTable templatesTable = sender as TemplatesTable;
            if (templatesTable == null) return;
            Template selectedTemplate = templatesTable.SelectedTemplate;

            UnloadUserGraphs();
            this.ServerOrTemplate = selectedTemplate;
            LoadUserGraphs();

            if (selectedTemplate != null)
            {
                this._usersGraphTable.IsEnabled = !selectedTemplate.SystemTemplate;
                this._newGraphArea.IsEnabled = !selectedTemplate.SystemTemplate;

                this.RefreshView();

                this.UpdateLayout();
                LayoutGridPanel.CurrentInstance.UpdateSize();
            }
        }

        /// <summary>
        /// Swaps the container without touching the enabled state or the layout, unlike the tree
        /// and template handlers.
        /// </summary>
        private void Server_SelectedOnDemand(object sender, ServerEventArgs e)
        {
            UnloadUserGraphs();
            this.ServerOrTemplate = e.SelectedServer;
            LoadUserGraphs();
        }

        private void _targetList_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Any selected item that is not a UserGraph, and an empty selection, are forwarded as
            // null.
            GraphController.Instance.ChangeSelectedItemOnDemand((this._targetList as ListBox).SelectedItem as UserGraph);
            this._targetList.UpdateLayout();
        }

        /// <summary>
        /// Binds the current container, then raises GraphsModified with an empty property name to
        /// tell listeners the whole set changed.
        /// </summary>
        private void LoadUserGraphs()
        {
            SetItemsSource();
            if (GraphsModified != null)
            {
                GraphsModified(this, new GraphEventArgs(string.Empty));
            }
        }

        /// <summary>
        /// With no pending changes, handlers are removed and row selection is cleared. With pending
        /// changes, handlers stay attached and the collection is remembered in _oldUserGraphs, so a
        /// later save result is still reported. The table selection is cleared in both cases.
        /// </summary>
        private void UnloadUserGraphs()
        {
            if (ServerOrTemplate != null)
            {
                if (!IsNeedSave)
                {
                    foreach (UserGraph graph in ServerOrTemplate.UserGraphs)
                    {
                        graph.PropertyChanged -= UserGraph_PropertyChanged;
                        graph.GraphSaveFailed -= Graph_SaveFailed;
                        graph.IsRowSelected = false;
                    }
                }
                else
                {
                    _oldUserGraphs = ServerOrTemplate.UserGraphs;
                }

                _usersGraphTable._userGraphsGrid.SelectedItem = null;
                _usersGraphTable.SelectedGraph = null;
            }
        }

        private void UserGraph_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // A changed graph type forces a new layout pass of the list, so its item is measured
            // again.
            if (e.PropertyName == "GraphType")
            {
                this._targetList.UpdateLayout();
            }

            // Only these names are forwarded; any other property change is ignored.
            // "SaveCompleted" and "SaveFailed" arrive here as property names, not as data
            // properties.
            if (e.PropertyName == "Category1" || e.PropertyName == "Category2" || 
                e.PropertyName == "GraphType" || e.PropertyName == "History" || 
                e.PropertyName == "IsAlarm" || e.PropertyName == "IsRelative" || 
                e.PropertyName == "LocationNum" || e.PropertyName == "Name" ||
                e.PropertyName == "Threshold" || e.PropertyName == "Values" || 
                e.PropertyName == "Visible" || e.PropertyName == "SaveCompleted" ||
                e.PropertyName == "SaveFailed")
            {
                if (GraphsModified != null)
                {
                    GraphsModified(sender, new GraphEventArgs(e.PropertyName));
                }
                if (_oldUserGraphs != null)
                {
                    // A save result from any graph ends the wait on the remembered collection: its
                    // handlers are removed and the field is set to null.
                    if (e.PropertyName == "SaveCompleted" || e.PropertyName == "SaveFailed")
                    {
                        foreach (UserGraph graph in _oldUserGraphs)
                        {
                            graph.PropertyChanged -= UserGraph_PropertyChanged;
                            graph.GraphSaveFailed -= Graph_SaveFailed;
                        }
                        _oldUserGraphs = null;
                    }
                }
            }
        }

        /// <summary>
        /// Reports a failed save with the page as sender, while the PropertyChanged path uses the
        /// graph as sender.
        /// </summary>
        private void Graph_SaveFailed(object sender, EventArgs e)
        {
            if (GraphsModified != null)
            {
                GraphsModified(this, new GraphEventArgs("SaveFailed"));
            }
        }

        /// <summary>
        /// A null container unbinds both views. Otherwise each graph gets its handlers and loses
        /// its row selection. The list and the grid are then bound to the same collection, so an
        /// edit in one shows in the other.
        /// </summary>
        private void SetItemsSource()
        {
            if (this.ServerOrTemplate == null)
            {
                this._targetList.ItemsSource = null;
                this._usersGraphTable._userGraphsGrid.ItemsSource = null;
            }
            else
            {
                if (this.ServerOrTemplate != null)
                {
                    // Removing before adding keeps one CollectionChanged subscription when the
                    // same container is bound again, as AddGraphsFromTemplate and
                    // AddGraphsFromList do.
                    this.ServerOrTemplate.UserGraphs.CollectionChanged -= new System.Collections.Specialized.NotifyCollectionChangedEventHandler(UserGraphs_CollectionChanged);
                }
                foreach (UserGraph graph in ServerOrTemplate.UserGraphs)
                {
                    graph.PropertyChanged += UserGraph_PropertyChanged;
                    graph.GraphSaveFailed += new EventHandler(Graph_SaveFailed);
                    graph.IsRowSelected = false;
                }
                this._targetList.ItemsSource = this.ServerOrTemplate.UserGraphs;
                this._usersGraphTable._userGraphsGrid.ItemsSource = this.ServerOrTemplate.UserGraphs;

                this.ServerOrTemplate.UserGraphs.CollectionChanged += new System.Collections.Specialized.NotifyCollectionChangedEventHandler(UserGraphs_CollectionChanged);
            }
        }

        private void UserGraphs_CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            // ObservableCollection raises one Add or Remove event per item, so index 0 is the only
            // item. Only PropertyChanged is moved here. Reset, raised by Clear, is not handled.
            if (e.Action == System.Collections.Specialized.NotifyCollectionChangedAction.Add)
            {
                (e.NewItems[0] as UserGraph).PropertyChanged += UserGraph_PropertyChanged;
            }
            else if (e.Action == System.Collections.Specialized.NotifyCollectionChangedAction.Remove)
            {
                (e.OldItems[0] as UserGraph).PropertyChanged -= UserGraph_PropertyChanged;
            }
        }

        /// <summary>
        /// Status from the previous OnDragInfo call. It lets a DragCancel that directly follows
        /// DropImpossible be told apart from other cancels.
        /// </summary>
        DragStatus _previousDragStatus;

        /// <summary>
        /// Runs repeatedly while a drag is in progress. The source list is found from the dragged
        /// ListBoxItem. A GraphType payload builds a new graph from the new-graph area. A UserGraph
        /// payload is an existing graph.
        /// </summary>
        private void OnDragInfo(object sender, Telerik.Windows.Controls.DragDrop.DragDropEventArgs e)
        {
            if (ServerOrTemplate == null)
            {
                CommonControlLib.MessageBoxWindow msg = new CommonControlLib.MessageBoxWindow(String.Format(MessageResources.Dashboard_SelectServer, CommonControlLib.MessageBoxIconType.WarIcon));
                msg.Show();
            }
            else
            {
                object source = e.Options.Source;

                ListBoxItem item = source as ListBoxItem;
                ListBox listBox = ItemsControl.ItemsControlFromItemContainer(item) as ListBox;
                IList<UserGraph> graphs = listBox.ItemsSource as IList<UserGraph>;

                UserGraph SourceGraph = null;

                if (_newGraphArea.SelectedGraphData != null && e.Options.Payload is GraphType)
                {
                    try
                    {
                        SourceGraph = new UserGraph(_newGraphArea.SelectedGraphData, (GraphType)e.Options.Payload, ServerOrTemplate);
                        SourceGraph.Name = _newGraphArea._graphName.Text;
                    }
                    catch (InvalidGraphsDataException ex)
                    {
                        // Construction fails on every call while the data is invalid, so the
                        // message is skipped during cancel. The early return also leaves
                        // _previousDragStatus unchanged.
                        if (e.Options.Status != DragStatus.DragCancel)
                        {
                            CommonControlLib.MessageBoxWindow msg = new CommonControlLib.MessageBoxWindow(String.Format(ex.Message, CommonControlLib.MessageBoxIconType.InformationIcon));
                            msg.Show();
                        }
                        return;
                    }
                }
                else if (e.Options.Payload is UserGraph)
                {
                    SourceGraph = e.Options.Payload as UserGraph;
                }

                // The "Graphs" tag check applies to the list the drag started from, not to the
                // drop target.
                if (IsValidDropTarget(listBox) && SourceGraph != null)
                {
                    // The graph is persisted when the drag completes and LayoutGridPanel accepts
                    // it at the drop point. It is also persisted when the drag is cancelled
                    // straight after a DropImpossible status.
                    if ((e.Options.Status == DragStatus.DragComplete &&
                        LayoutGridPanel.CurrentInstance.AddItem(SourceGraph, e.Options.RelativeDragPoint)) ||
                        (e.Options.Status == DragStatus.DragCancel &&
                        _previousDragStatus == DragStatus.DropImpossible))
                    {
                        // Only graphs already in the source list are saved here, with no callback.
                        // A new graph from a GraphType payload is saved in OnDropInfo instead.
                        if (graphs != null && graphs.Contains(SourceGraph))
                        {
                            SourceGraph.Update(null);
                        }
                    }
                }
                _previousDragStatus = e.Options.Status;
            }
        }

        /// <summary>
        /// During the DragQuery phase, the source list's selected item becomes the payload. The
        /// drag cue shows that item through the ApplicationDragTemplate resource. Once a container
        /// is set, the drag is allowed in every phase. Without one, a warning is shown and
        /// QueryResult keeps its default.
        /// </summary>
        protected virtual void OnDragQuery(object sender, DragDropQueryEventArgs e)
        {
            if (ServerOrTemplate == null)
            {
                CommonControlLib.MessageBoxWindow msg = new CommonControlLib.MessageBoxWindow(String.Format(MessageResources.Dashboard_SelectServer, CommonControlLib.MessageBoxIconType.WarIcon));
                msg.Show();
            }
            else 
            {
                object source = ((DragDropEventArgs)e).Options.Source;
                ListBoxItem item = source as ListBoxItem;
                ListBox listBox = ItemsControl.ItemsControlFromItemContainer(item) as ListBox;
                if (((DragDropEventArgs)e).Options.Status == DragStatus.DragQuery && listBox != null)
                {
                    ((DragDropEventArgs)e).Options.Payload = listBox.SelectedItem;

                    ContentControl cue = new ContentControl();
                    cue.ContentTemplate = Resources["ApplicationDragTemplate"] as DataTemplate;
                    cue.Content = listBox.SelectedItem;
                    ((DragDropEventArgs)e).Options.DragCue = cue;
                }
            e.QueryResult = true;
            }
        }

        /// <summary>
        /// Acts only on a completed drop of a GraphType onto a list tagged "Graphs". A UserGraph
        /// payload is handled in OnDragInfo.
        /// </summary>
        private void OnDropInfo(object sender, Telerik.Windows.Controls.DragDrop.DragDropEventArgs e)
        {
            if (ServerOrTemplate == null)
            {
                CommonControlLib.MessageBoxWindow msg = new CommonControlLib.MessageBoxWindow(String.Format(MessageResources.Dashboard_SelectServer, CommonControlLib.MessageBoxIconType.WarIcon));
                msg.Show();
            }
            else 
            {
                ItemsControl listBox = e.Options.Destination as ItemsControl;
                if (IsValidDropTarget(listBox) && e.Options.Status == DragStatus.DropComplete && e.Options.Payload is GraphType)
                {
                    UserGraph graph = null;
                    try
                    {
                        graph = new UserGraph(_newGraphArea.SelectedGraphData, (GraphType)e.Options.Payload, ServerOrTemplate);
                        graph.Name = _newGraphArea._graphName.Text;
                    }
                    catch (InvalidGraphsDataException ex)
                    {
                        CommonControlLib.MessageBoxWindow msg = new CommonControlLib.MessageBoxWindow(String.Format(ex.Message, CommonControlLib.MessageBoxIconType.InformationIcon));
                        msg.Show();
                        return;
                    }
                    
                    // The graph is added to the container only inside the Update callback, so it
                    // appears in the list after it is saved. Adding raises CollectionChanged,
                    // which attaches its PropertyChanged handler. If the layout rejects the point,
                    // nothing is saved or added.
                    if (LayoutGridPanel.CurrentInstance.AddItem(graph, e.Options.RelativeDragPoint))
                    {
                        graph.Update(() => ServerOrTemplate.UserGraphs.Add(graph));
                    }
                    this.UpdateLayout();
                }
            }
        }       

        private void OnDropQuery(object sender, Telerik.Windows.Controls.DragDrop.DragDropQueryEventArgs e)
        {
            if (ServerOrTemplate == null)
            {
                CommonControlLib.MessageBoxWindow msg = new CommonControlLib.MessageBoxWindow(String.Format(MessageResources.Dashboard_SelectServer, CommonControlLib.MessageBoxIconType.WarIcon));
                msg.Show();
            }
            else 
            {
                ItemsControl listBox = e.Options.Destination as ItemsControl;
                IEnumerable graphs = listBox.ItemsSource;
                object graph = e.Options.Payload;
                // Only a UserGraph or a GraphType may be dropped. The destination's items do not
                // affect the result.
                e.QueryResult = (e.Options.Payload is UserGraph || e.Options.Payload is GraphType);
            }
        }

        private bool IsValidDropTarget(ItemsControl box)
        {
            // A valid target is any ItemsControl whose Tag reads exactly "Graphs"; a null box or
            // Tag is rejected.
            return box != null && box.Tag != null && box.Tag.ToString() == "Graphs";
        }

        /// <summary>
        /// True when the current container has at least one graph with IsChanged set. False when
        /// there is no container.
        /// </summary>
        public bool IsNeedSave
        {
            get
            {
                if (ServerOrTemplate != null)
                {
                    if (ServerOrTemplate.UserGraphs.FirstOrDefault(ug => ug.IsChanged == true) != null)
                    {
                        return true;
                    }
                }
                return false;
            }
        }

        /// <summary>
        /// Checks rules before SaveGraphs. On failure it shows a message, raises GraphsModified,
        /// and throws InvalidOperationException so the ISaveChanges caller can stop. An alarm graph
        /// with threshold 0 fails.
        /// </summary>
        public void Save()
        {
            if (ServerOrTemplate.UserGraphs.FirstOrDefault(u => u.IsAlarm == true && u.Threshold == 0) != null)
            {
                CommonControlLib.MessageBoxWindow msg = new CommonControlLib.MessageBoxWindow(String.Format(MessageResources.Dashboard_SetThreashold, CommonControlLib.MessageBoxIconType.InformationIcon));
                msg.Show();
                if (GraphsModified != null)
                {
                    GraphsModified(this, new GraphEventArgs(string.Empty));
                }
                throw new InvalidOperationException();
            }
            foreach (UserGraph graph in ServerOrTemplate.UserGraphs)
            {
                // Each location may hold at most one visible graph. Two visible graphs at
                // LocationNum 3 give a count of 2 and fail. A hidden graph sharing location 3 with
                // one visible graph is allowed.
                if (ServerOrTemplate.UserGraphs.Count(ug => ug.Visible == true && ug.LocationNum == graph.LocationNum) > 1)
                {
                    CommonControlLib.MessageBoxWindow msg = new CommonControlLib.MessageBoxWindow(String.Format(MessageResources.Dashboard_OneVisibleGraph, CommonControlLib.MessageBoxIconType.InformationIcon));
                    msg.Show();
                    if (GraphsModified != null)
                    {
                        GraphsModified(this, new GraphEventArgs(string.Empty));
                    }
                    throw new InvalidOperationException();
                }
            }
            ServerOrTemplate.SaveGraphs();
        }

        public void Restore()
        {
            // Rolls the container's graphs back with no completion callback.
            ServerOrTemplate.RestoreGraphs(null);
        }

        internal void DeleteSelectedUserGraphs()
        {
            // At least one row must be ticked. Deletion itself happens in msg_Closed, only after
            // the user confirms.
            if (ServerOrTemplate.UserGraphs.Count(ug => ug.IsRowSelected == true) == 0)
            {
                CommonControlLib.MessageBoxWindow msg = new CommonControlLib.MessageBoxWindow(String.Format(MessageResources.DashboardAdministration_NoItemSelected, CommonControlLib.MessageBoxIconType.InformationIcon));
                msg.Show();
                return;
            }

            CommonControlLib.MessageBoxWindow msgd = new CommonControlLib.MessageBoxWindow(String.Format(MessageResources.Dashboard_UserGraphsDelete, CommonControlLib.MessageBoxIconType.QuestionMark));
            msgd.Closed += new EventHandler(msg_Closed);
            msgd.Show();
        }

        /// <summary>
        /// Works on a snapshot list because each Remove callback deletes from the live collection,
        /// which would shift indexes during the loop. Each callback looks up the graph by the id it
        /// receives. When the collection becomes empty, the table's select-all box is cleared.
        /// </summary>
        void msg_Closed(object sender, EventArgs e)
        {
            if ((sender as CommonControlLib.MessageBoxWindow).MessageBoxWindowResult == MessageBoxResult.OK)
            {
                List<UserGraph> copiedGraphs = ServerOrTemplate.UserGraphs.ToList();
                for (int i = 0; i < copiedGraphs.Count; i++)
                {
                    UserGraph graph = copiedGraphs[i];
                    if (graph.IsRowSelected)
                    {
                        graph.Remove(id => {
                            UserGraph graph1 = ServerOrTemplate.UserGraphs.FirstOrDefault(g => g.Id == id);
                            ServerOrTemplate.UserGraphs.Remove(graph1);
                            if (ServerOrTemplate.UserGraphs.Count == 0)
                                _usersGraphTable.ClearSelectAllChkBox();
                        });
                    }
                }
            }
        }

        private void RefreshView()
        {
            // Reapplies the checked toggle. A null IsChecked on the single button counts as
            // unchecked, which gives the double view.
            this.SetViewMode((this._btnSingleView.IsChecked ?? false) ? ViewMode.Single : ViewMode.Double);
        }

        /// <summary>
        /// Checking a toggle that was not already checked also raises its Checked handler, which
        /// calls the same LayoutGridPanel method again.
        /// </summary>
        private void SetViewMode(DashboardClientService.ViewMode mode)
        {
            if (mode == DashboardClientService.ViewMode.Double)
            {
                this._btnDoubleView.IsChecked = true;
                LayoutGridPanel.CurrentInstance.SetDoubleView();
            }
            else
            {
                this._btnSingleView.IsChecked = true;
                LayoutGridPanel.CurrentInstance.SetSingleView();
            }
        }

        private void _btnDoubleView_Checked(object sender, RoutedEventArgs e)
        {
            LayoutGridPanel.CurrentInstance.SetDoubleView();
        }

        private void _btnSingleView_Checked(object sender, RoutedEventArgs e)
        {
            LayoutGridPanel.CurrentInstance.SetSingleView();
        }

        private void GridPanel_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            // Assumes the event comes from a GridPanel and resizes that panel.
            GridPanel panel = sender as GridPanel;
            panel.UpdateSize();
        }

        internal void SaveTemplate()
        {
            // A template needs at least one graph. Otherwise the name dialog opens and the
            // template is built in addDlg_Closed.
            if (ServerOrTemplate.UserGraphs.Count == 0)
            {
                CommonControlLib.MessageBoxWindow msg1 = new CommonControlLib.MessageBoxWindow(String.Format(MessageResources.Dashboard_Configuration_SaveAsTemplateError, CommonControlLib.MessageBoxIconType.InformationIcon));
                msg1.Show();
            }
            else
            {
                AddTemplateDialog addDlg = new AddTemplateDialog();
                addDlg.Closed += new EventHandler(addDlg_Closed);
                addDlg.Show();
            }
        }

        void addDlg_Closed(object sender, EventArgs e)
        {
            AddTemplateDialog dlg = sender as AddTemplateDialog;
  
            // Only an OK result (true) creates the template; cancel and null do nothing.
            if(dlg.DialogResult == true) 
            {
                string name = dlg._txtName.Text;
                string description = dlg._txtDescription.Text;

                // The template gets a new collection holding the container's current graphs, plus
                // the grid size from the configuration, so it records the layout it was designed
                // on.
                Template template = new Template() { Name = name, Description = description, Graphs = new ObservableCollection<DashboardClientService.UserGraph>(ServerOrTemplate.UserGraphs), DesignRows = ConfigController.Config.NumOfRows, DesignCols = ConfigController.Config.NumOfCols };
                MainPage.Current.Templates.Add(template);
            }
        }

        /// <summary>
        /// Applies a chosen template to the current container only if that container is a Server.
        /// When a template is being edited, selectedServer is null and ApplyTemplate returns
        /// without acting.
        /// </summary>
        internal void ApplyDTemplate()
        {
            ApplyTemplateDialog dlg = new ApplyTemplateDialog();
            dlg.Closed += ((sender, e) =>
                {
                    ApplyTemplateDialog template = sender as ApplyTemplateDialog;
                    if (template.DialogResult == true)
                    {
                        Template selectedTemplate = template.templatesCombo.SelectedItem as Template;
                        Server selectedServer = this.ServerOrTemplate as Server;
                        if (selectedTemplate != null)
                            ApplyTemplate(selectedTemplate, selectedServer);
                    }
                }
            );
            dlg.Show();
        }

        /// <summary>
        /// Writes UTF-8 CSV: the header, then one line per graph with a ticked row. With nothing
        /// ticked, only the header is written. If a line fails, a message is shown and the file
        /// keeps the lines written so far.
        /// </summary>
        internal void Export()
        {
            SaveFileDialog save = new SaveFileDialog() { Filter = "CSV Files (*.csv)|*.csv" };
            if (save.ShowDialog() == true)
            {
                Stream stream = null;
                if ((stream = save.OpenFile()) != null)
                {
                    using (StreamWriter writer = new StreamWriter(stream, System.Text.Encoding.UTF8))
                    {
                        writer.WriteLine(GenerateHeaderLine());
                        writer.Flush();

                        foreach (UserGraph graph in ServerOrTemplate.UserGraphs)
                        {
                            try
                            {
                                if (graph.IsRowSelected)
                                {
                                    writer.WriteLine(GenerateDataLine(graph));
                                }
                            }
                            catch (Exception)
                            {
                                new CommonControlLib.MessageBoxWindow(String.Format(MessageResources.General_OperationFailed, CommonControlLib.MessageBoxIconType.InformationIcon)).Show();
                                writer.Close();
                                stream.Close();
                                return;
                            }
                        }
                        writer.Flush();
                        writer.Close();
                    }
                    stream.Close();
                }
            }
        }

        /// <summary>
        /// Static so that ImportData, which may run later from the confirmation callback, can still
        /// open the chosen file.
        /// </summary>
        static FileInfo lastFileOpened = null;
        internal void Import()
        {
            OpenFileDialog open = new OpenFileDialog() { Filter = "CSV Files (*.csv)|*.csv", FilterIndex = 1, Multiselect = false };

            if (open.ShowDialog() == true)
            {
                lastFileOpened = open.File;

                // An import replaces every graph of the container. If graphs exist, the user must
                // confirm first, and a cancel leaves them untouched.
                if (ServerOrTemplate.UserGraphs.Count > 0)
                {
                    CommonControlLib.MessageBoxWindow msg = new CommonControlLib.MessageBoxWindow(String.Format(MessageResources.Dashboard_ServerUserGraphsOverride, ServerOrTemplate.Name, CommonControlLib.MessageBoxIconType.QuestionMark));
                    msg.Closed += ((sender1, e1) =>
                    {
                        if ((sender1 as CommonControlLib.MessageBoxWindow).MessageBoxWindowResult == MessageBoxResult.OK)
                        {
                            ImportData();
                        }
                    });
                    msg.Show();
                }
                else
                {
                    ImportData();
                }
            }
        }

        /// <summary>
        /// Builds one graph from a data line. It returns null for a wrong field count or a category
        /// or value item without exactly one '@'. A name with an extra '@', e.g. "a@b", gives three
        /// parts and is rejected. Convert.ToBoolean accepts "True" and "False" in any case, as
        /// Boolean.ToString writes them.
        /// </summary>
        private UserGraph ParseLine(string line)
        {
            UserGraph graph = new UserGraph();

            string[] parse = line.Split(PARSE_DELIMITER);
            // Exactly 12 fields. A graph name containing a comma would add a field, which is why
            // GenerateDataLine replaces commas in names.
            if (parse.Count() != (int)ParsedValues.COUNT) return null;

            graph.Name = parse[(int)ParsedValues.NAME];
            graph.Visible = Convert.ToBoolean(parse[(int)ParsedValues.VISIBLE]);
            graph.LocationNum = Convert.ToInt32(parse[(int)ParsedValues.LOCATION]);
            // Enum names are matched case-insensitively. An unknown name, a bad bool or a bad int
            // throws rather than returning null, and ImportData counts the line as bad.
            graph.DataType = (TemplateType)Enum.Parse(typeof(TemplateType), parse[(int)ParsedValues.TYPE], true);
            graph.GraphType = (GraphType)Enum.Parse(typeof(GraphType), parse[(int)ParsedValues.DISPLAYTYPE], true);
            graph.History = (HistoryType)Enum.Parse(typeof(HistoryType), parse[(int)ParsedValues.INTERVAL], true);
            graph.IsRelative = Convert.ToBoolean(parse[(int)ParsedValues.RELATIVE]);
            graph.IsAlarm = Convert.ToBoolean(parse[(int)ParsedValues.ALARM]);
            graph.Threshold = Convert.ToInt32(parse[(int)ParsedValues.THRESHOLD]);

            string[] innerParse = parse[(int)ParsedValues.CATEGORY1].Split(PARSE_INNER_DELIMITER);
            if (innerParse.Count() != 2) return null;
            graph.Category1 = new Category((GraphCategory)Enum.Parse(typeof(GraphCategory), innerParse[0], true), innerParse[1]);

            innerParse = parse[(int)ParsedValues.CATEGORY2].Split(PARSE_INNER_DELIMITER);
            if (innerParse.Count() != 2) return null;
            graph.Category2 = new Category((GraphCategory)Enum.Parse(typeof(GraphCategory), innerParse[0], true), innerParse[1]);

            // Every '+'-separated item becomes one value. ValueType ends as the type of the last
            // item. An empty VALUES field splits into one empty item with no '@', so the line is
            // rejected.
            string[] innerValues = parse[(int)ParsedValues.VALUES].Split(PARSE_ARRAY_DELIMITER);
            graph.Values = new ObservableCollection<UserGraphValue>();
            for (int i = 0; i < innerValues.Length; i++)
            {
                innerParse = innerValues[i].Split(PARSE_INNER_DELIMITER);
                if (innerParse.Count() != 2) return null;
                graph.ValueType = (GraphValue)Enum.Parse(typeof(GraphValue), innerParse[0], true);
                graph.Values.Add(new UserGraphValue(graph.ValueType, innerParse[1]));
            }
            return graph;
        }

        /// <summary>
        /// Writes the fields in ParsedValues order so ParseLine can read them back. Only the graph
        /// name has commas replaced with '_', e.g. "Load, avg" becomes "Load_ avg". Category and
        /// value names are written unchanged.
        /// </summary>
        private string GenerateDataLine(UserGraph graph)
        {
            StringBuilder sb = new StringBuilder();

            string graphName = graph.Name.Replace(PARSE_DELIMITER, '_');
            sb.Append(graphName + PARSE_DELIMITER);
            sb.Append(graph.Visible.ToString() + PARSE_DELIMITER);
            sb.Append(graph.LocationNum.ToString() + PARSE_DELIMITER);
            sb.Append(graph.DataType.ToString() + PARSE_DELIMITER);
            sb.Append(graph.Category1.Type.ToString() + PARSE_INNER_DELIMITER + graph.Category1.Name + PARSE_DELIMITER);
            sb.Append(graph.Category2.Type.ToString() + PARSE_INNER_DELIMITER + graph.Category2.Name + PARSE_DELIMITER);
            foreach (UserGraphValue value in graph.Values)
            {
                sb.Append(value.Type.ToString() + PARSE_INNER_DELIMITER + value.Name);
                // Puts '+' between items but not after the last: two values give "T1@a+T2@b".
                if (graph.Values.IndexOf(value) < graph.Values.Count - 1)
                {
                    sb.Append(PARSE_ARRAY_DELIMITER);
                }
            }
            sb.Append(PARSE_DELIMITER);
            sb.Append(graph.GraphType.ToString() + PARSE_DELIMITER);
            sb.Append(graph.History.ToString() + PARSE_DELIMITER);
            sb.Append(graph.IsRelative.ToString() + PARSE_DELIMITER);
            sb.Append(graph.IsAlarm.ToString() + PARSE_DELIMITER);
            sb.Append(graph.Threshold.ToString());

            return sb.ToString();
        }

        /// <summary>
        /// Twelve localized captions, each followed by a comma, so the header ends with a trailing
        /// comma. ImportData skips the first line without parsing it, so the captions' language
        /// does not matter.
        /// </summary>
        private string GenerateHeaderLine()
        {
            string[] valueSourceArray = { CaptionsResources.NAME, CaptionsResources.VISIBLE, CaptionsResources.LOCATION, CaptionsResources.TYPE, CaptionsResources.CATEGORY1, CaptionsResources.CATEGORY2, CaptionsResources.VALUES, CaptionsResources.DISPLAYTYPE, CaptionsResources.INTERVAL, CaptionsResources.RELATIVE, CaptionsResources.ALARM, CaptionsResources.THRESHOLD };
            StringBuilder sb = new StringBuilder();

            for (int i = 0; i < valueSourceArray.Length; i++)
            {
                sb.Append(valueSourceArray[i] + PARSE_DELIMITER);
            }

            return sb.ToString();
        }

        /// <summary>
        /// Every line is parsed before anything is removed. The first bad line shows a message and
        /// aborts, leaving the container untouched. A blank line in the middle of the file also
        /// splits into one field and aborts. Only after all lines parse are the old graphs removed
        /// and the new ones added.
        /// </summary>
        private void ImportData()
        {
            try
            {
                List<UserGraph> newGraphs = new List<UserGraph>();

                using (StreamReader reader = lastFileOpened.OpenText())
                {
                    string line = string.Empty;
                    line = reader.ReadLine(); // header line
                    while ((line = reader.ReadLine()) != null)
                    {
                        UserGraph userGraph = null;
                        try
                        {
                            userGraph = ParseLine(line);
                        }
                        catch (Exception)
                        {
                            // A malformed bool, number or enum name makes the line bad.
                        }
                        if (userGraph == null)
                        {
                            CommonControlLib.MessageBoxWindow msg1 = new CommonControlLib.MessageBoxWindow(String.Format(MessageResources.Dashboard_Configuration_ImportError, CommonControlLib.MessageBoxIconType.InformationIcon));
                            msg1.Show();
                            return;
                        }
                        newGraphs.Add(userGraph);
                    }
                }
                try
                {
                    System.Action action = new System.Action(() =>
                    {
                        AddGraphsFromList(ServerOrTemplate, newGraphs);
                    });
                    // The add runs only after every old graph's removal callback has arrived. With
                    // no data lines, the container is simply emptied.
                    RemoveAllGraphs(ServerOrTemplate, action);
                }
                catch (Exception)
                {
                    throw;
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Does nothing for a null template or server, or a template that fails validation. If the
        /// server already has graphs, the user must confirm; the old graphs are then removed before
        /// the template's copies are added.
        /// </summary>
        private void ApplyTemplate(Template t, Server s)
        {
            try
            {
                if (t == null || s == null)
                {
                    return;
                }

                if (!ValidateTemplate(t))
                {
                    return;
                }

                if (s.UserGraphs.Count > 0)
                {
                    CommonControlLib.MessageBoxWindow msg = new CommonControlLib.MessageBoxWindow(String.Format(MessageResources.Dashboard_ServerUserGraphsOverride, s.Name, CommonControlLib.MessageBoxIconType.QuestionMark));
                    msg.Closed += delegate(object sender1, EventArgs e1)
                    {
                        if ((sender1 as CommonControlLib.MessageBoxWindow).MessageBoxWindowResult == MessageBoxResult.OK)
                        {
                            RemoveAllGraphs(s, () => AddGraphsFromTemplate(s, t));
                        }
                    };
                    msg.Show();
                }
                else
                {
                    AddGraphsFromTemplate(s, t);
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Applies the same rule as Save: at most one visible graph per LocationNum. The first
        /// clash shows a message and rejects the template.
        /// </summary>
        private bool ValidateTemplate(Template t)
        {
            foreach (UserGraph graph in t.UserGraphs)
            {
                if (t.UserGraphs.Count(ug => ug.Visible == true && ug.LocationNum == graph.LocationNum) > 1)
                {
                    CommonControlLib.MessageBoxWindow msg = new CommonControlLib.MessageBoxWindow(String.Format(MessageResources.Dashboard_OneVisibleGraph, CommonControlLib.MessageBoxIconType.InformationIcon));
                    msg.Show();
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Calls Remove on every graph and counts the callbacks. Only when the count reaches the
        /// starting total is the collection cleared and the follow-up action run. With 3 graphs,
        /// the third callback triggers Clear and the action. An empty container runs the action at
        /// once. A Remove that never calls back stops the action from running.
        /// </summary>
        private void RemoveAllGraphs(IGraphsContainer gc, Action action)
        {
            int graphsCount = gc.UserGraphs.Count;
            int deletedGraphsCount = 0;

            Action<int> rc = (temp) =>
            {
                deletedGraphsCount++;
                if (graphsCount == deletedGraphsCount)
                {
                    gc.UserGraphs.Clear();
                    if (action != null)
                    {
                        action();
                    }
                }
            };

            if (gc.UserGraphs.Count == 0 && action != null)
            {
                action();
            }

            for (int i = 0; i < gc.UserGraphs.Count; i++)
            {
                UserGraph graph = gc.UserGraphs[i];
                graph.Remove(rc);
            }
        }

        /// <summary>
        /// Copies each template graph for the server and saves each copy. Once the number of save
        /// callbacks equals the template's graph count, the server's collection is replaced by the
        /// copies sorted by LocationNum. The list is then rebound. A template with no graphs adds
        /// nothing.
        /// </summary>
        private void AddGraphsFromTemplate(Server s, Template t)
        {
            List<UserGraph> addedGraphs = new List<UserGraph>();

            for (int i = 0; i < t.Graphs.Count; i++)
            {
                // A copy of the template's graph is re-targeted at the server, so the template keeps
                // its own graphs, their Id and TemplateID.
                UserGraph newGraph = new UserGraph();
                newGraph.CopyObject(t.Graphs[i]);
                newGraph.ValueType = t.Graphs[i].ValueType;
                newGraph.Width = t.Graphs[i].Width;
                newGraph.Height = t.Graphs[i].Height;
                // A new collection, so later edits to the server graph's value list leave the
                // template's list alone.
                newGraph.Values = new ObservableCollection<UserGraphValue>(t.Graphs[i].Values);
                // Id -1 marks the copy as not yet stored.
                newGraph.Id = -1;
                newGraph.ServerID = s.Id;
                newGraph.TemplateID = -1;
                newGraph.Graph = newGraph.SelectGraph();
                int rows = ConfigController.Config.NumOfRows;
                int cols = ConfigController.Config.NumOfCols;
                // Positions come from the configured grid size here, whereas AddGraphsFromList
                // uses the grid size LayoutGridPanel currently shows.
                newGraph.SetXY(rows, cols);
                // Snapshot taken after all fields are set, so Restore returns to this state.
                newGraph.RestoreCopy = new PropertyUserGraph(newGraph);

                newGraph.Update(() =>
                {
                    addedGraphs.Add(newGraph);
                    if (addedGraphs.Count == t.Graphs.Count)
                    {
                        addedGraphs = addedGraphs.OrderBy(l => l.LocationNum).ToList();

                        // Save callbacks may arrive in any order; sorting by LocationNum before
                        // refilling keeps the list order stable.
                        s.UserGraphs.Clear();
                        foreach (UserGraph g in addedGraphs)
                        {
                            s.UserGraphs.Add(g);
                        }

                        SetItemsSource();
                        this.UpdateLayout();
                    }
                });
            }
        }

        /// <summary>
        /// Prepares parsed graphs for the current container and saves each one. Once every save
        /// callback has arrived, the container's collection is replaced by the graphs sorted by
        /// LocationNum and the layout is resized. An empty list saves nothing and changes nothing.
        /// </summary>
        private void AddGraphsFromList(IGraphsContainer s, List<UserGraph> newGraphs)
        {
            List<UserGraph> addedGraphs = new List<UserGraph>();

            for (int i = 0; i < newGraphs.Count; i++)
            {
                UserGraph newGraph = newGraphs[i];
                newGraph.Id = -1;
                // A graph belongs to either a server or a template. The other ID stays -1, as does
                // Id until the save assigns one.
                newGraph.ServerID = ServerOrTemplate is Server ? ServerOrTemplate.Id : -1;
                newGraph.TemplateID = ServerOrTemplate is Template ? ServerOrTemplate.Id : -1;
                newGraph.Graph = newGraph.SelectGraph();
                int rows = LayoutGridPanel.CurrentInstance.GridRows;
                int cols = LayoutGridPanel.CurrentInstance.GridCols;
                newGraph.SetXY(rows, cols);
                newGraph.RestoreCopy = new PropertyUserGraph(newGraph);

                newGraph.Update(() =>
                {
                    addedGraphs.Add(newGraph);
                    if (addedGraphs.Count == newGraphs.Count)
                    {
                        addedGraphs = addedGraphs.OrderBy(l => l.LocationNum).ToList();

                        ServerOrTemplate.UserGraphs.Clear();
                        foreach (UserGraph g in addedGraphs)
                        {
                            ServerOrTemplate.UserGraphs.Add(g);
                        }

                        SetItemsSource();
                        this.UpdateLayout();
                        // The size update follows UpdateLayout, so LayoutGridPanel measures the
                        // rebound items.
                        LayoutGridPanel.CurrentInstance.UpdateSize();
                    }
                });
            }
        }

        /// <summary>
        /// The reverse of ApplyDTemplate: the template being edited is applied to a server chosen
        /// in the dialog. If the current container is not a Template, ApplyTemplate receives null
        /// and returns.
        /// </summary>
        internal void ApplyTemplateOnServer()
        {
            ApplyTemplateOnServerDialog dlg = new ApplyTemplateOnServerDialog();
            dlg.Closed += ((sender, e) =>
                {
                    ApplyTemplateOnServerDialog srv = sender as ApplyTemplateOnServerDialog;
                    if (srv.DialogResult == true)
                    {
                        Server selectedServer = srv.serversCombo.SelectedItem as Server;
                        if (selectedServer != null)
                        {
                            Template selectedTemplate = this.ServerOrTemplate as Template;
                            ApplyTemplate(selectedTemplate, selectedServer);
                        }
                    }
                });
            dlg.Show();
        }

        /// <summary>
        /// The page is enabled only when the current user is an administrator.
        /// </summary>
        internal override void EnablePageByPermission()
        {
            this.IsEnabled = (PermissionManager.Instance.CurrentUser.IsAdministrator ? true : false);
        }
    }
}
