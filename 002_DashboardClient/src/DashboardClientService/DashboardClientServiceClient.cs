namespace DashboardClient.DashboardClientService {
    
    
    #pragma warning disable 1591
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public partial class DashboardClientServiceClient : System.ServiceModel.ClientBase<DashboardClientService>, DashboardClientService {
        private System.ServiceModel.ClientBase<DashboardClientService>.BeginOperationDelegate onBeginKeepAliveDelegate;
        
        private System.ServiceModel.ClientBase<DashboardClientService>.EndOperationDelegate onEndKeepAliveDelegate;
        
        private System.Threading.SendOrPostCallback onKeepAliveCompletedDelegate;
        
        private System.ServiceModel.ClientBase<DashboardClientService>.BeginOperationDelegate onBeginGetCompanyDelegate;
        
        private System.ServiceModel.ClientBase<DashboardClientService>.EndOperationDelegate onEndGetCompanyDelegate;
        
        private System.Threading.SendOrPostCallback onGetCompanyCompletedDelegate;
        
        private System.ServiceModel.ClientBase<DashboardClientService>.BeginOperationDelegate onBeginGetSiteDelegate;
        
        private System.ServiceModel.ClientBase<DashboardClientService>.EndOperationDelegate onEndGetSiteDelegate;
        
        private System.Threading.SendOrPostCallback onGetSiteCompletedDelegate;
        
        private System.ServiceModel.ClientBase<DashboardClientService>.BeginOperationDelegate onBeginAddSiteDelegate;
        
        private System.ServiceModel.ClientBase<DashboardClientService>.EndOperationDelegate onEndAddSiteDelegate;
        
        private System.Threading.SendOrPostCallback onAddSiteCompletedDelegate;
        
        private System.ServiceModel.ClientBase<DashboardClientService>.BeginOperationDelegate onBeginDeleteSiteDelegate;
        
        private System.ServiceModel.ClientBase<DashboardClientService>.EndOperationDelegate onEndDeleteSiteDelegate;
        
        private System.Threading.SendOrPostCallback onDeleteSiteCompletedDelegate;
        
        private System.ServiceModel.ClientBase<DashboardClientService>.BeginOperationDelegate onBeginUpdateSiteDelegate;
        
        private System.ServiceModel.ClientBase<DashboardClientService>.EndOperationDelegate onEndUpdateSiteDelegate;
        
        private System.Threading.SendOrPostCallback onUpdateSiteCompletedDelegate;
        
        private System.ServiceModel.ClientBase<DashboardClientService>.BeginOperationDelegate onBeginGetSitesDelegate;
        
        private System.ServiceModel.ClientBase<DashboardClientService>.EndOperationDelegate onEndGetSitesDelegate;
        
        private System.Threading.SendOrPostCallback onGetSitesCompletedDelegate;
        
        private System.ServiceModel.ClientBase<DashboardClientService>.BeginOperationDelegate onBeginSetSiteOrderDelegate;
        
        private System.ServiceModel.ClientBase<DashboardClientService>.EndOperationDelegate onEndSetSiteOrderDelegate;
        
        private System.Threading.SendOrPostCallback onSetSiteOrderCompletedDelegate;
        
        private System.ServiceModel.ClientBase<DashboardClientService>.BeginOperationDelegate onBeginUpdateServerDelegate;
        
        private System.ServiceModel.ClientBase<DashboardClientService>.EndOperationDelegate onEndUpdateServerDelegate;
        
        private System.Threading.SendOrPostCallback onUpdateServerCompletedDelegate;
        
        private System.ServiceModel.ClientBase<DashboardClientService>.BeginOperationDelegate onBeginSetServerOrderDelegate;
        
        private System.ServiceModel.ClientBase<DashboardClientService>.EndOperationDelegate onEndSetServerOrderDelegate;
        
        private System.Threading.SendOrPostCallback onSetServerOrderCompletedDelegate;
        
        private System.ServiceModel.ClientBase<DashboardClientService>.BeginOperationDelegate onBeginSetServerToSiteDelegate;
        
        private System.ServiceModel.ClientBase<DashboardClientService>.EndOperationDelegate onEndSetServerToSiteDelegate;
        
        private System.Threading.SendOrPostCallback onSetServerToSiteCompletedDelegate;
        
        private System.ServiceModel.ClientBase<DashboardClientService>.BeginOperationDelegate onBeginDeleteServerDelegate;
        
        private System.ServiceModel.ClientBase<DashboardClientService>.EndOperationDelegate onEndDeleteServerDelegate;
        
        private System.Threading.SendOrPostCallback onDeleteServerCompletedDelegate;
        
        private System.ServiceModel.ClientBase<DashboardClientService>.BeginOperationDelegate onBeginGetServersDelegate;
        
        private System.ServiceModel.ClientBase<DashboardClientService>.EndOperationDelegate onEndGetServersDelegate;
        
        private System.Threading.SendOrPostCallback onGetServersCompletedDelegate;
        
        private System.ServiceModel.ClientBase<DashboardClientService>.BeginOperationDelegate onBeginGetDataDelegate;
        
        private System.ServiceModel.ClientBase<DashboardClientService>.EndOperationDelegate onEndGetDataDelegate;
        
        private System.Threading.SendOrPostCallback onGetDataCompletedDelegate;
        
        private System.ServiceModel.ClientBase<DashboardClientService>.BeginOperationDelegate onBeginGetAlarmsDelegate;
        
        private System.ServiceModel.ClientBase<DashboardClientService>.EndOperationDelegate onEndGetAlarmsDelegate;
        
        private System.Threading.SendOrPostCallback onGetAlarmsCompletedDelegate;
        
        private System.ServiceModel.ClientBase<DashboardClientService>.BeginOperationDelegate onBeginGetAlarmsByStatusDelegate;
        
        private System.ServiceModel.ClientBase<DashboardClientService>.EndOperationDelegate onEndGetAlarmsByStatusDelegate;
        
        private System.Threading.SendOrPostCallback onGetAlarmsByStatusCompletedDelegate;
        
        private System.ServiceModel.ClientBase<DashboardClientService>.BeginOperationDelegate onBeginDeleteAlarmDelegate;
        
        private System.ServiceModel.ClientBase<DashboardClientService>.EndOperationDelegate onEndDeleteAlarmDelegate;
        
        private System.Threading.SendOrPostCallback onDeleteAlarmCompletedDelegate;
        
        private System.ServiceModel.ClientBase<DashboardClientService>.BeginOperationDelegate onBeginCloseAlarmDelegate;
        
        private System.ServiceModel.ClientBase<DashboardClientService>.EndOperationDelegate onEndCloseAlarmDelegate;
        
        private System.Threading.SendOrPostCallback onCloseAlarmCompletedDelegate;
        
        private System.ServiceModel.ClientBase<DashboardClientService>.BeginOperationDelegate onBeginGetUserGraphsDelegate;
        
        private System.ServiceModel.ClientBase<DashboardClientService>.EndOperationDelegate onEndGetUserGraphsDelegate;
        
        private System.Threading.SendOrPostCallback onGetUserGraphsCompletedDelegate;
        
        private System.ServiceModel.ClientBase<DashboardClientService>.BeginOperationDelegate onBeginSetUserGraphsDelegate;
        
        private System.ServiceModel.ClientBase<DashboardClientService>.EndOperationDelegate onEndSetUserGraphsDelegate;
        
        private System.Threading.SendOrPostCallback onSetUserGraphsCompletedDelegate;
        
        private System.ServiceModel.ClientBase<DashboardClientService>.BeginOperationDelegate onBeginRemoveUserGraphsDelegate;
        
        private System.ServiceModel.ClientBase<DashboardClientService>.EndOperationDelegate onEndRemoveUserGraphsDelegate;
        
        private System.Threading.SendOrPostCallback onRemoveUserGraphsCompletedDelegate;
        
        private System.ServiceModel.ClientBase<DashboardClientService>.BeginOperationDelegate onBeginCheckPasswordDelegate;
        
        private System.ServiceModel.ClientBase<DashboardClientService>.EndOperationDelegate onEndCheckPasswordDelegate;
        
        private System.Threading.SendOrPostCallback onCheckPasswordCompletedDelegate;
        
        private System.ServiceModel.ClientBase<DashboardClientService>.BeginOperationDelegate onBeginChangePasswordDelegate;
        
        private System.ServiceModel.ClientBase<DashboardClientService>.EndOperationDelegate onEndChangePasswordDelegate;
        
        private System.Threading.SendOrPostCallback onChangePasswordCompletedDelegate;
        
        private System.ServiceModel.ClientBase<DashboardClientService>.BeginOperationDelegate onBeginGetAllUsersDelegate;
        
        private System.ServiceModel.ClientBase<DashboardClientService>.EndOperationDelegate onEndGetAllUsersDelegate;
        
        private System.Threading.SendOrPostCallback onGetAllUsersCompletedDelegate;
        
        private System.ServiceModel.ClientBase<DashboardClientService>.BeginOperationDelegate onBeginGetUsersPermissionsGroupDelegate;
        
        private System.ServiceModel.ClientBase<DashboardClientService>.EndOperationDelegate onEndGetUsersPermissionsGroupDelegate;
        
        private System.Threading.SendOrPostCallback onGetUsersPermissionsGroupCompletedDelegate;
        
        private System.ServiceModel.ClientBase<DashboardClientService>.BeginOperationDelegate onBeginDeleteUserDelegate;
        
        private System.ServiceModel.ClientBase<DashboardClientService>.EndOperationDelegate onEndDeleteUserDelegate;
        
        private System.Threading.SendOrPostCallback onDeleteUserCompletedDelegate;
        
        private System.ServiceModel.ClientBase<DashboardClientService>.BeginOperationDelegate onBeginAddUserDelegate;
        
        private System.ServiceModel.ClientBase<DashboardClientService>.EndOperationDelegate onEndAddUserDelegate;
        
        private System.Threading.SendOrPostCallback onAddUserCompletedDelegate;
        
        private System.ServiceModel.ClientBase<DashboardClientService>.BeginOperationDelegate onBeginUpdateUserDelegate;
        
        private System.ServiceModel.ClientBase<DashboardClientService>.EndOperationDelegate onEndUpdateUserDelegate;
        
        private System.Threading.SendOrPostCallback onUpdateUserCompletedDelegate;
        
        private System.ServiceModel.ClientBase<DashboardClientService>.BeginOperationDelegate onBeginGetUserDelegate;
        
        private System.ServiceModel.ClientBase<DashboardClientService>.EndOperationDelegate onEndGetUserDelegate;
        
        private System.Threading.SendOrPostCallback onGetUserCompletedDelegate;
        
        private System.ServiceModel.ClientBase<DashboardClientService>.BeginOperationDelegate onBeginGetCurrentUserDelegate;
        
        private System.ServiceModel.ClientBase<DashboardClientService>.EndOperationDelegate onEndGetCurrentUserDelegate;
        
        private System.Threading.SendOrPostCallback onGetCurrentUserCompletedDelegate;
        
        private System.ServiceModel.ClientBase<DashboardClientService>.BeginOperationDelegate onBeginAddLicenseDelegate;
        
        private System.ServiceModel.ClientBase<DashboardClientService>.EndOperationDelegate onEndAddLicenseDelegate;
        
        private System.Threading.SendOrPostCallback onAddLicenseCompletedDelegate;
        
        private System.ServiceModel.ClientBase<DashboardClientService>.BeginOperationDelegate onBeginDeleteLicenseDelegate;
        
        private System.ServiceModel.ClientBase<DashboardClientService>.EndOperationDelegate onEndDeleteLicenseDelegate;
        
        private System.Threading.SendOrPostCallback onDeleteLicenseCompletedDelegate;
        
        private System.ServiceModel.ClientBase<DashboardClientService>.BeginOperationDelegate onBeginReplaceLicenseDelegate;
        
        private System.ServiceModel.ClientBase<DashboardClientService>.EndOperationDelegate onEndReplaceLicenseDelegate;
        
        private System.Threading.SendOrPostCallback onReplaceLicenseCompletedDelegate;
        
        private System.ServiceModel.ClientBase<DashboardClientService>.BeginOperationDelegate onBeginGetAllLicensesDelegate;
        
        private System.ServiceModel.ClientBase<DashboardClientService>.EndOperationDelegate onEndGetAllLicensesDelegate;
        
        private System.Threading.SendOrPostCallback onGetAllLicensesCompletedDelegate;
        
        private System.ServiceModel.ClientBase<DashboardClientService>.BeginOperationDelegate onBeginGetGraphDataTypesDelegate;
        
        private System.ServiceModel.ClientBase<DashboardClientService>.EndOperationDelegate onEndGetGraphDataTypesDelegate;
        
        private System.Threading.SendOrPostCallback onGetGraphDataTypesCompletedDelegate;
        
        private System.ServiceModel.ClientBase<DashboardClientService>.BeginOperationDelegate onBeginGetDashConfigurationDelegate;
        
        private System.ServiceModel.ClientBase<DashboardClientService>.EndOperationDelegate onEndGetDashConfigurationDelegate;
        
        private System.Threading.SendOrPostCallback onGetDashConfigurationCompletedDelegate;
        
        private System.ServiceModel.ClientBase<DashboardClientService>.BeginOperationDelegate onBeginGetDefualtLanguageDelegate;
        
        private System.ServiceModel.ClientBase<DashboardClientService>.EndOperationDelegate onEndGetDefualtLanguageDelegate;
        
        private System.Threading.SendOrPostCallback onGetDefualtLanguageCompletedDelegate;
        
        private System.ServiceModel.ClientBase<DashboardClientService>.BeginOperationDelegate onBeginSetDashConfigurationDelegate;
        
        private System.ServiceModel.ClientBase<DashboardClientService>.EndOperationDelegate onEndSetDashConfigurationDelegate;
        
        private System.Threading.SendOrPostCallback onSetDashConfigurationCompletedDelegate;
        
        private System.ServiceModel.ClientBase<DashboardClientService>.BeginOperationDelegate onBeginEnumStubDelegate;
        
        private System.ServiceModel.ClientBase<DashboardClientService>.EndOperationDelegate onEndEnumStubDelegate;
        
        private System.Threading.SendOrPostCallback onEnumStubCompletedDelegate;
        
        private System.ServiceModel.ClientBase<DashboardClientService>.BeginOperationDelegate onBeginGetAllTemplatesDelegate;
        
        private System.ServiceModel.ClientBase<DashboardClientService>.EndOperationDelegate onEndGetAllTemplatesDelegate;
        
        private System.Threading.SendOrPostCallback onGetAllTemplatesCompletedDelegate;
        
        private System.ServiceModel.ClientBase<DashboardClientService>.BeginOperationDelegate onBeginDeleteTemplateDelegate;
        
        private System.ServiceModel.ClientBase<DashboardClientService>.EndOperationDelegate onEndDeleteTemplateDelegate;
        
        private System.Threading.SendOrPostCallback onDeleteTemplateCompletedDelegate;
        
        private System.ServiceModel.ClientBase<DashboardClientService>.BeginOperationDelegate onBeginAddTemplateDelegate;
        
        private System.ServiceModel.ClientBase<DashboardClientService>.EndOperationDelegate onEndAddTemplateDelegate;
        
        private System.Threading.SendOrPostCallback onAddTemplateCompletedDelegate;
        
        private System.ServiceModel.ClientBase<DashboardClientService>.BeginOperationDelegate onBeginOpenDelegate;
        
        private System.ServiceModel.ClientBase<DashboardClientService>.EndOperationDelegate onEndOpenDelegate;
        
        private System.Threading.SendOrPostCallback onOpenCompletedDelegate;
        
        private System.ServiceModel.ClientBase<DashboardClientService>.BeginOperationDelegate onBeginCloseDelegate;
        
        private System.ServiceModel.ClientBase<DashboardClientService>.EndOperationDelegate onEndCloseDelegate;
        
        private System.Threading.SendOrPostCallback onCloseCompletedDelegate;
        
        public DashboardClientServiceClient() {
        }
        
        public DashboardClientServiceClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public DashboardClientServiceClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public DashboardClientServiceClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public DashboardClientServiceClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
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
        
        public event System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> UpdateSiteCompleted;
        
        public event System.EventHandler<GetSitesCompletedEventArgs> GetSitesCompleted;
        
        public event System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> SetSiteOrderCompleted;
        
        /// <summary>
        /// Operations that return nothing complete with plain AsyncCompletedEventArgs, so check
        /// e.Error and e.Cancelled before treating the request as done. Each event is shared by
        /// every call of that operation on this client, so a handler also sees completions started
        /// by other screens. Subscribing twice runs the handler twice.
        /// </summary>
        public event System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> UpdateServerCompleted;
        
        public event System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> SetServerOrderCompleted;
        
        public event System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> SetServerToSiteCompleted;
        
        public event System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> DeleteServerCompleted;
        
        /// <summary>
        /// Operations that return data complete with a typed args class. Read its result only when
        /// e.Error is null.
        /// </summary>
        public event System.EventHandler<GetServersCompletedEventArgs> GetServersCompleted;
        
        public event System.EventHandler<GetDataCompletedEventArgs> GetDataCompleted;
        
        public event System.EventHandler<GetAlarmsCompletedEventArgs> GetAlarmsCompleted;
        
        public event System.EventHandler<GetAlarmsByStatusCompletedEventArgs> GetAlarmsByStatusCompleted;
        
        public event System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> DeleteAlarmCompleted;
        
        public event System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> CloseAlarmCompleted;
        
        public event System.EventHandler<GetUserGraphsCompletedEventArgs> GetUserGraphsCompleted;
        
        public event System.EventHandler<SetUserGraphsCompletedEventArgs> SetUserGraphsCompleted;
        
        public event System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> RemoveUserGraphsCompleted;
        
        /// <summary>
        /// A failed call surfaces in e.Error, not as a failed password check.
        /// </summary>
        public event System.EventHandler<CheckPasswordCompletedEventArgs> CheckPasswordCompleted;
        
        public event System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> ChangePasswordCompleted;
        
        public event System.EventHandler<GetAllUsersCompletedEventArgs> GetAllUsersCompleted;
        
        public event System.EventHandler<GetUsersPermissionsGroupCompletedEventArgs> GetUsersPermissionsGroupCompleted;
        
        public event System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> DeleteUserCompleted;
        
        public event System.EventHandler<AddUserCompletedEventArgs> AddUserCompleted;
        
        public event System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> UpdateUserCompleted;
        
        public event System.EventHandler<GetUserCompletedEventArgs> GetUserCompleted;
        
        public event System.EventHandler<GetCurrentUserCompletedEventArgs> GetCurrentUserCompleted;
        
        public event System.EventHandler<AddLicenseCompletedEventArgs> AddLicenseCompleted;
        
        
        #pragma warning restore 1591
    }
}
