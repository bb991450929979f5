/*
 * Wraps each remote operation of the dashboard contract in two asynchronous forms that share one
 * channel. Each explicit Begin/End pair forwards straight to base.Channel. A private OnBegin
 * method unpacks an object[] of arguments and calls Begin through an interface cast, and a private
 * OnEnd method calls End and packs any return value into an object[]. Each public Async method
 * lazily caches those two methods plus an OnCompleted callback in instance fields and hands them
 * to ClientBase.InvokeAsync. InvokeAsync then posts the packed results to OnCompleted, which
 * raises the matching Completed event. The order in which an Async method builds its argument
 * array must match the indexes its OnBegin method reads.
 */
namespace DashboardClient.DashboardClientService {
    public partial class DashboardClientServiceClient : System.ServiceModel.ClientBase<DashboardClient.DashboardClientService.DashboardClientService>, DashboardClient.DashboardClientService.DashboardClientService {
        
        /// <summary>
        /// Completes an update-site request on the channel and returns nothing, so a fault reported
        /// by the service surfaces only as an exception thrown from this call. The Advanced
        /// browsable state keeps the member out of default editor completion lists, leaving
        /// UpdateSiteAsync as the visible entry point.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        void DashboardClientService.EndUpdateSite(System.IAsyncResult result) {
            // The IAsyncResult must be the one returned by BeginUpdateSite on this same channel.
            // Passing a result from another call or another client breaks the Begin/End pairing.
            base.Channel.EndUpdateSite(result);
        }
        
        /// <summary>
        /// InvokeAsync calls this with the array built in UpdateSiteAsync. The callback and
        /// asyncState belong to InvokeAsync rather than to the caller, and they are passed through
        /// untouched so that InvokeAsync can later run OnEndUpdateSite and post the completion.
        /// </summary>
        private System.IAsyncResult OnBeginUpdateSite(object[] inValues, System.AsyncCallback callback, object asyncState) {
            // Index 0 holds the Site placed there by UpdateSiteAsync. A null passes through the
            // cast unchanged, but any other type in the array would throw InvalidCastException.
            DashboardClient.DashboardClientService.Site updatedSite = ((DashboardClient.DashboardClientService.Site)(inValues[0]));
            // The interface cast is required because BeginUpdateSite is implemented explicitly and
            // cannot be reached through this directly. The call dispatches to that explicit
            // implementation.
            return ((DashboardClient.DashboardClientService.DashboardClientService)(this)).BeginUpdateSite(updatedSite, callback, asyncState);
        }
        
        /// <summary>
        /// Runs inside InvokeAsync once the channel signals completion. Any exception thrown by
        /// EndUpdateSite is caught by InvokeAsync and delivered as the completion's Error rather
        /// than escaping from here.
        /// </summary>
        private object[] OnEndUpdateSite(System.IAsyncResult result) {
            ((DashboardClient.DashboardClientService.DashboardClientService)(this)).EndUpdateSite(result);
            // Null stands for "no results" because update-site returns void, and
            // OnUpdateSiteCompleted never reads Results.
            return null;
        }
        
        /// <summary>
        /// Invoked through the SynchronizationContext that InvokeAsync captured when
        /// UpdateSiteAsync was called, so handlers run on the thread that context posts to, such as
        /// a UI thread.
        /// </summary>
        private void OnUpdateSiteCompleted(object state) {
            // With no subscriber, the outcome is dropped without notice, including any Error. A
            // handler must be attached before UpdateSiteAsync is called to observe failures.
            if ((this.UpdateSiteCompleted != null)) {
                // state is the InvokeAsyncCompletedEventArgs that InvokeAsync posts. The cast
                // would throw if this method were wired to any other SendOrPostCallback source.
                System.ServiceModel.ClientBase<DashboardClient.DashboardClientService.DashboardClientService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<DashboardClient.DashboardClientService.DashboardClientService>.InvokeAsyncCompletedEventArgs)(state));
                // Plain AsyncCompletedEventArgs is enough because there is no result to carry.
                // Handlers should check Error and Cancelled, and UserState returns whatever object
                // was given to UpdateSiteAsync.
                this.UpdateSiteCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <summary>
        /// Convenience overload with a null user state. If several update-site calls run at once,
        /// their handlers cannot tell them apart by UserState.
        /// </summary>
        public void UpdateSiteAsync(DashboardClient.DashboardClientService.Site updatedSite) {
            // Delegates to the full overload, so delegate caching and dispatch happen in one
            // place.
            this.UpdateSiteAsync(updatedSite, null);
        }
        
        /// <summary>
        /// Returns as soon as the request is started, and the outcome arrives later through
        /// UpdateSiteCompleted. userState is opaque here and is only handed back on completion.
        /// </summary>
        public void UpdateSiteAsync(DashboardClient.DashboardClientService.Site updatedSite, object userState) {
            // Each of the three delegates is created on the first call and reused by later calls
            // on this client, so repeated calls allocate only the argument array.
            if ((this.onBeginUpdateSiteDelegate == null)) {
                // The begin delegate wraps OnBeginUpdateSite, which InvokeAsync calls with the
                // argument array and its own callback.
                this.onBeginUpdateSiteDelegate = new System.ServiceModel.ClientBase<DashboardClient.DashboardClientService.DashboardClientService>.BeginOperationDelegate(this.OnBeginUpdateSite);
            }
            // The end delegate wraps OnEndUpdateSite, which converts the IAsyncResult into the
            // object[] that InvokeAsync stores as Results.
            if ((this.onEndUpdateSiteDelegate == null)) {
                this.onEndUpdateSiteDelegate = new System.ServiceModel.ClientBase<DashboardClient.DashboardClientService.DashboardClientService>.EndOperationDelegate(this.OnEndUpdateSite);
            }
            // SendOrPostCallback is the shape InvokeAsync needs in order to post the completion
            // onto the captured context.
            if ((this.onUpdateSiteCompletedDelegate == null)) {
                this.onUpdateSiteCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnUpdateSiteCompleted);
            }
            // The array order is the contract with OnBeginUpdateSite: element 0 is read back as
            // the Site. userState travels separately and comes back as UserState.
            base.InvokeAsync(this.onBeginUpdateSiteDelegate, new object[] {
                        updatedSite}, this.onEndUpdateSiteDelegate, this.onUpdateSiteCompletedDelegate, userState);
        }
        
        /// <summary>
        /// The operation takes no parameters, so only the APM callback and state are forwarded to
        /// the channel.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult DashboardClient.DashboardClientService.DashboardClientService.BeginGetSites(System.AsyncCallback callback, object asyncState) {
            // Returns the channel's IAsyncResult unchanged. EndGetSites needs exactly this object
            // to collect the reply.
            return base.Channel.BeginGetSites(callback, asyncState);
        }
        
        /// <summary>
        /// The short explicit name DashboardClientService resolves to the same contract interface
        /// as the fully qualified names used elsewhere in this class. The returned collection is
        /// whatever the channel built from the reply.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Collections.ObjectModel.ObservableCollection<DashboardClient.DashboardClientService.Site> DashboardClientService.EndGetSites(System.IAsyncResult result) {
            // A service fault or a communication failure is thrown from this call, not from
            // BeginGetSites.
            return base.Channel.EndGetSites(result);
        }
        
        /// <summary>
        /// inValues is null here because GetSitesAsync passes null as the argument array. Nothing
        /// is read from it, so no NullReferenceException can arise.
        /// </summary>
        private System.IAsyncResult OnBeginGetSites(object[] inValues, System.AsyncCallback callback, object asyncState) {
            // The interface cast reaches the explicit BeginGetSites, which forwards to the
            // channel.
            return ((DashboardClient.DashboardClientService.DashboardClientService)(this)).BeginGetSites(callback, asyncState);
        }
        
        /// <summary>
        /// Packs the collection so that InvokeAsync can treat every operation's results uniformly
        /// as object[].
        /// </summary>
        private object[] OnEndGetSites(System.IAsyncResult result) {
            // If EndGetSites throws, this assignment never happens, and InvokeAsync reports the
            // exception as Error with null Results.
            System.Collections.ObjectModel.ObservableCollection<DashboardClient.DashboardClientService.Site> retVal = ((DashboardClient.DashboardClientService.DashboardClientService)(this)).EndGetSites(result);
            // A one-element array whose only slot is the site collection. That array is exactly
            // what e.Results carries in OnGetSitesCompleted.
            return new object[] {
                    retVal};
        }

        /// <summary>
        /// Unlike the void operations, this callback forwards e.Results so that the typed
        /// GetSitesCompletedEventArgs can expose the collection.
        /// </summary>
        private void OnGetSitesCompleted(object state) {
            // Without a handler, the fetched sites and any error are discarded.
            if ((this.GetSitesCompleted != null)) {
                // The posted state is cast back to the args type that InvokeAsync created.
                System.ServiceModel.ClientBase<DashboardClient.DashboardClientService.DashboardClientService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<DashboardClient.DashboardClientService.DashboardClientService>.InvokeAsyncCompletedEventArgs)(state));
                // e.Results is the array built by OnEndGetSites, or null when the call failed.
                // Error is passed alongside, so handlers should check it before using the sites.
                this.GetSitesCompleted(this, new DashboardClient.DashboardClientService.GetSitesCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <summary>
        /// Overload with no user state. Results still arrive through GetSitesCompleted.
        /// </summary>
        public void GetSitesAsync() {
            this.GetSitesAsync(null);
        }
        
        /// <summary>
        /// Uses the same lazy caching as the other Async methods. The cached fields are distinct
        /// for each operation, so no two operations ever share a callback.
        /// </summary>
        public void GetSitesAsync(object userState) {
            // Created once, so every later GetSitesAsync reuses this delegate.
            if ((this.onBeginGetSitesDelegate == null)) {
                this.onBeginGetSitesDelegate = new System.ServiceModel.ClientBase<DashboardClient.DashboardClientService.DashboardClientService>.BeginOperationDelegate(this.OnBeginGetSites);
            }
            // The end delegate is what turns the channel reply into the Results array.
            if ((this.onEndGetSitesDelegate == null)) {
                this.onEndGetSitesDelegate = new System.ServiceModel.ClientBase<DashboardClient.DashboardClientService.DashboardClientService>.EndOperationDelegate(this.OnEndGetSites);
            }
            // Cached separately from the update-site callback, so each operation raises only its
            // own event.
            if ((this.onGetSitesCompletedDelegate == null)) {
                this.onGetSitesCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetSitesCompleted);
            }
            // null is passed as the argument array instead of an empty array. This is consistent
            // because OnBeginGetSites never touches inValues.
            base.InvokeAsync(this.onBeginGetSitesDelegate, null, this.onEndGetSitesDelegate, this.onGetSitesCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Forwards the reordered Site with the APM pair to the channel. The argument object is the
        /// one the caller handed to SetSiteOrderAsync.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult DashboardClient.DashboardClientService.DashboardClientService.BeginSetSiteOrder(DashboardClient.DashboardClientService.Site reorderedSite, System.AsyncCallback callback, object asyncState) {
            // The channel's IAsyncResult goes back to InvokeAsync, which later passes it to
            // OnEndSetSiteOrder.
            return base.Channel.BeginSetSiteOrder(reorderedSite, callback, asyncState);
        }
        
        /// <summary>
        /// Void completion for the site-order call. The only thing it can report is an exception.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        void DashboardClient.DashboardClientService.DashboardClientService.EndSetSiteOrder(System.IAsyncResult result) {
            // Must receive the IAsyncResult produced by BeginSetSiteOrder on this channel.
            base.Channel.EndSetSiteOrder(result);
        }
        
        /// <summary>
        /// Rebuilds the single argument from the array that SetSiteOrderAsync created.
        /// </summary>
        private System.IAsyncResult OnBeginSetSiteOrder(object[] inValues, System.AsyncCallback callback, object asyncState) {
            // Reads slot 0, matching the one-element array built in SetSiteOrderAsync. A wrong
            // type there throws InvalidCastException.
            DashboardClient.DashboardClientService.Site reorderedSite = ((DashboardClient.DashboardClientService.Site)(inValues[0]));
            // Goes through the interface because BeginSetSiteOrder is an explicit implementation.
            return ((DashboardClient.DashboardClientService.DashboardClientService)(this)).BeginSetSiteOrder(reorderedSite, callback, asyncState);
        }
        
        /// <summary>
        /// Ends the call for InvokeAsync. Errors thrown here become the completion's Error.
        /// </summary>
        private object[] OnEndSetSiteOrder(System.IAsyncResult result) {
            ((DashboardClient.DashboardClientService.DashboardClientService)(this)).EndSetSiteOrder(result);
            // No return value exists, so there is nothing to pack, and OnSetSiteOrderCompleted
            // does not read Results.
            return null;
        }
        
        /// <summary>
        /// Posted onto the context captured by InvokeAsync when SetSiteOrderAsync started.
        /// </summary>
        private void OnSetSiteOrderCompleted(object state) {
            // If nothing is subscribed, success and failure alike go unreported.
            if ((this.SetSiteOrderCompleted != null)) {
                // The cast matches the args type that InvokeAsync posts for every operation.
                System.ServiceModel.ClientBase<DashboardClient.DashboardClientService.DashboardClientService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<DashboardClient.DashboardClientService.DashboardClientService>.InvokeAsyncCompletedEventArgs)(state));
                // Only Error, Cancelled and UserState are meaningful for this void operation.
                this.SetSiteOrderCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <summary>
        /// Overload without user state, forwarding null.
        /// </summary>
        public void SetSiteOrderAsync(DashboardClient.DashboardClientService.Site reorderedSite) {
            // All the real work happens in the full overload below.
            this.SetSiteOrderAsync(reorderedSite, null);
        }
        
        /// <summary>
        /// Non-blocking start of the reorder. Completion comes through SetSiteOrderCompleted.
        /// </summary>
        public void SetSiteOrderAsync(DashboardClient.DashboardClientService.Site reorderedSite, object userState) {
            // The begin delegate is built once per client and then reused.
            if ((this.onBeginSetSiteOrderDelegate == null)) {
                this.onBeginSetSiteOrderDelegate = new System.ServiceModel.ClientBase<DashboardClient.DashboardClientService.DashboardClientService>.BeginOperationDelegate(this.OnBeginSetSiteOrder);
            }
            // The end delegate is built once per client and then reused.
            if ((this.onEndSetSiteOrderDelegate == null)) {
                this.onEndSetSiteOrderDelegate = new System.ServiceModel.ClientBase<DashboardClient.DashboardClientService.DashboardClientService>.EndOperationDelegate(this.OnEndSetSiteOrder);
            }
            // The completion callback is built once per client and then reused.
            if ((this.onSetSiteOrderCompletedDelegate == null)) {
                this.onSetSiteOrderCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnSetSiteOrderCompleted);
            }
            // Slot 0 carries reorderedSite for OnBeginSetSiteOrder. Adding an argument would
            // require matching index reads there.
            base.InvokeAsync(this.onBeginSetSiteOrderDelegate, new object[] {
                        reorderedSite}, this.onEndSetSiteOrderDelegate, this.onSetSiteOrderCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Forwards the Server argument and the APM callback to the channel unchanged.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult DashboardClient.DashboardClientService.DashboardClientService.BeginUpdateServer(DashboardClient.DashboardClientService.Server updateServer, System.AsyncCallback callback, object asyncState) {
            // The returned IAsyncResult is the handle that EndUpdateServer later needs.
            return base.Channel.BeginUpdateServer(updateServer, callback, asyncState);
        }
        
        /// <summary>
        /// Void completion, so a service fault shows up only as an exception thrown here.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        void DashboardClient.DashboardClientService.DashboardClientService.EndUpdateServer(System.IAsyncResult result) {
            // Passing an IAsyncResult from another operation breaks the pairing.
            base.Channel.EndUpdateServer(result);
        }
        
        /// <summary>
        /// Adapter between the object[] form that InvokeAsync uses and the typed Begin call.
        /// </summary>
        private System.IAsyncResult OnBeginUpdateServer(object[] inValues, System.AsyncCallback callback, object asyncState) {
            // Slot 0 is the Server that UpdateServerAsync stored. null passes the cast unchanged.
            DashboardClient.DashboardClientService.Server updateServer = ((DashboardClient.DashboardClientService.Server)(inValues[0]));
            // The explicit BeginUpdateServer is reachable only through the contract interface,
            // which is why the cast is there.
            return ((DashboardClient.DashboardClientService.DashboardClientService)(this)).BeginUpdateServer(updateServer, callback, asyncState);
        }
        
        /// <summary>
        /// Called by InvokeAsync after the channel completes. Any exception becomes Error.
        /// </summary>
        private object[] OnEndUpdateServer(System.IAsyncResult result) {
            ((DashboardClient.DashboardClientService.DashboardClientService)(this)).EndUpdateServer(result);
            // null results, because there is no return value to hand on.
            return null;
        }
        
        /// <summary>
        /// Raises UpdateServerCompleted on the captured synchronization context.
        /// </summary>
        private void OnUpdateServerCompleted(object state) {
            // An unsubscribed event means the update's outcome is never seen.
            if ((this.UpdateServerCompleted != null)) {
                // Recovers the results, error, cancellation flag and user state that InvokeAsync
                // assembled.
                System.ServiceModel.ClientBase<DashboardClient.DashboardClientService.DashboardClientService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<DashboardClient.DashboardClientService.DashboardClientService>.InvokeAsyncCompletedEventArgs)(state));
                // No result is carried, only the status fields and UserState.
                this.UpdateServerCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <summary>
        /// Overload without user state.
        /// </summary>
        public void UpdateServerAsync(DashboardClient.DashboardClientService.Server updateServer) {
            // Passes null for userState.
            this.UpdateServerAsync(updateServer, null);
        }
        
        /// <summary>
        /// Starts the server update and returns at once.
        /// </summary>
        public void UpdateServerAsync(DashboardClient.DashboardClientService.Server updateServer, object userState) {
            // The begin delegate is cached on first use.
            if ((this.onBeginUpdateServerDelegate == null)) {
                this.onBeginUpdateServerDelegate = new System.ServiceModel.ClientBase<DashboardClient.DashboardClientService.DashboardClientService>.BeginOperationDelegate(this.OnBeginUpdateServer);
            }
            // The end delegate is cached on first use.
            if ((this.onEndUpdateServerDelegate == null)) {
                this.onEndUpdateServerDelegate = new System.ServiceModel.ClientBase<DashboardClient.DashboardClientService.DashboardClientService>.EndOperationDelegate(this.OnEndUpdateServer);
            }
            // The completion callback is cached on first use.
            if ((this.onUpdateServerCompletedDelegate == null)) {
                this.onUpdateServerCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnUpdateServerCompleted);
            }
            // One-element argument array; OnBeginUpdateServer reads the Server back from index 0.
            base.InvokeAsync(this.onBeginUpdateServerDelegate, new object[] {
                        updateServer}, this.onEndUpdateServerDelegate, this.onUpdateServerCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Forwards the reordered Server to the channel's asynchronous begin method.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult DashboardClient.DashboardClientService.DashboardClientService.BeginSetServerOrder(DashboardClient.DashboardClientService.Server reorderedServer, System.AsyncCallback callback, object asyncState) {
            // The IAsyncResult is returned to InvokeAsync unchanged.
            return base.Channel.BeginSetServerOrder(reorderedServer, callback, asyncState);
        }
        
        /// <summary>
        /// Void completion for the server-order call.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        void DashboardClient.DashboardClientService.DashboardClientService.EndSetServerOrder(System.IAsyncResult result) {
            // Throws here if the service reported a fault.
            base.Channel.EndSetServerOrder(result);
        }
        
        /// <summary>
        /// Unpacks the single Server argument for the typed Begin call.
        /// </summary>
        private System.IAsyncResult OnBeginSetServerOrder(object[] inValues, System.AsyncCallback callback, object asyncState) {
            // Index 0 matches the array built in SetServerOrderAsync.
            DashboardClient.DashboardClientService.Server reorderedServer = ((DashboardClient.DashboardClientService.Server)(inValues[0]));
            // The interface cast reaches the explicit BeginSetServerOrder.
            return ((DashboardClient.DashboardClientService.DashboardClientService)(this)).BeginSetServerOrder(reorderedServer, callback, asyncState);
        }
        
        /// <summary>
        /// Completes the call. InvokeAsync catches any exception as Error.
        /// </summary>
        private object[] OnEndSetServerOrder(System.IAsyncResult result) {
            ((DashboardClient.DashboardClientService.DashboardClientService)(this)).EndSetServerOrder(result);
            // No results for a void operation.
            return null;
        }
        
        /// <summary>
        /// Delivers the completion on the captured context.
        /// </summary>
        private void OnSetServerOrderCompleted(object state) {
            // No handler means no notification, even on failure.
            if ((this.SetServerOrderCompleted != null)) {
                // The cast back to the args that InvokeAsync posted.
                System.ServiceModel.ClientBase<DashboardClient.DashboardClientService.DashboardClientService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<DashboardClient.DashboardClientService.DashboardClientService>.InvokeAsyncCompletedEventArgs)(state));
                // Forwards only the status fields and UserState.
                this.SetServerOrderCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <summary>
        /// Overload without user state.
        /// </summary>
        public void SetServerOrderAsync(DashboardClient.DashboardClientService.Server reorderedServer) {
            // Hands a null userState to the full overload.
            this.SetServerOrderAsync(reorderedServer, null);
        }
        
        /// <summary>
        /// Starts the reorder without blocking.
        /// </summary>
        public void SetServerOrderAsync(DashboardClient.DashboardClientService.Server reorderedServer, object userState) {
            // Lazy creation of the begin delegate, reused afterwards.
            if ((this.onBeginSetServerOrderDelegate == null)) {
                this.onBeginSetServerOrderDelegate = new System.ServiceModel.ClientBase<DashboardClient.DashboardClientService.DashboardClientService>.BeginOperationDelegate(this.OnBeginSetServerOrder);
            }
            // Lazy creation of the end delegate, reused afterwards.
            if ((this.onEndSetServerOrderDelegate == null)) {
                this.onEndSetServerOrderDelegate = new System.ServiceModel.ClientBase<DashboardClient.DashboardClientService.DashboardClientService>.EndOperationDelegate(this.OnEndSetServerOrder);
            }
            // Lazy creation of the completion callback, reused afterwards.
            if ((this.onSetServerOrderCompletedDelegate == null)) {
                this.onSetServerOrderCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnSetServerOrderCompleted);
            }
            // Single-element array; its index must match the read in OnBeginSetServerOrder.
            base.InvokeAsync(this.onBeginSetServerOrderDelegate, new object[] {
                        reorderedServer}, this.onEndSetServerOrderDelegate, this.onSetServerOrderCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Takes two ints, both forwarded in the order serverID then SiteID.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult DashboardClient.DashboardClientService.DashboardClientService.BeginSetServerToSite(int serverID, int SiteID, System.AsyncCallback callback, object asyncState) {
            // Because both arguments are int, the compiler cannot catch a swap, so the order here
            // must match the contract's parameter order.
            return base.Channel.BeginSetServerToSite(serverID, SiteID, callback, asyncState);
        }
        
        /// <summary>
        /// Void completion for the server-to-site assignment.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        void DashboardClient.DashboardClientService.DashboardClientService.EndSetServerToSite(System.IAsyncResult result) {
            // The service's faults surface as exceptions thrown from this call.
            base.Channel.EndSetServerToSite(result);
        }
        
        /// <summary>
        /// Unboxes both ids from the array that SetServerToSiteAsync built.
        /// </summary>
        private System.IAsyncResult OnBeginSetServerToSite(object[] inValues, System.AsyncCallback callback, object asyncState) {
            // Unboxing requires a boxed int exactly. A null slot throws NullReferenceException,
            // and a boxed long throws InvalidCastException.
            int serverID = ((int)(inValues[0]));
            // Index 1 is SiteID. With SetServerToSiteAsync(7, 3), inValues is {7, 3}, so serverID
            // is 7 and SiteID is 3; reading the indexes the other way round would silently send 3
            // as the server.
            int SiteID = ((int)(inValues[1]));
            // Passes the ids on in the same order to the explicit Begin implementation.
            return ((DashboardClient.DashboardClientService.DashboardClientService)(this)).BeginSetServerToSite(serverID, SiteID, callback, asyncState);
        }
        
        /// <summary>
        /// Ends the assignment call for InvokeAsync.
        /// </summary>
        private object[] OnEndSetServerToSite(System.IAsyncResult result) {
            ((DashboardClient.DashboardClientService.DashboardClientService)(this)).EndSetServerToSite(result);
            // No results are produced.
            return null;
        }
        
        /// <summary>
        /// Raises SetServerToSiteCompleted on the captured context.
        /// </summary>
        private void OnSetServerToSiteCompleted(object state) {
            // Without subscribers, the outcome is discarded.
            if ((this.SetServerToSiteCompleted != null)) {
                // The cast back to the InvokeAsync completion args.
                System.ServiceModel.ClientBase<DashboardClient.DashboardClientService.DashboardClientService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<DashboardClient.DashboardClientService.DashboardClientService>.InvokeAsyncCompletedEventArgs)(state));
                // Carries only Error, Cancelled and UserState.
                this.SetServerToSiteCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <summary>
        /// Overload without user state; the id order is preserved.
        /// </summary>
        public void SetServerToSiteAsync(int serverID, int SiteID) {
            // Forwards both ids unchanged with a null userState.
            this.SetServerToSiteAsync(serverID, SiteID, null);
        }
        
        /// <summary>
        /// Starts the assignment and returns immediately.
        /// </summary>
        public void SetServerToSiteAsync(int serverID, int SiteID, object userState) {
            // The begin delegate is cached per client.
            if ((this.onBeginSetServerToSiteDelegate == null)) {
                this.onBeginSetServerToSiteDelegate = new System.ServiceModel.ClientBase<DashboardClient.DashboardClientService.DashboardClientService>.BeginOperationDelegate(this.OnBeginSetServerToSite);
            }
            // The end delegate is cached per client.
            if ((this.onEndSetServerToSiteDelegate == null)) {
                this.onEndSetServerToSiteDelegate = new System.ServiceModel.ClientBase<DashboardClient.DashboardClientService.DashboardClientService>.EndOperationDelegate(this.OnEndSetServerToSite);
            }
            // The completion callback is cached per client.
            if ((this.onSetServerToSiteCompletedDelegate == null)) {
                this.onSetServerToSiteCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnSetServerToSiteCompleted);
            }
            // Element order {serverID, SiteID} is what OnBeginSetServerToSite relies on; any
            // reordering must change both places together.
            base.InvokeAsync(this.onBeginSetServerToSiteDelegate, new object[] {
                        serverID,
                        SiteID}, this.onEndSetServerToSiteDelegate, this.onSetServerToSiteCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Forwards the Server to delete to the channel along with the APM callback.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult DashboardClient.DashboardClientService.DashboardClientService.BeginDeleteServer(DashboardClient.DashboardClientService.Server deleteSrv, System.AsyncCallback callback, object asyncState) {
            // The IAsyncResult goes back to InvokeAsync unchanged.
            return base.Channel.BeginDeleteServer(deleteSrv, callback, asyncState);
        }
        
        /// <summary>
        /// Void completion; faults from the delete are thrown here.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        void DashboardClient.DashboardClientService.DashboardClientService.EndDeleteServer(System.IAsyncResult result) {
            // Must be paired with the IAsyncResult from BeginDeleteServer.
            base.Channel.EndDeleteServer(result);
        }
        
        /// <summary>
        /// Rebuilds the typed argument for the delete.
        /// </summary>
        private System.IAsyncResult OnBeginDeleteServer(object[] inValues, System.AsyncCallback callback, object asyncState) {
            // Slot 0 is the Server stored by DeleteServerAsync.
            DashboardClient.DashboardClientService.Server deleteSrv = ((DashboardClient.DashboardClientService.Server)(inValues[0]));
            // Explicit implementation, reached through the interface cast.
            return ((DashboardClient.DashboardClientService.DashboardClientService)(this)).BeginDeleteServer(deleteSrv, callback, asyncState);
        }
        
        /// <summary>
        /// InvokeAsync calls this on completion and catches any exception as Error.
        /// </summary>
        private object[] OnEndDeleteServer(System.IAsyncResult result) {
            ((DashboardClient.DashboardClientService.DashboardClientService)(this)).EndDeleteServer(result);
            // Nothing to return for a void operation.
            return null;
        }
        
        /// <summary>
        /// Posts the delete outcome to DeleteServerCompleted handlers.
        /// </summary>
        private void OnDeleteServerCompleted(object state) {
            // If no handler is attached, a failed delete goes unnoticed.
            if ((this.DeleteServerCompleted != null)) {
                // The cast to the completion args type that InvokeAsync posts.
                System.ServiceModel.ClientBase<DashboardClient.DashboardClientService.DashboardClientService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<DashboardClient.DashboardClientService.DashboardClientService>.InvokeAsyncCompletedEventArgs)(state));
                // Status-only arguments, since the operation has no result.
                this.DeleteServerCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <summary>
        /// Overload without user state.
        /// </summary>
        public void DeleteServerAsync(DashboardClient.DashboardClientService.Server deleteSrv) {
            // Forwards a null userState.
            this.DeleteServerAsync(deleteSrv, null);
        }
        
        /// <summary>
        /// Non-blocking delete request.
        /// </summary>
        public void DeleteServerAsync(DashboardClient.DashboardClientService.Server deleteSrv, object userState) {
            // The begin delegate is created once and reused.
            if ((this.onBeginDeleteServerDelegate == null)) {
                this.onBeginDeleteServerDelegate = new System.ServiceModel.ClientBase<DashboardClient.DashboardClientService.DashboardClientService>.BeginOperationDelegate(this.OnBeginDeleteServer);
            }
            // The end delegate is created once and reused.
            if ((this.onEndDeleteServerDelegate == null)) {
                this.onEndDeleteServerDelegate = new System.ServiceModel.ClientBase<DashboardClient.DashboardClientService.DashboardClientService>.EndOperationDelegate(this.OnEndDeleteServer);
            }
            // The completion callback is created once and reused.
            if ((this.onDeleteServerCompletedDelegate == null)) {
                this.onDeleteServerCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnDeleteServerCompleted);
            }
            // One-element array read back at index 0 by OnBeginDeleteServer.
            base.InvokeAsync(this.onBeginDeleteServerDelegate, new object[] {
                        deleteSrv}, this.onEndDeleteServerDelegate, this.onDeleteServerCompletedDelegate, userState);
        }
        
        /// <summary>
        /// No operation parameters, so only the callback and state are forwarded.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult DashboardClient.DashboardClientService.DashboardClientService.BeginGetServers(System.AsyncCallback callback, object asyncState) {
            // The returned IAsyncResult is later given to EndGetServers.
            return base.Channel.BeginGetServers(callback, asyncState);
        }
        
        /// <summary>
        /// Returns the collection of Server that the channel built from the reply; the short
        /// interface name is the same contract.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Collections.ObjectModel.ObservableCollection<DashboardClient.DashboardClientService.Server> DashboardClientService.EndGetServers(System.IAsyncResult result) {
            // Exceptions from the service call are thrown here.
            return base.Channel.EndGetServers(result);
        }
        
        /// <summary>
        /// Ignores inValues, which GetServersAsync sets to null.
        /// </summary>
        private System.IAsyncResult OnBeginGetServers(object[] inValues, System.AsyncCallback callback, object asyncState) {
            // The interface cast reaches the explicit BeginGetServers.
            return ((DashboardClient.DashboardClientService.DashboardClientService)(this)).BeginGetServers(callback, asyncState);
        }
        
        /// <summary>
        /// Packs the server collection for InvokeAsync.
        /// </summary>
        private object[] OnEndGetServers(System.IAsyncResult result) {
            // On an exception, this line does not complete and Results stays null.
            System.Collections.ObjectModel.ObservableCollection<DashboardClient.DashboardClientService.Server> retVal = ((DashboardClient.DashboardClientService.DashboardClientService)(this)).EndGetServers(result);
            // The collection sits alone at index 0; that array becomes e.Results.
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// Forwards the packed results to typed args so handlers can read the servers.
        /// </summary>
        private void OnGetServersCompleted(object state) {
            // With no subscriber, the fetched collection is dropped.
            if ((this.GetServersCompleted != null)) {
                // Recovers the args that InvokeAsync posted.
                System.ServiceModel.ClientBase<DashboardClient.DashboardClientService.DashboardClientService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<DashboardClient.DashboardClientService.DashboardClientService>.InvokeAsyncCompletedEventArgs)(state));
                // e.Results is the array from OnEndGetServers, or null if the call failed, so
                // Error should be checked first.
                this.GetServersCompleted(this, new DashboardClient.DashboardClientService.GetServersCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <summary>
        /// Overload without user state.
        /// </summary>
        public void GetServersAsync() {
            // Passes null through as userState.
            this.GetServersAsync(null);
        }
        
        /// <summary>
        /// Starts the fetch and returns at once; results arrive via GetServersCompleted.
        /// </summary>
        public void GetServersAsync(object userState) {
            // The begin delegate is cached on first call.
            if ((this.onBeginGetServersDelegate == null)) {
                this.onBeginGetServersDelegate = new System.ServiceModel.ClientBase<DashboardClient.DashboardClientService.DashboardClientService>.BeginOperationDelegate(this.OnBeginGetServers);
            }
            // The end delegate is cached on first call.
            if ((this.onEndGetServersDelegate == null)) {
                this.onEndGetServersDelegate = new System.ServiceModel.ClientBase<DashboardClient.DashboardClientService.DashboardClientService>.EndOperationDelegate(this.OnEndGetServers);
            }
            // The completion callback is cached on first call.
            if ((this.onGetServersCompletedDelegate == null)) {
                this.onGetServersCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetServersCompleted);
            }
            // No argument array is needed, so null is passed.
            base.InvokeAsync(this.onBeginGetServersDelegate, null, this.onEndGetServersDelegate, this.onGetServersCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Forwards a single int serverID to the channel.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult DashboardClient.DashboardClientService.DashboardClientService.BeginGetData(int serverID, System.AsyncCallback callback, object asyncState) {
            // The IAsyncResult goes back to InvokeAsync for the later End call.
            return base.Channel.BeginGetData(serverID, callback, asyncState);
        }
        
        /// <summary>
        /// Returns a collection of CollectionSeries produced from the reply.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Collections.ObjectModel.ObservableCollection<DashboardClient.DashboardClientService.CollectionSeries> DashboardClientService.EndGetData(System.IAsyncResult result) {
            // Faults from the data request are thrown here.
            return base.Channel.EndGetData(result);
        }
        
        /// <summary>
        /// Unboxes the server id that GetDataAsync stored.
        /// </summary>
        private System.IAsyncResult OnBeginGetData(object[] inValues, System.AsyncCallback callback, object asyncState) {
            // Slot 0 must hold a boxed int. A null slot or a different boxed numeric type throws
            // here.
            int serverID = ((int)(inValues[0]));
            // Passes the id on to the explicit BeginGetData.
            return ((DashboardClient.DashboardClientService.DashboardClientService)(this)).BeginGetData(serverID, callback, asyncState);
        }
        
        /// <summary>
        /// Packs the series collection for the completion.
        /// </summary>
        private object[] OnEndGetData(System.IAsyncResult result) {
            // Results stays null when this call throws, and the exception goes to Error.
            System.Collections.ObjectModel.ObservableCollection<DashboardClient.DashboardClientService.CollectionSeries> retVal = ((DashboardClient.DashboardClientService.DashboardClientService)(this)).EndGetData(result);
            // A single-element array holding the collection.
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// Hands the series to GetDataCompleted handlers.
        /// </summary>
        private void OnGetDataCompleted(object state) {
            // Nothing is raised when no handler is attached.
            if ((this.GetDataCompleted != null)) {
                // The cast to the args that InvokeAsync posts.
                System.ServiceModel.ClientBase<DashboardClient.DashboardClientService.DashboardClientService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<DashboardClient.DashboardClientService.DashboardClientService>.InvokeAsyncCompletedEventArgs)(state));
                // Typed args receive the Results array; Error should be checked before reading
                // data.
                this.GetDataCompleted(this, new DashboardClient.DashboardClientService.GetDataCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <summary>
        /// Overload without user state.
        /// </summary>
        public void GetDataAsync(int serverID) {
            // Forwards the id with a null userState.
            this.GetDataAsync(serverID, null);
        }
        
        /// <summary>
        /// Because UserState is returned unchanged, it can tag requests when data for several
        /// servers is in flight at once.
        /// </summary>
        public void GetDataAsync(int serverID, object userState) {
            // The begin delegate is cached for reuse.
            if ((this.onBeginGetDataDelegate == null)) {
                this.onBeginGetDataDelegate = new System.ServiceModel.ClientBase<DashboardClient.DashboardClientService.DashboardClientService>.BeginOperationDelegate(this.OnBeginGetData);
            }
            // The end delegate is cached for reuse.
            if ((this.onEndGetDataDelegate == null)) {
                this.onEndGetDataDelegate = new System.ServiceModel.ClientBase<DashboardClient.DashboardClientService.DashboardClientService>.EndOperationDelegate(this.OnEndGetData);
            }
            // The completion callback is cached for reuse.
            if ((this.onGetDataCompletedDelegate == null)) {
                this.onGetDataCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetDataCompleted);
            }
            // serverID is boxed into slot 0 for OnBeginGetData.
            base.InvokeAsync(this.onBeginGetDataDelegate, new object[] {
                        serverID}, this.onEndGetDataDelegate, this.onGetDataCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Parameterless alarm query; only the callback and state are forwarded.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult DashboardClient.DashboardClientService.DashboardClientService.BeginGetAlarms(System.AsyncCallback callback, object asyncState) {
            // The channel's IAsyncResult is returned to InvokeAsync.
            return base.Channel.BeginGetAlarms(callback, asyncState);
        }
        
        /// <summary>
        /// Returns the collection of DashboardAlarm built from the reply.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Collections.ObjectModel.ObservableCollection<DashboardClient.DashboardClientService.DashboardAlarm> DashboardClientService.EndGetAlarms(System.IAsyncResult result) {
            // Exceptions surface from this call.
            return base.Channel.EndGetAlarms(result);
        }
        
        /// <summary>
        /// inValues is null because GetAlarmsAsync supplies none.
        /// </summary>
        private System.IAsyncResult OnBeginGetAlarms(object[] inValues, System.AsyncCallback callback, object asyncState) {
            // The explicit BeginGetAlarms is reached through the interface.
            return ((DashboardClient.DashboardClientService.DashboardClientService)(this)).BeginGetAlarms(callback, asyncState);
        }
        
        /// <summary>
        /// Packs the alarm collection into Results.
        /// </summary>
        private object[] OnEndGetAlarms(System.IAsyncResult result) {
            // If End throws, Results remains null.
            System.Collections.ObjectModel.ObservableCollection<DashboardClient.DashboardClientService.DashboardAlarm> retVal = ((DashboardClient.DashboardClientService.DashboardClientService)(this)).EndGetAlarms(result);
            // One slot, holding the alarms.
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// Forwards the alarm results to GetAlarmsCompleted.
        /// </summary>
        private void OnGetAlarmsCompleted(object state) {
            // Results are dropped when nobody subscribes.
            if ((this.GetAlarmsCompleted != null)) {
                // The cast back to the InvokeAsync completion args.
                System.ServiceModel.ClientBase<DashboardClient.DashboardClientService.DashboardClientService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<DashboardClient.DashboardClientService.DashboardClientService>.InvokeAsyncCompletedEventArgs)(state));
                // The typed args take the raw Results array together with the error state.
                this.GetAlarmsCompleted(this, new DashboardClient.DashboardClientService.GetAlarmsCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <summary>
        /// Overload without user state.
        /// </summary>
        public void GetAlarmsAsync() {
            // Forwards null.
            this.GetAlarmsAsync(null);
        }
        
        /// <summary>
        /// Starts the alarm fetch asynchronously.
        /// </summary>
        public void GetAlarmsAsync(object userState) {
            // The begin delegate is created once.
            if ((this.onBeginGetAlarmsDelegate == null)) {
                this.onBeginGetAlarmsDelegate = new System.ServiceModel.ClientBase<DashboardClient.DashboardClientService.DashboardClientService>.BeginOperationDelegate(this.OnBeginGetAlarms);
            }
            // The end delegate is created once.
            if ((this.onEndGetAlarmsDelegate == null)) {
                this.onEndGetAlarmsDelegate = new System.ServiceModel.ClientBase<DashboardClient.DashboardClientService.DashboardClientService>.EndOperationDelegate(this.OnEndGetAlarms);
            }
            // The completion callback is created once.
            if ((this.onGetAlarmsCompletedDelegate == null)) {
                this.onGetAlarmsCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetAlarmsCompleted);
            }
            // The argument array is null, matching OnBeginGetAlarms, which reads nothing.
            base.InvokeAsync(this.onBeginGetAlarmsDelegate, null, this.onEndGetAlarmsDelegate, this.onGetAlarmsCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Forwards the AlarmStatus filter to the channel.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult DashboardClient.DashboardClientService.DashboardClientService.BeginGetAlarmsByStatus(DashboardClient.DashboardClientService.AlarmStatus status, System.AsyncCallback callback, object asyncState) {
            // The IAsyncResult is passed through unchanged.
            return base.Channel.BeginGetAlarmsByStatus(status, callback, asyncState);
        }
        
        /// <summary>
        /// Returns the DashboardAlarm collection for the requested status.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Collections.ObjectModel.ObservableCollection<DashboardClient.DashboardClientService.DashboardAlarm> DashboardClientService.EndGetAlarmsByStatus(System.IAsyncResult result) {
            // Faults are thrown from this call.
            return base.Channel.EndGetAlarmsByStatus(result);
        }
        
        /// <summary>
        /// Restores the status filter from the argument array.
        /// </summary>
        private System.IAsyncResult OnBeginGetAlarmsByStatus(object[] inValues, System.AsyncCallback callback, object asyncState) {
            // The cast must match the type that GetAlarmsByStatusAsync placed at index 0, or it
            // throws.
            DashboardClient.DashboardClientService.AlarmStatus status = ((DashboardClient.DashboardClientService.AlarmStatus)(inValues[0]));
            // Passes the filter to the explicit Begin implementation.
            return ((DashboardClient.DashboardClientService.DashboardClientService)(this)).BeginGetAlarmsByStatus(status, callback, asyncState);
        }
        
        /// <summary>
        /// Packs the filtered collection for InvokeAsync.
        /// </summary>
        private object[] OnEndGetAlarmsByStatus(System.IAsyncResult result) {
            // An exception here leaves Results null and sets Error.
            System.Collections.ObjectModel.ObservableCollection<DashboardClient.DashboardClientService.DashboardAlarm> retVal = ((DashboardClient.DashboardClientService.DashboardClientService)(this)).EndGetAlarmsByStatus(result);
            // A single-element array holding the filtered alarms.
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// Delivers the filtered alarms to handlers on the captured context.
        /// </summary>
        private void OnGetAlarmsByStatusCompleted(object state) {
            // No subscriber means the result is discarded.
            if ((this.GetAlarmsByStatusCompleted != null)) {
                // Recovers the posted completion args.
                System.ServiceModel.ClientBase<DashboardClient.DashboardClientService.DashboardClientService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<DashboardClient.DashboardClientService.DashboardClientService>.InvokeAsyncCompletedEventArgs)(state));
                // Typed args wrap Results; Error should be checked before use.
                this.GetAlarmsByStatusCompleted(this, new DashboardClient.DashboardClientService.GetAlarmsByStatusCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <summary>
        /// Overload without user state.
        /// </summary>
        public void GetAlarmsByStatusAsync(DashboardClient.DashboardClientService.AlarmStatus status) {
            // Forwards the status with a null userState.
            this.GetAlarmsByStatusAsync(status, null);
        }
        
        /// <summary>
        /// Starts the filtered fetch; UserState can distinguish requests made with different
        /// statuses.
        /// </summary>
        public void GetAlarmsByStatusAsync(DashboardClient.DashboardClientService.AlarmStatus status, object userState) {
            // The begin delegate is cached.
            if ((this.onBeginGetAlarmsByStatusDelegate == null)) {
                this.onBeginGetAlarmsByStatusDelegate = new System.ServiceModel.ClientBase<DashboardClient.DashboardClientService.DashboardClientService>.BeginOperationDelegate(this.OnBeginGetAlarmsByStatus);
            }
            // The end delegate is cached.
            if ((this.onEndGetAlarmsByStatusDelegate == null)) {
                this.onEndGetAlarmsByStatusDelegate = new System.ServiceModel.ClientBase<DashboardClient.DashboardClientService.DashboardClientService>.EndOperationDelegate(this.OnEndGetAlarmsByStatus);
            }
            // The completion callback is cached.
            if ((this.onGetAlarmsByStatusCompletedDelegate == null)) {
                this.onGetAlarmsByStatusCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetAlarmsByStatusCompleted);
            }
            // status goes in slot 0, where OnBeginGetAlarmsByStatus reads it.
            base.InvokeAsync(this.onBeginGetAlarmsByStatusDelegate, new object[] {
                        status}, this.onEndGetAlarmsByStatusDelegate, this.onGetAlarmsByStatusCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Forwards the alarm id to the channel's delete call.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult DashboardClient.DashboardClientService.DashboardClientService.BeginDeleteAlarm(int AlarmID, System.AsyncCallback callback, object asyncState) {
            // The IAsyncResult is returned to InvokeAsync.
            return base.Channel.BeginDeleteAlarm(AlarmID, callback, asyncState);
        }
        
        /// <summary>
        /// Void completion for the alarm delete.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        void DashboardClient.DashboardClientService.DashboardClientService.EndDeleteAlarm(System.IAsyncResult result) {
            // Throws if the service faulted.
            base.Channel.EndDeleteAlarm(result);
        }
        
        /// <summary>
        /// Unboxes the alarm id.
        /// </summary>
        private System.IAsyncResult OnBeginDeleteAlarm(object[] inValues, System.AsyncCallback callback, object asyncState) {
            // Requires a boxed int at index 0; null or another numeric type throws.
            int AlarmID = ((int)(inValues[0]));
            // Explicit BeginDeleteAlarm, reached via the interface.
            return ((DashboardClient.DashboardClientService.DashboardClientService)(this)).BeginDeleteAlarm(AlarmID, callback, asyncState);
        }
        
        /// <summary>
        /// Completes the delete; exceptions become Error.
        /// </summary>
        private object[] OnEndDeleteAlarm(System.IAsyncResult result) {
            ((DashboardClient.DashboardClientService.DashboardClientService)(this)).EndDeleteAlarm(result);
            // No results to return.
            return null;
        }
        
        /// <summary>
        /// Raises DeleteAlarmCompleted on the captured context.
        /// </summary>
        private void OnDeleteAlarmCompleted(object state) {
            // Failures are not reported without a handler.
            if ((this.DeleteAlarmCompleted != null)) {
                // The cast to the posted args.
                System.ServiceModel.ClientBase<DashboardClient.DashboardClientService.DashboardClientService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<DashboardClient.DashboardClientService.DashboardClientService>.InvokeAsyncCompletedEventArgs)(state));
                // Status fields and UserState only.
                this.DeleteAlarmCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <summary>
        /// Overload without user state.
        /// </summary>
        public void DeleteAlarmAsync(int AlarmID) {
            // Null userState.
            this.DeleteAlarmAsync(AlarmID, null);
        }
        
        /// <summary>
        /// Non-blocking alarm delete.
        /// </summary>
        public void DeleteAlarmAsync(int AlarmID, object userState) {
            // The begin delegate is created on first use.
            if ((this.onBeginDeleteAlarmDelegate == null)) {
                this.onBeginDeleteAlarmDelegate = new System.ServiceModel.ClientBase<DashboardClient.DashboardClientService.DashboardClientService>.BeginOperationDelegate(this.OnBeginDeleteAlarm);
            }
            // The end delegate is created on first use.
            if ((this.onEndDeleteAlarmDelegate == null)) {
                this.onEndDeleteAlarmDelegate = new System.ServiceModel.ClientBase<DashboardClient.DashboardClientService.DashboardClientService>.EndOperationDelegate(this.OnEndDeleteAlarm);
            }
            // The completion callback is created on first use.
            if ((this.onDeleteAlarmCompletedDelegate == null)) {
                this.onDeleteAlarmCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnDeleteAlarmCompleted);
            }
            // AlarmID is boxed into the one-element argument array.
            base.InvokeAsync(this.onBeginDeleteAlarmDelegate, new object[] {
                        AlarmID}, this.onEndDeleteAlarmDelegate, this.onDeleteAlarmCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Forwards the alarm id to the channel's close call; the shape is the same as the delete,
        /// but it is a different remote operation.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult DashboardClient.DashboardClientService.DashboardClientService.BeginCloseAlarm(int AlarmID, System.AsyncCallback callback, object asyncState) {
            // The IAsyncResult is returned to InvokeAsync.
            return base.Channel.BeginCloseAlarm(AlarmID, callback, asyncState);
        }
        
        /// <summary>
        /// Void completion for closing an alarm.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        void DashboardClient.DashboardClientService.DashboardClientService.EndCloseAlarm(System.IAsyncResult result) {
            // Service faults are thrown here.
            base.Channel.EndCloseAlarm(result);
        }
        
        /// <summary>
        /// Unboxes the alarm id for the typed Begin call.
        /// </summary>
        private System.IAsyncResult OnBeginCloseAlarm(object[] inValues, System.AsyncCallback callback, object asyncState) {
            // A boxed int is expected at index 0.
            int AlarmID = ((int)(inValues[0]));
            // Reaches the explicit BeginCloseAlarm through the contract interface.
            return ((DashboardClient.DashboardClientService.DashboardClientService)(this)).BeginCloseAlarm(AlarmID, callback, asyncState);
        }
        
        /// <summary>
        /// Ends the close call; errors go to Error.
        /// </summary>
        private object[] OnEndCloseAlarm(System.IAsyncResult result) {
            ((DashboardClient.DashboardClientService.DashboardClientService)(this)).EndCloseAlarm(result);
            // The void operation yields null results.
            return null;
        }
        
        /// <summary>
        /// Posts the close outcome to CloseAlarmCompleted handlers.
        /// </summary>
        private void OnCloseAlarmCompleted(object state) {
            // Skipped entirely when unsubscribed.
            if ((this.CloseAlarmCompleted != null)) {
                // The cast to the completion args.
                System.ServiceModel.ClientBase<DashboardClient.DashboardClientService.DashboardClientService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<DashboardClient.DashboardClientService.DashboardClientService>.InvokeAsyncCompletedEventArgs)(state));
                // No result is carried.
                this.CloseAlarmCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <summary>
        /// Overload without user state.
        /// </summary>
        public void CloseAlarmAsync(int AlarmID) {
            // Forwards null userState.
            this.CloseAlarmAsync(AlarmID, null);
        }
        
        /// <summary>
        /// Starts closing the alarm without blocking.
        /// </summary>
        public void CloseAlarmAsync(int AlarmID, object userState) {
            // The begin delegate is cached per client.
            if ((this.onBeginCloseAlarmDelegate == null)) {
                this.onBeginCloseAlarmDelegate = new System.ServiceModel.ClientBase<DashboardClient.DashboardClientService.DashboardClientService>.BeginOperationDelegate(this.OnBeginCloseAlarm);
            }
            // The end delegate is cached per client.
            if ((this.onEndCloseAlarmDelegate == null)) {
                this.onEndCloseAlarmDelegate = new System.ServiceModel.ClientBase<DashboardClient.DashboardClientService.DashboardClientService>.EndOperationDelegate(this.OnEndCloseAlarm);
            }
            // The completion callback is cached per client.
            if ((this.onCloseAlarmCompletedDelegate == null)) {
                this.onCloseAlarmCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnCloseAlarmCompleted);
            }
            // The id goes in slot 0 for OnBeginCloseAlarm.
            base.InvokeAsync(this.onBeginCloseAlarmDelegate, new object[] {
                        AlarmID}, this.onEndCloseAlarmDelegate, this.onCloseAlarmCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Forwards the serverId for the user-graph query.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult DashboardClient.DashboardClientService.DashboardClientService.BeginGetUserGraphs(int serverId, System.AsyncCallback callback, object asyncState) {
            // Returns the channel's IAsyncResult.
            return base.Channel.BeginGetUserGraphs(serverId, callback, asyncState);
        }
        
        /// <summary>
        /// Returns the UserGraph collection built from the reply.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Collections.ObjectModel.ObservableCollection<DashboardClient.DashboardClientService.UserGraph> DashboardClient.DashboardClientService.DashboardClientService.EndGetUserGraphs(System.IAsyncResult result) {
            // Exceptions from the query surface here.
            return base.Channel.EndGetUserGraphs(result);
        }
        
        /// <summary>
        /// Unboxes serverId from the argument array.
        /// </summary>
        private System.IAsyncResult OnBeginGetUserGraphs(object[] inValues, System.AsyncCallback callback, object asyncState) {
            // A boxed int is required at index 0.
            int serverId = ((int)(inValues[0]));
            // The interface cast reaches the explicit Begin implementation.
            return ((DashboardClient.DashboardClientService.DashboardClientService)(this)).BeginGetUserGraphs(serverId, callback, asyncState);
        }
        
        /// <summary>
        /// Packs the graph collection for the completion.
        /// </summary>
        private object[] OnEndGetUserGraphs(System.IAsyncResult result) {
            // Results stays null if this call throws.
            System.Collections.ObjectModel.ObservableCollection<DashboardClient.DashboardClientService.UserGraph> retVal = ((DashboardClient.DashboardClientService.DashboardClientService)(this)).EndGetUserGraphs(result);
            // A single-slot array holding the graphs.
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// Forwards the graphs to GetUserGraphsCompleted.
        /// </summary>
        private void OnGetUserGraphsCompleted(object state) {
            // Dropped when no handler exists.
            if ((this.GetUserGraphsCompleted != null)) {
                // The cast to the posted args.
                System.ServiceModel.ClientBase<DashboardClient.DashboardClientService.DashboardClientService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<DashboardClient.DashboardClientService.DashboardClientService>.InvokeAsyncCompletedEventArgs)(state));
                // Typed args carry Results plus the error state.
                this.GetUserGraphsCompleted(this, new DashboardClient.DashboardClientService.GetUserGraphsCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <summary>
        /// Overload without user state.
        /// </summary>
        public void GetUserGraphsAsync(int serverId) {
            // Forwards a null userState.
            this.GetUserGraphsAsync(serverId, null);
        }
        
        /// <summary>
        /// Starts the graph query asynchronously.
        /// </summary>
        public void GetUserGraphsAsync(int serverId, object userState) {
            // The begin delegate is cached.
            if ((this.onBeginGetUserGraphsDelegate == null)) {
                this.onBeginGetUserGraphsDelegate = new System.ServiceModel.ClientBase<DashboardClient.DashboardClientService.DashboardClientService>.BeginOperationDelegate(this.OnBeginGetUserGraphs);
            }
            // The end delegate is cached.
            if ((this.onEndGetUserGraphsDelegate == null)) {
                this.onEndGetUserGraphsDelegate = new System.ServiceModel.ClientBase<DashboardClient.DashboardClientService.DashboardClientService>.EndOperationDelegate(this.OnEndGetUserGraphs);
            }
            // The completion callback is cached.
            if ((this.onGetUserGraphsCompletedDelegate == null)) {
                this.onGetUserGraphsCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetUserGraphsCompleted);
            }
            // serverId is boxed into slot 0.
            base.InvokeAsync(this.onBeginGetUserGraphsDelegate, new object[] {
                        serverId}, this.onEndGetUserGraphsDelegate, this.onGetUserGraphsCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Forwards a UserGraph together with its collection of UserGraphValue in one call.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult DashboardClient.DashboardClientService.DashboardClientService.BeginSetUserGraphs(DashboardClient.DashboardClientService.UserGraph graph, System.Collections.ObjectModel.ObservableCollection<DashboardClient.DashboardClientService.UserGraphValue> values, System.AsyncCallback callback, object asyncState) {
            // Both objects go to the channel in the declared order.
            return base.Channel.BeginSetUserGraphs(graph, values, callback, asyncState);
        }
        
        /// <summary>
        /// Unlike most writes here, this completion returns an int from the service.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        int DashboardClient.DashboardClientService.DashboardClientService.EndSetUserGraphs(System.IAsyncResult result) {
            // The int comes back from the channel, or an exception is thrown on a fault.
            return base.Channel.EndSetUserGraphs(result);
        }
        
        /// <summary>
        /// Unpacks two differently typed arguments from the array.
        /// </summary>
        private System.IAsyncResult OnBeginSetUserGraphs(object[] inValues, System.AsyncCallback callback, object asyncState) {
            // Index 0 is the graph.
            DashboardClient.DashboardClientService.UserGraph graph = ((DashboardClient.DashboardClientService.UserGraph)(inValues[0]));
            // Index 1 is the values collection. Building the array as {values, graph} would make
            // both casts throw InvalidCastException.
            System.Collections.ObjectModel.ObservableCollection<DashboardClient.DashboardClientService.UserGraphValue> values = ((System.Collections.ObjectModel.ObservableCollection<DashboardClient.DashboardClientService.UserGraphValue>)(inValues[1]));
            // Passes both on in contract order.
            return ((DashboardClient.DashboardClientService.DashboardClientService)(this)).BeginSetUserGraphs(graph, values, callback, asyncState);
        }
        
        /// <summary>
        /// Boxes the int result for the completion.
        /// </summary>
        private object[] OnEndSetUserGraphs(System.IAsyncResult result) {
            // If End throws, no int is produced and Results is null.
            int retVal = ((DashboardClient.DashboardClientService.DashboardClientService)(this)).EndSetUserGraphs(result);
            // A one-element array holding the boxed int.
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// Forwards the boxed int through typed args.
        /// </summary>
        private void OnSetUserGraphsCompleted(object state) {
            // Without a handler, the returned int is lost.
            if ((this.SetUserGraphsCompleted != null)) {
                // The cast to the posted args.
                System.ServiceModel.ClientBase<DashboardClient.DashboardClientService.DashboardClientService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<DashboardClient.DashboardClientService.DashboardClientService>.InvokeAsyncCompletedEventArgs)(state));
                // Handlers read the int through SetUserGraphsCompletedEventArgs after checking
                // Error.
                this.SetUserGraphsCompleted(this, new DashboardClient.DashboardClientService.SetUserGraphsCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <summary>
        /// Overload without user state.
        /// </summary>
        public void SetUserGraphsAsync(DashboardClient.DashboardClientService.UserGraph graph, System.Collections.ObjectModel.ObservableCollection<DashboardClient.DashboardClientService.UserGraphValue> values) {
            // Forwards both arguments with null userState.
            this.SetUserGraphsAsync(graph, values, null);
        }
        
        /// <summary>
        /// Starts saving the graph and its values together.
        /// </summary>
        public void SetUserGraphsAsync(DashboardClient.DashboardClientService.UserGraph graph, System.Collections.ObjectModel.ObservableCollection<DashboardClient.DashboardClientService.UserGraphValue> values, object userState) {
            // The begin delegate is created once.
            if ((this.onBeginSetUserGraphsDelegate == null)) {
                this.onBeginSetUserGraphsDelegate = new System.ServiceModel.ClientBase<DashboardClient.DashboardClientService.DashboardClientService>.BeginOperationDelegate(this.OnBeginSetUserGraphs);
            }
            // The end delegate is created once.
            if ((this.onEndSetUserGraphsDelegate == null)) {
                this.onEndSetUserGraphsDelegate = new System.ServiceModel.ClientBase<DashboardClient.DashboardClientService.DashboardClientService>.EndOperationDelegate(this.OnEndSetUserGraphs);
            }
            // The completion callback is created once.
            if ((this.onSetUserGraphsCompletedDelegate == null)) {
                this.onSetUserGraphsCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnSetUserGraphsCompleted);
            }
            // Order {graph, values} matches indexes 0 and 1 in OnBeginSetUserGraphs.
            base.InvokeAsync(this.onBeginSetUserGraphsDelegate, new object[] {
                        graph, values}, this.onEndSetUserGraphsDelegate, this.onSetUserGraphsCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Forwards the UserGraph to remove.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult DashboardClient.DashboardClientService.DashboardClientService.BeginRemoveUserGraphs(DashboardClient.DashboardClientService.UserGraph graph, System.AsyncCallback callback, object asyncState) {
            // The IAsyncResult is returned unchanged.
            return base.Channel.BeginRemoveUserGraphs(graph, callback, asyncState);
        }
        
        /// <summary>
        /// Void completion for the removal.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        void DashboardClient.DashboardClientService.DashboardClientService.EndRemoveUserGraphs(System.IAsyncResult result) {
            // Faults are thrown here.
            base.Channel.EndRemoveUserGraphs(result);
        }
        
        /// <summary>
        /// Restores the graph argument.
        /// </summary>
        private System.IAsyncResult OnBeginRemoveUserGraphs(object[] inValues, System.AsyncCallback callback, object asyncState) {
            // Slot 0 is the UserGraph stored by RemoveUserGraphsAsync.
            DashboardClient.DashboardClientService.UserGraph graph = ((DashboardClient.DashboardClientService.UserGraph)(inValues[0]));
            // Explicit Begin, reached through the interface.
            return ((DashboardClient.DashboardClientService.DashboardClientService)(this)).BeginRemoveUserGraphs(graph, callback, asyncState);
        }
        
        /// <summary>
        /// Ends the call; exceptions become Error.
        /// </summary>
        private object[] OnEndRemoveUserGraphs(System.IAsyncResult result) {
            ((DashboardClient.DashboardClientService.DashboardClientService)(this)).EndRemoveUserGraphs(result);
            // Null results for a void operation.
            return null;
        }
        
        /// <summary>
        /// Raises RemoveUserGraphsCompleted on the captured context.
        /// </summary>
        private void OnRemoveUserGraphsCompleted(object state) {
            // No handler means no report.
            if ((this.RemoveUserGraphsCompleted != null)) {
                // The cast to the completion args.
                System.ServiceModel.ClientBase<DashboardClient.DashboardClientService.DashboardClientService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<DashboardClient.DashboardClientService.DashboardClientService>.InvokeAsyncCompletedEventArgs)(state));
                // Status-only arguments.
                this.RemoveUserGraphsCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <summary>
        /// Overload without user state.
        /// </summary>
        public void RemoveUserGraphsAsync(DashboardClient.DashboardClientService.UserGraph graph) {
            // Forwards null.
            this.RemoveUserGraphsAsync(graph, null);
        }
        
        /// <summary>
        /// Starts the removal asynchronously.
        /// </summary>
        public void RemoveUserGraphsAsync(DashboardClient.DashboardClientService.UserGraph graph, object userState) {
            // The begin delegate is cached.
            if ((this.onBeginRemoveUserGraphsDelegate == null)) {
                this.onBeginRemoveUserGraphsDelegate = new System.ServiceModel.ClientBase<DashboardClient.DashboardClientService.DashboardClientService>.BeginOperationDelegate(this.OnBeginRemoveUserGraphs);
            }
            // The end delegate is cached.
            if ((this.onEndRemoveUserGraphsDelegate == null)) {
                this.onEndRemoveUserGraphsDelegate = new System.ServiceModel.ClientBase<DashboardClient.DashboardClientService.DashboardClientService>.EndOperationDelegate(this.OnEndRemoveUserGraphs);
            }
            // The completion callback is cached.
            if ((this.onRemoveUserGraphsCompletedDelegate == null)) {
                this.onRemoveUserGraphsCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnRemoveUserGraphsCompleted);
            }
            // The graph goes in slot 0.
            base.InvokeAsync(this.onBeginRemoveUserGraphsDelegate, new object[] {
                        graph}, this.onEndRemoveUserGraphsDelegate, this.onRemoveUserGraphsCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Forwards the user id and the password string to the channel exactly as given.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult DashboardClient.DashboardClientService.DashboardClientService.BeginCheckPassword(int userID, string pass, System.AsyncCallback callback, object asyncState) {
            // Both arguments are passed in contract order.
            return base.Channel.BeginCheckPassword(userID, pass, callback, asyncState);
        }
        
        /// <summary>
        /// Completes with the bool the service returns.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        bool DashboardClient.DashboardClientService.DashboardClientService.EndCheckPassword(System.IAsyncResult result) {
            // A fault is thrown rather than returned as false, so false and an error are distinct
            // outcomes.
            return base.Channel.EndCheckPassword(result);
        }
        
        /// <summary>
        /// Unpacks the int and string arguments.
        /// </summary>
        private System.IAsyncResult OnBeginCheckPassword(object[] inValues, System.AsyncCallback callback, object asyncState) {
            // Index 0 must be a boxed int.
            int userID = ((int)(inValues[0]));
            // Index 1 is the string; a null passes the cast unchanged.
            string pass = ((string)(inValues[1]));
            // Forwards both to the explicit Begin implementation.
            return ((DashboardClient.DashboardClientService.DashboardClientService)(this)).BeginCheckPassword(userID, pass, callback, asyncState);
        }
        
        /// <summary>
        /// Boxes the bool result.
        /// </summary>
        private object[] OnEndCheckPassword(System.IAsyncResult result) {
            // On an exception there is no bool; Results is null and Error is set.
            bool retVal = ((DashboardClient.DashboardClientService.DashboardClientService)(this)).EndCheckPassword(result);
            // A single-element array holding the boxed bool.
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// Hands the password check result to handlers.
        /// </summary>
        private void OnCheckPasswordCompleted(object state) {
            // Without a subscriber, the result is discarded.
            if ((this.CheckPasswordCompleted != null)) {
                // The cast to the posted args.
                System.ServiceModel.ClientBase<DashboardClient.DashboardClientService.DashboardClientService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<DashboardClient.DashboardClientService.DashboardClientService>.InvokeAsyncCompletedEventArgs)(state));
                // Handlers should check Error first, since a failed call carries no bool.
                this.CheckPasswordCompleted(this, new DashboardClient.DashboardClientService.CheckPasswordCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <summary>
        /// Overload without user state.
        /// </summary>
        public void CheckPasswordAsync(int userID, string pass) {
            // Forwards both values with null userState.
            this.CheckPasswordAsync(userID, pass, null);
        }
        
        /// <summary>
        /// Starts the check without blocking.
        /// </summary>
        public void CheckPasswordAsync(int userID, string pass, object userState) {
            // The begin delegate is cached.
            if ((this.onBeginCheckPasswordDelegate == null)) {
                this.onBeginCheckPasswordDelegate = new System.ServiceModel.ClientBase<DashboardClient.DashboardClientService.DashboardClientService>.BeginOperationDelegate(this.OnBeginCheckPassword);
            }
            // The end delegate is cached.
            if ((this.onEndCheckPasswordDelegate == null)) {
                this.onEndCheckPasswordDelegate = new System.ServiceModel.ClientBase<DashboardClient.DashboardClientService.DashboardClientService>.EndOperationDelegate(this.OnEndCheckPassword);
            }
            // The completion callback is cached.
            if ((this.onCheckPasswordCompletedDelegate == null)) {
                this.onCheckPasswordCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnCheckPasswordCompleted);
            }
            // The order {userID, pass} must match the index reads in OnBeginCheckPassword.
            base.InvokeAsync(this.onBeginCheckPasswordDelegate, new object[] {
                        userID, pass}, this.onEndCheckPasswordDelegate, this.onCheckPasswordCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Same argument shape as the password check but a separate remote operation, which returns
        /// nothing.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult DashboardClient.DashboardClientService.DashboardClientService.BeginChangePassword(int userID, string pass, System.AsyncCallback callback, object asyncState) {
            // Forwards the id and new password string as given.
            return base.Channel.BeginChangePassword(userID, pass, callback, asyncState);
        }
        
        /// <summary>
        /// Void completion; failures come only as exceptions.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        void DashboardClient.DashboardClientService.DashboardClientService.EndChangePassword(System.IAsyncResult result) {
            // Must be paired with the IAsyncResult from BeginChangePassword.
            base.Channel.EndChangePassword(result);
        }
        
        /// <summary>
        /// Unpacks the id and the string.
        /// </summary>
        private System.IAsyncResult OnBeginChangePassword(object[] inValues, System.AsyncCallback callback, object asyncState) {
            // A boxed int is required at index 0.
            int userID = ((int)(inValues[0]));
            // The string is at index 1.
            string pass = ((string)(inValues[1]));
            // Passes both to the explicit Begin implementation.
            return ((DashboardClient.DashboardClientService.DashboardClientService)(this)).BeginChangePassword(userID, pass, callback, asyncState);
        }
        
        /// <summary>
        /// Completes the change; errors go to Error.
        /// </summary>
        private object[] OnEndChangePassword(System.IAsyncResult result) {
            ((DashboardClient.DashboardClientService.DashboardClientService)(this)).EndChangePassword(result);
            // No result is returned.
            return null;
        }
        
        /// <summary>
        /// Raises ChangePasswordCompleted on the captured context.
        /// </summary>
        private void OnChangePasswordCompleted(object state) {
            // A failed change is unseen if nobody subscribes.
            if ((this.ChangePasswordCompleted != null)) {
                // The cast to the completion args.
                System.ServiceModel.ClientBase<DashboardClient.DashboardClientService.DashboardClientService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<DashboardClient.DashboardClientService.DashboardClientService>.InvokeAsyncCompletedEventArgs)(state));
                // Status fields only.
                this.ChangePasswordCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <summary>
        /// Overload without user state.
        /// </summary>
        public void ChangePasswordAsync(int userID, string pass) {
            // Null userState.
            this.ChangePasswordAsync(userID, pass, null);
        }
        
        /// <summary>
        /// Starts the change asynchronously.
        /// </summary>
        public void ChangePasswordAsync(int userID, string pass, object userState) {
            // The begin delegate is cached.
            if ((this.onBeginChangePasswordDelegate == null)) {
                this.onBeginChangePasswordDelegate = new System.ServiceModel.ClientBase<DashboardClient.DashboardClientService.DashboardClientService>.BeginOperationDelegate(this.OnBeginChangePassword);
            }
            // The end delegate is cached.
            if ((this.onEndChangePasswordDelegate == null)) {
                this.onEndChangePasswordDelegate = new System.ServiceModel.ClientBase<DashboardClient.DashboardClientService.DashboardClientService>.EndOperationDelegate(this.OnEndChangePassword);
            }
            // The completion callback is cached.
            if ((this.onChangePasswordCompletedDelegate == null)) {
                this.onChangePasswordCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnChangePasswordCompleted);
            }
            // The order {userID, pass} matches OnBeginChangePassword.
            base.InvokeAsync(this.onBeginChangePasswordDelegate, new object[] {
                        userID, pass}, this.onEndChangePasswordDelegate, this.onChangePasswordCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Parameterless user list query.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult DashboardClient.DashboardClientService.DashboardClientService.BeginGetAllUsers(System.AsyncCallback callback, object asyncState) {
            // Returns the channel's IAsyncResult.
            return base.Channel.BeginGetAllUsers(callback, asyncState);
        }
        
        /// <summary>
        /// Returns the UserData collection built from the reply.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Collections.ObjectModel.ObservableCollection<DashboardClient.DashboardClientService.UserData> DashboardClient.DashboardClientService.DashboardClientService.EndGetAllUsers(System.IAsyncResult result) {
            // Faults surface here.
            return base.Channel.EndGetAllUsers(result);
        }
        
        /// <summary>
        /// inValues is null because GetAllUsersAsync passes none.
        /// </summary>
        private System.IAsyncResult OnBeginGetAllUsers(object[] inValues, System.AsyncCallback callback, object asyncState) {
            // Explicit Begin, reached through the interface.
            return ((DashboardClient.DashboardClientService.DashboardClientService)(this)).BeginGetAllUsers(callback, asyncState);
        }
        
        /// <summary>
        /// Packs the user collection.
        /// </summary>
        private object[] OnEndGetAllUsers(System.IAsyncResult result) {
            // Results is null when this call throws.
            System.Collections.ObjectModel.ObservableCollection<DashboardClient.DashboardClientService.UserData> retVal = ((DashboardClient.DashboardClientService.DashboardClientService)(this)).EndGetAllUsers(result);
            // A single-slot array holding the users.
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// Forwards the users to typed args.
        /// </summary>
        private void OnGetAllUsersCompleted(object state) {
            // Dropped without a subscriber.
            if ((this.GetAllUsersCompleted != null)) {
                // The cast to the posted args.
                System.ServiceModel.ClientBase<DashboardClient.DashboardClientService.DashboardClientService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<DashboardClient.DashboardClientService.DashboardClientService>.InvokeAsyncCompletedEventArgs)(state));
                // Error should be checked before reading the users.
                this.GetAllUsersCompleted(this, new DashboardClient.DashboardClientService.GetAllUsersCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <summary>
        /// Overload without user state.
        /// </summary>
        public void GetAllUsersAsync() {
            // Forwards null.
            this.GetAllUsersAsync(null);
        }
        
        /// <summary>
        /// Starts the fetch without blocking.
        /// </summary>
        public void GetAllUsersAsync(object userState) {
            // The begin delegate is cached.
            if ((this.onBeginGetAllUsersDelegate == null)) {
                this.onBeginGetAllUsersDelegate = new System.ServiceModel.ClientBase<DashboardClient.DashboardClientService.DashboardClientService>.BeginOperationDelegate(this.OnBeginGetAllUsers);
            }
            // The end delegate is cached.
            if ((this.onEndGetAllUsersDelegate == null)) {
                this.onEndGetAllUsersDelegate = new System.ServiceModel.ClientBase<DashboardClient.DashboardClientService.DashboardClientService>.EndOperationDelegate(this.OnEndGetAllUsers);
            }
            // The completion callback is cached.
            if ((this.onGetAllUsersCompletedDelegate == null)) {
                this.onGetAllUsersCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetAllUsersCompleted);
            }
            // A null argument array, consistent with OnBeginGetAllUsers.
            base.InvokeAsync(this.onBeginGetAllUsersDelegate, null, this.onEndGetAllUsersDelegate, this.onGetAllUsersCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Parameterless permission group query.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult DashboardClient.DashboardClientService.DashboardClientService.BeginGetUsersPermissionsGroup(System.AsyncCallback callback, object asyncState) {
            // Returns the channel's IAsyncResult.
            return base.Channel.BeginGetUsersPermissionsGroup(callback, asyncState);
        }
        
        /// <summary>
        /// Returns the PermissionGroup collection.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Collections.ObjectModel.ObservableCollection<DashboardClient.DashboardClientService.PermissionGroup> DashboardClient.DashboardClientService.DashboardClientService.EndGetUsersPermissionsGroup(System.IAsyncResult result) {
            // Exceptions surface here.
            return base.Channel.EndGetUsersPermissionsGroup(result);
        }
        
        /// <summary>
        /// Reads nothing from inValues, which is null.
        /// </summary>
        private System.IAsyncResult OnBeginGetUsersPermissionsGroup(object[] inValues, System.AsyncCallback callback, object asyncState) {
            // The interface cast reaches the explicit Begin implementation.
            return ((DashboardClient.DashboardClientService.DashboardClientService)(this)).BeginGetUsersPermissionsGroup(callback, asyncState);
        }
        
        /// <summary>
        /// Packs the groups for the completion.
        /// </summary>
        private object[] OnEndGetUsersPermissionsGroup(System.IAsyncResult result) {
            // No assignment happens on an exception, and Error is set instead.
            System.Collections.ObjectModel.ObservableCollection<DashboardClient.DashboardClientService.PermissionGroup> retVal = ((DashboardClient.DashboardClientService.DashboardClientService)(this)).EndGetUsersPermissionsGroup(result);
            // One slot, holding the groups.
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// Forwards the groups to handlers.
        /// </summary>
        private void OnGetUsersPermissionsGroupCompleted(object state) {
            // Discarded when unsubscribed.
            if ((this.GetUsersPermissionsGroupCompleted != null)) {
                // The cast to the posted args.
                System.ServiceModel.ClientBase<DashboardClient.DashboardClientService.DashboardClientService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<DashboardClient.DashboardClientService.DashboardClientService>.InvokeAsyncCompletedEventArgs)(state));
                // Typed args wrap Results with the status fields.
                this.GetUsersPermissionsGroupCompleted(this, new DashboardClient.DashboardClientService.GetUsersPermissionsGroupCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <summary>
        /// Overload without user state.
        /// </summary>
        public void GetUsersPermissionsGroupAsync() {
            // Forwards null.
            this.GetUsersPermissionsGroupAsync(null);
        }
        
        /// <summary>
        /// Starts the group query asynchronously.
        /// </summary>
        public void GetUsersPermissionsGroupAsync(object userState) {
            // The begin delegate is cached.
            if ((this.onBeginGetUsersPermissionsGroupDelegate == null)) {
                this.onBeginGetUsersPermissionsGroupDelegate = new System.ServiceModel.ClientBase<DashboardClient.DashboardClientService.DashboardClientService>.BeginOperationDelegate(this.OnBeginGetUsersPermissionsGroup);
            }
            // The end delegate is cached.
            if ((this.onEndGetUsersPermissionsGroupDelegate == null)) {
                this.onEndGetUsersPermissionsGroupDelegate = new System.ServiceModel.ClientBase<DashboardClient.DashboardClientService.DashboardClientService>.EndOperationDelegate(this.OnEndGetUsersPermissionsGroup);
            }
            // The completion callback is cached.
            if ((this.onGetUsersPermissionsGroupCompletedDelegate == null)) {
                this.onGetUsersPermissionsGroupCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetUsersPermissionsGroupCompleted);
            }
            // The argument array is null because there are no parameters.
            base.InvokeAsync(this.onBeginGetUsersPermissionsGroupDelegate, null, this.onEndGetUsersPermissionsGroupDelegate, this.onGetUsersPermissionsGroupCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Forwards the UserData to delete.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult DashboardClient.DashboardClientService.DashboardClientService.BeginDeleteUser(DashboardClient.DashboardClientService.UserData User, System.AsyncCallback callback, object asyncState) {
            // The IAsyncResult is passed through.
            return base.Channel.BeginDeleteUser(User, callback, asyncState);
        }
        
        /// <summary>
        /// Void completion for the user delete.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        void DashboardClient.DashboardClientService.DashboardClientService.EndDeleteUser(System.IAsyncResult result) {
            // Faults are thrown here.
            base.Channel.EndDeleteUser(result);
        }
        
        /// <summary>
        /// Restores the UserData argument.
        /// </summary>
        private System.IAsyncResult OnBeginDeleteUser(object[] inValues, System.AsyncCallback callback, object asyncState) {
            // Slot 0 is the user stored by DeleteUserAsync.
            DashboardClient.DashboardClientService.UserData User = ((DashboardClient.DashboardClientService.UserData)(inValues[0]));
            // Explicit Begin, reached through the interface.
            return ((DashboardClient.DashboardClientService.DashboardClientService)(this)).BeginDeleteUser(User, callback, asyncState);
        }
        
        /// <summary>
        /// Ends the call; exceptions become Error.
        /// </summary>
        private object[] OnEndDeleteUser(System.IAsyncResult result) {
            ((DashboardClient.DashboardClientService.DashboardClientService)(this)).EndDeleteUser(result);
            // Null results.
            return null;
        }
        
        /// <summary>
        /// Raises DeleteUserCompleted on the captured context.
        /// </summary>
        private void OnDeleteUserCompleted(object state) {
            // No handler means no report.
            if ((this.DeleteUserCompleted != null)) {
                // The cast to the completion args.
                System.ServiceModel.ClientBase<DashboardClient.DashboardClientService.DashboardClientService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<DashboardClient.DashboardClientService.DashboardClientService>.InvokeAsyncCompletedEventArgs)(state));
                // Status-only arguments.
                this.DeleteUserCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <summary>
        /// Overload without user state.
        /// </summary>
        public void DeleteUserAsync(DashboardClient.DashboardClientService.UserData User) {
            // Forwards null.
            this.DeleteUserAsync(User, null);
        }
        
        /// <summary>
        /// Starts the delete without blocking.
        /// </summary>
        public void DeleteUserAsync(DashboardClient.DashboardClientService.UserData User, object userState) {
            // The begin delegate is cached.
            if ((this.onBeginDeleteUserDelegate == null)) {
                this.onBeginDeleteUserDelegate = new System.ServiceModel.ClientBase<DashboardClient.DashboardClientService.DashboardClientService>.BeginOperationDelegate(this.OnBeginDeleteUser);
            }
            // The end delegate is cached.
            if ((this.onEndDeleteUserDelegate == null)) {
                this.onEndDeleteUserDelegate = new System.ServiceModel.ClientBase<DashboardClient.DashboardClientService.DashboardClientService>.EndOperationDelegate(this.OnEndDeleteUser);
            }
            // The completion callback is cached.
            if ((this.onDeleteUserCompletedDelegate == null)) {
                this.onDeleteUserCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnDeleteUserCompleted);
            }
            // The user goes in slot 0.
            base.InvokeAsync(this.onBeginDeleteUserDelegate, new object[] {
                        User}, this.onEndDeleteUserDelegate, this.onDeleteUserCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Forwards the UserData to add.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult DashboardClient.DashboardClientService.DashboardClientService.BeginAddUser(DashboardClient.DashboardClientService.UserData addUser, System.AsyncCallback callback, object asyncState) {
            // The IAsyncResult is returned unchanged.
            return base.Channel.BeginAddUser(addUser, callback, asyncState);
        }
        
        /// <summary>
        /// Completes with the int the service returns for the add.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        int DashboardClient.DashboardClientService.DashboardClientService.EndAddUser(System.IAsyncResult result) {
            // A fault is thrown instead of an int being returned.
            return base.Channel.EndAddUser(result);
        }
        
        /// <summary>
        /// Restores the UserData argument.
        /// </summary>
        private System.IAsyncResult OnBeginAddUser(object[] inValues, System.AsyncCallback callback, object asyncState) {
            // Index 0 holds the user from AddUserAsync.
            DashboardClient.DashboardClientService.UserData addUser = ((DashboardClient.DashboardClientService.UserData)(inValues[0]));
            // The interface cast reaches the explicit Begin implementation.
            return ((DashboardClient.DashboardClientService.DashboardClientService)(this)).BeginAddUser(addUser, callback, asyncState);
        }
        
        /// <summary>
        /// Boxes the int result into Results.
        /// </summary>
        private object[] OnEndAddUser(System.IAsyncResult result) {
            // Results is null if this call throws.
            int retVal = ((DashboardClient.DashboardClientService.DashboardClientService)(this)).EndAddUser(result);
            // A single-element array holding the boxed int.
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// Hands the int to AddUserCompleted handlers.
        /// </summary>
        private void OnAddUserCompleted(object state) {
            // The int is lost if nobody subscribes.
            if ((this.AddUserCompleted != null)) {
                // The cast to the posted args.
                System.ServiceModel.ClientBase<DashboardClient.DashboardClientService.DashboardClientService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<DashboardClient.DashboardClientService.DashboardClientService>.InvokeAsyncCompletedEventArgs)(state));
                // Handlers should check Error before reading the int from the typed args.
                this.AddUserCompleted(this, new DashboardClient.DashboardClientService.AddUserCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <summary>
        /// Overload without user state.
        /// </summary>
        public void AddUserAsync(DashboardClient.DashboardClientService.UserData addUser) {
            // Forwards null.
            this.AddUserAsync(addUser, null);
        }
        
        /// <summary>
        /// Starts the add asynchronously.
        /// </summary>
        public void AddUserAsync(DashboardClient.DashboardClientService.UserData addUser, object userState) {
            // The begin delegate is cached.
            if ((this.onBeginAddUserDelegate == null)) {
                this.onBeginAddUserDelegate = new System.ServiceModel.ClientBase<DashboardClient.DashboardClientService.DashboardClientService>.BeginOperationDelegate(this.OnBeginAddUser);
            }
            // The end delegate is cached.
            if ((this.onEndAddUserDelegate == null)) {
                this.onEndAddUserDelegate = new System.ServiceModel.ClientBase<DashboardClient.DashboardClientService.DashboardClientService>.EndOperationDelegate(this.OnEndAddUser);
            }
            // The completion callback is cached.
            if ((this.onAddUserCompletedDelegate == null)) {
                this.onAddUserCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnAddUserCompleted);
            }
            // The user goes in slot 0 for OnBeginAddUser.
            base.InvokeAsync(this.onBeginAddUserDelegate, new object[] {
                        addUser}, this.onEndAddUserDelegate, this.onAddUserCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Forwards the UserData to update.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult DashboardClient.DashboardClientService.DashboardClientService.BeginUpdateUser(DashboardClient.DashboardClientService.UserData updateUser, System.AsyncCallback callback, object asyncState) {
            // Returns the channel's IAsyncResult.
            return base.Channel.BeginUpdateUser(updateUser, callback, asyncState);
        }
        
        /// <summary>
        /// Void completion for the user update.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        void DashboardClient.DashboardClientService.DashboardClientService.EndUpdateUser(System.IAsyncResult result) {
            // Faults surface as exceptions here.
            base.Channel.EndUpdateUser(result);
        }
        
        /// <summary>
        /// Restores the UserData argument.
        /// </summary>
        private System.IAsyncResult OnBeginUpdateUser(object[] inValues, System.AsyncCallback callback, object asyncState) {
            // Slot 0 holds the user from UpdateUserAsync.
            DashboardClient.DashboardClientService.UserData updateUser = ((DashboardClient.DashboardClientService.UserData)(inValues[0]));
            // Explicit Begin, reached through the interface.
            return ((DashboardClient.DashboardClientService.DashboardClientService)(this)).BeginUpdateUser(updateUser, callback, asyncState);
        }
        
        /// <summary>
        /// Ends the call; errors go to Error.
        /// </summary>
        private object[] OnEndUpdateUser(System.IAsyncResult result) {
            ((DashboardClient.DashboardClientService.DashboardClientService)(this)).EndUpdateUser(result);
            // No results.
            return null;
        }
        
        /// <summary>
        /// Raises UpdateUserCompleted on the captured context.
        /// </summary>
        private void OnUpdateUserCompleted(object state) {
            // Skipped when there is no handler.
            if ((this.UpdateUserCompleted != null)) {
                // The cast to the completion args.
                System.ServiceModel.ClientBase<DashboardClient.DashboardClientService.DashboardClientService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<DashboardClient.DashboardClientService.DashboardClientService>.InvokeAsyncCompletedEventArgs)(state));
                // Status fields and UserState only.
                this.UpdateUserCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <summary>
        /// Overload without user state.
        /// </summary>
        public void UpdateUserAsync(DashboardClient.DashboardClientService.UserData updateUser) {
            // Forwards null.
            this.UpdateUserAsync(updateUser, null);
        }
        
        /// <summary>
        /// Starts the update without blocking.
        /// </summary>
        public void UpdateUserAsync(DashboardClient.DashboardClientService.UserData updateUser, object userState) {
            // The begin delegate is cached.
            if ((this.onBeginUpdateUserDelegate == null)) {
                this.onBeginUpdateUserDelegate = new System.ServiceModel.ClientBase<DashboardClient.DashboardClientService.DashboardClientService>.BeginOperationDelegate(this.OnBeginUpdateUser);
            }
            // The end delegate is cached.
            if ((this.onEndUpdateUserDelegate == null)) {
                this.onEndUpdateUserDelegate = new System.ServiceModel.ClientBase<DashboardClient.DashboardClientService.DashboardClientService>.EndOperationDelegate(this.OnEndUpdateUser);
            }
            // The completion callback is cached.
            if ((this.onUpdateUserCompletedDelegate == null)) {
                this.onUpdateUserCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnUpdateUserCompleted);
            }
            // The user goes in slot 0.
            base.InvokeAsync(this.onBeginUpdateUserDelegate, new object[] {
                        updateUser}, this.onEndUpdateUserDelegate, this.onUpdateUserCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Forwards the user name string to the channel.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult DashboardClient.DashboardClientService.DashboardClientService.BeginGetUser(string Username, System.AsyncCallback callback, object asyncState) {
            // Returns the channel's IAsyncResult.
            return base.Channel.BeginGetUser(Username, callback, asyncState);
        }
        
        /// <summary>
        /// Completes with a single UserData rather than a collection.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        DashboardClient.DashboardClientService.UserData DashboardClient.DashboardClientService.DashboardClientService.EndGetUser(System.IAsyncResult result) {
            // Whatever object the channel built from the reply is returned; faults are thrown
            // instead.
            return base.Channel.EndGetUser(result);
        }
        
        /// <summary>
        /// Restores the name string from the argument array.
        /// </summary>
        private System.IAsyncResult OnBeginGetUser(object[] inValues, System.AsyncCallback callback, object asyncState) {
            // Index 0 holds the string; null passes the cast unchanged.
            string Username = ((string)(inValues[0]));
            // The interface cast reaches the explicit BeginGetUser.
            return ((DashboardClient.DashboardClientService.DashboardClientService)(this)).BeginGetUser(Username, callback, asyncState);
        }
        
        /// <summary>
        /// Packs the single UserData for InvokeAsync, like the collection-returning operations.
        /// </summary>
        private object[] OnEndGetUser(System.IAsyncResult result) {
            // If EndGetUser throws, Results is null and the exception is reported as Error.
            DashboardClient.DashboardClientService.UserData retVal = ((DashboardClient.DashboardClientService.DashboardClientService)(this)).EndGetUser(result);
            // A one-element array holding the user, which becomes e.Results.
            return new object[] {
                    retVal};
        }
    }
}
