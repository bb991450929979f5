namespace DashboardClient.DashboardClientService {
    public partial class DashboardClientServiceClient : System.ServiceModel.ClientBase<DashboardClientService>, DashboardClientService {
        
        /// <summary>
        /// Occurs when the asynchronous operation DeleteLicense has completed.
        /// </summary>
        public event System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> DeleteLicenseCompleted;
        
        /// <summary>
        /// Occurs when the asynchronous operation ReplaceLicense has completed.
        /// </summary>
        public event System.EventHandler<ReplaceLicenseCompletedEventArgs> ReplaceLicenseCompleted;
        
        /// <summary>
        /// Occurs when the asynchronous operation GetAllLicenses has completed.
        /// </summary>
        public event System.EventHandler<GetAllLicensesCompletedEventArgs> GetAllLicensesCompleted;
        
        /// <summary>
        /// Occurs when the asynchronous operation GetGraphDataTypes has completed.
        /// </summary>
        public event System.EventHandler<GetGraphDataTypesCompletedEventArgs> GetGraphDataTypesCompleted;
        
        /// <summary>
        /// Occurs when the asynchronous operation GetDashConfiguration has completed.
        /// </summary>
        public event System.EventHandler<GetDashConfigurationCompletedEventArgs> GetDashConfigurationCompleted;
        
        /// <summary>
        /// Occurs when the asynchronous operation GetDefualtLanguage has completed.
        /// </summary>
        public event System.EventHandler<GetDefualtLanguageCompletedEventArgs> GetDefualtLanguageCompleted;
        
        /// <summary>
        /// Occurs when the asynchronous operation SetDashConfiguration has completed.
        /// </summary>
        public event System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> SetDashConfigurationCompleted;
        
        /// <summary>
        /// Occurs when the asynchronous operation EnumStub has completed.
        /// </summary>
        public event System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> EnumStubCompleted;
        
        /// <summary>
        /// Occurs when the asynchronous operation GetAllTemplates has completed.
        /// </summary>
        public event System.EventHandler<GetAllTemplatesCompletedEventArgs> GetAllTemplatesCompleted;
        
        /// <summary>
        /// Occurs when the asynchronous operation DeleteTemplate has completed.
        /// </summary>
        public event System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> DeleteTemplateCompleted;
        
        /// <summary>
        /// Occurs when the asynchronous operation AddTemplate has completed.
        /// </summary>
        public event System.EventHandler<AddTemplateCompletedEventArgs> AddTemplateCompleted;

        /// <summary>
        /// Occurs when the asynchronous operation Open has completed.
        /// </summary>
        public event System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> OpenCompleted;

        /// <summary>
        /// Occurs when the asynchronous operation Close has completed.
        /// </summary>
        public event System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> CloseCompleted;
        
        /// <summary>
        /// The Begin/End pair is an explicit interface member marked Advanced, so editors hide it
        /// from member lists and callers are steered to KeepAliveAsync. The pair stays reachable
        /// through a cast to DashboardClientService.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult DashboardClientService.BeginKeepAlive(System.Collections.ObjectModel.ObservableCollection<MonitorObject> monitoredObjects, System.AsyncCallback callback, object asyncState) {
            // base.Channel is the proxy's channel to the service, and the request leaves the
            // client here. The callback runs when the reply arrives or the call fails, and
            // asyncState is handed back to it unchanged.
            return base.Channel.BeginKeepAlive(monitoredObjects, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Collections.ObjectModel.ObservableCollection<Change> DashboardClientService.EndKeepAlive(System.IAsyncResult result) {
            // A fault returned by the service, or a broken connection, is thrown from this End
            // call and not from the Begin call.
            return base.Channel.EndKeepAlive(result);
        }
        
        private System.IAsyncResult OnBeginKeepAlive(object[] inValues, System.AsyncCallback callback, object asyncState) {
            // Index 0 must hold the collection placed there by KeepAliveAsync. A null element
            // passes this reference cast and is sent as null. An element of any other type throws
            // InvalidCastException.
            System.Collections.ObjectModel.ObservableCollection<MonitorObject> monitoredObjects = ((System.Collections.ObjectModel.ObservableCollection<MonitorObject>)(inValues[0]));
            // The interface cast is needed because BeginKeepAlive is implemented explicitly and
            // cannot be called through this directly.
            return ((DashboardClientService)(this)).BeginKeepAlive(monitoredObjects, callback, asyncState);
        }
        
        private object[] OnEndKeepAlive(System.IAsyncResult result) {
            // The Change collection becomes the only element of the results array, which the
            // completed handler receives as e.Results.
            System.Collections.ObjectModel.ObservableCollection<Change> retVal = ((DashboardClientService)(this)).EndKeepAlive(result);
            return new object[] {
                    retVal};
        }
        
        private void OnKeepAliveCompleted(object state) {
            // With no subscriber, the returned changes and any error are dropped, so a failed
            // keep-alive goes unnoticed unless a handler is attached before the call.
            if ((this.KeepAliveCompleted != null)) {
                // The state is the InvokeAsyncCompletedEventArgs that ClientBase.InvokeAsync
                // posts. The cast holds as long as this method is reached only through
                // onKeepAliveCompletedDelegate.
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.KeepAliveCompleted(this, new KeepAliveCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <summary>
        /// Occurs when the asynchronous operation KeepAlive has completed.
        /// </summary>
        public event System.EventHandler<KeepAliveCompletedEventArgs> KeepAliveCompleted;

        /// <summary>
        /// <para>Begins an asynchronous operation to invoke the KeepAlive operation.</para>
        /// </summary>
        public void KeepAliveAsync(System.Collections.ObjectModel.ObservableCollection<MonitorObject> monitoredObjects) {
            // With a null user state, a handler cannot tell apart several overlapping keep-alive
            // calls.
            this.KeepAliveAsync(monitoredObjects, null);
        }
        
        /// <summary>
        /// <para>Begins an asynchronous operation to invoke the KeepAlive operation.</para>
        /// </summary>
        public void KeepAliveAsync(System.Collections.ObjectModel.ObservableCollection<MonitorObject> monitoredObjects, object userState) {
            // Each of the three delegates is created on the first call and reused afterwards, so
            // repeated calls allocate no new delegates.
            if ((this.onBeginKeepAliveDelegate == null)) {
                this.onBeginKeepAliveDelegate = new BeginOperationDelegate(this.OnBeginKeepAlive);
            }
            if ((this.onEndKeepAliveDelegate == null)) {
                this.onEndKeepAliveDelegate = new EndOperationDelegate(this.OnEndKeepAlive);
            }
            if ((this.onKeepAliveCompletedDelegate == null)) {
                this.onKeepAliveCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnKeepAliveCompleted);
            }
            // The object array arrives as inValues in OnBeginKeepAlive, so its single element must
            // stay the monitored collection. The completion callback is posted to the
            // synchronization context captured when this call starts. A call made from the UI
            // thread therefore raises KeepAliveCompleted on that thread.
            base.InvokeAsync(this.onBeginKeepAliveDelegate, new object[] {
                        monitoredObjects}, this.onEndKeepAliveDelegate, this.onKeepAliveCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult DashboardClientService.BeginGetCompany(System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetCompany(callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Company DashboardClientService.EndGetCompany(System.IAsyncResult result) {
            return base.Channel.EndGetCompany(result);
        }
        
        private System.IAsyncResult OnBeginGetCompany(object[] inValues, System.AsyncCallback callback, object asyncState) {
            // GetCompany takes no arguments. inValues is null here and must never be indexed.
            return ((DashboardClientService)(this)).BeginGetCompany(callback, asyncState);
        }
        
        private object[] OnEndGetCompany(System.IAsyncResult result) {
            // The Company is wrapped as the single element of the results array that
            // GetCompanyCompletedEventArgs is built from.
            Company retVal = ((DashboardClientService)(this)).EndGetCompany(result);
            return new object[] {
                    retVal};
        }
        
        private void OnGetCompanyCompleted(object state) {
            // Without a subscriber, the company and any error are discarded.
            if ((this.GetCompanyCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.GetCompanyCompleted(this, new GetCompanyCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <summary>
        /// Occurs when the asynchronous operation GetCompany has completed.
        /// </summary>
        public event System.EventHandler<GetCompanyCompletedEventArgs> GetCompanyCompleted;
        
        /// <summary>
        /// <para>Begins an asynchronous operation to invoke the GetCompany operation.</para>
        /// </summary>
        public void GetCompanyAsync() {
            this.GetCompanyAsync(null);
        }
        
        /// <summary>
        /// <para>Begins an asynchronous operation to invoke the GetCompany operation.</para>
        /// </summary>
        public void GetCompanyAsync(object userState) {
            if ((this.onBeginGetCompanyDelegate == null)) {
                this.onBeginGetCompanyDelegate = new BeginOperationDelegate(this.OnBeginGetCompany);
            }
            if ((this.onEndGetCompanyDelegate == null)) {
                this.onEndGetCompanyDelegate = new EndOperationDelegate(this.OnEndGetCompany);
            }
            if ((this.onGetCompanyCompletedDelegate == null)) {
                this.onGetCompanyCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetCompanyCompleted);
            }
            // GetCompany sends nothing, so null is passed as inValues.
            base.InvokeAsync(this.onBeginGetCompanyDelegate, null, this.onEndGetCompanyDelegate, this.onGetCompanyCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult DashboardClientService.BeginGetSite(int siteID, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetSite(siteID, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Site DashboardClientService.EndGetSite(System.IAsyncResult result) {
            return base.Channel.EndGetSite(result);
        }
        
        private System.IAsyncResult OnBeginGetSite(object[] inValues, System.AsyncCallback callback, object asyncState) {
            // The unboxing cast needs a boxed int. A boxed long or short throws
            // InvalidCastException, and a null element throws NullReferenceException.
            int siteID = ((int)(inValues[0]));
            return ((DashboardClientService)(this)).BeginGetSite(siteID, callback, asyncState);
        }
        
        private object[] OnEndGetSite(System.IAsyncResult result) {
            // The Site is wrapped as the only element of the results array handed to
            // GetSiteCompletedEventArgs.
            Site retVal = ((DashboardClientService)(this)).EndGetSite(result);
            return new object[] {
                    retVal};
        }
        
        private void OnGetSiteCompleted(object state) {
            // Handlers should check Error before reading the site. When Error is set, the results
            // do not hold a usable Site.
            if ((this.GetSiteCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.GetSiteCompleted(this, new GetSiteCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <summary>
        /// Occurs when the asynchronous operation GetSite has completed.
        /// </summary>
        public event System.EventHandler<GetSiteCompletedEventArgs> GetSiteCompleted;
        
        /// <summary>
        /// <para>Begins an asynchronous operation to invoke the GetSite operation.</para>
        /// </summary>
        public void GetSiteAsync(int siteID) {
            this.GetSiteAsync(siteID, null);
        }
        
        /// <summary>
        /// <para>Begins an asynchronous operation to invoke the GetSite operation.</para>
        /// </summary>
        public void GetSiteAsync(int siteID, object userState) {
            if ((this.onBeginGetSiteDelegate == null)) {
                this.onBeginGetSiteDelegate = new BeginOperationDelegate(this.OnBeginGetSite);
            }
            if ((this.onEndGetSiteDelegate == null)) {
                this.onEndGetSiteDelegate = new EndOperationDelegate(this.OnEndGetSite);
            }
            if ((this.onGetSiteCompletedDelegate == null)) {
                this.onGetSiteCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetSiteCompleted);
            }
            // siteID is boxed into the array with no local check. Zero, negative or unknown ids
            // reach the service as they are.
            base.InvokeAsync(this.onBeginGetSiteDelegate, new object[] {
                        siteID}, this.onEndGetSiteDelegate, this.onGetSiteCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult DashboardClientService.BeginAddSite(Site addSite, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginAddSite(addSite, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Site DashboardClientService.EndAddSite(System.IAsyncResult result) {
            return base.Channel.EndAddSite(result);
        }
        
        private System.IAsyncResult OnBeginAddSite(object[] inValues, System.AsyncCallback callback, object asyncState) {
            // A null Site passes this reference cast and is sent to the service as null.
            Site addSite = ((Site)(inValues[0]));
            return ((DashboardClientService)(this)).BeginAddSite(addSite, callback, asyncState);
        }
        
        private object[] OnEndAddSite(System.IAsyncResult result) {
            // The returned Site is deserialized from the reply, so it is a different instance from
            // addSite. Read the result from the completed event rather than assuming addSite was
            // changed in place.
            Site retVal = ((DashboardClientService)(this)).EndAddSite(result);
            return new object[] {
                    retVal};
        }
        
        private void OnAddSiteCompleted(object state) {
            if ((this.AddSiteCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.AddSiteCompleted(this, new AddSiteCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <summary>
        /// Occurs when the asynchronous operation AddSite has completed.
        /// </summary>
        public event System.EventHandler<AddSiteCompletedEventArgs> AddSiteCompleted;
        
        /// <summary>
        /// <para>Begins an asynchronous operation to invoke the AddSite operation.</para>
        /// </summary>
        public void AddSiteAsync(Site addSite) {
            this.AddSiteAsync(addSite, null);
        }
        
        /// <summary>
        /// <para>Begins an asynchronous operation to invoke the AddSite operation.</para>
        /// </summary>
        public void AddSiteAsync(Site addSite, object userState) {
            if ((this.onBeginAddSiteDelegate == null)) {
                this.onBeginAddSiteDelegate = new BeginOperationDelegate(this.OnBeginAddSite);
            }
            if ((this.onEndAddSiteDelegate == null)) {
                this.onEndAddSiteDelegate = new EndOperationDelegate(this.OnEndAddSite);
            }
            if ((this.onAddSiteCompletedDelegate == null)) {
                this.onAddSiteCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnAddSiteCompleted);
            }
            base.InvokeAsync(this.onBeginAddSiteDelegate, new object[] {
                        addSite}, this.onEndAddSiteDelegate, this.onAddSiteCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult DashboardClientService.BeginDeleteSite(int siteID, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginDeleteSite(siteID, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        void DashboardClientService.EndDeleteSite(System.IAsyncResult result) {
            base.Channel.EndDeleteSite(result);
        }
        
        private System.IAsyncResult OnBeginDeleteSite(object[] inValues, System.AsyncCallback callback, object asyncState) {
            int siteID = ((int)(inValues[0]));
            return ((DashboardClientService)(this)).BeginDeleteSite(siteID, callback, asyncState);
        }
        
        private object[] OnEndDeleteSite(System.IAsyncResult result) {
            ((DashboardClientService)(this)).EndDeleteSite(result);
            // DeleteSite returns nothing. Null results mean the completed event carries only
            // error, cancel and user state.
            return null;
        }
        
        private void OnDeleteSiteCompleted(object state) {
            // Only a null Error in this event confirms the delete. Without a subscriber, the
            // caller cannot tell whether the site was removed.
            if ((this.DeleteSiteCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.DeleteSiteCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <summary>
        /// Occurs when the asynchronous operation DeleteSite has completed.
        /// </summary>
        public event System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> DeleteSiteCompleted;
        
        /// <summary>
        /// <para>Begins an asynchronous operation to invoke the DeleteSite operation.</para>
        /// </summary>
        public void DeleteSiteAsync(int siteID) {
            this.DeleteSiteAsync(siteID, null);
        }
        
        /// <summary>
        /// <para>Begins an asynchronous operation to invoke the DeleteSite operation.</para>
        /// </summary>
        public void DeleteSiteAsync(int siteID, object userState) {
            if ((this.onBeginDeleteSiteDelegate == null)) {
                this.onBeginDeleteSiteDelegate = new BeginOperationDelegate(this.OnBeginDeleteSite);
            }
            if ((this.onEndDeleteSiteDelegate == null)) {
                this.onEndDeleteSiteDelegate = new EndOperationDelegate(this.OnEndDeleteSite);
            }
            if ((this.onDeleteSiteCompletedDelegate == null)) {
                this.onDeleteSiteCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnDeleteSiteCompleted);
            }
            // Calling twice with the same id sends two independent delete requests, and they can
            // complete in either order.
            base.InvokeAsync(this.onBeginDeleteSiteDelegate, new object[] {
                        siteID}, this.onEndDeleteSiteDelegate, this.onDeleteSiteCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult DashboardClientService.BeginUpdateSite(Site updatedSite, System.AsyncCallback callback, object asyncState) {
            // The matching EndUpdateSite is where a fault from this request is thrown.
            return base.Channel.BeginUpdateSite(updatedSite, callback, asyncState);
        }
    }
}
