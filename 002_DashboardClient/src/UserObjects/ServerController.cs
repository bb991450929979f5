/*
 * Keeps the client-side view of servers that live inside SiteController's sites, and controls
 * which server the dashboard shows. ServerCollectionManager presents the servers of all sites as
 * one flat list, in site order and then by position within each site, and rebuilds that view on
 * every call. ServerController sends saves, site changes, reorders and deletes to
 * DashboardClientService. In each completion callback it updates local state and raises
 * ServerUpdated or ServerDeleted. Selection walks the flat list through _currIndex: it tears down
 * the previous pair's graphs and builds graphs for the selected server and the next one, while a
 * System.Threading.Timer polls every server for series data.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Browser;
using CommonControlLib.MenuItems;
using DashboardClient.DashboardClientService;
using DashboardClient.Model.ITreeElements;
using DashboardClient.Pages;
using Telerik.Windows.Controls;
using CommonControlLib;
using System.Collections.Generic;
using System.ComponentModel;

namespace DashboardClient.UserObjects
{
    /// <summary>
    /// Single shared instance, reached through Instance. Its selection state (_currIndex,
    /// SelectedDashboard, NextData) and its timer are shared by every caller, and property changes
    /// are reported through INotifyPropertyChanged.
    /// </summary>
    public class ServerController : INotifyPropertyChanged {

        // Название указанно, для дальнейшей реоганизации классов с несколькими типами
        public class ServerCollectionManager {
            /// <summary>
            /// The manager holds no servers itself. Every member reads
            /// SiteController.Instance.SitesCollection at call time, so results follow whatever
            /// sites and servers are present there at that moment.
            /// </summary>
            private static ServerCollectionManager _instance;

            private ServerCollectionManager() {
            }

            /// <summary>
            /// Сингл
            /// </summary>
            public static ServerCollectionManager Instance {
                get {
                    if (_instance == null)
                        _instance = new ServerCollectionManager();
                    return _instance;
                }
            }

            /// <summary>
            /// Sums the count site by site. With a predicate only matching servers count: two sites
            /// holding 2 and 3 servers, with one toggled in each, give 2 for Count(s =&gt;
            /// s.Toggle). With no sites the result is 0.
            /// </summary>
            public int Count(Func<Server, bool> func = null){
                int result = 0;

                foreach(Site site in SiteController.Instance.SitesCollection)
                    if (func != null)
                        result += site.Servers.Count(func);
                    else
                        result += site.Servers.Count;

                return result;
            }

            /// <summary>
            /// The flat index counts the servers of earlier sites first: with sites holding 2 and 3
            /// servers, the first server of the second site has index 2. Returns -1 for null, for
            /// an empty list, or for a server held by no site.
            /// </summary>
            public int IndexOf(Server server) {
                if (server == null)
                    return -1;
                List<Server> servers = SiteController.Instance.SitesCollection.SelectMany(s => s.Servers).ToList();
                if (servers.Count > 0)
                    return servers.IndexOf(server);
                return -1;
            }

            /// <summary>
            /// Rebuilds the flat list on each access, so a loop over Count() that uses this indexer
            /// flattens once per step. Returns null only when no site holds a server; otherwise an
            /// index outside 0 to Count()-1 throws from List, which is why callers pass indexes
            /// through SetIndex first.
            /// </summary>
            public Server this[int index] {
                get {
                    List<Server> servers = SiteController.Instance.SitesCollection.SelectMany(s => s.Servers).ToList();
                    if (servers.Count > 0)
                        return servers[index];
                    return null;
                }
            }

            /// <summary>
            /// Аналогично linqtosql FirstOrDefault
            /// </summary>
            /// <param name="func">Выражение для отбора</param>
            /// <returns>Искомый элемент или null если элемент не найден</returns>
            internal Server FirstOrDefault(Func<Server, bool> func = null){
                // Searches sites in order and returns the first match in the earliest site that
                // has one. An InvalidOperationException from a site's list is swallowed and the
                // search moves on to the next site.
                if (SiteController.Instance.SitesCollection.Count == 0)
                    return null;

                foreach(var site in SiteController.Instance.SitesCollection){
                    try{
                        Server s = null;
                        if (func == null)
                            s = site.Servers.FirstOrDefault();
                        else
                            s = site.Servers.FirstOrDefault(func);

                        if (s != null)
                            return s;
                    } catch(InvalidOperationException){ }
                }

                return null;
            }

            internal Server LastOrDefault(Func<Server, bool> func = null) {
                if (SiteController.Instance.SitesCollection.Count == 0)
                    return null;

                // Without a predicate only the last site is looked at, so the result is null when
                // that site is empty, even if earlier sites hold servers.
                if (func == null)
                    return SiteController.Instance.SitesCollection[SiteController.Instance.SitesCollection.Count - 1].Servers.LastOrDefault();
                
                // With a predicate, sites are walked in order and Last throws
                // InvalidOperationException for a site with no match, which is caught. The result
                // is the last match within the earliest site that has any match.
                foreach (var site in SiteController.Instance.SitesCollection) {
                    try {
                        Server s = site.Servers.Last(func);
                        if (s != null)
                            return s;
                    } catch (InvalidOperationException) { }
                }

                return null;
            }

            /// <summary>
            /// Removes the server from the first site that holds it and returns true; returns false
            /// if no site does.
            /// </summary>
            internal bool Remove(Server server) {
                foreach (Site site in SiteController.Instance.SitesCollection)
                    if (site.Servers.Remove(server))
                        return true;

                return false;
            }

            internal bool Add(Server server) {
                // The target site is chosen by server.SiteID; when no site has that Id, nothing is
                // added and the result is false.
                Site site = SiteController.Instance.SitesCollection.FirstOrDefault(s => s.Id == server.SiteID);
                if (site != null) {
                    site.Servers.Add(server); return true;
                }

                return false;
            }
        }

        #region singleton
        private ServerController() { }
        private static ServerController _instance;
        public static ServerController Instance {
            get {
                if (_instance == null)
                    _instance = new ServerController();
                return _instance;
            }
        }

        /// <summary>
        /// Static shortcut to the manager singleton, used by every member here for server lookups.
        /// </summary>
        public static ServerCollectionManager ServerCollection {
            get{
                return ServerCollectionManager.Instance;
            }
        }
        #endregion

        #region Events
        /// <summary>
        /// ServerUpdated is raised after a save, after a reorder and after a site change, in which
        /// case it also carries the old site Id. ServerDeleted follows a delete, and
        /// SelectedOnDemand follows ChangeSelectedItemOnDemand.
        /// </summary>
        public event EventHandler<ServerEventArgs> SelectedOnDemand;
        public event EventHandler<ServerEventArgs> ServerUpdated;
        public event EventHandler<ServerEventArgs> ServerDeleted;
        #endregion
        //конец события

        #region Properties

        private Server _selectedData;
        /// <summary>
        /// Server that follows SelectedDashboard in the current direction of travel. Both are set
        /// by SelectCurrent and cleared by ClearData.
        /// </summary>
        private Server _nextData;

        public Server SelectedDashboard {
            get { return _selectedData; }
            // Notifies only on a real change, and passes the previous server to listeners through
            // PropertyChangedExEventArgs.
            set { if (_selectedData != value) { var temp = _selectedData; _selectedData = value; OnPropertyChanged("SelectedDashboard", temp); } }
        }

        public Server NextData {
            get { return _nextData; }
            set { if (_nextData != value) { var temp = _nextData; _nextData = value; OnPropertyChanged("NextData", temp); } }
        }
        #endregion

        #region Сообщение из GraphView код !не опробован.

        //Реализация событий сделана по ManagedObj.cs (propchanged)
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Listeners can cast the args to PropertyChangedExEventArgs to read the value held before
        /// the change.
        /// </summary>
        void OnPropertyChanged(string name, Object oldValue)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedExEventArgs(name, oldValue));
            }
        }
        #endregion


        /// <summary>
        /// Обновление данных в БД
        /// </summary>
        /// <param name="server">Объект, который нужно обновить</param>
        /// <param name="action">Действие после выполнения сохранения в БД </param>
        /// <param name="context">Параметры действия</param>
        public void UpdateItem(Server server, Action<object> action, object context){
            // Nothing changes locally until the service confirms. In the completion callback the
            // caller's action runs first with context, then RaiseUpdatedEvent re-sorts the server
            // within its site and raises ServerUpdated.
            ServerProxy.Instance.DashboardClientService.UpdateServerAsync(server, new PbAction<Action>(() => {
                if (action != null){
                    action(context);
                }
                RaiseUpdatedEvent(server);
            }));
        }

        /// <summary>
        /// Обработчик свойства обработчик в классе лучше не создавать, потому что это событие 
        /// по таймеру может вызываться несколько раз, не зависимо от обновления   
        /// </summary>
        /// <param name="server">Данные</param>
        public void RaiseUpdatedEvent(Server server, bool reordered = false){
            // Unless reordered is true, the copy held in the collection is looked up by Id and
            // moved to the slot given by how many other servers in its site have a lower Order.
            // Example: with A(1), B(3), C(5) and A's Order now 4, the index is 1 (only B is lower)
            // while A sits at 0, so A is removed and inserted at 1, giving B, A, C.
            if (!reordered) {
                Server currServer = ServerCollection.FirstOrDefault(s => s.Id == server.Id);
                // The site is found by the SiteID of the passed server, not of the stored copy.
                Site site = SiteController.Instance.SitesCollection.FirstOrDefault(s => s.Id == server.SiteID);
                if (site != null) {
                    int index = site.Servers.Where(s => s.Order < currServer.Order && s.Id != currServer.Id).Count();
                    // The server is moved only when that position differs from its index in its
                    // site.
                    int position = site.Servers.IndexOf(currServer);
                    if (position >= 0 && index != position) {
                        site.Servers.Remove(currServer);
                        site.Servers.Insert(index, currServer);
                    }
                }
            }
            if(ServerUpdated != null)
                ServerUpdated(this, new ServerEventArgs(server));
        }
        public void RaiseDeletedEvent(Server server) {
            if (ServerDeleted != null)
                ServerDeleted(this, new ServerEventArgs(server));
        }


        /// <summary>
        /// Добавление сервера в определенный сайт.
        /// </summary>
        /// <param name="server">Обновляемый сервер</param>
        /// <param name="site">Сайт в который один будет добавлен</param>
        internal void AddServerToSite(Server server, Site site) {
            // After the service confirms, only the stored server's SiteID is changed; this method
            // does not move it between site lists. ServerUpdated is then raised with the old site
            // Id alongside the server.
            ServerProxy.Instance.DashboardClientService.SetServerToSiteAsync(server.Id, site.Id,
                new PbAction<Action>(() => {
                    Server currServer = ServerCollection.FirstOrDefault(srvr => srvr.Id == server.Id);
                    if (currServer != null) {
                        int oldSiteId = currServer.SiteID;
                        currServer.SiteID = site.Id;
                        if(ServerUpdated != null)
                            ServerUpdated(this, new ServerEventArgs(currServer, oldSiteId));
                    }
                }));
        }

        /// <summary>
        /// Raises the same site-change form of ServerUpdated without calling the service.
        /// </summary>
        internal void RaiseMovedEvent(Server s, int oldSiteId) {
            if (ServerUpdated != null)
                ServerUpdated(this, new ServerEventArgs(s, oldSiteId));
        }

        /// <summary>
        /// Изменение порядка серверов в рамках одного сайта
        /// </summary>
        /// <param name="pos">Позиция куда перетаскивается сервер относительно RefItem</param>
        /// <param name="refServer">Целевой элемент вида сервер</param>
        /// <param name="movedServer">Перетаскиваемый элемент на целевой</param>
        internal void ReorderServers(DropPosition pos, Server refServer, Server movedServer) {
            // Works only within one site; a drop onto a server of another site is ignored. The
            // chosen newRefServer supplies the Order that movedServer takes.
            if (refServer.SiteID != movedServer.SiteID)
                return;

            Server newRefServer = null;
            Site site = SiteController.Instance.SitesCollection.FirstOrDefault(s => s.Id == movedServer.SiteID);

            // Inside: with refServer earlier, picks the lowest Order above refServer and up to
            // movedServer, so movedServer lands just after refServer. With refServer later or
            // equal, picks the highest Order from movedServer up to refServer, normally refServer
            // itself.
            if (pos == DropPosition.Inside){
                if (refServer.Order < movedServer.Order)
                    newRefServer = site.Servers.Where(s => s.Order > refServer.Order && !(s.Order > movedServer.Order)).OrderBy(s => s.Order).FirstOrDefault();
                else
                    newRefServer = site.Servers.Where(s => s.Order >= movedServer.Order && !(s.Order > refServer.Order)).OrderBy(s => s.Order).LastOrDefault();
            }
            else if (pos == DropPosition.Before){
                // Before: with refServer earlier, picks the lowest Order from refServer up to
                // movedServer, normally refServer, whose Order movedServer then takes. Otherwise
                // it picks the highest Order below refServer. Example: with orders A1, B2, C3, D4,
                // dropping D before B selects B, so D.Order becomes 2.
                if (refServer.Order < movedServer.Order)
                    newRefServer = site.Servers.Where(s => s.Order >= refServer.Order && !(s.Order > movedServer.Order)).OrderBy(s => s.Order).FirstOrDefault();
                else
                    newRefServer = site.Servers.Where(s => s.Order >= movedServer.Order && s.Order < refServer.Order).OrderBy(s => s.Order).LastOrDefault();
            }

            // Any other DropPosition, or no server in the range, leaves everything unchanged.
            if (newRefServer == null)
                return;

            // Only movedServer's Order changes locally. The callback passes reordered true, so
            // RaiseUpdatedEvent raises ServerUpdated without moving the server in its site list.
            movedServer.Order = newRefServer.Order;
            ServerProxy.Instance.DashboardClientService.SetServerOrderAsync(movedServer, new PbAction<Action>(() => {
                RaiseUpdatedEvent(movedServer, true);
            }));
        }


        /// <summary>
        /// Поиск сервера по элементу дерева
        /// </summary>
        /// <param name="element">Элемент дерева</param>
        /// <returns>Найденный объект</returns>
        public Server GetServer(ITreeElement element) {
            // Starts as a new empty Server, which is what comes back when the element is none of
            // the three handled types. A handled type with no matching server yields null instead.
            Server result = new Server();

            if (element.ElementType == TreeElementType.Server)
                result = ServerCollection.FirstOrDefault(s => s.Id == element.Id);
            // For an alarm, the server is the one whose Id matches the element's first binding
            // child, read as a Server; alarms with no children are skipped.
            if (element.ElementType == TreeElementType.Alarm && element.BindingChildren.Count > 0)
                result = ServerCollection.FirstOrDefault(s => s.Id == ((element.BindingChildren[0]) as Server).Id);
            // For a graph, the server is the one whose Graphs list holds a graph with the
            // element's Id.
            if (element.ElementType == TreeElementType.Graph)
                result = ServerCollection.FirstOrDefault(s => s.Graphs != null && s.Graphs.FirstOrDefault(g => g.Id == element.Id) != null);

            return result;
        }

        /// <summary>
        /// Удаление сервера из сайта и БД
        /// </summary>
        /// <param name="serverToDelete">Сервер для удаления</param>
        /// <param name="action">Действие по завершению</param>
        /// <param name="args">Параметры действия</param>
        internal void DeleteServer(Server serverToDelete, Action<Server, object> action, object args) {
            // A server held by no site is ignored, and no request is sent.
            if (ServerCollection.IndexOf(serverToDelete) < 0)
                return;
            ServerProxy.Instance.DashboardClientService.DeleteServerAsync(serverToDelete,
                new PbAction<Action>(() => {
                    var droppedOrder = ServerCollection.IndexOf(serverToDelete);
                    // After the service confirms, local removal, the ServerDeleted event and then
                    // the caller's action run in that order.
                    ServerCollection.Remove(serverToDelete);
                    RaiseDeletedEvent(serverToDelete);
                    if (action != null) {
                        // DynamicInvoke calls the action with the deleted server and args.
                        action.DynamicInvoke(serverToDelete, args);
                    }
                }));
        }

        #region Методы в связи с переключением между дашбордами
        public void ChangeSelectedItemOnDemand(Server s) {
            // IndexOf gives -1 for an unknown server. SelectCurrent's SetIndex turns that into the
            // last index when more than one server exists, or into 0 otherwise.
            _currIndex = ServerCollection.IndexOf(s);
            SelectCurrent(true);
            if (SelectedOnDemand != null)
                SelectedOnDemand(this, new ServerEventArgs(SelectedDashboard));
        }

        /// <summary>
        /// Выбор текущего дашборда
        /// </summary>
        public void SelectCurrent(bool forward, bool showInvisible = true){
            // When hidden servers are skipped and none has Toggle set, the current pair is left as
            // is. This check also keeps FindToggle from looping forever.
            if (! showInvisible)
                if (ServerCollection.FirstOrDefault(s => s.Toggle) == null)
                    return;

            // The old pair's graphs are dropped before AssignData builds new ones.
            ClearData();
            // _currIndex is wrapped, moved forward to a toggled server when hidden ones are
            // skipped, and wrapped again. Example: three servers toggled T, F, T with _currIndex 1
            // become 1, then 2, so server 2 is selected.
            SetIndex(ref _currIndex);
            if (!showInvisible)
                FindToggle(ref _currIndex);
            SetIndex(ref _currIndex);            

            // With no servers the indexer returns null, so SelectedDashboard becomes null.
            SelectedDashboard = ServerCollection[_currIndex];

            if (ServerCollection.Count() > 1)
            {
                // Continuing the example forward, next is 3, which wraps to 0; server 0 is
                // toggled, so NextData is server 0. FindToggle always scans upward, so when going
                // backward it can land on a server after the current one.
                int nextIndex = forward ? _currIndex + 1 : (_currIndex - 1);
                SetIndex(ref nextIndex);
                if (!showInvisible)
                    FindToggle(ref nextIndex);
                SetIndex(ref nextIndex);

                // When the next index ends up on the current server, the adjacent index in the
                // direction of travel is used, whether or not that server is toggled.
                if (_currIndex == nextIndex) {
                    nextIndex = forward ? _currIndex + 1 : (_currIndex - 1);
                    SetIndex(ref nextIndex);
                }
                NextData = ServerCollection[nextIndex];
                // The index moves past the current server in the direction of travel, so the next
                // call starts at the following slot. For example, with 3 servers and current 2, the
                // index becomes 3 forward, which SetIndex wraps to 0, or 1 backward.
                _currIndex += forward ? 1 : -1;
            }

            // Graphs are built only for SelectedDashboard and NextData, and then the tree
            // selection follows.
            AssignData();
            SelectProperties();
        }

        /// <summary>
        /// Переход к ближайшему серверу с включенным Toggle начиная с index
        /// </summary>
        /// <param name="index">Текущий индекс</param>
        private void FindToggle(ref int index){
            // Walks upward with wrap-around until it reaches a server with Toggle set, so it ends
            // only if such a server exists, which callers check first. With one server or none,
            // index is left unchanged.
            if (ServerCollection.Count() > 1)
                while (!ServerCollection[index].Toggle)
                {
                    index = index + 1;
                    SetIndex(ref index);
                }
        }

        /// <summary>
        /// Выбор текущего элемента в дереве
        /// </summary>
        private void SelectProperties() {
            if (SelectedDashboard != null) {
                // Passes the selected server and its site to DashboardPage.Current; nothing
                // happens when no page is current.
                Site site = SiteController.Instance.SitesCollection.FirstOrDefault(s => s.Id == SelectedDashboard.SiteID);
                if (DashboardPage.Current != null)
                    DashboardPage.Current.SetSelectedServer(SelectedDashboard, site);
                
            }
        }

        /// <summary>
        /// Заполнение данных в дашбордах из памяти
        /// </summary>
        private void AssignData(){
            if (SelectedDashboard != null) {
                // Each UserGraph gets a fresh graph from SelectGraph, bound to the Series kept in
                // memory, so the pair shows the last data received without waiting for the timer.
                foreach (UserGraph s in SelectedDashboard.UserGraphs) {
                    s.Graph = s.SelectGraph();
                    s.Graph.DataSource = s.Series;
                }
            }

            if (NextData != null) {
                foreach (UserGraph s in NextData.UserGraphs) {
                    s.Graph = s.SelectGraph();
                    s.Graph.DataSource = s.Series;
                }
            }
        }

        /// <summary>
        /// Очистка не нужных данных.
        /// </summary>
        private void ClearData() {
            if (SelectedDashboard != null) {
                ClearGraphs(SelectedDashboard.UserGraphs);
                // Only the selected server is unmarked; NextData's IsSelected is not touched here.
                SelectedDashboard.IsSelected = false;
            }

            if (NextData != null) {
                ClearGraphs(NextData.UserGraphs);
            }

            // Setting both to null raises PropertyChanged for each, carrying the old server.
            SelectedDashboard = null;
            NextData = null;

            // Forces a full collection, waits for pending finalizers and collects again, so
            // objects released by finalizers are also collected in this call.
            GC.Collect();
            GC.WaitForPendingFinalizers();
            GC.Collect();
        }

        /// <summary>
        /// Calls Clear on each existing graph and drops the reference so SelectGraph can build a
        /// new one; entries without a graph are skipped.
        /// </summary>
        public void ClearGraphs(ObservableCollection<UserGraph> graphs) {
            foreach (UserGraph graph in graphs) {
                if (graph.Graph != null) {
                    graph.Graph.Clear();
                    graph.Graph = null;
                }
            }
        }

        /// <summary>
        /// Проверка границ
        /// </summary>
        /// <param name="index">Текущий индекс</param>
        public void SetIndex(ref int index) {
            // Wraps by one step, not by modulo: with 3 servers, 3 or 5 becomes 0 and -1 or -4
            // becomes 2, while 0 to 2 stay. With one server or none, index is always 0.
            if (ServerCollection.Count() > 1) {
                if (index >= ServerCollection.Count())
                    index = 0;
                else if(index <= -1)
                    index = ServerCollection.Count() - 1;
            }
            else {
                index = 0;
            }
        }

        public void ChangeCurrent(Server server) {
            // && binds tighter than ||, so this reads: a server is given and either nothing is
            // selected or a different Id is selected. In that case the server is selected;
            // otherwise only the tree selection is synced again.
            if (server != null && SelectedDashboard == null || (SelectedDashboard != null && server != null && SelectedDashboard.Id != server.Id)) {
                _currIndex = ServerCollection.IndexOf(server);
                SelectCurrent(true);
            }
            else
                SelectProperties();
        }

        public void ReloadCurrent() {
            if (SelectedDashboard != null) {
                // Running SelectCurrent again on the same server rebuilds the graphs of the
                // current pair.
                _currIndex = ServerCollection.IndexOf(SelectedDashboard);
                SelectCurrent(true);
            } 
        }

        

        public void ChangeNext(Server server, bool showInvisible = true)
        {
            if (!showInvisible)
                if (ServerCollection.FirstOrDefault(s => s.Toggle) == null)
                    return;

            // With one server or none, nothing changes.
            if (server != null && ServerCollection.Count() > 1)
            {
                var index = ServerCollection.IndexOf(server);
                // Starts one position before server, stepping backward over hidden servers when
                // needed, so SelectCurrent selects that earlier server and makes server NextData.
                // Example: with A, B, C all toggled, ChangeNext(B) gives _currIndex 0,
                // SelectedDashboard A and NextData B.
                _currIndex = index - 1;
                SetIndex(ref _currIndex);
                if (!showInvisible)
                    while (!ServerCollection[_currIndex].Toggle)
                    {
                        _currIndex--;
                        SetIndex(ref _currIndex);
                    }
                SelectCurrent(true, showInvisible);
            }
        }
        #endregion

        #region Методы Перехода по url

        /// <summary>
        /// РАбота с сервером
        /// </summary>
        /// <param name="contextMenuSubject">Текущий элемент</param>
        internal void OpenServerLanUrl(ITreeElement contextMenuSubject) {
            // Opens the LAN URL in a new browser window. Any failure, such as no server found, a
            // null URL or a string Uri rejects, is swallowed and nothing opens.
            try {
                var server = ServerController.Instance.GetServer(contextMenuSubject);
                HtmlPage.Window.Navigate(new Uri(server.ServerURL.ToString()), "_blank");
            } catch (Exception) { }
        }

        /// <summary>
        /// РАбота с сервером
        /// </summary>
        /// <param name="contextMenuSubject">Текущий элемент</param>
        internal void OpenServerWanUrl(ITreeElement contextMenuSubject) {
            // Same as OpenServerLanUrl, but uses WanURL.
            try {
                var server = ServerController.Instance.GetServer(contextMenuSubject);
                HtmlPage.Window.Navigate(new Uri(server.WanURL.ToString()), "_blank");
            } catch (Exception) { }
        }
        #endregion

        #region Методы взаимодействия с таймером
        //Запуск сбора данных
        public void StartCollectData() {
            //Создает графики для всех видимых элементов при запуске
            for (int x = 0; x < ServerCollection.Count(); x++) {
                // Only visible graphs that have none yet get one from SelectGraph; existing graphs
                // are kept.
                foreach (UserGraph u in ServerCollection[x].Graphs) {
                    if (u.Visible && u.Graph == null) {
                        u.Graph = u.SelectGraph();
                    }
                }
            }

            // The timer is created only once, so repeated calls do not start a second one. It
            // fires UpdateData at once (due time 0) and then every TIMER_PERIOD.
            if (_updateTimer == null) {
                _isTimerEnabled = true;
                _updateTimer = new System.Threading.Timer(UpdateData, null, 0, TIMER_PERIOD);
            }
        }

        //Обработка исключений.
        const int MAX_RETRIES = 3;
        /// <summary>
        /// One counter shared by the replies of every server, not kept per server.
        /// </summary>
        private int _retries;

        private System.Threading.Timer _updateTimer;
        private bool _isTimerEnabled;
        /// <summary>
        /// Position in the flat server list. After each selection it points past SelectedDashboard
        /// in the direction of travel.
        /// </summary>
        private int _currIndex;
        /// <summary>
        /// In milliseconds: 120000 is two minutes.
        /// </summary>
        const int TIMER_PERIOD = 120000;

        //Остановка сбора данных. Отчищает все источники данных при переключении.
        public void StopCollectData() {
            for (int x = 0; x < ServerCollection.Count(); x++) {
                foreach (UserGraph u in ServerCollection[x].Graphs) {
                    // References are dropped without calling Clear, unlike in ClearGraphs.
                    u.Graph = null;
                }
            }
            if (_updateTimer != null) {
                // The flag goes false before the timer is disposed. Replies that arrive later are
                // then ignored by UpdateData and do not call Change on a null timer.
                _isTimerEnabled = false;
                _updateTimer.Dispose();
                // Cleared, so StartCollectData creates a new timer.
                _updateTimer = null;
            }
        } //отключение таймера необходимого для рассылки запросов

        //Основной метод обновления данных в Dashboard.xaml, всех таймирующих объектов.
        internal void UpdateData(object state) {

            // Runs on a thread-pool thread as the System.Threading.Timer callback and sends one
            // GetDataAsync per server in flat order; each reply comes back in its own callback.
            for (int x = 0; x < ServerCollection.Count(); x++) {
                Server server = ServerCollection[x];

                ServerProxy.Instance.DashboardClientService.GetDataAsync(server.Id, new PbAction<Action<ObservableCollection<CollectionSeries>>>((listOfCollectionSeries) => {
                    // Replies that arrive after StopCollectData are dropped.
                    if (_isTimerEnabled)
                    {
                        if (listOfCollectionSeries == null || listOfCollectionSeries.Count == 0) //если данных нет, то ставим таймер на 5 секунд чтобы попробывать еще раз
                        {
                            // The post-increment compares the old count, so an empty reply retries
                            // every 5 seconds while the counter reads 0 to 3, which is four short
                            // retries; after that the timer goes back to the normal period. A reply
                            // with data resets the counter.
                            if (_retries++ <= MAX_RETRIES)
                            {
                                // Change resets the due time and period of the single shared
                                // timer, so a retry polls every server again, not only the one
                                // that returned nothing.
                                _updateTimer.Change(5000, 5000);
                            }
                            else
                            {
                                _updateTimer.Change(TIMER_PERIOD, TIMER_PERIOD);
                            }
                            return;
                        }
                        _retries = 0;
                        foreach (CollectionSeries collectionSeries in listOfCollectionSeries)
                        {
                            // Series are matched to graphs by Id; a series with no matching graph
                            // is skipped.
                            UserGraph userGraph = server.Graphs.FirstOrDefault(g => g.Id == collectionSeries.Id);
                            //Если все прошло удачно,то ставим таймер опять на период обновления.
                            _updateTimer.Change(TIMER_PERIOD, TIMER_PERIOD);
                            if (userGraph != null)
                            {
                                // Series is kept even when no graph exists, so AssignData can bind
                                // it later.
                                userGraph.Series = collectionSeries;
                                if (userGraph.Graph != null)
                                {
                                    userGraph.Graph.DataSource = collectionSeries;
                                    // The graph is also given the Id of the server it belongs to.
                                    userGraph.Graph.ServerId = server.Id;
                                }
                            }
                        }
                    }
                }));
            }
        }// Выполняем в другом потоке
        #endregion
    }
}
