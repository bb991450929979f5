namespace DashboardClient.DashboardClientService {
    using System.Linq;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="Server", Namespace="http://schemas.datacontract.org/2004/07/DashboardServer.Web.DataObjects")]
    public class Server : DashboardClient.DashboardClientService.SupportChanges, DashboardClient.DashboardClientService.IGraphsContainer, DashboardClient.DashboardClientService.ISupportChildrenChanges {
        
        private string AddressField;
        
        private string CityField;
        
        private System.DateTime ConfigTimestampField;
        
        private string CountryField;

        private System.Collections.ObjectModel.ObservableCollection<UserGraph> GraphsField;
        
        private System.DateTime LastCommumicationField;
        
        private System.DateTime LastDBBackupField;
        
        private System.DateTime LastGlobalDiscoveryScanField;
        
        private int LicenseIDField;
        
        private int NumOfBuildingsField;
        
        private int NumOfFloorsField;
        
        private int NumOfRoomsField;
        
        private bool OnlineField;
        
        private int OrderField;
        
        private string ServerNameField;
        
        private string ServerURLField;
        
        private int SiteIDField;
        
        private bool ToggleField;
        
        private string WanURLField;
        
        private bool _isSelected;
        
        private bool _isFocused;
        
        private bool _isExpanded;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Address {
            get {
                return this.AddressField;
            }
            set {
                if ((object.ReferenceEquals(this.AddressField, value) != true)) {
                    this.AddressField = value;
                    this.RaisePropertyChanged("Address");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string City {
            get {
                return this.CityField;
            }
            set {
                if ((object.ReferenceEquals(this.CityField, value) != true)) {
                    this.CityField = value;
                    this.RaisePropertyChanged("City");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime ConfigTimestamp {
            get {
                return this.ConfigTimestampField;
            }
            set {
                if ((this.ConfigTimestampField.Equals(value) != true)) {
                    this.ConfigTimestampField = value;
                    this.RaisePropertyChanged("ConfigTimestamp");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Country {
            get {
                return this.CountryField;
            }
            set {
                if ((object.ReferenceEquals(this.CountryField, value) != true)) {
                    this.CountryField = value;
                    this.RaisePropertyChanged("Country");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.ObjectModel.ObservableCollection<UserGraph> Graphs {
            get {
                return this.GraphsField;
            }
            set {
                if ((object.ReferenceEquals(this.GraphsField, value) != true)) {
                    this.GraphsField = value;
                    this.RaisePropertyChanged("Graphs");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime LastCommumication {
            get {
                return this.LastCommumicationField;
            }
            set {
                if ((this.LastCommumicationField.Equals(value) != true)) {
                    this.LastCommumicationField = value;
                    this.RaisePropertyChanged("LastCommumication");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime LastDBBackup {
            get {
                return this.LastDBBackupField;
            }
            set {
                if ((this.LastDBBackupField.Equals(value) != true)) {
                    this.LastDBBackupField = value;
                    this.RaisePropertyChanged("LastDBBackup");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime LastGlobalDiscoveryScan {
            get {
                return this.LastGlobalDiscoveryScanField;
            }
            set {
                if ((this.LastGlobalDiscoveryScanField.Equals(value) != true)) {
                    this.LastGlobalDiscoveryScanField = value;
                    this.RaisePropertyChanged("LastGlobalDiscoveryScan");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int LicenseID {
            get {
                return this.LicenseIDField;
            }
            set {
                if ((this.LicenseIDField.Equals(value) != true)) {
                    this.LicenseIDField = value;
                    this.RaisePropertyChanged("LicenseID");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int NumOfBuildings {
            get {
                return this.NumOfBuildingsField;
            }
            set {
                if ((this.NumOfBuildingsField.Equals(value) != true)) {
                    this.NumOfBuildingsField = value;
                    this.RaisePropertyChanged("NumOfBuildings");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int NumOfFloors {
            get {
                return this.NumOfFloorsField;
            }
            set {
                if ((this.NumOfFloorsField.Equals(value) != true)) {
                    this.NumOfFloorsField = value;
                    this.RaisePropertyChanged("NumOfFloors");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int NumOfRooms {
            get {
                return this.NumOfRoomsField;
            }
            set {
                if ((this.NumOfRoomsField.Equals(value) != true)) {
                    this.NumOfRoomsField = value;
                    this.RaisePropertyChanged("NumOfRooms");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool Online {
            get {
                return this.OnlineField;
            }
            set {
                if ((this.OnlineField.Equals(value) != true)) {
                    this.OnlineField = value;
                    this.RaisePropertyChanged("Online");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int Order {
            get {
                return this.OrderField;
            }
            set {
                if ((this.OrderField.Equals(value) != true)) {
                    this.OrderField = value;
                    this.RaisePropertyChanged("Order");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ServerName {
            get {
                return this.ServerNameField;
            }
            set {
                if ((object.ReferenceEquals(this.ServerNameField, value) != true)) {
                    this.ServerNameField = value;
                    this.RaisePropertyChanged("ServerName");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ServerURL {
            get {
                return this.ServerURLField;
            }
            set {
                if ((object.ReferenceEquals(this.ServerURLField, value) != true)) {
                    this.ServerURLField = value;
                    this.RaisePropertyChanged("ServerURL");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int SiteID {
            get {
                return this.SiteIDField;
            }
            set {
                if ((this.SiteIDField.Equals(value) != true)) {
                    this.SiteIDField = value;
                    this.RaisePropertyChanged("SiteID");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool Toggle {
            get {
                return this.ToggleField;
            }
            set {
                if ((this.ToggleField.Equals(value) != true)) {
                    this.ToggleField = value;
                    this.RaisePropertyChanged("Toggle");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string WanURL {
            get {
                return this.WanURLField;
            }
            set {
                if ((object.ReferenceEquals(this.WanURLField, value) != true)) {
                    this.WanURLField = value;
                    this.RaisePropertyChanged("WanURL");
                }
            }
        }
        
        public string Name {
            get {
                return this.ServerName;
            }
        }
        
        public bool IsSelected {
            get {
                return this._isSelected;
            }
            set {
                this._isSelected = value;
                this.RaisePropertyChanged("IsSelected");
            }
        }
        
        public bool IsExpanded {
            get {
                return this._isExpanded;
            }
            set {
                this._isExpanded = value;
                this.RaisePropertyChanged("IsExpanded");
            }
        }
        
        public bool IsFocused {
            get {
                return this._isFocused;
            }
            set {
                this._isFocused = value;
                this.RaisePropertyChanged("IsFocused");
            }
        }
        
        public System.Collections.ObjectModel.ObservableCollection<UserGraph> UserGraphs {
            get {
                return this.Graphs;
            }
            set {
                this.Graphs = value;
                this.RaisePropertyChanged("UserGraphs");
            }
        }
        
        internal void Update(System.Action<object> action, object context) {
            DashboardClient.UserObjects.ServerController.Instance.UpdateItem(this, action, context);
        }
        
        internal void Expand() {
            DashboardClient.UserObjects.CompanyController.Instance.Company[0].IsExpanded = true;
            var site = DashboardClient.UserObjects.SiteController.Instance.SitesCollection.FirstOrDefault((s) => s.Id == this.SiteID);
            site.IsExpanded = true;
            this.IsExpanded = true;
        }
        
        public override void CopyObject(SupportChanges objToCopy) {
            var serverToUpdate = objToCopy as Server;
            base.CopyObject(objToCopy);
            this.ServerName = serverToUpdate.ServerName;
            this.Order = serverToUpdate.Order;
            this.ServerURL = serverToUpdate.ServerURL;
            this.LastDBBackup = serverToUpdate.LastDBBackup;
            this.LastCommumication = serverToUpdate.LastCommumication;
            this.LastGlobalDiscoveryScan = serverToUpdate.LastGlobalDiscoveryScan;
            this.LicenseID = serverToUpdate.LicenseID;
            this.Toggle = serverToUpdate.Toggle;
            this.NumOfBuildings = serverToUpdate.NumOfBuildings;
            this.NumOfFloors = serverToUpdate.NumOfFloors;
            this.NumOfRooms = serverToUpdate.NumOfRooms;
            this.Address = serverToUpdate.Address;
            this.Country = serverToUpdate.Country;
            this.City = serverToUpdate.City;
            this.Online = serverToUpdate.Online;
            DashboardClient.UserObjects.ServerController.Instance.RaiseUpdatedEvent(serverToUpdate, false);
        }
        
        public override void MoveObject(SupportChanges objToCopy) {
            var serverToUpdate = objToCopy as Server;
            base.MoveObject(objToCopy);
            int oldSiteId = this.SiteID;
            this.SiteID = serverToUpdate.SiteID;
            if (oldSiteId != this.SiteID) {
                var site = DashboardClient.UserObjects.SiteController.Instance.SitesCollection.FirstOrDefault((s) => s.Id == oldSiteId);
                if (site != null)
                    site.RemoveChild(this.Id, "Server");
                var newSite = DashboardClient.UserObjects.SiteController.Instance.SitesCollection.FirstOrDefault((s) => s.Id == this.SiteID);
                if (newSite != null)
                    newSite.AddChild(this);
                DashboardClient.UserObjects.ServerController.Instance.RaiseMovedEvent(this, oldSiteId);
            }
        }
        
        public override bool Equals(object obj) {
            if (obj == null)
                return false;

            Server ServerObj = obj as Server;
            if (ServerObj == null)
                return false;
            else
                return Id == ServerObj.Id;
        }

        public bool Equals(Server s) {
            if ((object)s == null)
                return false;

            return Id == s.Id;
        }

        public override int GetHashCode() {
            return Id;
        }

        public void SaveGraphs() {
            foreach (var graph in UserGraphs) {
                if (graph.IsChanged) {
                    graph.Update(null);
                }
            }
        }
        
        public void RestoreGraphs(System.Action<UserGraph> graphAction) {
            foreach (var graph in UserGraphs) {
                graph.Restore();
                if (graphAction != null)
                    graphAction(graph);
            }
        }

        public void AddChild(SupportChanges child) {
            var g = UserGraphs.FirstOrDefault((s) => s.Id == (child as UserGraph).Id && s.Name == (child as UserGraph).Name);
            if (g == null) {
                UserGraphs.Add(child as UserGraph);
                (child as UserGraph).RestoreCopy = new PropertyUserGraph(child as UserGraph);
                child.StartMonitoring();
            }
        }
        
        public void RemoveChild(int childId, string childType) {
            var graph = UserGraphs.FirstOrDefault((g) => g.Id == childId);
            if (graph != null) {
                DashboardClient.UserObjects.ChangesController.Instance.RemoveMonitoredObject(childId, childType);
                UserGraphs.Remove(graph);
            }
        }
        
        internal void UpdateData(object state) {
            var dcService = ServerProxy.Instance.DashboardClientService;
            dcService.GetDataAsync(this.Id, new CommonControlLib.PbAction<System.Action<System.Collections.ObjectModel.ObservableCollection<CollectionSeries>>>(listOfCollectionSeries => {
                                                                                                                                 if (listOfCollectionSeries != null) {
                                                                                                                                     foreach (CollectionSeries collectionSeries in listOfCollectionSeries)
                                                                                                                                     {
                                                                                                                                         UserGraph userGraph = Graphs.FirstOrDefault(g => g.Id == collectionSeries.Id);
                                                                                                                                         if (userGraph != null) 
                                                                                                                                         {
                                                                                                                                             userGraph.Series = collectionSeries;
                                                                                                                                             if (userGraph.Graph != null)
                                                                                                                                             {
                                                                                                                                                userGraph.Graph.DataSource = collectionSeries;
                                                                                                                                                userGraph.Graph.ServerId = this.Id;
                                                                                                                                             }
                                                                                                                                         }
                                                                                                                                     }
                                                                                                                                 }
                                                                                                                             }));
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="DashboardAlarm", Namespace="http://schemas.datacontract.org/2004/07/DashboardServer.Web.DataObjects")]
    public class DashboardAlarm : DashboardClient.DashboardClientService.SupportChanges, DashboardClient.DashboardClientService.ISupportChildrenChanges, System.ComponentModel.INotifyPropertyChanged {
        
        private System.DateTime CreatedateField;
        
        private int GraphIDField;
        
        private string MessageField;
        
        private System.DateTime ModifydateField;
        
        private string ParametersField;
        
        private int ServerIDField;
        
        private DashboardClient.DashboardClientService.AlarmStatus StatusField;
        
        private DashboardClient.DashboardClientService.AlarmType TypeField;
        
        private string _text;
        
        private bool _isChecked;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime Createdate {
            get {
                return this.CreatedateField;
            }
            set {
                if ((this.CreatedateField.Equals(value) != true)) {
                    this.CreatedateField = value;
                    this.RaisePropertyChanged("Createdate");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int GraphID {
            get {
                return this.GraphIDField;
            }
            set {
                if ((this.GraphIDField.Equals(value) != true)) {
                    this.GraphIDField = value;
                    this.RaisePropertyChanged("GraphID");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Message {
            get {
                return this.MessageField;
            }
            set {
                if ((object.ReferenceEquals(this.MessageField, value) != true)) {
                    this.MessageField = value;
                    this.RaisePropertyChanged("Message");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime Modifydate {
            get {
                return this.ModifydateField;
            }
            set {
                if ((this.ModifydateField.Equals(value) != true)) {
                    this.ModifydateField = value;
                    this.RaisePropertyChanged("Modifydate");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Parameters {
            get {
                return this.ParametersField;
            }
            set {
                if ((object.ReferenceEquals(this.ParametersField, value) != true)) {
                    this.ParametersField = value;
                    this.RaisePropertyChanged("Parameters");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int ServerID {
            get {
                return this.ServerIDField;
            }
            set {
                if ((this.ServerIDField.Equals(value) != true)) {
                    this.ServerIDField = value;
                    this.RaisePropertyChanged("ServerID");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public AlarmStatus Status {
            get {
                return this.StatusField;
            }
            set {
                if ((this.StatusField.Equals(value) != true)) {
                    this.StatusField = value;
                    this.RaisePropertyChanged("Status");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public AlarmType Type {
            get {
                return this.TypeField;
            }
            set {
                if ((this.TypeField.Equals(value) != true)) {
                    this.TypeField = value;
                    this.RaisePropertyChanged("Type");
                }
            }
        }
        
        public bool IsChecked {
            get {
                return this._isChecked;
            }
            set {
                this._isChecked = value;
                this.RaisePropertyChanged("IsChecked");
            }
        }
        
        public string ServerName {
            get {
                var server = DashboardClient.UserObjects.ServerController.ServerCollection.FirstOrDefault((s) => s.Id == this.ServerID);
                if (server != null)
                    return server.Name;
                else
                    return "";
            }
        }
        
        public string Text {
            get {
                return this._text;
            }
            set {
                this._text = value;
            }
        }
        
        internal void GetText() {
            var text = "";
            if (this.Parameters != string.Empty) {
                if (this.Parameters.Contains(",")) {
                    text = string.Format(PropertiesHelper.Resources.Alarms.AlarmsResources.ResourceManager.GetString(this.Message), this.Parameters.Split(','));
                } else
                    text = string.Format(PropertiesHelper.Resources.Alarms.AlarmsResources.ResourceManager.GetString(this.Message), this.Parameters);
            } else
                text = PropertiesHelper.Resources.Alarms.AlarmsResources.ResourceManager.GetString(this.Message);

            this.Text = text;
        }
        
        public void AddChild(SupportChanges child) {
            var a = DashboardClient.UserObjects.AlarmController.Instance.NewAlarms.FirstOrDefault((s) => s.Id == (child as DashboardAlarm).Id);
            if (a == null) {
                (child as DashboardAlarm).GetText();
                DashboardClient.UserObjects.AlarmController.Instance.NewAlarms.Insert(0,(child as DashboardAlarm));
                DashboardClient.UserObjects.AlarmController.Instance.RaiseAlarmsUpdatedEvent();
                child.StartMonitoring();
            }
        }
        
        public void RemoveChild(int childId, string childType) {
            var alarm = DashboardClient.UserObjects.AlarmController.Instance.NewAlarms.FirstOrDefault((s) => s.Id == childId);
            if (alarm != null) {
                DashboardClient.UserObjects.ChangesController.Instance.RemoveMonitoredObject(childId, childType);
                DashboardClient.UserObjects.AlarmController.Instance.NewAlarms.Remove(alarm);
                DashboardClient.UserObjects.AlarmController.Instance.RaiseAlarmsUpdatedEvent();
            } else {
                var alarm2 = DashboardClient.UserObjects.AlarmController.Instance.ClosedAlarms.FirstOrDefault((s) => s.Id == childId);
                if (alarm2 != null) {
                    DashboardClient.UserObjects.AlarmController.Instance.ClosedAlarms.Remove(alarm2);
                    DashboardClient.UserObjects.AlarmController.Instance.RaiseAlarmsUpdatedEvent();
                }
            }
        }
        
        public override void CopyObject(SupportChanges objToCopy) {
            base.CopyObject(objToCopy);
            var alarmToUpdate = objToCopy as DashboardAlarm;
            if (this.Status != alarmToUpdate.Status) {
                this.Status = alarmToUpdate.Status;
                alarmToUpdate.GetText();
                DashboardClient.UserObjects.AlarmController.Instance.AlarmClosedAction(alarmToUpdate);
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="DashboardConfiguration", Namespace="http://schemas.datacontract.org/2004/07/DashboardServer.Web.DataObjects")]
    public class DashboardConfiguration : DashboardClient.DashboardClientService.SupportChanges {
        
        private string CompanyNameField;
        
        private string DBVersionField;
        
        private string DefaultLanguageField;
        
        private DashboardClient.DashboardClientService.ViewMode DefaultViewField;
        
        private bool IsDebugLogEnabledField;
        
        private bool IsTransitionEnabledField;
        
        private DashboardClient.DashboardClientService.MapProvider MapProviderModeField;
        
        private int NumOfColsField;
        
        private int NumOfRowsField;
        
        private int TogglingTimeInSecField;
        
        private string VersionField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string CompanyName {
            get {
                return this.CompanyNameField;
            }
            set {
                if ((object.ReferenceEquals(this.CompanyNameField, value) != true)) {
                    this.CompanyNameField = value;
                    this.RaisePropertyChanged("CompanyName");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string DBVersion {
            get {
                return this.DBVersionField;
            }
            set {
                if ((object.ReferenceEquals(this.DBVersionField, value) != true)) {
                    this.DBVersionField = value;
                    this.RaisePropertyChanged("DBVersion");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string DefaultLanguage {
            get {
                return this.DefaultLanguageField;
            }
            set {
                if ((object.ReferenceEquals(this.DefaultLanguageField, value) != true)) {
                    this.DefaultLanguageField = value;
                    this.RaisePropertyChanged("DefaultLanguage");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public ViewMode DefaultView {
            get {
                return this.DefaultViewField;
            }
            set {
                if ((this.DefaultViewField.Equals(value) != true)) {
                    this.DefaultViewField = value;
                    this.RaisePropertyChanged("DefaultView");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsDebugLogEnabled {
            get {
                return this.IsDebugLogEnabledField;
            }
            set {
                if ((this.IsDebugLogEnabledField.Equals(value) != true)) {
                    this.IsDebugLogEnabledField = value;
                    this.RaisePropertyChanged("IsDebugLogEnabled");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsTransitionEnabled {
            get {
                return this.IsTransitionEnabledField;
            }
            set {
                if ((this.IsTransitionEnabledField.Equals(value) != true)) {
                    this.IsTransitionEnabledField = value;
                    this.RaisePropertyChanged("IsTransitionEnabled");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public MapProvider MapProviderMode {
            get {
                return this.MapProviderModeField;
            }
            set {
                if ((this.MapProviderModeField.Equals(value) != true)) {
                    this.MapProviderModeField = value;
                    this.RaisePropertyChanged("MapProviderMode");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int NumOfCols {
            get {
                return this.NumOfColsField;
            }
            set {
                if ((this.NumOfColsField.Equals(value) != true)) {
                    this.NumOfColsField = value;
                    this.RaisePropertyChanged("NumOfCols");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int NumOfRows {
            get {
                return this.NumOfRowsField;
            }
            set {
                if ((this.NumOfRowsField.Equals(value) != true)) {
                    this.NumOfRowsField = value;
                    this.RaisePropertyChanged("NumOfRows");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int TogglingTimeInSec {
            get {
                return this.TogglingTimeInSecField;
            }
            set {
                if ((this.TogglingTimeInSecField.Equals(value) != true)) {
                    this.TogglingTimeInSecField = value;
                    this.RaisePropertyChanged("TogglingTimeInSec");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Version {
            get {
                return this.VersionField;
            }
            set {
                if ((object.ReferenceEquals(this.VersionField, value) != true)) {
                    this.VersionField = value;
                    this.RaisePropertyChanged("Version");
                }
            }
        }
    
        public System.Windows.Size Dimensions {
            get {
                return new System.Windows.Size(this.NumOfCols, this.NumOfRows);
            }
            set {
                NumOfRows = (int)value.Height;
                NumOfCols = (int)value.Width;
            }
        }

        public override void CopyObject(SupportChanges objToCopy) {
            bool refreshConfig = false;
            var serverUpdateConfig = objToCopy as DashboardConfiguration;
            DBVersion = serverUpdateConfig.DBVersion;
            DefaultView = serverUpdateConfig.DefaultView;
            CompanyName = serverUpdateConfig.CompanyName;
            IsTransitionEnabled = serverUpdateConfig.IsTransitionEnabled;
            MapProviderMode = serverUpdateConfig.MapProviderMode;
            Version = serverUpdateConfig.Version;
            DefaultLanguage = serverUpdateConfig.DefaultLanguage;
            DashboardClient.Utility.HelperMethods.Instance.DefaultCulture = DefaultLanguage;
            refreshConfig = NumOfCols != serverUpdateConfig.NumOfCols || NumOfRows != serverUpdateConfig.NumOfRows;
            NumOfCols = serverUpdateConfig.NumOfCols;
            NumOfRows = serverUpdateConfig.NumOfRows;
            DashboardClient.UserObjects.ConfigController.Instance.RaiseConfigUpdatedEvent(refreshConfig);
        }
    }

}
