using System;
using System.Net;
using System.Windows;
using System.Windows.Browser;
using System.Windows.Media.Animation;
using Telerik.Windows.Controls;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Threading;

namespace DashboardClient.DataService
{
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class RadMapDataServiceClient : System.ServiceModel.ClientBase<RadMapDataService>, RadMapDataService {
        
        private System.ServiceModel.ClientBase<RadMapDataService>.BeginOperationDelegate onBeginGetTileUriDelegate;
        
        private System.ServiceModel.ClientBase<RadMapDataService>.EndOperationDelegate onEndGetTileUriDelegate;
        
        private System.Threading.SendOrPostCallback onGetTileUriCompletedDelegate;
        
        private System.ServiceModel.ClientBase<RadMapDataService>.BeginOperationDelegate onBeginUploadFileDelegate;
        
        private System.ServiceModel.ClientBase<RadMapDataService>.EndOperationDelegate onEndUploadFileDelegate;
        
        private System.Threading.SendOrPostCallback onUploadFileCompletedDelegate;
        
        private System.ServiceModel.ClientBase<RadMapDataService>.BeginOperationDelegate onBeginConfirmUploadFileDelegate;
        
        private System.ServiceModel.ClientBase<RadMapDataService>.EndOperationDelegate onEndConfirmUploadFileDelegate;
        
        private System.Threading.SendOrPostCallback onConfirmUploadFileCompletedDelegate;
        
        private System.ServiceModel.ClientBase<RadMapDataService>.BeginOperationDelegate onBeginRestoreMapsDelegate;
        
        private System.ServiceModel.ClientBase<RadMapDataService>.EndOperationDelegate onEndRestoreMapsDelegate;
        
        private System.Threading.SendOrPostCallback onRestoreMapsCompletedDelegate;
        
        private System.ServiceModel.ClientBase<RadMapDataService>.BeginOperationDelegate onBeginSetCompanyIconDelegate;
        
        private System.ServiceModel.ClientBase<RadMapDataService>.EndOperationDelegate onEndSetCompanyIconDelegate;
        
        private System.Threading.SendOrPostCallback onSetCompanyIconCompletedDelegate;
        
        private System.ServiceModel.ClientBase<RadMapDataService>.BeginOperationDelegate onBeginClearCompanyIconDelegate;
        
        private System.ServiceModel.ClientBase<RadMapDataService>.EndOperationDelegate onEndClearCompanyIconDelegate;
        
        private System.Threading.SendOrPostCallback onClearCompanyIconCompletedDelegate;
        
        private System.ServiceModel.ClientBase<RadMapDataService>.BeginOperationDelegate onBeginOpenDelegate;
        
        private System.ServiceModel.ClientBase<RadMapDataService>.EndOperationDelegate onEndOpenDelegate;
        
        private System.Threading.SendOrPostCallback onOpenCompletedDelegate;
        
        private System.ServiceModel.ClientBase<RadMapDataService>.BeginOperationDelegate onBeginCloseDelegate;
        
        private System.ServiceModel.ClientBase<RadMapDataService>.EndOperationDelegate onEndCloseDelegate;
        
        private System.Threading.SendOrPostCallback onCloseCompletedDelegate;

        public RadMapDataServiceClient() {
        }

        public RadMapDataServiceClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }

        public RadMapDataServiceClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }

        public RadMapDataServiceClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }

        public RadMapDataServiceClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }

        public System.Net.CookieContainer CookieContainer {
            get {
                System.ServiceModel.Channels.IHttpCookieContainerManager httpCookieContainerManager = this.InnerChannel.GetProperty<System.ServiceModel.Channels.IHttpCookieContainerManager>();
                if ((httpCookieContainerManager != null)) {
                    return httpCookieContainerManager.CookieContainer;
                }
                else {
                    return null;
                }
            }
            set {
                System.ServiceModel.Channels.IHttpCookieContainerManager httpCookieContainerManager = this.InnerChannel.GetProperty<System.ServiceModel.Channels.IHttpCookieContainerManager>();
                if ((httpCookieContainerManager != null)) {
                    httpCookieContainerManager.CookieContainer = value;
                }
                else {
                    throw new System.InvalidOperationException("Unable to set the CookieContainer. Please make sure the binding contains an HttpC" +
                            "ookieContainerBindingElement.");
                }
            }
        }
        
        public event System.EventHandler<GetTileUriCompletedEventArgs> GetTileUriCompleted;
        
        public event System.EventHandler<UploadFileCompletedEventArgs> UploadFileCompleted;
        
        public event System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> ConfirmUploadFileCompleted;
        
        public event System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> RestoreMapsCompleted;
        
        public event System.EventHandler<SetCompanyIconCompletedEventArgs> SetCompanyIconCompleted;
        
        public event System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> ClearCompanyIconCompleted;
        
        public event System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> OpenCompleted;
        
        public event System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> CloseCompleted;
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult RadMapDataService.BeginGetTileUri(int zoomLevel, int tilePositionX, int tilePositionY, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetTileUri(zoomLevel, tilePositionX, tilePositionY, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Uri RadMapDataService.EndGetTileUri(System.IAsyncResult result) {
            return base.Channel.EndGetTileUri(result);
        }
        
        private System.IAsyncResult OnBeginGetTileUri(object[] inValues, System.AsyncCallback callback, object asyncState) {
            int zoomLevel = ((int)(inValues[0]));
            int tilePositionX = ((int)(inValues[1]));
            int tilePositionY = ((int)(inValues[2]));
            return ((RadMapDataService)(this)).BeginGetTileUri(zoomLevel, tilePositionX, tilePositionY, callback, asyncState);
        }
        
        private object[] OnEndGetTileUri(System.IAsyncResult result) {
            System.Uri retVal = ((RadMapDataService)(this)).EndGetTileUri(result);
            return new object[] {
                    retVal};
        }
        
        private void OnGetTileUriCompleted(object state) {
            if ((this.GetTileUriCompleted != null)) {
                System.ServiceModel.ClientBase<RadMapDataService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<RadMapDataService>.InvokeAsyncCompletedEventArgs)(state));
                this.GetTileUriCompleted(this, new GetTileUriCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void GetTileUriAsync(int zoomLevel, int tilePositionX, int tilePositionY) {
            this.GetTileUriAsync(zoomLevel, tilePositionX, tilePositionY, null);
        }
        
        public void GetTileUriAsync(int zoomLevel, int tilePositionX, int tilePositionY, object userState) {
            if ((this.onBeginGetTileUriDelegate == null)) {
                this.onBeginGetTileUriDelegate = new System.ServiceModel.ClientBase<RadMapDataService>.BeginOperationDelegate(this.OnBeginGetTileUri);
            }
            if ((this.onEndGetTileUriDelegate == null)) {
                this.onEndGetTileUriDelegate = new System.ServiceModel.ClientBase<RadMapDataService>.EndOperationDelegate(this.OnEndGetTileUri);
            }
            if ((this.onGetTileUriCompletedDelegate == null)) {
                this.onGetTileUriCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetTileUriCompleted);
            }
            base.InvokeAsync(this.onBeginGetTileUriDelegate, new object[] {
                        zoomLevel,
                        tilePositionX,
                        tilePositionY}, this.onEndGetTileUriDelegate, this.onGetTileUriCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult RadMapDataService.BeginUploadFile(RemoteFileInfo request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginUploadFile(request, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        string RadMapDataService.EndUploadFile(System.IAsyncResult result) {
            return base.Channel.EndUploadFile(result);
        }
        
        private System.IAsyncResult OnBeginUploadFile(object[] inValues, System.AsyncCallback callback, object asyncState) {
            RemoteFileInfo request = ((RemoteFileInfo)(inValues[0]));
            return ((RadMapDataService)(this)).BeginUploadFile(request, callback, asyncState);
        }
        
        private object[] OnEndUploadFile(System.IAsyncResult result) {
            string retVal = ((RadMapDataService)(this)).EndUploadFile(result);
            return new object[] {
                    retVal};
        }
        
        private void OnUploadFileCompleted(object state) {
            if ((this.UploadFileCompleted != null)) {
                System.ServiceModel.ClientBase<RadMapDataService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<RadMapDataService>.InvokeAsyncCompletedEventArgs)(state));
                this.UploadFileCompleted(this, new UploadFileCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void UploadFileAsync(RemoteFileInfo request) {
            this.UploadFileAsync(request, null);
        }
        
        public void UploadFileAsync(RemoteFileInfo request, object userState) {
            if ((this.onBeginUploadFileDelegate == null)) {
                this.onBeginUploadFileDelegate = new System.ServiceModel.ClientBase<RadMapDataService>.BeginOperationDelegate(this.OnBeginUploadFile);
            }
            if ((this.onEndUploadFileDelegate == null)) {
                this.onEndUploadFileDelegate = new System.ServiceModel.ClientBase<RadMapDataService>.EndOperationDelegate(this.OnEndUploadFile);
            }
            if ((this.onUploadFileCompletedDelegate == null)) {
                this.onUploadFileCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnUploadFileCompleted);
            }
            base.InvokeAsync(this.onBeginUploadFileDelegate, new object[] {
                        request}, this.onEndUploadFileDelegate, this.onUploadFileCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult RadMapDataService.BeginConfirmUploadFile(string requestfilename, bool confirmed, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginConfirmUploadFile(requestfilename, confirmed, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        void RadMapDataService.EndConfirmUploadFile(System.IAsyncResult result) {
            base.Channel.EndConfirmUploadFile(result);
        }
        
        private System.IAsyncResult OnBeginConfirmUploadFile(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string requestfilename = ((string)(inValues[0]));
            bool confirmed = ((bool)(inValues[1]));
            return ((RadMapDataService)(this)).BeginConfirmUploadFile(requestfilename, confirmed, callback, asyncState);
        }
        
        private object[] OnEndConfirmUploadFile(System.IAsyncResult result) {
            ((RadMapDataService)(this)).EndConfirmUploadFile(result);
            return null;
        }
        
        private void OnConfirmUploadFileCompleted(object state) {
            if ((this.ConfirmUploadFileCompleted != null)) {
                System.ServiceModel.ClientBase<RadMapDataService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<RadMapDataService>.InvokeAsyncCompletedEventArgs)(state));
                this.ConfirmUploadFileCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void ConfirmUploadFileAsync(string requestfilename, bool confirmed) {
            this.ConfirmUploadFileAsync(requestfilename, confirmed, null);
        }
        
        public void ConfirmUploadFileAsync(string requestfilename, bool confirmed, object userState) {
            if ((this.onBeginConfirmUploadFileDelegate == null)) {
                this.onBeginConfirmUploadFileDelegate = new System.ServiceModel.ClientBase<RadMapDataService>.BeginOperationDelegate(this.OnBeginConfirmUploadFile);
            }
            if ((this.onEndConfirmUploadFileDelegate == null)) {
                this.onEndConfirmUploadFileDelegate = new System.ServiceModel.ClientBase<RadMapDataService>.EndOperationDelegate(this.OnEndConfirmUploadFile);
            }
            if ((this.onConfirmUploadFileCompletedDelegate == null)) {
                this.onConfirmUploadFileCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnConfirmUploadFileCompleted);
            }
            base.InvokeAsync(this.onBeginConfirmUploadFileDelegate, new object[] {
                        requestfilename,
                        confirmed}, this.onEndConfirmUploadFileDelegate, this.onConfirmUploadFileCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult RadMapDataService.BeginRestoreMaps(System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginRestoreMaps(callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        void RadMapDataService.EndRestoreMaps(System.IAsyncResult result) {
            base.Channel.EndRestoreMaps(result);
        }
        
        private System.IAsyncResult OnBeginRestoreMaps(object[] inValues, System.AsyncCallback callback, object asyncState) {
            return ((RadMapDataService)(this)).BeginRestoreMaps(callback, asyncState);
        }
        
        private object[] OnEndRestoreMaps(System.IAsyncResult result) {
            ((RadMapDataService)(this)).EndRestoreMaps(result);
            return null;
        }
        
        private void OnRestoreMapsCompleted(object state) {
            if ((this.RestoreMapsCompleted != null)) {
                System.ServiceModel.ClientBase<RadMapDataService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<RadMapDataService>.InvokeAsyncCompletedEventArgs)(state));
                this.RestoreMapsCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void RestoreMapsAsync() {
            this.RestoreMapsAsync(null);
        }
        
        public void RestoreMapsAsync(object userState) {
            if ((this.onBeginRestoreMapsDelegate == null)) {
                this.onBeginRestoreMapsDelegate = new System.ServiceModel.ClientBase<RadMapDataService>.BeginOperationDelegate(this.OnBeginRestoreMaps);
            }
            if ((this.onEndRestoreMapsDelegate == null)) {
                this.onEndRestoreMapsDelegate = new System.ServiceModel.ClientBase<RadMapDataService>.EndOperationDelegate(this.OnEndRestoreMaps);
            }
            if ((this.onRestoreMapsCompletedDelegate == null)) {
                this.onRestoreMapsCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnRestoreMapsCompleted);
            }
            base.InvokeAsync(this.onBeginRestoreMapsDelegate, null, this.onEndRestoreMapsDelegate, this.onRestoreMapsCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult RadMapDataService.BeginSetCompanyIcon(RemoteFileInfo uploadRequestInfo, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginSetCompanyIcon(uploadRequestInfo, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Collections.Generic.Dictionary<int, System.Uri> RadMapDataService.EndSetCompanyIcon(System.IAsyncResult result) {
            return base.Channel.EndSetCompanyIcon(result);
        }
        
        private System.IAsyncResult OnBeginSetCompanyIcon(object[] inValues, System.AsyncCallback callback, object asyncState) {
            RemoteFileInfo uploadRequestInfo = ((RemoteFileInfo)(inValues[0]));
            return ((RadMapDataService)(this)).BeginSetCompanyIcon(uploadRequestInfo, callback, asyncState);
        }
        
        private object[] OnEndSetCompanyIcon(System.IAsyncResult result) {
            System.Collections.Generic.Dictionary<int, System.Uri> retVal = ((RadMapDataService)(this)).EndSetCompanyIcon(result);
            return new object[] {
                    retVal};
        }
        
        private void OnSetCompanyIconCompleted(object state) {
            if ((this.SetCompanyIconCompleted != null)) {
                System.ServiceModel.ClientBase<RadMapDataService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<RadMapDataService>.InvokeAsyncCompletedEventArgs)(state));
                this.SetCompanyIconCompleted(this, new SetCompanyIconCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void SetCompanyIconAsync(RemoteFileInfo uploadRequestInfo) {
            this.SetCompanyIconAsync(uploadRequestInfo, null);
        }
        
        public void SetCompanyIconAsync(RemoteFileInfo uploadRequestInfo, object userState) {
            if ((this.onBeginSetCompanyIconDelegate == null)) {
                this.onBeginSetCompanyIconDelegate = new System.ServiceModel.ClientBase<RadMapDataService>.BeginOperationDelegate(this.OnBeginSetCompanyIcon);
            }
            if ((this.onEndSetCompanyIconDelegate == null)) {
                this.onEndSetCompanyIconDelegate = new System.ServiceModel.ClientBase<RadMapDataService>.EndOperationDelegate(this.OnEndSetCompanyIcon);
            }
            if ((this.onSetCompanyIconCompletedDelegate == null)) {
                this.onSetCompanyIconCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnSetCompanyIconCompleted);
            }
            base.InvokeAsync(this.onBeginSetCompanyIconDelegate, new object[] {
                        uploadRequestInfo}, this.onEndSetCompanyIconDelegate, this.onSetCompanyIconCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult RadMapDataService.BeginClearCompanyIcon(System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginClearCompanyIcon(callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        void RadMapDataService.EndClearCompanyIcon(System.IAsyncResult result) {
            base.Channel.EndClearCompanyIcon(result);
        }
        
        private System.IAsyncResult OnBeginClearCompanyIcon(object[] inValues, System.AsyncCallback callback, object asyncState) {
            return ((RadMapDataService)(this)).BeginClearCompanyIcon(callback, asyncState);
        }
        
        private object[] OnEndClearCompanyIcon(System.IAsyncResult result) {
            ((RadMapDataService)(this)).EndClearCompanyIcon(result);
            return null;
        }
        
        private void OnClearCompanyIconCompleted(object state) {
            if ((this.ClearCompanyIconCompleted != null)) {
                System.ServiceModel.ClientBase<RadMapDataService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<RadMapDataService>.InvokeAsyncCompletedEventArgs)(state));
                this.ClearCompanyIconCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void ClearCompanyIconAsync() {
            this.ClearCompanyIconAsync(null);
        }
        
        public void ClearCompanyIconAsync(object userState) {
            if ((this.onBeginClearCompanyIconDelegate == null)) {
                this.onBeginClearCompanyIconDelegate = new System.ServiceModel.ClientBase<RadMapDataService>.BeginOperationDelegate(this.OnBeginClearCompanyIcon);
            }
            if ((this.onEndClearCompanyIconDelegate == null)) {
                this.onEndClearCompanyIconDelegate = new System.ServiceModel.ClientBase<RadMapDataService>.EndOperationDelegate(this.OnEndClearCompanyIcon);
            }
            if ((this.onClearCompanyIconCompletedDelegate == null)) {
                this.onClearCompanyIconCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnClearCompanyIconCompleted);
            }
            base.InvokeAsync(this.onBeginClearCompanyIconDelegate, null, this.onEndClearCompanyIconDelegate, this.onClearCompanyIconCompletedDelegate, userState);
        }
        
        private System.IAsyncResult OnBeginOpen(object[] inValues, System.AsyncCallback callback, object asyncState) {
            return ((System.ServiceModel.ICommunicationObject)(this)).BeginOpen(callback, asyncState);
        }
        
        private object[] OnEndOpen(System.IAsyncResult result) {
            ((System.ServiceModel.ICommunicationObject)(this)).EndOpen(result);
            return null;
        }
        
        private void OnOpenCompleted(object state) {
            if ((this.OpenCompleted != null)) {
                System.ServiceModel.ClientBase<RadMapDataService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<RadMapDataService>.InvokeAsyncCompletedEventArgs)(state));
                this.OpenCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void OpenAsync() {
            this.OpenAsync(null);
        }
        
        public void OpenAsync(object userState) {
            if ((this.onBeginOpenDelegate == null)) {
                this.onBeginOpenDelegate = new System.ServiceModel.ClientBase<RadMapDataService>.BeginOperationDelegate(this.OnBeginOpen);
            }
            if ((this.onEndOpenDelegate == null)) {
                this.onEndOpenDelegate = new System.ServiceModel.ClientBase<RadMapDataService>.EndOperationDelegate(this.OnEndOpen);
            }
            if ((this.onOpenCompletedDelegate == null)) {
                this.onOpenCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnOpenCompleted);
            }
            base.InvokeAsync(this.onBeginOpenDelegate, null, this.onEndOpenDelegate, this.onOpenCompletedDelegate, userState);
        }
        
        private System.IAsyncResult OnBeginClose(object[] inValues, System.AsyncCallback callback, object asyncState) {
            return ((System.ServiceModel.ICommunicationObject)(this)).BeginClose(callback, asyncState);
        }
        
        private object[] OnEndClose(System.IAsyncResult result) {
            ((System.ServiceModel.ICommunicationObject)(this)).EndClose(result);
            return null;
        }
        
        private void OnCloseCompleted(object state) {
            if ((this.CloseCompleted != null)) {
                System.ServiceModel.ClientBase<RadMapDataService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<RadMapDataService>.InvokeAsyncCompletedEventArgs)(state));
                this.CloseCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void CloseAsync() {
            this.CloseAsync(null);
        }
        
        public void CloseAsync(object userState) {
            if ((this.onBeginCloseDelegate == null)) {
                this.onBeginCloseDelegate = new System.ServiceModel.ClientBase<RadMapDataService>.BeginOperationDelegate(this.OnBeginClose);
            }
            if ((this.onEndCloseDelegate == null)) {
                this.onEndCloseDelegate = new System.ServiceModel.ClientBase<RadMapDataService>.EndOperationDelegate(this.OnEndClose);
            }
            if ((this.onCloseCompletedDelegate == null)) {
                this.onCloseCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnCloseCompleted);
            }
            base.InvokeAsync(this.onBeginCloseDelegate, null, this.onEndCloseDelegate, this.onCloseCompletedDelegate, userState);
        }
        
        protected override RadMapDataService CreateChannel() {
            return new RadMapDataServiceClientChannel(this);
        }
        
        private class RadMapDataServiceClientChannel : System.ServiceModel.ClientBase<RadMapDataService>.ChannelBase<RadMapDataService>, RadMapDataService {
            public RadMapDataServiceClientChannel(System.ServiceModel.ClientBase<RadMapDataService> client) : 
                    base(client) {
            }
            
            public System.IAsyncResult BeginGetTileUri(int zoomLevel, int tilePositionX, int tilePositionY, System.AsyncCallback callback, object asyncState) { 
                object[] _args = new object[3];
                _args[0] = zoomLevel;
                _args[1] = tilePositionX;
                _args[2] = tilePositionY;
                System.IAsyncResult _result = base.BeginInvoke("GetTileUri", _args, callback, asyncState);
                return _result;
            }
            
            public System.Uri EndGetTileUri(System.IAsyncResult result) {
                object[] _args = new object[0];
                System.Uri _result = ((System.Uri)(base.EndInvoke("GetTileUri", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginUploadFile(RemoteFileInfo request, System.AsyncCallback callback, object asyncState) { 
                object[] _args = new object[1];
                _args[0] = request;
                System.IAsyncResult _result = base.BeginInvoke("UploadFile", _args, callback, asyncState);
                return _result;
            }
            
            public string EndUploadFile(System.IAsyncResult result) {
                object[] _args = new object[0];
                string _result = ((string)(base.EndInvoke("UploadFile", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginConfirmUploadFile(string requestfilename, bool confirmed, System.AsyncCallback callback, object asyncState) { 
                object[] _args = new object[2];
                _args[0] = requestfilename;
                _args[1] = confirmed;
                System.IAsyncResult _result = base.BeginInvoke("ConfirmUploadFile", _args, callback, asyncState);
                return _result;
            }
            
            public void EndConfirmUploadFile(System.IAsyncResult result) {
                object[] _args = new object[0];
                base.EndInvoke("ConfirmUploadFile", _args, result);
            }
            
            public System.IAsyncResult BeginRestoreMaps(System.AsyncCallback callback, object asyncState) { 
                object[] _args = new object[0];
                System.IAsyncResult _result = base.BeginInvoke("RestoreMaps", _args, callback, asyncState);
                return _result;
            }
            
            public void EndRestoreMaps(System.IAsyncResult result) {
                object[] _args = new object[0];
                base.EndInvoke("RestoreMaps", _args, result);
            }
            
            public System.IAsyncResult BeginSetCompanyIcon(RemoteFileInfo uploadRequestInfo, System.AsyncCallback callback, object asyncState) { 
                object[] _args = new object[1];
                _args[0] = uploadRequestInfo;
                System.IAsyncResult _result = base.BeginInvoke("SetCompanyIcon", _args, callback, asyncState);
                return _result;
            }
            
            public System.Collections.Generic.Dictionary<int, System.Uri> EndSetCompanyIcon(System.IAsyncResult result) {
                object[] _args = new object[0];
                System.Collections.Generic.Dictionary<int, System.Uri> _result = ((System.Collections.Generic.Dictionary<int, System.Uri>)(base.EndInvoke("SetCompanyIcon", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginClearCompanyIcon(System.AsyncCallback callback, object asyncState) { 
                object[] _args = new object[0];
                System.IAsyncResult _result = base.BeginInvoke("ClearCompanyIcon", _args, callback, asyncState);
                return _result;
            }
            
            public void EndClearCompanyIcon(System.IAsyncResult result) {
                object[] _args = new object[0];
                base.EndInvoke("ClearCompanyIcon", _args, result);
            }
        }
    }
}
