namespace DashboardClient.DashboardClientService {
    using System.Runtime.Serialization;
    using System;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="DeviceType", Namespace="http://schemas.datacontract.org/2004/07/DashboardServer.Web.DataObjects")]
    public enum DeviceType : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Other = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        PC = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Laptop = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Printer = 3,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        VoIPPhone = 4,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="GraphCategory", Namespace="http://schemas.datacontract.org/2004/07/DashboardServer.Web.DataObjects")]
    public enum GraphCategory : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        PanelSide = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ScannerPortType = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ConnectType = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        None = 3,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="GraphType", Namespace="http://schemas.datacontract.org/2004/07/DashboardServer.Web.DataObjects")]
    public enum GraphType : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Line = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Gauge = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Meter = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Counter = 3,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Pie = 4,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Bar = 5,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="GraphValue", Namespace="http://schemas.datacontract.org/2004/07/DashboardServer.Web.DataObjects")]
    public enum GraphValue : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        AlarmState = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ScannerStatus = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ScannerPortStatus = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        PanelPortStatus = 3,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        WoStatus = 4,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        OutletServerStatus = 5,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        DeviceType = 6,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        SwitchUsage = 7,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        PassivePortStatus = 8,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ServerPortStatus = 9,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="HistoryType", Namespace="http://schemas.datacontract.org/2004/07/DashboardServer.Web")]
    public enum HistoryType : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        None = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Hour = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Day = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Week = 3,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Month = 4,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="MapProvider", Namespace="http://schemas.datacontract.org/2004/07/DashboardServer.Web.DataObjects")]
    public enum MapProvider : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        OnlineOpenStreet = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Local = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        LocalWithOnlineAsBackup = 2,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="OutletServerStatus", Namespace="http://schemas.datacontract.org/2004/07/DashboardServer.Web.DataObjects")]
    public enum OutletServerStatus : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Unused = -1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Undetected = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Detected = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Partial = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        FullChannel = 3,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Unstable = 4,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        PartialOrFull = 5,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="PanelPortStatus", Namespace="http://schemas.datacontract.org/2004/07/DashboardServer.Web.DataObjects")]
    public enum PanelPortStatus : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Used = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Unused = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Missing = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Detected = 3,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Patched = 4,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Mixed = 5,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        WorkOrder = 6,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="PanelSide", Namespace="http://schemas.datacontract.org/2004/07/DashboardServer.Web.DataObjects")]
    public enum PanelSide : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Front = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Back = 1,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="PassivePortStatus", Namespace="http://schemas.datacontract.org/2004/07/DashboardServer.Web.DataObjects")]
    public enum PassivePortStatus : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Used = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Unused = 1,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ScannerPortStatus", Namespace="http://schemas.datacontract.org/2004/07/DashboardServer.Web.DataObjects")]
    public enum ScannerPortStatus : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Unused = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Missing = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Detected = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Patched = 3,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Unscanned = 4,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        WorkOrder = 5,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ScannerPortType", Namespace="http://schemas.datacontract.org/2004/07/DashboardServer.Web.DataObjects")]
    public enum ScannerPortType : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Both = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        PP = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        CC = 2,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ScannerStatus", Namespace="http://schemas.datacontract.org/2004/07/DashboardServer.Web.DataObjects")]
    public enum ScannerStatus : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Online = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Offline = 1,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ServerPortStatus", Namespace="http://schemas.datacontract.org/2004/07/DashboardServer.Web.DataObjects")]
    public enum ServerPortStatus : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Used = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Unused = 1,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="SwitchUsage", Namespace="http://schemas.datacontract.org/2004/07/DashboardServer.Web.DataObjects")]
    public enum SwitchUsage : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Scanned = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Unscanned = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Used = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Unused = 3,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="TemplateType", Namespace="http://schemas.datacontract.org/2004/07/DashboardServer.Web")]
    public enum TemplateType : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Alarm = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        WO = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Device = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Panel = 3,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Outlet = 4,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Scanner = 5,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ScannerPort = 6,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Switch = 7,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        PassivePort = 8,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ServerPort = 9,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ViewMode", Namespace="http://schemas.datacontract.org/2004/07/DashboardServer.Web.DataObjects")]
    public enum ViewMode : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Single = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Double = 1,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="DashboardClientService.DashboardClientService")]
    public interface DashboardClientService {
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/DashboardClientService/KeepAlive", ReplyAction="http://tempuri.org/DashboardClientService/KeepAliveResponse")]
        System.IAsyncResult BeginKeepAlive(System.Collections.ObjectModel.ObservableCollection<MonitorObject> monitoredObjects, System.AsyncCallback callback, object asyncState);
        
        System.Collections.ObjectModel.ObservableCollection<Change> EndKeepAlive(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/DashboardClientService/GetCompany", ReplyAction="http://tempuri.org/DashboardClientService/GetCompanyResponse")]
        System.IAsyncResult BeginGetCompany(System.AsyncCallback callback, object asyncState);
        
        Company EndGetCompany(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/DashboardClientService/GetSite", ReplyAction="http://tempuri.org/DashboardClientService/GetSiteResponse")]
        System.IAsyncResult BeginGetSite(int siteID, System.AsyncCallback callback, object asyncState);
        
        Site EndGetSite(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/DashboardClientService/AddSite", ReplyAction="http://tempuri.org/DashboardClientService/AddSiteResponse")]
        System.IAsyncResult BeginAddSite(Site addSite, System.AsyncCallback callback, object asyncState);
        
        Site EndAddSite(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/DashboardClientService/DeleteSite", ReplyAction="http://tempuri.org/DashboardClientService/DeleteSiteResponse")]
        System.IAsyncResult BeginDeleteSite(int siteID, System.AsyncCallback callback, object asyncState);
        
        void EndDeleteSite(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/DashboardClientService/UpdateSite", ReplyAction="http://tempuri.org/DashboardClientService/UpdateSiteResponse")]
        System.IAsyncResult BeginUpdateSite(Site updatedSite, System.AsyncCallback callback, object asyncState);
        
        void EndUpdateSite(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/DashboardClientService/GetSites", ReplyAction="http://tempuri.org/DashboardClientService/GetSitesResponse")]
        System.IAsyncResult BeginGetSites(System.AsyncCallback callback, object asyncState);
        
        System.Collections.ObjectModel.ObservableCollection<Site> EndGetSites(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/DashboardClientService/SetSiteOrder", ReplyAction="http://tempuri.org/DashboardClientService/SetSiteOrderResponse")]
        System.IAsyncResult BeginSetSiteOrder(Site reorderedSite, System.AsyncCallback callback, object asyncState);
        
        void EndSetSiteOrder(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/DashboardClientService/UpdateServer", ReplyAction="http://tempuri.org/DashboardClientService/UpdateServerResponse")]
        System.IAsyncResult BeginUpdateServer(Server updateServer, System.AsyncCallback callback, object asyncState);
        
        void EndUpdateServer(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/DashboardClientService/SetServerOrder", ReplyAction="http://tempuri.org/DashboardClientService/SetServerOrderResponse")]
        System.IAsyncResult BeginSetServerOrder(Server reorderedServer, System.AsyncCallback callback, object asyncState);
        
        void EndSetServerOrder(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/DashboardClientService/SetServerToSite", ReplyAction="http://tempuri.org/DashboardClientService/SetServerToSiteResponse")]
        System.IAsyncResult BeginSetServerToSite(int serverID, int SiteID, System.AsyncCallback callback, object asyncState);
        
        void EndSetServerToSite(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/DashboardClientService/DeleteServer", ReplyAction="http://tempuri.org/DashboardClientService/DeleteServerResponse")]
        System.IAsyncResult BeginDeleteServer(Server deleteSrv, System.AsyncCallback callback, object asyncState);
        
        void EndDeleteServer(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/DashboardClientService/GetServers", ReplyAction="http://tempuri.org/DashboardClientService/GetServersResponse")]
        System.IAsyncResult BeginGetServers(System.AsyncCallback callback, object asyncState);
        
        System.Collections.ObjectModel.ObservableCollection<Server> EndGetServers(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/DashboardClientService/GetData", ReplyAction="http://tempuri.org/DashboardClientService/GetDataResponse")]
        System.IAsyncResult BeginGetData(int serverID, System.AsyncCallback callback, object asyncState);
        
        System.Collections.ObjectModel.ObservableCollection<CollectionSeries> EndGetData(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/DashboardClientService/GetAlarms", ReplyAction="http://tempuri.org/DashboardClientService/GetAlarmsResponse")]
        System.IAsyncResult BeginGetAlarms(System.AsyncCallback callback, object asyncState);
        
        System.Collections.ObjectModel.ObservableCollection<DashboardAlarm> EndGetAlarms(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/DashboardClientService/GetAlarmsByStatus", ReplyAction="http://tempuri.org/DashboardClientService/GetAlarmsByStatusResponse")]
        System.IAsyncResult BeginGetAlarmsByStatus(AlarmStatus status, System.AsyncCallback callback, object asyncState);
        
        System.Collections.ObjectModel.ObservableCollection<DashboardAlarm> EndGetAlarmsByStatus(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/DashboardClientService/DeleteAlarm", ReplyAction="http://tempuri.org/DashboardClientService/DeleteAlarmResponse")]
        System.IAsyncResult BeginDeleteAlarm(int AlarmID, System.AsyncCallback callback, object asyncState);
        
        void EndDeleteAlarm(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/DashboardClientService/CloseAlarm", ReplyAction="http://tempuri.org/DashboardClientService/CloseAlarmResponse")]
        System.IAsyncResult BeginCloseAlarm(int AlarmID, System.AsyncCallback callback, object asyncState);
        
        void EndCloseAlarm(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/DashboardClientService/GetUserGraphs", ReplyAction="http://tempuri.org/DashboardClientService/GetUserGraphsResponse")]
        System.IAsyncResult BeginGetUserGraphs(int serverId, System.AsyncCallback callback, object asyncState);
        
        System.Collections.ObjectModel.ObservableCollection<UserGraph> EndGetUserGraphs(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/DashboardClientService/SetUserGraphs", ReplyAction="http://tempuri.org/DashboardClientService/SetUserGraphsResponse")]
        System.IAsyncResult BeginSetUserGraphs(UserGraph graph, System.Collections.ObjectModel.ObservableCollection<UserGraphValue> values, System.AsyncCallback callback, object asyncState);
        
        int EndSetUserGraphs(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/DashboardClientService/RemoveUserGraphs", ReplyAction="http://tempuri.org/DashboardClientService/RemoveUserGraphsResponse")]
        System.IAsyncResult BeginRemoveUserGraphs(UserGraph graph, System.AsyncCallback callback, object asyncState);
        
        void EndRemoveUserGraphs(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/DashboardClientService/CheckPassword", ReplyAction="http://tempuri.org/DashboardClientService/CheckPasswordResponse")]
        System.IAsyncResult BeginCheckPassword(int userID, string pass, System.AsyncCallback callback, object asyncState);
        
        bool EndCheckPassword(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/DashboardClientService/ChangePassword", ReplyAction="http://tempuri.org/DashboardClientService/ChangePasswordResponse")]
        System.IAsyncResult BeginChangePassword(int userID, string pass, System.AsyncCallback callback, object asyncState);
        
        void EndChangePassword(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/DashboardClientService/GetAllUsers", ReplyAction="http://tempuri.org/DashboardClientService/GetAllUsersResponse")]
        System.IAsyncResult BeginGetAllUsers(System.AsyncCallback callback, object asyncState);
        
        System.Collections.ObjectModel.ObservableCollection<UserData> EndGetAllUsers(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/DashboardClientService/GetUsersPermissionsGroup", ReplyAction="http://tempuri.org/DashboardClientService/GetUsersPermissionsGroupResponse")]
        System.IAsyncResult BeginGetUsersPermissionsGroup(System.AsyncCallback callback, object asyncState);
        
        System.Collections.ObjectModel.ObservableCollection<PermissionGroup> EndGetUsersPermissionsGroup(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/DashboardClientService/DeleteUser", ReplyAction="http://tempuri.org/DashboardClientService/DeleteUserResponse")]
        System.IAsyncResult BeginDeleteUser(UserData User, System.AsyncCallback callback, object asyncState);
        
        void EndDeleteUser(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/DashboardClientService/AddUser", ReplyAction="http://tempuri.org/DashboardClientService/AddUserResponse")]
        System.IAsyncResult BeginAddUser(UserData addUser, System.AsyncCallback callback, object asyncState);
        
        int EndAddUser(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/DashboardClientService/UpdateUser", ReplyAction="http://tempuri.org/DashboardClientService/UpdateUserResponse")]
        System.IAsyncResult BeginUpdateUser(UserData updateUser, System.AsyncCallback callback, object asyncState);
        
        void EndUpdateUser(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/DashboardClientService/GetUser", ReplyAction="http://tempuri.org/DashboardClientService/GetUserResponse")]
        System.IAsyncResult BeginGetUser(string Username, System.AsyncCallback callback, object asyncState);
        
        UserData EndGetUser(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/DashboardClientService/GetCurrentUser", ReplyAction="http://tempuri.org/DashboardClientService/GetCurrentUserResponse")]
        System.IAsyncResult BeginGetCurrentUser(System.AsyncCallback callback, object asyncState);
        
        UserData EndGetCurrentUser(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/DashboardClientService/AddLicense", ReplyAction="http://tempuri.org/DashboardClientService/AddLicenseResponse")]
        System.IAsyncResult BeginAddLicense(License addLic, System.AsyncCallback callback, object asyncState);
        
        License EndAddLicense(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/DashboardClientService/DeleteLicense", ReplyAction="http://tempuri.org/DashboardClientService/DeleteLicenseResponse")]
        System.IAsyncResult BeginDeleteLicense(License deleteLic, System.AsyncCallback callback, object asyncState);
        
        void EndDeleteLicense(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/DashboardClientService/ReplaceLicense", ReplyAction="http://tempuri.org/DashboardClientService/ReplaceLicenseResponse")]
        System.IAsyncResult BeginReplaceLicense(License repLic, System.AsyncCallback callback, object asyncState);
        
        License EndReplaceLicense(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/DashboardClientService/GetAllLicenses", ReplyAction="http://tempuri.org/DashboardClientService/GetAllLicensesResponse")]
        System.IAsyncResult BeginGetAllLicenses(System.AsyncCallback callback, object asyncState);
        
        System.Collections.ObjectModel.ObservableCollection<License> EndGetAllLicenses(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/DashboardClientService/GetGraphDataTypes", ReplyAction="http://tempuri.org/DashboardClientService/GetGraphDataTypesResponse")]
        System.IAsyncResult BeginGetGraphDataTypes(System.AsyncCallback callback, object asyncState);
        
        System.Collections.ObjectModel.ObservableCollection<GraphDataType> EndGetGraphDataTypes(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/DashboardClientService/GetDashConfiguration", ReplyAction="http://tempuri.org/DashboardClientService/GetDashConfigurationResponse")]
        System.IAsyncResult BeginGetDashConfiguration(System.AsyncCallback callback, object asyncState);
        
        DashboardConfiguration EndGetDashConfiguration(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/DashboardClientService/GetDefualtLanguage", ReplyAction="http://tempuri.org/DashboardClientService/GetDefualtLanguageResponse")]
        System.IAsyncResult BeginGetDefualtLanguage(System.AsyncCallback callback, object asyncState);
        
        string EndGetDefualtLanguage(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/DashboardClientService/SetDashConfiguration", ReplyAction="http://tempuri.org/DashboardClientService/SetDashConfigurationResponse")]
        System.IAsyncResult BeginSetDashConfiguration(DashboardConfiguration config, System.AsyncCallback callback, object asyncState);
        
        void EndSetDashConfiguration(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/DashboardClientService/EnumStub", ReplyAction="http://tempuri.org/DashboardClientService/EnumStubResponse")]
        System.IAsyncResult BeginEnumStub(OutletServerStatus enum1, AlarmState enum2, WoStatus enum3, PanelSide enum4, ScannerPortType enum5, PanelPortStatus enum6, ScannerStatus enum7, SwitchUsage enum8, ConnectType enum9, ScannerPortStatus enum10, GraphType enum11, DeviceType enum12, PassivePortStatus enum13, ServerPortStatus enum14, System.AsyncCallback callback, object asyncState);
        
        void EndEnumStub(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/DashboardClientService/GetAllTemplates", ReplyAction="http://tempuri.org/DashboardClientService/GetAllTemplatesResponse")]
        System.IAsyncResult BeginGetAllTemplates(System.AsyncCallback callback, object asyncState);
        
        System.Collections.ObjectModel.ObservableCollection<Template> EndGetAllTemplates(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/DashboardClientService/DeleteTemplate", ReplyAction="http://tempuri.org/DashboardClientService/DeleteTemplateResponse")]
        System.IAsyncResult BeginDeleteTemplate(Template toDelete, System.AsyncCallback callback, object asyncState);
        
        void EndDeleteTemplate(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/DashboardClientService/AddTemplate", ReplyAction="http://tempuri.org/DashboardClientService/AddTemplateResponse")]
        System.IAsyncResult BeginAddTemplate(Template toAdd, System.AsyncCallback callback, object asyncState);
        
        Template EndAddTemplate(System.IAsyncResult result);
    }
}
