namespace DashboardClient.DashboardClientService {
    
    
    /// <summary>
    /// Service Client
    /// </summary>
    public partial class DashboardClientServiceClient : System.ServiceModel.ClientBase<DashboardClient.DashboardClientService.DashboardClientService>, DashboardClient.DashboardClientService.DashboardClientService {
        
        private object[] OnEndGetAllTemplates(System.IAsyncResult result) {
            System.Collections.ObjectModel.ObservableCollection<Template> retVal = ((DashboardClient.DashboardClientService.DashboardClientService)(this)).EndGetAllTemplates(result);
            // The result must sit at index 0. GetAllTemplatesCompletedEventArgs is built from this
            // array as Results, so adding or reordering entries here changes what the event
            // reports.
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// This runs through the SendOrPostCallback given to InvokeAsync. It is posted to the
        /// synchronization context captured when the call began, so a call started on the UI thread
        /// reports back on the UI thread.
        /// </summary>
        private void OnGetAllTemplatesCompleted(object state) {
            // If no handler is attached, the result of the call is dropped without notice. The
            // remote call itself still runs.
            if ((this.GetAllTemplatesCompleted != null)) {
                // The state is always the InvokeAsyncCompletedEventArgs that InvokeAsync hands to
                // the SendOrPostCallback. The direct cast throws if any other object arrives.
                DashboardClient.DashboardClientService.DashboardClientServiceClient.InvokeAsyncCompletedEventArgs e = ((DashboardClient.DashboardClientService.DashboardClientServiceClient.InvokeAsyncCompletedEventArgs)(state));
                // Results is the array returned by OnEndGetAllTemplates. Check Error and Cancelled
                // before reading the typed result, because a failed call yields no result array.
                this.GetAllTemplatesCompleted(this, new DashboardClient.DashboardClientService.GetAllTemplatesCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void GetAllTemplatesAsync() {
            this.GetAllTemplatesAsync(null);
        }
        
        public void GetAllTemplatesAsync(object userState) {
            // Each of the three delegates is created at most once per client instance and reused
            // for every later call. The checks are independent, so one delegate can exist without
            // the others.
            if ((this.onBeginGetAllTemplatesDelegate == null)) {
                this.onBeginGetAllTemplatesDelegate = new System.ServiceModel.ClientBase<DashboardClient.DashboardClientService.DashboardClientService>.BeginOperationDelegate(this.OnBeginGetAllTemplates);
            }
            if ((this.onEndGetAllTemplatesDelegate == null)) {
                this.onEndGetAllTemplatesDelegate = new System.ServiceModel.ClientBase<DashboardClient.DashboardClientService.DashboardClientService>.EndOperationDelegate(this.OnEndGetAllTemplates);
            }
            if ((this.onGetAllTemplatesCompletedDelegate == null)) {
                this.onGetAllTemplatesCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetAllTemplatesCompleted);
            }
            // GetAllTemplates takes no arguments, so null is passed as inValues and there is
            // nothing for OnBeginGetAllTemplates to unpack. userState is carried through to the
            // completed event.
            base.InvokeAsync(this.onBeginGetAllTemplatesDelegate, null, this.onEndGetAllTemplatesDelegate, this.onGetAllTemplatesCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult DashboardClient.DashboardClientService.DashboardClientService.BeginDeleteTemplate(Template toDelete, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginDeleteTemplate(toDelete, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        void DashboardClient.DashboardClientService.DashboardClientService.EndDeleteTemplate(System.IAsyncResult result) {
            base.Channel.EndDeleteTemplate(result);
        }
        
        private System.IAsyncResult OnBeginDeleteTemplate(object[] inValues, System.AsyncCallback callback, object asyncState) {
            // inValues is the array built in DeleteTemplateAsync, with the template at index 0.
            // The cast throws InvalidCastException if anything else was put there. A null template
            // passes the cast unchanged and is sent as null.
            Template toDelete = ((Template)(inValues[0]));
            // Casting to the interface reaches the explicit BeginDeleteTemplate above, which
            // forwards to base.Channel.
            return ((DashboardClient.DashboardClientService.DashboardClientService)(this)).BeginDeleteTemplate(toDelete, callback, asyncState);
        }
        
        private object[] OnEndDeleteTemplate(System.IAsyncResult result) {
            ((DashboardClient.DashboardClientService.DashboardClientService)(this)).EndDeleteTemplate(result);
            // DeleteTemplate returns nothing, so null is returned here and the completed event
            // carries no Results.
            return null;
        }
        
        private void OnDeleteTemplateCompleted(object state) {
            if ((this.DeleteTemplateCompleted != null)) {
                DashboardClient.DashboardClientService.DashboardClientServiceClient.InvokeAsyncCompletedEventArgs e = ((DashboardClient.DashboardClientService.DashboardClientServiceClient.InvokeAsyncCompletedEventArgs)(state));
                // Plain AsyncCompletedEventArgs is used because the operation returns nothing.
                // Only Error, Cancelled and UserState reach handlers.
                this.DeleteTemplateCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void DeleteTemplateAsync(Template toDelete) {
            // userState defaults to null. Pass a distinct value to tell overlapping deletions
            // apart in DeleteTemplateCompleted.
            this.DeleteTemplateAsync(toDelete, null);
        }
        
        public void DeleteTemplateAsync(Template toDelete, object userState) {
            if ((this.onBeginDeleteTemplateDelegate == null)) {
                this.onBeginDeleteTemplateDelegate = new System.ServiceModel.ClientBase<DashboardClient.DashboardClientService.DashboardClientService>.BeginOperationDelegate(this.OnBeginDeleteTemplate);
            }
            if ((this.onEndDeleteTemplateDelegate == null)) {
                this.onEndDeleteTemplateDelegate = new System.ServiceModel.ClientBase<DashboardClient.DashboardClientService.DashboardClientService>.EndOperationDelegate(this.OnEndDeleteTemplate);
            }
            if ((this.onDeleteTemplateCompletedDelegate == null)) {
                this.onDeleteTemplateCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnDeleteTemplateCompleted);
            }
            // The array order must match how OnBeginDeleteTemplate unpacks it: the template at
            // index 0.
            base.InvokeAsync(this.onBeginDeleteTemplateDelegate, new object[] {
                        toDelete}, this.onEndDeleteTemplateDelegate, this.onDeleteTemplateCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult DashboardClient.DashboardClientService.DashboardClientService.BeginAddTemplate(Template toAdd, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginAddTemplate(toAdd, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Template DashboardClient.DashboardClientService.DashboardClientService.EndAddTemplate(System.IAsyncResult result) {
            return base.Channel.EndAddTemplate(result);
        }
        
        private System.IAsyncResult OnBeginAddTemplate(object[] inValues, System.AsyncCallback callback, object asyncState) {
            // Index 0 holds the template placed there by AddTemplateAsync. A different type in
            // that slot throws InvalidCastException.
            Template toAdd = ((Template)(inValues[0]));
            return ((DashboardClient.DashboardClientService.DashboardClientService)(this)).BeginAddTemplate(toAdd, callback, asyncState);
        }
        
        private object[] OnEndAddTemplate(System.IAsyncResult result) {
            // The template returned by the service goes into index 0 and becomes the Results read
            // by AddTemplateCompletedEventArgs.
            Template retVal = ((DashboardClient.DashboardClientService.DashboardClientService)(this)).EndAddTemplate(result);
            return new object[] {
                    retVal};
        }
        
        private void OnAddTemplateCompleted(object state) {
            if ((this.AddTemplateCompleted != null)) {
                DashboardClient.DashboardClientService.DashboardClientServiceClient.InvokeAsyncCompletedEventArgs e = ((DashboardClient.DashboardClientService.DashboardClientServiceClient.InvokeAsyncCompletedEventArgs)(state));
                this.AddTemplateCompleted(this, new DashboardClient.DashboardClientService.AddTemplateCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void AddTemplateAsync(Template toAdd) {
            this.AddTemplateAsync(toAdd, null);
        }
        
        public void AddTemplateAsync(Template toAdd, object userState) {
            if ((this.onBeginAddTemplateDelegate == null)) {
                this.onBeginAddTemplateDelegate = new System.ServiceModel.ClientBase<DashboardClient.DashboardClientService.DashboardClientService>.BeginOperationDelegate(this.OnBeginAddTemplate);
            }
            if ((this.onEndAddTemplateDelegate == null)) {
                this.onEndAddTemplateDelegate = new System.ServiceModel.ClientBase<DashboardClient.DashboardClientService.DashboardClientService>.EndOperationDelegate(this.OnEndAddTemplate);
            }
            if ((this.onAddTemplateCompletedDelegate == null)) {
                this.onAddTemplateCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnAddTemplateCompleted);
            }
            // The template must be at index 0 to match OnBeginAddTemplate.
            base.InvokeAsync(this.onBeginAddTemplateDelegate, new object[] {
                        toAdd}, this.onEndAddTemplateDelegate, this.onAddTemplateCompletedDelegate, userState);
        }
        
        private System.IAsyncResult OnBeginOpen(object[] inValues, System.AsyncCallback callback, object asyncState) {
            // Open goes through ICommunicationObject so the asynchronous Begin/End pair is used.
            // Completion is reported through OpenCompleted on the captured context.
            return ((System.ServiceModel.ICommunicationObject)(this)).BeginOpen(callback, asyncState);
        }
        
        private object[] OnEndOpen(System.IAsyncResult result) {
            ((System.ServiceModel.ICommunicationObject)(this)).EndOpen(result);
            // EndOpen returns nothing, so null is returned here and OpenCompleted carries no
            // result.
            return null;
        }
        
        private void OnOpenCompleted(object state) {
            if ((this.OpenCompleted != null)) {
                DashboardClient.DashboardClientService.DashboardClientServiceClient.InvokeAsyncCompletedEventArgs e = ((DashboardClient.DashboardClientService.DashboardClientServiceClient.InvokeAsyncCompletedEventArgs)(state));
                this.OpenCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void OpenAsync() {
            this.OpenAsync(null);
        }
        
        public void OpenAsync(object userState) {
            if ((this.onBeginOpenDelegate == null)) {
                this.onBeginOpenDelegate = new System.ServiceModel.ClientBase<DashboardClient.DashboardClientService.DashboardClientService>.BeginOperationDelegate(this.OnBeginOpen);
            }
            if ((this.onEndOpenDelegate == null)) {
                this.onEndOpenDelegate = new System.ServiceModel.ClientBase<DashboardClient.DashboardClientService.DashboardClientService>.EndOperationDelegate(this.OnEndOpen);
            }
            if ((this.onOpenCompletedDelegate == null)) {
                this.onOpenCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnOpenCompleted);
            }
            // Opening takes no operation arguments, so inValues is null.
            base.InvokeAsync(this.onBeginOpenDelegate, null, this.onEndOpenDelegate, this.onOpenCompletedDelegate, userState);
        }
        
        private System.IAsyncResult OnBeginClose(object[] inValues, System.AsyncCallback callback, object asyncState) {
            // Close goes through ICommunicationObject in the same way Open does. Its completion is
            // reported through CloseCompleted.
            return ((System.ServiceModel.ICommunicationObject)(this)).BeginClose(callback, asyncState);
        }
        
        private object[] OnEndClose(System.IAsyncResult result) {
            ((System.ServiceModel.ICommunicationObject)(this)).EndClose(result);
            // EndClose returns nothing, so null is returned here and CloseCompleted carries no
            // result.
            return null;
        }
        
        private void OnCloseCompleted(object state) {
            if ((this.CloseCompleted != null)) {
                DashboardClient.DashboardClientService.DashboardClientServiceClient.InvokeAsyncCompletedEventArgs e = ((DashboardClient.DashboardClientService.DashboardClientServiceClient.InvokeAsyncCompletedEventArgs)(state));
                this.CloseCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void CloseAsync() {
            this.CloseAsync(null);
        }
        
        public void CloseAsync(object userState) {
            if ((this.onBeginCloseDelegate == null)) {
                this.onBeginCloseDelegate = new System.ServiceModel.ClientBase<DashboardClient.DashboardClientService.DashboardClientService>.BeginOperationDelegate(this.OnBeginClose);
            }
            if ((this.onEndCloseDelegate == null)) {
                this.onEndCloseDelegate = new System.ServiceModel.ClientBase<DashboardClient.DashboardClientService.DashboardClientService>.EndOperationDelegate(this.OnEndClose);
            }
            if ((this.onCloseCompletedDelegate == null)) {
                this.onCloseCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnCloseCompleted);
            }
            // Closing takes no operation arguments, so inValues is null.
            base.InvokeAsync(this.onBeginCloseDelegate, null, this.onEndCloseDelegate, this.onCloseCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Every base.Channel call in this client goes to the channel returned here. That channel
        /// sends each operation by its name string through ChannelBase.
        /// </summary>
        protected override DashboardClient.DashboardClientService.DashboardClientService CreateChannel() {
            return new DashboardClientServiceClientChannel(this);
        }
        
        private partial class DashboardClientServiceClientChannel : System.ServiceModel.ClientBase<DashboardClient.DashboardClientService.DashboardClientService>.ChannelBase<DashboardClient.DashboardClientService.DashboardClientService>, DashboardClient.DashboardClientService.DashboardClientService {
            
            /// <summary>
            /// The channel is built on the client passed in and does its work through that client's
            /// channel plumbing.
            /// </summary>
            public DashboardClientServiceClientChannel(System.ServiceModel.ClientBase<DashboardClient.DashboardClientService.DashboardClientService> client) : 
                    base(client) {
            }
            
            public System.IAsyncResult BeginKeepAlive(System.Collections.ObjectModel.ObservableCollection<MonitorObject> monitoredObjects, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[1];
                _args[0] = monitoredObjects;
                // "KeepAlive" must match the operation name in the service contract exactly. A
                // mismatch is not caught at compile time and fails only when the call is made.
                System.IAsyncResult _result = base.BeginInvoke("KeepAlive", _args, callback, asyncState);
                return _result;
            }
            
            public System.Collections.ObjectModel.ObservableCollection<Change> EndKeepAlive(System.IAsyncResult result) {
                // EndInvoke receives an empty array because the operation has no out or ref
                // parameters. The array length must equal the number of such parameters.
                object[] _args = new object[0];
                // The reply is cast to the declared return type. A reply of another type throws
                // InvalidCastException here, in the End call rather than in Begin.
                System.Collections.ObjectModel.ObservableCollection<Change> _result = ((System.Collections.ObjectModel.ObservableCollection<Change>)(base.EndInvoke("KeepAlive", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginGetCompany(System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[0];
                System.IAsyncResult _result = base.BeginInvoke("GetCompany", _args, callback, asyncState);
                return _result;
            }
            
            public Company EndGetCompany(System.IAsyncResult result) {
                object[] _args = new object[0];
                Company _result = ((Company)(base.EndInvoke("GetCompany", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginGetSite(int siteID, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[1];
                // The int is boxed into the object array and sent as the single argument of
                // GetSite.
                _args[0] = siteID;
                System.IAsyncResult _result = base.BeginInvoke("GetSite", _args, callback, asyncState);
                return _result;
            }
            
            public Site EndGetSite(System.IAsyncResult result) {
                object[] _args = new object[0];
                Site _result = ((Site)(base.EndInvoke("GetSite", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginAddSite(Site addSite, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[1];
                _args[0] = addSite;
                System.IAsyncResult _result = base.BeginInvoke("AddSite", _args, callback, asyncState);
                return _result;
            }
            
            public Site EndAddSite(System.IAsyncResult result) {
                object[] _args = new object[0];
                Site _result = ((Site)(base.EndInvoke("AddSite", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginDeleteSite(int siteID, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[1];
                _args[0] = siteID;
                System.IAsyncResult _result = base.BeginInvoke("DeleteSite", _args, callback, asyncState);
                return _result;
            }
            
            public void EndDeleteSite(System.IAsyncResult result) {
                object[] _args = new object[0];
                // The return value of EndInvoke is discarded for a void operation. The call is
                // still needed to complete the exchange and raise any fault from the service.
                base.EndInvoke("DeleteSite", _args, result);
            }
            
            public System.IAsyncResult BeginUpdateSite(Site updatedSite, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[1];
                _args[0] = updatedSite;
                System.IAsyncResult _result = base.BeginInvoke("UpdateSite", _args, callback, asyncState);
                return _result;
            }
            
            public void EndUpdateSite(System.IAsyncResult result) {
                object[] _args = new object[0];
                base.EndInvoke("UpdateSite", _args, result);
            }
            
            public System.IAsyncResult BeginGetSites(System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[0];
                System.IAsyncResult _result = base.BeginInvoke("GetSites", _args, callback, asyncState);
                return _result;
            }
            
            public System.Collections.ObjectModel.ObservableCollection<Site> EndGetSites(System.IAsyncResult result) {
                object[] _args = new object[0];
                System.Collections.ObjectModel.ObservableCollection<Site> _result = ((System.Collections.ObjectModel.ObservableCollection<Site>)(base.EndInvoke("GetSites", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginSetSiteOrder(Site reorderedSite, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[1];
                _args[0] = reorderedSite;
                System.IAsyncResult _result = base.BeginInvoke("SetSiteOrder", _args, callback, asyncState);
                return _result;
            }
            
            public void EndSetSiteOrder(System.IAsyncResult result) {
                object[] _args = new object[0];
                base.EndInvoke("SetSiteOrder", _args, result);
            }
            
            public System.IAsyncResult BeginUpdateServer(Server updateServer, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[1];
                _args[0] = updateServer;
                System.IAsyncResult _result = base.BeginInvoke("UpdateServer", _args, callback, asyncState);
                return _result;
            }
            
            public void EndUpdateServer(System.IAsyncResult result) {
                object[] _args = new object[0];
                base.EndInvoke("UpdateServer", _args, result);
            }
            
            public System.IAsyncResult BeginSetServerOrder(Server reorderedServer, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[1];
                _args[0] = reorderedServer;
                System.IAsyncResult _result = base.BeginInvoke("SetServerOrder", _args, callback, asyncState);
                return _result;
            }
            
            public void EndSetServerOrder(System.IAsyncResult result) {
                object[] _args = new object[0];
                base.EndInvoke("SetServerOrder", _args, result);
            }
            
            public System.IAsyncResult BeginSetServerToSite(int serverID, int SiteID, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[2];
                // Position decides which contract parameter gets which value: serverID at index 0,
                // SiteID at index 1. Swapping the two sends each value as the other parameter.
                _args[0] = serverID;
                _args[1] = SiteID;
                System.IAsyncResult _result = base.BeginInvoke("SetServerToSite", _args, callback, asyncState);
                return _result;
            }
            
            public void EndSetServerToSite(System.IAsyncResult result) {
                object[] _args = new object[0];
                base.EndInvoke("SetServerToSite", _args, result);
            }
            
            public System.IAsyncResult BeginDeleteServer(Server deleteSrv, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[1];
                _args[0] = deleteSrv;
                System.IAsyncResult _result = base.BeginInvoke("DeleteServer", _args, callback, asyncState);
                return _result;
            }
            
            public void EndDeleteServer(System.IAsyncResult result) {
                object[] _args = new object[0];
                base.EndInvoke("DeleteServer", _args, result);
            }
            
            public System.IAsyncResult BeginGetServers(System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[0];
                System.IAsyncResult _result = base.BeginInvoke("GetServers", _args, callback, asyncState);
                return _result;
            }
            
            public System.Collections.ObjectModel.ObservableCollection<Server> EndGetServers(System.IAsyncResult result) {
                object[] _args = new object[0];
                System.Collections.ObjectModel.ObservableCollection<Server> _result = ((System.Collections.ObjectModel.ObservableCollection<Server>)(base.EndInvoke("GetServers", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginGetData(int serverID, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[1];
                _args[0] = serverID;
                System.IAsyncResult _result = base.BeginInvoke("GetData", _args, callback, asyncState);
                return _result;
            }
            
            public System.Collections.ObjectModel.ObservableCollection<CollectionSeries> EndGetData(System.IAsyncResult result) {
                object[] _args = new object[0];
                System.Collections.ObjectModel.ObservableCollection<CollectionSeries> _result = ((System.Collections.ObjectModel.ObservableCollection<CollectionSeries>)(base.EndInvoke("GetData", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginGetAlarms(System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[0];
                System.IAsyncResult _result = base.BeginInvoke("GetAlarms", _args, callback, asyncState);
                return _result;
            }
            
            public System.Collections.ObjectModel.ObservableCollection<DashboardAlarm> EndGetAlarms(System.IAsyncResult result) {
                object[] _args = new object[0];
                System.Collections.ObjectModel.ObservableCollection<DashboardAlarm> _result = ((System.Collections.ObjectModel.ObservableCollection<DashboardAlarm>)(base.EndInvoke("GetAlarms", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginGetAlarmsByStatus(AlarmStatus status, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[1];
                _args[0] = status;
                System.IAsyncResult _result = base.BeginInvoke("GetAlarmsByStatus", _args, callback, asyncState);
                return _result;
            }
            
            public System.Collections.ObjectModel.ObservableCollection<DashboardAlarm> EndGetAlarmsByStatus(System.IAsyncResult result) {
                object[] _args = new object[0];
                System.Collections.ObjectModel.ObservableCollection<DashboardAlarm> _result = ((System.Collections.ObjectModel.ObservableCollection<DashboardAlarm>)(base.EndInvoke("GetAlarmsByStatus", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginDeleteAlarm(int AlarmID, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[1];
                _args[0] = AlarmID;
                System.IAsyncResult _result = base.BeginInvoke("DeleteAlarm", _args, callback, asyncState);
                return _result;
            }
            
            public void EndDeleteAlarm(System.IAsyncResult result) {
                object[] _args = new object[0];
                base.EndInvoke("DeleteAlarm", _args, result);
            }
            
            public System.IAsyncResult BeginCloseAlarm(int AlarmID, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[1];
                _args[0] = AlarmID;
                System.IAsyncResult _result = base.BeginInvoke("CloseAlarm", _args, callback, asyncState);
                return _result;
            }
            
            public void EndCloseAlarm(System.IAsyncResult result) {
                object[] _args = new object[0];
                base.EndInvoke("CloseAlarm", _args, result);
            }
            
            public System.IAsyncResult BeginGetUserGraphs(int serverId, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[1];
                _args[0] = serverId;
                System.IAsyncResult _result = base.BeginInvoke("GetUserGraphs", _args, callback, asyncState);
                return _result;
            }
            
            public System.Collections.ObjectModel.ObservableCollection<UserGraph> EndGetUserGraphs(System.IAsyncResult result) {
                object[] _args = new object[0];
                System.Collections.ObjectModel.ObservableCollection<UserGraph> _result = ((System.Collections.ObjectModel.ObservableCollection<UserGraph>)(base.EndInvoke("GetUserGraphs", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginSetUserGraphs(UserGraph graph, System.Collections.ObjectModel.ObservableCollection<UserGraphValue> values, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[2];
                // graph goes at index 0 and values at index 1, matching the contract's parameter
                // order.
                _args[0] = graph;
                _args[1] = values;
                System.IAsyncResult _result = base.BeginInvoke("SetUserGraphs", _args, callback, asyncState);
                return _result;
            }
            
            public int EndSetUserGraphs(System.IAsyncResult result) {
                object[] _args = new object[0];
                // This cast unboxes to int, so the reply must carry a value. A null reply throws
                // NullReferenceException instead of yielding 0.
                int _result = ((int)(base.EndInvoke("SetUserGraphs", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginRemoveUserGraphs(UserGraph graph, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[1];
                _args[0] = graph;
                System.IAsyncResult _result = base.BeginInvoke("RemoveUserGraphs", _args, callback, asyncState);
                return _result;
            }
            
            public void EndRemoveUserGraphs(System.IAsyncResult result) {
                object[] _args = new object[0];
                base.EndInvoke("RemoveUserGraphs", _args, result);
            }
            
            public System.IAsyncResult BeginCheckPassword(int userID, string pass, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[2];
                // userID goes at index 0 and pass at index 1. Swapping them would not match the
                // int and string parameters of the contract.
                _args[0] = userID;
                _args[1] = pass;
                System.IAsyncResult _result = base.BeginInvoke("CheckPassword", _args, callback, asyncState);
                return _result;
            }
            
            public bool EndCheckPassword(System.IAsyncResult result) {
                object[] _args = new object[0];
                // This cast unboxes to bool. A null reply throws NullReferenceException instead of
                // yielding false.
                bool _result = ((bool)(base.EndInvoke("CheckPassword", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginChangePassword(int userID, string pass, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[2];
                // userID goes at index 0 and pass at index 1, the same order as in CheckPassword.
                _args[0] = userID;
                _args[1] = pass;
                System.IAsyncResult _result = base.BeginInvoke("ChangePassword", _args, callback, asyncState);
                return _result;
            }
            
            public void EndChangePassword(System.IAsyncResult result) {
                object[] _args = new object[0];
                base.EndInvoke("ChangePassword", _args, result);
            }
            
            public System.IAsyncResult BeginGetAllUsers(System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[0];
                System.IAsyncResult _result = base.BeginInvoke("GetAllUsers", _args, callback, asyncState);
                return _result;
            }
            
            public System.Collections.ObjectModel.ObservableCollection<UserData> EndGetAllUsers(System.IAsyncResult result) {
                object[] _args = new object[0];
                System.Collections.ObjectModel.ObservableCollection<UserData> _result = ((System.Collections.ObjectModel.ObservableCollection<UserData>)(base.EndInvoke("GetAllUsers", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginGetUsersPermissionsGroup(System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[0];
                System.IAsyncResult _result = base.BeginInvoke("GetUsersPermissionsGroup", _args, callback, asyncState);
                return _result;
            }
            
            public System.Collections.ObjectModel.ObservableCollection<PermissionGroup> EndGetUsersPermissionsGroup(System.IAsyncResult result) {
                object[] _args = new object[0];
                System.Collections.ObjectModel.ObservableCollection<PermissionGroup> _result = ((System.Collections.ObjectModel.ObservableCollection<PermissionGroup>)(base.EndInvoke("GetUsersPermissionsGroup", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginDeleteUser(UserData User, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[1];
                _args[0] = User;
                System.IAsyncResult _result = base.BeginInvoke("DeleteUser", _args, callback, asyncState);
                return _result;
            }
            
            public void EndDeleteUser(System.IAsyncResult result) {
                object[] _args = new object[0];
                base.EndInvoke("DeleteUser", _args, result);
            }
            
            public System.IAsyncResult BeginAddUser(UserData addUser, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[1];
                _args[0] = addUser;
                System.IAsyncResult _result = base.BeginInvoke("AddUser", _args, callback, asyncState);
                return _result;
            }
            
            public int EndAddUser(System.IAsyncResult result) {
                object[] _args = new object[0];
                // This cast unboxes to int, so the reply must carry a value for the returned
                // number to be read.
                int _result = ((int)(base.EndInvoke("AddUser", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginUpdateUser(UserData updateUser, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[1];
                _args[0] = updateUser;
                System.IAsyncResult _result = base.BeginInvoke("UpdateUser", _args, callback, asyncState);
                return _result;
            }
            
            public void EndUpdateUser(System.IAsyncResult result) {
                object[] _args = new object[0];
                base.EndInvoke("UpdateUser", _args, result);
            }
            
            public System.IAsyncResult BeginGetUser(string Username, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[1];
                _args[0] = Username;
                System.IAsyncResult _result = base.BeginInvoke("GetUser", _args, callback, asyncState);
                return _result;
            }
            
            /// <summary>
            /// A null reply passes the UserData cast and is returned as null.
            /// </summary>
            public UserData EndGetUser(System.IAsyncResult result) {
                object[] _args = new object[0];
                UserData _result = ((UserData)(base.EndInvoke("GetUser", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginGetCurrentUser(System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[0];
                System.IAsyncResult _result = base.BeginInvoke("GetCurrentUser", _args, callback, asyncState);
                return _result;
            }
            
            public UserData EndGetCurrentUser(System.IAsyncResult result) {
                object[] _args = new object[0];
                UserData _result = ((UserData)(base.EndInvoke("GetCurrentUser", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginAddLicense(License addLic, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[1];
                _args[0] = addLic;
                System.IAsyncResult _result = base.BeginInvoke("AddLicense", _args, callback, asyncState);
                return _result;
            }
            
            public License EndAddLicense(System.IAsyncResult result) {
                object[] _args = new object[0];
                // The License returned by the service may differ from the one sent. Callers should
                // use this returned object.
                License _result = ((License)(base.EndInvoke("AddLicense", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginDeleteLicense(License deleteLic, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[1];
                _args[0] = deleteLic;
                System.IAsyncResult _result = base.BeginInvoke("DeleteLicense", _args, callback, asyncState);
                return _result;
            }
            
            public void EndDeleteLicense(System.IAsyncResult result) {
                object[] _args = new object[0];
                base.EndInvoke("DeleteLicense", _args, result);
            }
            
            public System.IAsyncResult BeginReplaceLicense(License repLic, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[1];
                _args[0] = repLic;
                System.IAsyncResult _result = base.BeginInvoke("ReplaceLicense", _args, callback, asyncState);
                return _result;
            }
            
            public License EndReplaceLicense(System.IAsyncResult result) {
                object[] _args = new object[0];
                License _result = ((License)(base.EndInvoke("ReplaceLicense", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginGetAllLicenses(System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[0];
                System.IAsyncResult _result = base.BeginInvoke("GetAllLicenses", _args, callback, asyncState);
                return _result;
            }
            
            public System.Collections.ObjectModel.ObservableCollection<License> EndGetAllLicenses(System.IAsyncResult result) {
                object[] _args = new object[0];
                System.Collections.ObjectModel.ObservableCollection<License> _result = ((System.Collections.ObjectModel.ObservableCollection<License>)(base.EndInvoke("GetAllLicenses", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginGetGraphDataTypes(System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[0];
                System.IAsyncResult _result = base.BeginInvoke("GetGraphDataTypes", _args, callback, asyncState);
                return _result;
            }
            
            public System.Collections.ObjectModel.ObservableCollection<GraphDataType> EndGetGraphDataTypes(System.IAsyncResult result) {
                object[] _args = new object[0];
                System.Collections.ObjectModel.ObservableCollection<GraphDataType> _result = ((System.Collections.ObjectModel.ObservableCollection<GraphDataType>)(base.EndInvoke("GetGraphDataTypes", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginGetDashConfiguration(System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[0];
                System.IAsyncResult _result = base.BeginInvoke("GetDashConfiguration", _args, callback, asyncState);
                return _result;
            }
            
            public DashboardConfiguration EndGetDashConfiguration(System.IAsyncResult result) {
                object[] _args = new object[0];
                DashboardConfiguration _result = ((DashboardConfiguration)(base.EndInvoke("GetDashConfiguration", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginGetDefualtLanguage(System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[0];
                // The operation name is sent exactly as spelled here and must match the name on
                // the service. Changing the spelling on only one side breaks the call at run time.
                System.IAsyncResult _result = base.BeginInvoke("GetDefualtLanguage", _args, callback, asyncState);
                return _result;
            }
            
            public string EndGetDefualtLanguage(System.IAsyncResult result) {
                object[] _args = new object[0];
                // A null reply passes the string cast and is returned as null.
                string _result = ((string)(base.EndInvoke("GetDefualtLanguage", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginSetDashConfiguration(DashboardConfiguration config, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[1];
                _args[0] = config;
                System.IAsyncResult _result = base.BeginInvoke("SetDashConfiguration", _args, callback, asyncState);
                return _result;
            }
            
            public void EndSetDashConfiguration(System.IAsyncResult result) {
                object[] _args = new object[0];
                base.EndInvoke("SetDashConfiguration", _args, result);
            }
        }
    }
}
