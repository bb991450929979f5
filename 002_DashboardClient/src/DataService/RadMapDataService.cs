namespace DashboardClient.DataService {
    using System.Runtime.Serialization;
    
    // The contract of RadMapDataService.svc, as the back end answers it (namespace http://tempuri.org/).
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="DataService.RadMapDataService")]
    public interface RadMapDataService {
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/RadMapDataService/GetTileUri", ReplyAction="http://tempuri.org/RadMapDataService/GetTileUriResponse")]
        System.IAsyncResult BeginGetTileUri(int zoomLevel, int tilePositionX, int tilePositionY, System.AsyncCallback callback, object asyncState);
        
        System.Uri EndGetTileUri(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/RadMapDataService/UploadFile", ReplyAction="http://tempuri.org/RadMapDataService/UploadFileResponse")]
        System.IAsyncResult BeginUploadFile(RemoteFileInfo request, System.AsyncCallback callback, object asyncState);
        
        string EndUploadFile(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/RadMapDataService/ConfirmUploadFile", ReplyAction="http://tempuri.org/RadMapDataService/ConfirmUploadFileResponse")]
        System.IAsyncResult BeginConfirmUploadFile(string requestfilename, bool confirmed, System.AsyncCallback callback, object asyncState);
        
        void EndConfirmUploadFile(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/RadMapDataService/RestoreMaps", ReplyAction="http://tempuri.org/RadMapDataService/RestoreMapsResponse")]
        System.IAsyncResult BeginRestoreMaps(System.AsyncCallback callback, object asyncState);
        
        void EndRestoreMaps(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/RadMapDataService/SetCompanyIcon", ReplyAction="http://tempuri.org/RadMapDataService/SetCompanyIconResponse")]
        System.IAsyncResult BeginSetCompanyIcon(RemoteFileInfo uploadRequestInfo, System.AsyncCallback callback, object asyncState);
        
        System.Collections.Generic.Dictionary<int, System.Uri> EndSetCompanyIcon(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/RadMapDataService/ClearCompanyIcon", ReplyAction="http://tempuri.org/RadMapDataService/ClearCompanyIconResponse")]
        System.IAsyncResult BeginClearCompanyIcon(System.AsyncCallback callback, object asyncState);
        
        void EndClearCompanyIcon(System.IAsyncResult result);
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [DataContract(Name="RemoteFileInfo", Namespace="http://schemas.datacontract.org/2004/07/DashboardServer.Web.DataObjects")]
    public class RemoteFileInfo {
        
        [DataMember()]
        public byte[] BinaryBuffer { get; set; }
        
        [DataMember()]
        public string FileName { get; set; }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class GetTileUriCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        public GetTileUriCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public System.Uri Result {
            get {
                base.RaiseExceptionIfNecessary();
                return ((System.Uri)(this.results[0]));
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class UploadFileCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        public UploadFileCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public string Result {
            get {
                base.RaiseExceptionIfNecessary();
                return ((string)(this.results[0]));
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class SetCompanyIconCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        public SetCompanyIconCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public System.Collections.Generic.Dictionary<int, System.Uri> Result {
            get {
                base.RaiseExceptionIfNecessary();
                return ((System.Collections.Generic.Dictionary<int, System.Uri>)(this.results[0]));
            }
        }
    }
}
