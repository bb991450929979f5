/*
 * Wraps a remote dashboard service so that each of its operations can be called in an event-based
 * way: start with an XxxAsync method, then get the outcome from an XxxCompleted event. The
 * operations cover users, licenses, graph data types, dashboard configuration, the default
 * language, an EnumStub call and templates. For each operation, XxxAsync creates three delegates
 * on its first call and caches them in fields that every later call reuses. It packs its arguments
 * into an object array and passes everything to ClientBase.InvokeAsync. OnBeginXxx unpacks that
 * array and starts the call through the explicit interface member, which forwards to the channel.
 * OnEndXxx finishes the call and wraps any return value in a one-element array, and OnXxxCompleted
 * raises the event on the context captured when the call was started.
 */
namespace DashboardClient.DashboardClientService {
    using System;
    
    
    public partial class DashboardClientServiceClient : System.ServiceModel.ClientBase<DashboardClientService>, DashboardClientService {
        /// <summary>
        /// ClientBase posts this callback after OnEndGetUser has run, on the synchronization
        /// context captured when GetUserAsync was called, so a UI caller's handlers run on the UI
        /// thread.
        /// </summary>
        private void OnGetUserCompleted(object state) {
            // With no subscriber the method returns quietly, and because the End step has already
            // run, both the result and any captured Error are dropped.
            if ((this.GetUserCompleted != null)) {
                // The cast holds because ClientBase always passes its own
                // InvokeAsyncCompletedEventArgs as the callback state; calling this method with
                // any other object would throw InvalidCastException.
                System.ServiceModel.ClientBase<DashboardClientService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<DashboardClientService>.InvokeAsyncCompletedEventArgs)(state));
                // Results is the array built by the end delegate and Error is any exception the
                // End call threw; both are handed unchanged to the operation-specific args type.
                this.GetUserCompleted(this, new GetUserCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <summary>
        /// Passes a null userState, so handlers cannot tell overlapping GetUser calls apart by
        /// UserState; use the two-argument overload when several calls may be in flight.
        /// </summary>
        public void GetUserAsync(string Username) {
            this.GetUserAsync(Username, null);
        }
        
        /// <summary>
        /// Username is packed at index 0 of the input array, which is the position the begin
        /// delegate must read it from.
        /// </summary>
        public void GetUserAsync(string Username, object userState) {
            // Each of the three delegate fields is null only until the first call; after that the
            // same instances serve every later GetUser call on this client.
            if ((this.onBeginGetUserDelegate == null)) {
                this.onBeginGetUserDelegate = new BeginOperationDelegate(this.OnBeginGetUser);
            }
            if ((this.onEndGetUserDelegate == null)) {
                this.onEndGetUserDelegate = new EndOperationDelegate(this.OnEndGetUser);
            }
            if ((this.onGetUserCompletedDelegate == null)) {
                this.onGetUserCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetUserCompleted);
            }
            // InvokeAsync returns at once: it calls the begin delegate with the packed array,
            // calls the end delegate when the reply arrives and then posts the completed delegate
            // with userState.
            base.InvokeAsync(this.onBeginGetUserDelegate, new object[] {
                        Username}, this.onEndGetUserDelegate, this.onGetUserCompletedDelegate, userState);
        }
        
        /// <summary>
        /// EditorBrowsable Advanced hides this member from default IntelliSense; as an explicit
        /// interface implementation it can only be reached through a DashboardClientService-typed
        /// reference.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult DashboardClient.DashboardClientService.DashboardClientService.BeginGetCurrentUser(System.AsyncCallback callback, object asyncState) {
            // callback and asyncState go to the channel unchanged, and the IAsyncResult it returns
            // is the one that must later be passed to EndGetCurrentUser.
            return base.Channel.BeginGetCurrentUser(callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        UserData DashboardClient.DashboardClientService.DashboardClientService.EndGetCurrentUser(System.IAsyncResult result) {
            // The End call completes the channel operation and returns the deserialized UserData;
            // any fault or communication error is thrown from here rather than from Begin.
            return base.Channel.EndGetCurrentUser(result);
        }
        
        /// <summary>
        /// inValues is ignored because GetCurrentUser takes no arguments, which is why
        /// GetCurrentUserAsync can pass null as the input array.
        /// </summary>
        private System.IAsyncResult OnBeginGetCurrentUser(object[] inValues, System.AsyncCallback callback, object asyncState) {
            // The cast to the interface is required because BeginGetCurrentUser is only declared
            // as an explicit interface member, so it cannot be called on this directly.
            return ((DashboardClientService)(this)).BeginGetCurrentUser(callback, asyncState);
        }
        
        private object[] OnEndGetCurrentUser(System.IAsyncResult result) {
            // Runs inside ClientBase's completion handling, so an exception thrown here is
            // captured into the completed args' Error instead of reaching the caller.
            UserData retVal = ((DashboardClientService)(this)).EndGetCurrentUser(result);
            // The single UserData is wrapped so that it travels to OnGetCurrentUserCompleted as
            // e.Results.
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// Raises GetCurrentUserCompleted on the captured context; when the call failed, the args
        /// still carry Error and Cancelled together with the caller's userState.
        /// </summary>
        private void OnGetCurrentUserCompleted(object state) {
            if ((this.GetCurrentUserCompleted != null)) {
                System.ServiceModel.ClientBase<DashboardClientService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<DashboardClientService>.InvokeAsyncCompletedEventArgs)(state));
                this.GetCurrentUserCompleted(this, new GetCurrentUserCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void GetCurrentUserAsync() {
            // Forwards with a null userState, which becomes e.UserState in the completed handler.
            this.GetCurrentUserAsync(null);
        }
        
        public void GetCurrentUserAsync(object userState) {
            // The delegates are created on the first call and cached, so repeated
            // GetCurrentUserAsync calls do not allocate new delegate instances.
            if ((this.onBeginGetCurrentUserDelegate == null)) {
                this.onBeginGetCurrentUserDelegate = new BeginOperationDelegate(this.OnBeginGetCurrentUser);
            }
            if ((this.onEndGetCurrentUserDelegate == null)) {
                this.onEndGetCurrentUserDelegate = new EndOperationDelegate(this.OnEndGetCurrentUser);
            }
            if ((this.onGetCurrentUserCompletedDelegate == null)) {
                this.onGetCurrentUserCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetCurrentUserCompleted);
            }
            // null is passed as the input array because OnBeginGetCurrentUser reads nothing from
            // it.
            base.InvokeAsync(this.onBeginGetCurrentUserDelegate, null, this.onEndGetCurrentUserDelegate, this.onGetCurrentUserCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult DashboardClient.DashboardClientService.DashboardClientService.BeginAddLicense(License addLic, System.AsyncCallback callback, object asyncState) {
            // The License object is handed to the channel for serialization; the IAsyncResult
            // returned identifies this call for EndAddLicense.
            return base.Channel.BeginAddLicense(addLic, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        License DashboardClient.DashboardClientService.DashboardClientService.EndAddLicense(System.IAsyncResult result) {
            // Returns the License the service sends back in its reply, not the object that was
            // passed to BeginAddLicense.
            return base.Channel.EndAddLicense(result);
        }
        
        private System.IAsyncResult OnBeginAddLicense(object[] inValues, System.AsyncCallback callback, object asyncState) {
            // Reads index 0, which must match the single-element array built in AddLicenseAsync.
            License addLic = ((License)(inValues[0]));
            return ((DashboardClientService)(this)).BeginAddLicense(addLic, callback, asyncState);
        }
        
        private object[] OnEndAddLicense(System.IAsyncResult result) {
            // The returned License becomes the only element of e.Results for
            // AddLicenseCompletedEventArgs.
            License retVal = ((DashboardClientService)(this)).EndAddLicense(result);
            return new object[] {
                    retVal};
        }
        
        private void OnAddLicenseCompleted(object state) {
            // If no handler is attached, the returned License and any Error are not seen by
            // anyone.
            if ((this.AddLicenseCompleted != null)) {
                System.ServiceModel.ClientBase<DashboardClientService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<DashboardClientService>.InvokeAsyncCompletedEventArgs)(state));
                this.AddLicenseCompleted(this, new AddLicenseCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void AddLicenseAsync(License addLic) {
            // Delegates to the two-argument overload with userState null.
            this.AddLicenseAsync(addLic, null);
        }
        
        /// <summary>
        /// For example, AddLicenseAsync(lic, tag) packs {lic}; OnBeginAddLicense reads inValues[0]
        /// as lic; on reply OnEndAddLicense returns {returned license}; OnAddLicenseCompleted then
        /// raises AddLicenseCompleted with e.Results holding that one element and UserState equal
        /// to tag.
        /// </summary>
        public void AddLicenseAsync(License addLic, object userState) {
            if ((this.onBeginAddLicenseDelegate == null)) {
                this.onBeginAddLicenseDelegate = new BeginOperationDelegate(this.OnBeginAddLicense);
            }
            if ((this.onEndAddLicenseDelegate == null)) {
                this.onEndAddLicenseDelegate = new EndOperationDelegate(this.OnEndAddLicense);
            }
            if ((this.onAddLicenseCompletedDelegate == null)) {
                this.onAddLicenseCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnAddLicenseCompleted);
            }
            // The array literal fixes the argument order that OnBeginAddLicense depends on.
            base.InvokeAsync(this.onBeginAddLicenseDelegate, new object[] {
                        addLic}, this.onEndAddLicenseDelegate, this.onAddLicenseCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult DashboardClient.DashboardClientService.DashboardClientService.BeginDeleteLicense(License deleteLic, System.AsyncCallback callback, object asyncState) {
            // Starts the delete on the channel; this operation has no return value, so only
            // success or failure reaches the caller.
            return base.Channel.BeginDeleteLicense(deleteLic, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        void DashboardClient.DashboardClientService.DashboardClientService.EndDeleteLicense(System.IAsyncResult result) {
            // This call still has to be made, because it finishes the operation and rethrows any
            // service fault even though nothing is returned.
            base.Channel.EndDeleteLicense(result);
        }
        
        private System.IAsyncResult OnBeginDeleteLicense(object[] inValues, System.AsyncCallback callback, object asyncState) {
            // Unpacks the license to delete from index 0 of the array built in DeleteLicenseAsync.
            License deleteLic = ((License)(inValues[0]));
            return ((DashboardClientService)(this)).BeginDeleteLicense(deleteLic, callback, asyncState);
        }
        
        /// <summary>
        /// Returns null because EndDeleteLicense is void; ClientBase calls it anyway, so failures
        /// are captured into Error.
        /// </summary>
        private object[] OnEndDeleteLicense(System.IAsyncResult result) {
            ((DashboardClientService)(this)).EndDeleteLicense(result);
            return null;
        }
        
        private void OnDeleteLicenseCompleted(object state) {
            if ((this.DeleteLicenseCompleted != null)) {
                System.ServiceModel.ClientBase<DashboardClientService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<DashboardClientService>.InvokeAsyncCompletedEventArgs)(state));
                // Plain AsyncCompletedEventArgs is used because there are no results to expose;
                // handlers check only Error, Cancelled and UserState.
                this.DeleteLicenseCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void DeleteLicenseAsync(License deleteLic) {
            // The null userState means DeleteLicenseCompleted handlers receive UserState as null.
            this.DeleteLicenseAsync(deleteLic, null);
        }
        
        /// <summary>
        /// Follows the same caching pattern: each of the three delegates is built once and then
        /// reused for later deletes.
        /// </summary>
        public void DeleteLicenseAsync(License deleteLic, object userState) {
            if ((this.onBeginDeleteLicenseDelegate == null)) {
                this.onBeginDeleteLicenseDelegate = new BeginOperationDelegate(this.OnBeginDeleteLicense);
            }
            if ((this.onEndDeleteLicenseDelegate == null)) {
                this.onEndDeleteLicenseDelegate = new EndOperationDelegate(this.OnEndDeleteLicense);
            }
            if ((this.onDeleteLicenseCompletedDelegate == null)) {
                this.onDeleteLicenseCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnDeleteLicenseCompleted);
            }
            // The single license is packed at index 0 for OnBeginDeleteLicense.
            base.InvokeAsync(this.onBeginDeleteLicenseDelegate, new object[] {
                        deleteLic}, this.onEndDeleteLicenseDelegate, this.onDeleteLicenseCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult DashboardClient.DashboardClientService.DashboardClientService.BeginReplaceLicense(License repLic, System.AsyncCallback callback, object asyncState) {
            // Sends the license to replace and returns the channel's IAsyncResult for
            // EndReplaceLicense.
            return base.Channel.BeginReplaceLicense(repLic, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        License DashboardClient.DashboardClientService.DashboardClientService.EndReplaceLicense(System.IAsyncResult result) {
            // Returns the License sent back by the service for this replacement.
            return base.Channel.EndReplaceLicense(result);
        }
        
        private System.IAsyncResult OnBeginReplaceLicense(object[] inValues, System.AsyncCallback callback, object asyncState) {
            // Casts inValues[0] back to License; the index matches the array built in
            // ReplaceLicenseAsync.
            License repLic = ((License)(inValues[0]));
            return ((DashboardClientService)(this)).BeginReplaceLicense(repLic, callback, asyncState);
        }
        
        private object[] OnEndReplaceLicense(System.IAsyncResult result) {
            // Wraps the returned License in a one-element array that becomes e.Results.
            License retVal = ((DashboardClientService)(this)).EndReplaceLicense(result);
            return new object[] {
                    retVal};
        }
        
        private void OnReplaceLicenseCompleted(object state) {
            // Without a subscriber, the replaced License returned by the service is discarded.
            if ((this.ReplaceLicenseCompleted != null)) {
                System.ServiceModel.ClientBase<DashboardClientService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<DashboardClientService>.InvokeAsyncCompletedEventArgs)(state));
                this.ReplaceLicenseCompleted(this, new ReplaceLicenseCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void ReplaceLicenseAsync(License repLic) {
            // Forwards with a null userState.
            this.ReplaceLicenseAsync(repLic, null);
        }
        
        /// <summary>
        /// Caches the begin, end and completed delegates on the first call, the same way the other
        /// operations do.
        /// </summary>
        public void ReplaceLicenseAsync(License repLic, object userState) {
            if ((this.onBeginReplaceLicenseDelegate == null)) {
                this.onBeginReplaceLicenseDelegate = new BeginOperationDelegate(this.OnBeginReplaceLicense);
            }
            if ((this.onEndReplaceLicenseDelegate == null)) {
                this.onEndReplaceLicenseDelegate = new EndOperationDelegate(this.OnEndReplaceLicense);
            }
            if ((this.onReplaceLicenseCompletedDelegate == null)) {
                this.onReplaceLicenseCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnReplaceLicenseCompleted);
            }
            // Packs repLic as the only input value.
            base.InvokeAsync(this.onBeginReplaceLicenseDelegate, new object[] {
                        repLic}, this.onEndReplaceLicenseDelegate, this.onReplaceLicenseCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult DashboardClient.DashboardClientService.DashboardClientService.BeginGetAllLicenses(System.AsyncCallback callback, object asyncState) {
            // Starts fetching all licenses; no arguments are sent apart from the callback and
            // state.
            return base.Channel.BeginGetAllLicenses(callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Collections.ObjectModel.ObservableCollection<License> DashboardClient.DashboardClientService.DashboardClientService.EndGetAllLicenses(System.IAsyncResult result) {
            // Returns the collection deserialized from the reply as an ObservableCollection, so it
            // can be bound directly to change-aware UI lists.
            return base.Channel.EndGetAllLicenses(result);
        }
        
        private System.IAsyncResult OnBeginGetAllLicenses(object[] inValues, System.AsyncCallback callback, object asyncState) {
            // inValues is unused, matching the null array passed by GetAllLicensesAsync.
            return ((DashboardClientService)(this)).BeginGetAllLicenses(callback, asyncState);
        }
        
        private object[] OnEndGetAllLicenses(System.IAsyncResult result) {
            // The whole collection is wrapped as the single element of the results array, not
            // spread into one element per license.
            System.Collections.ObjectModel.ObservableCollection<License> retVal = ((DashboardClientService)(this)).EndGetAllLicenses(result);
            return new object[] {
                    retVal};
        }
        
        private void OnGetAllLicensesCompleted(object state) {
            // Raises GetAllLicensesCompleted; its args type receives the one-element array
            // containing the collection.
            if ((this.GetAllLicensesCompleted != null)) {
                System.ServiceModel.ClientBase<DashboardClientService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<DashboardClientService>.InvokeAsyncCompletedEventArgs)(state));
                this.GetAllLicensesCompleted(this, new GetAllLicensesCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void GetAllLicensesAsync() {
            // Forwards with a null userState.
            this.GetAllLicensesAsync(null);
        }
        
        public void GetAllLicensesAsync(object userState) {
            if ((this.onBeginGetAllLicensesDelegate == null)) {
                this.onBeginGetAllLicensesDelegate = new BeginOperationDelegate(this.OnBeginGetAllLicenses);
            }
            if ((this.onEndGetAllLicensesDelegate == null)) {
                this.onEndGetAllLicensesDelegate = new EndOperationDelegate(this.OnEndGetAllLicenses);
            }
            if ((this.onGetAllLicensesCompletedDelegate == null)) {
                this.onGetAllLicensesCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetAllLicensesCompleted);
            }
            // No input array is passed because the operation takes no parameters.
            base.InvokeAsync(this.onBeginGetAllLicensesDelegate, null, this.onEndGetAllLicensesDelegate, this.onGetAllLicensesCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult DashboardClient.DashboardClientService.DashboardClientService.BeginGetGraphDataTypes(System.AsyncCallback callback, object asyncState) {
            // Starts the request for graph data types with no operation arguments.
            return base.Channel.BeginGetGraphDataTypes(callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Collections.ObjectModel.ObservableCollection<GraphDataType> DashboardClient.DashboardClientService.DashboardClientService.EndGetGraphDataTypes(System.IAsyncResult result) {
            // Returns the graph data types as an ObservableCollection taken from the reply.
            return base.Channel.EndGetGraphDataTypes(result);
        }
        
        private System.IAsyncResult OnBeginGetGraphDataTypes(object[] inValues, System.AsyncCallback callback, object asyncState) {
            // Ignores inValues, because GetGraphDataTypesAsync passes null.
            return ((DashboardClientService)(this)).BeginGetGraphDataTypes(callback, asyncState);
        }
        
        private object[] OnEndGetGraphDataTypes(System.IAsyncResult result) {
            // The collection becomes the single element of e.Results.
            System.Collections.ObjectModel.ObservableCollection<GraphDataType> retVal = ((DashboardClientService)(this)).EndGetGraphDataTypes(result);
            return new object[] {
                    retVal};
        }
        
        private void OnGetGraphDataTypesCompleted(object state) {
            // If no handler is attached, the fetched collection is discarded after the End call
            // has already run.
            if ((this.GetGraphDataTypesCompleted != null)) {
                System.ServiceModel.ClientBase<DashboardClientService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<DashboardClientService>.InvokeAsyncCompletedEventArgs)(state));
                this.GetGraphDataTypesCompleted(this, new GetGraphDataTypesCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void GetGraphDataTypesAsync() {
            // Forwards with a null userState.
            this.GetGraphDataTypesAsync(null);
        }
        
        public void GetGraphDataTypesAsync(object userState) {
            if ((this.onBeginGetGraphDataTypesDelegate == null)) {
                this.onBeginGetGraphDataTypesDelegate = new BeginOperationDelegate(this.OnBeginGetGraphDataTypes);
            }
            if ((this.onEndGetGraphDataTypesDelegate == null)) {
                this.onEndGetGraphDataTypesDelegate = new EndOperationDelegate(this.OnEndGetGraphDataTypes);
            }
            if ((this.onGetGraphDataTypesCompletedDelegate == null)) {
                this.onGetGraphDataTypesCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetGraphDataTypesCompleted);
            }
            // Passes null inputs; the three cached delegates route the reply back to
            // GetGraphDataTypesCompleted.
            base.InvokeAsync(this.onBeginGetGraphDataTypesDelegate, null, this.onEndGetGraphDataTypesDelegate, this.onGetGraphDataTypesCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult DashboardClient.DashboardClientService.DashboardClientService.BeginGetDashConfiguration(System.AsyncCallback callback, object asyncState) {
            // Starts reading the dashboard configuration from the service.
            return base.Channel.BeginGetDashConfiguration(callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        DashboardConfiguration DashboardClient.DashboardClientService.DashboardClientService.EndGetDashConfiguration(System.IAsyncResult result) {
            // Returns the DashboardConfiguration from the reply, or throws any fault raised by the
            // call.
            return base.Channel.EndGetDashConfiguration(result);
        }
        
        private System.IAsyncResult OnBeginGetDashConfiguration(object[] inValues, System.AsyncCallback callback, object asyncState) {
            // No input values are read for this parameterless operation.
            return ((DashboardClientService)(this)).BeginGetDashConfiguration(callback, asyncState);
        }
        
        private object[] OnEndGetDashConfiguration(System.IAsyncResult result) {
            // Wraps the configuration so that GetDashConfigurationCompletedEventArgs receives it
            // as e.Results.
            DashboardConfiguration retVal = ((DashboardClientService)(this)).EndGetDashConfiguration(result);
            return new object[] {
                    retVal};
        }
        
        private void OnGetDashConfigurationCompleted(object state) {
            // Raises the event on the context captured when GetDashConfigurationAsync was called.
            if ((this.GetDashConfigurationCompleted != null)) {
                System.ServiceModel.ClientBase<DashboardClientService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<DashboardClientService>.InvokeAsyncCompletedEventArgs)(state));
                this.GetDashConfigurationCompleted(this, new GetDashConfigurationCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void GetDashConfigurationAsync() {
            // Forwards with a null userState.
            this.GetDashConfigurationAsync(null);
        }
        
        public void GetDashConfigurationAsync(object userState) {
            if ((this.onBeginGetDashConfigurationDelegate == null)) {
                this.onBeginGetDashConfigurationDelegate = new BeginOperationDelegate(this.OnBeginGetDashConfiguration);
            }
            if ((this.onEndGetDashConfigurationDelegate == null)) {
                this.onEndGetDashConfigurationDelegate = new EndOperationDelegate(this.OnEndGetDashConfiguration);
            }
            if ((this.onGetDashConfigurationCompletedDelegate == null)) {
                this.onGetDashConfigurationCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetDashConfigurationCompleted);
            }
            // null inputs, because the operation has no parameters.
            base.InvokeAsync(this.onBeginGetDashConfigurationDelegate, null, this.onEndGetDashConfigurationDelegate, this.onGetDashConfigurationCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult DashboardClient.DashboardClientService.DashboardClientService.BeginGetDefualtLanguage(System.AsyncCallback callback, object asyncState) {
            // Starts the GetDefualtLanguage request; the member name is used as it stands and must
            // match the interface exactly.
            return base.Channel.BeginGetDefualtLanguage(callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        string DashboardClient.DashboardClientService.DashboardClientService.EndGetDefualtLanguage(System.IAsyncResult result) {
            // Returns the language string from the reply.
            return base.Channel.EndGetDefualtLanguage(result);
        }
        
        private System.IAsyncResult OnBeginGetDefualtLanguage(object[] inValues, System.AsyncCallback callback, object asyncState) {
            // Reads nothing from inValues.
            return ((DashboardClientService)(this)).BeginGetDefualtLanguage(callback, asyncState);
        }
        
        private object[] OnEndGetDefualtLanguage(System.IAsyncResult result) {
            // The string result is boxed into the one-element results array.
            string retVal = ((DashboardClientService)(this)).EndGetDefualtLanguage(result);
            return new object[] {
                    retVal};
        }
        
        private void OnGetDefualtLanguageCompleted(object state) {
            // Raises GetDefualtLanguageCompleted with that array and the caller's userState.
            if ((this.GetDefualtLanguageCompleted != null)) {
                System.ServiceModel.ClientBase<DashboardClientService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<DashboardClientService>.InvokeAsyncCompletedEventArgs)(state));
                this.GetDefualtLanguageCompleted(this, new GetDefualtLanguageCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void GetDefualtLanguageAsync() {
            // Forwards with a null userState.
            this.GetDefualtLanguageAsync(null);
        }
        
        public void GetDefualtLanguageAsync(object userState) {
            if ((this.onBeginGetDefualtLanguageDelegate == null)) {
                this.onBeginGetDefualtLanguageDelegate = new BeginOperationDelegate(this.OnBeginGetDefualtLanguage);
            }
            if ((this.onEndGetDefualtLanguageDelegate == null)) {
                this.onEndGetDefualtLanguageDelegate = new EndOperationDelegate(this.OnEndGetDefualtLanguage);
            }
            if ((this.onGetDefualtLanguageCompletedDelegate == null)) {
                this.onGetDefualtLanguageCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetDefualtLanguageCompleted);
            }
            // Starts the call with no input values.
            base.InvokeAsync(this.onBeginGetDefualtLanguageDelegate, null, this.onEndGetDefualtLanguageDelegate, this.onGetDefualtLanguageCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult DashboardClient.DashboardClientService.DashboardClientService.BeginSetDashConfiguration(DashboardConfiguration config, System.AsyncCallback callback, object asyncState) {
            // Sends the given configuration to the service; the IAsyncResult is passed back to
            // EndSetDashConfiguration.
            return base.Channel.BeginSetDashConfiguration(config, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        void DashboardClient.DashboardClientService.DashboardClientService.EndSetDashConfiguration(System.IAsyncResult result) {
            // Void End call; it exists to finish the operation and surface any fault thrown by the
            // service.
            base.Channel.EndSetDashConfiguration(result);
        }
        
        private System.IAsyncResult OnBeginSetDashConfiguration(object[] inValues, System.AsyncCallback callback, object asyncState) {
            // Unpacks the configuration from index 0 of the array built in
            // SetDashConfigurationAsync.
            DashboardConfiguration config = ((DashboardConfiguration)(inValues[0]));
            return ((DashboardClientService)(this)).BeginSetDashConfiguration(config, callback, asyncState);
        }
        
        private object[] OnEndSetDashConfiguration(System.IAsyncResult result) {
            ((DashboardClientService)(this)).EndSetDashConfiguration(result);
            // Returns null because there is no return value; success is signalled only by the
            // event's Error being null.
            return null;
        }
        
        private void OnSetDashConfigurationCompleted(object state) {
            if ((this.SetDashConfigurationCompleted != null)) {
                System.ServiceModel.ClientBase<DashboardClientService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<DashboardClientService>.InvokeAsyncCompletedEventArgs)(state));
                // Uses plain AsyncCompletedEventArgs because a set operation produces no results.
                this.SetDashConfigurationCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void SetDashConfigurationAsync(DashboardConfiguration config) {
            // Forwards with a null userState.
            this.SetDashConfigurationAsync(config, null);
        }
        
        /// <summary>
        /// Caches the three delegates on the first call and reuses them afterwards.
        /// </summary>
        public void SetDashConfigurationAsync(DashboardConfiguration config, object userState) {
            if ((this.onBeginSetDashConfigurationDelegate == null)) {
                this.onBeginSetDashConfigurationDelegate = new BeginOperationDelegate(this.OnBeginSetDashConfiguration);
            }
            if ((this.onEndSetDashConfigurationDelegate == null)) {
                this.onEndSetDashConfigurationDelegate = new EndOperationDelegate(this.OnEndSetDashConfiguration);
            }
            if ((this.onSetDashConfigurationCompletedDelegate == null)) {
                this.onSetDashConfigurationCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnSetDashConfigurationCompleted);
            }
            // config is the only packed input, at index 0.
            base.InvokeAsync(this.onBeginSetDashConfigurationDelegate, new object[] {
                        config}, this.onEndSetDashConfigurationDelegate, this.onSetDashConfigurationCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult DashboardClient.DashboardClientService.DashboardClientService.BeginEnumStub(OutletServerStatus enum1, AlarmState enum2, WoStatus enum3, PanelSide enum4, ScannerPortType enum5, PanelPortStatus enum6, ScannerStatus enum7, SwitchUsage enum8, ConnectType enum9, ScannerPortStatus enum10, GraphType enum11, DeviceType enum12, PassivePortStatus enum13, ServerPortStatus enum14, System.AsyncCallback callback, object asyncState) {
            // Passes fourteen enum values, one of each listed enum type, straight to the channel
            // along with the callback and state.
            return base.Channel.BeginEnumStub(enum1, enum2, enum3, enum4, enum5, enum6, enum7, enum8, enum9, enum10, enum11, enum12, enum13, enum14, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        void DashboardClient.DashboardClientService.DashboardClientService.EndEnumStub(System.IAsyncResult result) {
            // Void End call that only completes the operation or throws its fault.
            base.Channel.EndEnumStub(result);
        }
        
        /// <summary>
        /// Each enumN is read from index N-1 purely by position, so the order here must match the
        /// array literal in EnumStubAsync exactly.
        /// </summary>
        private System.IAsyncResult OnBeginEnumStub(object[] inValues, System.AsyncCallback callback, object asyncState) {
            // Each cast unboxes a value that was boxed when EnumStubAsync packed the array.
            OutletServerStatus enum1 = ((OutletServerStatus)(inValues[0]));
            AlarmState enum2 = ((AlarmState)(inValues[1]));
            WoStatus enum3 = ((WoStatus)(inValues[2]));
            PanelSide enum4 = ((PanelSide)(inValues[3]));
            ScannerPortType enum5 = ((ScannerPortType)(inValues[4]));
            PanelPortStatus enum6 = ((PanelPortStatus)(inValues[5]));
            ScannerStatus enum7 = ((ScannerStatus)(inValues[6]));
            SwitchUsage enum8 = ((SwitchUsage)(inValues[7]));
            ConnectType enum9 = ((ConnectType)(inValues[8]));
            ScannerPortStatus enum10 = ((ScannerPortStatus)(inValues[9]));
            GraphType enum11 = ((GraphType)(inValues[10]));
            DeviceType enum12 = ((DeviceType)(inValues[11]));
            PassivePortStatus enum13 = ((PassivePortStatus)(inValues[12]));
            ServerPortStatus enum14 = ((ServerPortStatus)(inValues[13]));
            return ((DashboardClientService)(this)).BeginEnumStub(enum1, enum2, enum3, enum4, enum5, enum6, enum7, enum8, enum9, enum10, enum11, enum12, enum13, enum14, callback, asyncState);
        }
        
        private object[] OnEndEnumStub(System.IAsyncResult result) {
            ((DashboardClientService)(this)).EndEnumStub(result);
            // null results; the completed handler does not read Results for this operation.
            return null;
        }
        
        private void OnEnumStubCompleted(object state) {
            if ((this.EnumStubCompleted != null)) {
                System.ServiceModel.ClientBase<DashboardClientService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<DashboardClientService>.InvokeAsyncCompletedEventArgs)(state));
                // Raises EnumStubCompleted with only Error, Cancelled and UserState, since there
                // is no data to return.
                this.EnumStubCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void EnumStubAsync(OutletServerStatus enum1, AlarmState enum2, WoStatus enum3, PanelSide enum4, ScannerPortType enum5, PanelPortStatus enum6, ScannerStatus enum7, SwitchUsage enum8, ConnectType enum9, ScannerPortStatus enum10, GraphType enum11, DeviceType enum12, PassivePortStatus enum13, ServerPortStatus enum14) {
            // Forwards all fourteen values with a null userState.
            this.EnumStubAsync(enum1, enum2, enum3, enum4, enum5, enum6, enum7, enum8, enum9, enum10, enum11, enum12, enum13, enum14, null);
        }
        
        /// <summary>
        /// Creates and caches the begin, end and completed delegates on the first call, like every
        /// other operation here.
        /// </summary>
        public void EnumStubAsync(OutletServerStatus enum1, AlarmState enum2, WoStatus enum3, PanelSide enum4, ScannerPortType enum5, PanelPortStatus enum6, ScannerStatus enum7, SwitchUsage enum8, ConnectType enum9, ScannerPortStatus enum10, GraphType enum11, DeviceType enum12, PassivePortStatus enum13, ServerPortStatus enum14, object userState) {
            if ((this.onBeginEnumStubDelegate == null)) {
                this.onBeginEnumStubDelegate = new BeginOperationDelegate(this.OnBeginEnumStub);
            }
            if ((this.onEndEnumStubDelegate == null)) {
                this.onEndEnumStubDelegate = new EndOperationDelegate(this.OnEndEnumStub);
            }
            if ((this.onEnumStubCompletedDelegate == null)) {
                this.onEnumStubCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnEnumStubCompleted);
            }
            // The fourteen values are boxed in parameter order, so enum1 sits at index 0 and
            // enum14 at index 13, the layout OnBeginEnumStub relies on.
            base.InvokeAsync(this.onBeginEnumStubDelegate, new object[] {
                        enum1,
                        enum2,
                        enum3,
                        enum4,
                        enum5,
                        enum6,
                        enum7,
                        enum8,
                        enum9,
                        enum10,
                        enum11,
                        enum12,
                        enum13,
                        enum14}, this.onEndEnumStubDelegate, this.onEnumStubCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult DashboardClient.DashboardClientService.DashboardClientService.BeginGetAllTemplates(System.AsyncCallback callback, object asyncState) {
            // Starts fetching all templates with no operation arguments.
            return base.Channel.BeginGetAllTemplates(callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Collections.ObjectModel.ObservableCollection<Template> DashboardClient.DashboardClientService.DashboardClientService.EndGetAllTemplates(System.IAsyncResult result) {
            // Returns the templates as an ObservableCollection deserialized from the reply.
            return base.Channel.EndGetAllTemplates(result);
        }
        
        /// <summary>
        /// Ignores inValues because the operation takes no parameters, so a null input array works
        /// here as well.
        /// </summary>
        private System.IAsyncResult OnBeginGetAllTemplates(object[] inValues, System.AsyncCallback callback, object asyncState) {
            return ((DashboardClientService)(this)).BeginGetAllTemplates(callback, asyncState);
        }
    }
}
