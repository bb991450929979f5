namespace DashboardClient.DashboardClientService {
    using System;


    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    public partial class DashboardClientServiceClient : System.ServiceModel.ClientBase<DashboardClientService>, DashboardClientService {
        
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
    }
}
