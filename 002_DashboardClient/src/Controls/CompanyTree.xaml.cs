/*
 * Shows the company, site, server and graph hierarchy in a Telerik RadTreeView and turns selection
 * and drag-and-drop on it into controller calls. A drop is first screened by the drop-query
 * handler and then carried out in _tree_DragEnded. That handler either moves a server into a site,
 * or reorders sites, or reorders servers within one site. A selection change goes through
 * CheckSaveChanges, which may show a save prompt and run a stored callback when it closes; the
 * callback either raises TreeItemChanged or puts the old item back. The control is itself an
 * ISaveChanges over the graphs of the selected server.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using CommonControlLib;
using DashboardClient.DashboardClientService;
using DashboardClient.Model.ITreeElements;
using DashboardClient.Pages;
using DashboardClient.UserObjects;
using Telerik.Windows.Controls;
using Telerik.Windows.Controls.DragDrop;
using PropertiesHelper;
using System.Linq;

namespace DashboardClient.Controls
{
    /// <summary>
    /// Контрол для дерева.     
    /// </summary>
    public partial class CompanyTree : ISaveChanges
    {
        /// <summary>
        /// A graph of the server that the configurator shows is selected; selecting it reloads
        /// nothing there.
        /// </summary>
        private bool IsGraphSelected { get { return _tree.SelectedItem is UserGraph && DashboardConfiguratorPage.Current != null && DashboardConfiguratorPage.Current.ServerOrTemplate is Server && DashboardConfiguratorPage.Current.ServerOrTemplate.Id == (_tree.SelectedItem as UserGraph).ServerID; } }
        #region Events
        /// <summary>
        /// Событие, генерируемое при изменении компании, сайта или сервера. 
        /// Сообщает о том, что необходимо сделать перезагрузку дашборда.<see cref="DashboardPage"/>
        /// </summary>
        public event EventHandler TreeItemChanged;
        #endregion
        /// <summary>
        /// Конструктор
        /// </summary>
        public CompanyTree()
        {
            InitializeComponent();

            // Drag is enabled on the tree. The drop-query handler is added with handledEventsToo
            // set to true, so it still runs when an inner element has already marked the event
            // handled.
            RadDragAndDropManager.SetAllowDrag(_tree, true);
            _tree.AddHandler(RadDragAndDropManager.DropQueryEvent, new EventHandler<DragDropQueryEventArgs>(OnDropInsideTreeViewDropQuery), true);
           
        }
        /// <summary>
        /// Выбор графика
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Graph_SelectedOnDemand(object sender, SelectedUserGraphArgs e)
        {
            // Ids are compared, not references, so a graph with the same id as the selected one is
            // left alone. Setting SelectedItem, which would start a new selection change, is
            // skipped.
            if (_tree.SelectedItem is UserGraph && (_tree.SelectedItem as UserGraph).Id == e.SelectedUserGraph.Id)
            {
                return;
            }
            _tree.SelectedItem = e.SelectedUserGraph;
        }
        /// <summary>
        /// Обработка перетаскивания объектов
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void _tree_DragEnded(object sender, RadTreeViewDragEndedEventArgs e)
        {
            // Only the first dragged item is looked at. A server dropped inside a site is moved to
            // that site. A site dropped before or after a site is reordered. A server dropped
            // before or after a server is reordered only when both share a SiteID. Any other
            // combination does nothing, in line with OnDropInsideTreeViewDropQuery.
            if (e.DropPosition == DropPosition.Inside && (e.DraggedItems[0] is Server) && (e.TargetDropItem.Item is Site))
            {
                ServerController.Instance.AddServerToSite(e.DraggedItems[0] as Server, e.TargetDropItem.Item as Site);
            }
            if (e.DropPosition != DropPosition.Inside && (e.DraggedItems[0] is  Site) && (e.TargetDropItem.Item is Site))
            {
                SiteController.Instance.ReorderSites(e.DropPosition, e.TargetDropItem.Item as Site, e.DraggedItems[0] as Site);
            }
            if (e.DropPosition != DropPosition.Inside && (e.DraggedItems[0] is Server) && (e.TargetDropItem.Item as Server != null) && (e.DraggedItems[0] as Server).SiteID == (e.TargetDropItem.Item as Server).SiteID)
            {
                ServerController.Instance.ReorderServers(e.DropPosition, e.TargetDropItem.Item as Server, e.DraggedItems[0] as Server);
            }
            // The drop is marked handled whether or not one of the cases matched.
            e.Handled = true;
        }
        /// <summary>
        /// Выбор в дереве
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void _tree_SelectionChanged(object sender, Telerik.Windows.Controls.SelectionChangedEventArgs e)
        {
            if (Dashboard.Current == null)
                return;
            // While the dashboard forbids selection, the tree is snapped back to the dashboard the
            // server controller holds as selected, and nothing else runs.
            if (Dashboard.Current.EnableSelection == false)
            {
                var tree = e.Source as RadTreeView;

                if (tree.SelectedItem != ServerController.Instance.SelectedDashboard)
                    tree.SelectedItem = ServerController.Instance.SelectedDashboard;

                e.Handled = false;
                return;
            }

            if ((e.Source as RadTreeView).SelectedItem == null)
                return;

            // A change that only removes an item has nothing new to open.
            if (e.AddedItems.Count == 0)
                return;

            // Picking the server whose name matches the dashboard already shown on the
            // DashboardPage is ignored, so that dashboard is not reloaded.
            if (DashboardClient.BasePage.CurrentPage is DashboardPage && e.AddedItems[0] is Server && (e.AddedItems[0] as Server).Name == ServerController.Instance.SelectedDashboard.Name)
                return;

            // The callback may run at once, or only after the save prompt closes. navigate is true
            // when there was nothing to save, or when the changes were saved or restored.
            CheckSaveChanges(BasePage.CurrentPage as ISaveChanges, delegate(bool navigate)
            {
                if (navigate)
                {
                    // For the re-selection made by the revert branch, this flag is still set,
                    // because CheckSaveChanges clears it only after calling the callback. So
                    // putting the old item back raises no TreeItemChanged.
                    if (!_isTreeSelectionChangedReverted)
                    {
                        if (TreeItemChanged != null)
                            TreeItemChanged(this, new EventArgs());
                    }

                    // A selected graph is also passed to the graph controller.
                    if ((e.Source as RadTreeView).SelectedItem != null && (e.Source as RadTreeView).SelectedItem is UserGraph)
                    {
                        GraphController.Instance.ChangeSelectedItemOnDemand(((RadTreeView)sender).SelectedItem as UserGraph);
                    }
                }
                else
                {
                    // The prompt was cancelled or the save failed. The flag is set before the old
                    // item is re-selected, so the selection change this causes skips both the save
                    // prompt and the reload.
                    _isTreeSelectionChangedReverted = true;

                    // The first removed item is the one selected before. Its IsSelected is set
                    // back according to its type, and then it becomes the tree's selected item. If
                    // nothing was removed, there is nothing to restore.
                    if (e.RemovedItems.Count > 0)
                    {
                        if (e.RemovedItems[0] is Company)
                        {
                            (e.RemovedItems[0] as Company).IsSelected = true;
                        }
                        if (e.RemovedItems[0] is Site)
                        {
                            (e.RemovedItems[0] as Site).IsSelected = true;
                        }
                        if (e.RemovedItems[0] is Server)
                        {
                            (e.RemovedItems[0] as Server).IsSelected = true;
                        }
                        if (e.RemovedItems[0] is UserGraph)
                        {
                            (e.RemovedItems[0] as UserGraph).IsSelected = true;
                        }
                        _tree.SelectedItem = e.RemovedItems[0];
                    }
                }
            });

        }

        /// <summary>
        /// Callback for the open prompt, kept until SaveChangesWindow_Closed runs it. A second
        /// prompt shown before the first closes replaces it.
        /// </summary>
        private Action<bool> _saveChangesAction;
        /// <summary>
        /// Set while the selection is being put back after a cancelled prompt. It is read by
        /// CheckSaveChanges and by the selection callback, and cleared at the end of
        /// CheckSaveChanges.
        /// </summary>
        private bool _isTreeSelectionChangedReverted = false;
        /// <summary>
        /// Проверка на сохранение изменений на страницах
        /// </summary>
        /// <param name="page"></param>
        /// <param name="action"></param>
        public void CheckSaveChanges(ISaveChanges page, Action<bool> action)
        {
            // The prompt is skipped for a graph of the server being edited, and right after a
            // revert, so switching between graphs of one server never asks to save.
            if (page != null && page.IsNeedSave && !IsGraphSelected && !_isTreeSelectionChangedReverted)
            {
                // The callback is stored and the page is kept in Tag. SaveChangesWindow_Closed
                // uses both and runs the callback once the window closes.
                _saveChangesAction = action;
                var saveWindow = new MessageBoxWindow(string.Format(PropertiesHelper.Resources.Messages.MessageResources.General_SaveChanges, MessageBoxIconType.Question));
                saveWindow.Tag = page;
                saveWindow.Closed += SaveChangesWindow_Closed;
                saveWindow.Show();
            }
            else
            {
                // With no page, nothing to save, a graph of the edited server selected, or a
                // revert in progress, the callback runs at once with true.
                if (action != null)
                    action(true);
            }
            // The flag is cleared on both paths, so it lasts for only one pass through this
            // method.
            _isTreeSelectionChangedReverted = false;
                
        }
        /// <summary>
        /// Окно сохранения\восставновления\отменения изменений после завершения
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void SaveChangesWindow_Closed(object sender, EventArgs e)
        {
            bool changesSaved = false;
            MessageBoxResult res = (sender as MessageBoxWindow).MessageBoxWindowResult;
            ISaveChanges page = (sender as MessageBoxWindow).Tag as ISaveChanges;

            // Yes saves and No restores, and both count as done. Any other result leaves
            // changesSaved false, so the callback puts the previous selection back.
            if (res == MessageBoxResult.Yes)
            {
                // A refused save (an alarm graph with a zero threshold) throws, and the selection
                // goes back to the page that keeps the edits.
                try
                {
                    page.Save();
                    changesSaved = true;
                }
                catch (InvalidOperationException)
                {
                }
            }
            else if (res == MessageBoxResult.No)
            {
                page.Restore();
                changesSaved = true;
            }

            // The callback is cleared after it runs, so a later close cannot run it a second time.
            if (_saveChangesAction != null)
            {
                _saveChangesAction(changesSaved);
                _saveChangesAction = null;
            }
        }
        /// <summary>
        /// Синхронизация выбора элемента в дереве со строкой поиска в редакторе
        /// </summary>
        /// <param name="element">выбранный элемент</param>
        /// <param name="collapseTree">закрыть элементы</param>
        public void OpenTreeToItem(SearchControl.SearchInfo element, bool collapseTree)
        {
            // Every node at every level is deselected, and collapsed when collapseTree is true. A
            // match needs the element's type, id and name, with servers compared on ServerName.
            // The match's ancestors are expanded. If several nodes match, _tree.SelectedItem ends
            // on the last one walked.
            _tree.SelectedItem = null;
            foreach (Company company in _tree.ItemsSource)
            {
                company.IsSelected = false;
                if (collapseTree)
                    company.IsExpanded = false;
                if(element.Type == TreeElementType.Company && company.Id == element.ID && company.Name == element.Name)
                {
                    company.IsSelected = true;
                    _tree.SelectedItem = company;
                }
                foreach (Site site in company.Sites)
                {
                    site.IsSelected = false;
                    if (collapseTree)
                        site.IsExpanded = false;
                    if (element.Type == TreeElementType.GeoSite && site.Id == element.ID && site.Name == element.Name)
                    {
                        company.IsExpanded = true;
                        site.IsSelected = true;
                        _tree.SelectedItem = site;
                    }
                    foreach (Server server in site.Servers)
                    {
                        server.IsSelected = false;
                        if (collapseTree)
                            server.IsExpanded = false;
                        if (element.Type == TreeElementType.Server && server.Id == element.ID && server.ServerName == element.Name)
                        {
                            company.IsExpanded = true;
                            site.IsExpanded = true;
                            server.IsSelected = true;
                            _tree.SelectedItem = server;
                        }
                        foreach (UserGraph graph in server.Graphs)
                        {
                            graph.IsSelected = false;
                            if (collapseTree)
                                graph.IsExpanded = false;
                            if (element.Type == TreeElementType.Graph && graph.Id == element.ID && graph.Name == element.Name)
                            {
                                company.IsExpanded = true;
                                site.IsExpanded = true;
                                server.IsExpanded = true;
                                graph.IsSelected = true;
                                _tree.SelectedItem = graph;
                            }
                        }
                    }
                }
                // Each company is also expanded by the path built from its ToString value, whether
                // or not it holds the match.
                _tree.ExpandItemByPath(company.ToString());
            }
        }
        /// <summary>
        /// Обработка возможностей Drag\Drop
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnDropInsideTreeViewDropQuery(object sender, DragDropQueryEventArgs e)
        {
            // Dropping is refused while the current page does not allow editing, and when the
            // destination is not a tree item.
            if (!BasePage.CurrentPage.CheckEdit())
            {
                e.QueryResult = false;
                return;
            }
            RadTreeViewItem target = e.Options.Destination as RadTreeViewItem;
            if(target == null)
            {
                e.QueryResult = false;
                return;
            }
            // The drop is refused unless one of the cases below matches: a server inside a site, a
            // site before or after a site, or a server before or after a server with the same
            // SiteID.
            e.QueryResult = false;
            RadTreeViewItem source = e.Options.Source as RadTreeViewItem;
            if (target.DropPosition == DropPosition.Inside && (target.Item is Site) && (source.Item is Server))
            {
                e.QueryResult = true;
                return;
            }
            if (target.DropPosition == DropPosition.After || target.DropPosition == DropPosition.Before)
            {
                if(target.Item is Site && source.Item is Site)
                {                    
                    e.QueryResult = true;
                    return;
                }
            }
            if (target.DropPosition == DropPosition.After || target.DropPosition == DropPosition.Before)
            {
                if (target.Item is Server && source.Item is Server)
                {
                    if ((target.Item as Server).SiteID == (source.Item as Server).SiteID)
                        e.QueryResult = true;
                }
            }
        }
        /// <summary>
        /// A save is needed when any graph is changed on the selected server, or on the server
        /// above a selected graph. Any other selection needs no save.
        /// </summary>
        public bool IsNeedSave
        {
            get
            {
                Server server = null;
                if (_tree.SelectedItem is Server)
                    server = _tree.SelectedItem as Server;
                else if (_tree.SelectedItem is UserGraph)
                    server = _tree.SelectedContainer.ParentItem.Item as Server;
                if (server != null)
                {
                    if (server.UserGraphs.FirstOrDefault(ug => ug.IsChanged) != null)
                        return true;
                }
                return false;
            }
        }
        public void Save()
        {
            // Only a server selection is saved. With a graph selected, nothing happens.
            Server server = _tree.SelectedItem as Server;
            if (server == null)
                return;
            // If any alarm graph has a threshold of 0, a warning is shown and nothing is saved.
            if (server.UserGraphs.FirstOrDefault(u => u.IsAlarm && u.Threshold == 0) != null)
            {
                MessageBoxWindow messageBoxWindow =
                    new MessageBoxWindow(string.Format(PropertiesHelper.Resources.Messages.MessageResources.Dashboard_SetThreashold, MessageBoxIconType.Warning));
                messageBoxWindow.Show();
                return;
            }
            server.SaveGraphs();
        }
        public void Restore()
        {
            // As in Save, graphs are restored only when a server is selected.
            Server server = _tree.SelectedItem as Server;
            if (server == null)
                return;
            server.RestoreGraphs(null);
        }
    }
}
