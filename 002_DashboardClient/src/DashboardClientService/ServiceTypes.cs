namespace DashboardClient.DashboardClientService {
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Linq;
    using System.Runtime.Serialization;
    
    // The data contracts of DashboardClientService.svc that the client reads, with the names,
    // namespaces and values the back end sends.
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [DataContract(Name="ChangeStatus", Namespace="http://schemas.datacontract.org/2004/07/DashboardServer.Web.DataObjects")]
    public enum ChangeStatus : int {
        [EnumMember(Value="Insert")]
        Add = 0,
        [EnumMember()]
        Update = 1,
        [EnumMember()]
        Delete = 2,
        [EnumMember()]
        Move = 3,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [DataContract(Name="AlarmStatus", Namespace="http://schemas.datacontract.org/2004/07/DashboardServer.Web")]
    public enum AlarmStatus : int {
        [EnumMember()]
        New = 0,
        [EnumMember()]
        Open = 1,
        [EnumMember()]
        Done = 2,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [DataContract(Name="AlarmType", Namespace="http://schemas.datacontract.org/2004/07/DashboardServer.Web.DataObjects")]
    public enum AlarmType : int {
        [EnumMember()]
        System = 0,
        [EnumMember()]
        Dashboard = 1,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [DataContract(Name="AlarmState", Namespace="http://schemas.datacontract.org/2004/07/DashboardServer.Web.DataObjects")]
    public enum AlarmState : int {
        [EnumMember()]
        New = 0,
        [EnumMember()]
        Open = 1,
    }
    
    /// <summary>
    /// Assigned is the client's own value list entry; the back end sends Current and Overdue.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [DataContract(Name="WoStatus", Namespace="http://schemas.datacontract.org/2004/07/DashboardServer.Web.DataObjects")]
    public enum WoStatus : int {
        [EnumMember()]
        Assigned = 0,
        [EnumMember()]
        Current = 1,
        [EnumMember()]
        Overdue = 2,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [DataContract(Name="ConnectType", Namespace="http://schemas.datacontract.org/2004/07/DashboardServer.Web.DataObjects")]
    public enum ConnectType : int {
        [EnumMember()]
        CrossConnect = 0,
        [EnumMember()]
        InterConnect = 1,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [DataContract(Name="Change", Namespace="http://schemas.datacontract.org/2004/07/DashboardServer.Web.DataObjects")]
    public class Change {
        [DataMember()]
        public SupportChanges ChangedObject { get; set; }
        [DataMember()]
        public int Id { get; set; }
        [DataMember()]
        public int ParentId { get; set; }
        [DataMember()]
        public string ParentType { get; set; }
        [DataMember()]
        public ChangeStatus Status { get; set; }
        [DataMember()]
        public DateTime Timestamp { get; set; }
        [DataMember()]
        public string Type { get; set; }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [DataContract(Name="License", Namespace="http://schemas.datacontract.org/2004/07/DashboardServer.Web.DataObjects")]
    public class License : SupportChanges {
        [DataMember()]
        public string Data { get; set; }
        [DataMember()]
        public string Description { get; set; }
        [DataMember()]
        public bool IsValid { get; set; }
        [DataMember()]
        public string Name { get; set; }
        [DataMember()]
        public ObservableCollection<Server> Servers { get; set; }
        [DataMember()]
        public int ServersLimit { get; set; }
        [DataMember()]
        public int SiteID { get; set; }
        [DataMember()]
        public string SiteName { get; set; }
        
        public override void CopyObject(SupportChanges objToCopy) {
            License source = (License)objToCopy;
            Data = source.Data;
            Description = source.Description;
            IsValid = source.IsValid;
            Name = source.Name;
            Servers = source.Servers;
            ServersLimit = source.ServersLimit;
            SiteID = source.SiteID;
            SiteName = source.SiteName;
            DashboardClient.UserObjects.LicenseController.Instance.RaiseLicenseUpdated(this);
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [DataContract(Name="PermissionGroup", Namespace="http://schemas.datacontract.org/2004/07/DashboardServer.Web.DataObjects")]
    public class PermissionGroup {
        [DataMember()]
        public string Desc { get; set; }
        [DataMember()]
        public int Id { get; set; }
        [DataMember()]
        public bool IsAdministrator { get; set; }
        [DataMember()]
        public string Name { get; set; }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [DataContract(Name="CollectionSeries", Namespace="http://schemas.datacontract.org/2004/07/DashboardServer.Web.DataObjects")]
    public class CollectionSeries {
        [DataMember()]
        public Category Category1 { get; set; }
        [DataMember()]
        public Category Category2 { get; set; }
        [DataMember()]
        public ObservableCollection<SingleSeries> DataSeries { get; set; }
        [DataMember()]
        public HistoryType HistoryType { get; set; }
        [DataMember()]
        public int Id { get; set; }
        [DataMember()]
        public bool IsRelative { get; set; }
        [DataMember()]
        public int ServerID { get; set; }
        [DataMember()]
        public string ServerName { get; set; }
        [DataMember()]
        public TemplateType TemplateType { get; set; }
        [DataMember()]
        public int Threshold { get; set; }
        [DataMember()]
        public DateTime Timestamp { get; set; }
        [DataMember()]
        public ObservableCollection<UserGraphValue> Values { get; set; }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [DataContract(Name="SingleSeries", Namespace="http://schemas.datacontract.org/2004/07/DashboardServer.Web.DataObjects")]
    public class SingleSeries {
        [DataMember()]
        public ObservableCollection<DataEntry> Data { get; set; }
        [DataMember()]
        public string Name { get; set; }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [DataContract(Name="DataEntry", Namespace="http://schemas.datacontract.org/2004/07/DashboardServer.Web.DataObjects")]
    public class DataEntry {
        [DataMember()]
        public DateTime TimeStamp { get; set; }
        [DataMember()]
        public int Value { get; set; }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [DataContract(Name="GraphValues", Namespace="http://schemas.datacontract.org/2004/07/DashboardServer.Web.DataObjects")]
    public class GraphValues {
        [DataMember()]
        public int EnumValue { get; set; }
        [DataMember()]
        public ObservableCollection<GraphType> ValueGraphs { get; set; }
    }
    
    /// <summary>
    /// A kind of data a graph can show, as the back end describes it. Name, SelectedValues and the
    /// selected categories are the client's own: what the user picks for a new graph.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [DataContract(Name="GraphDataType", Namespace="http://schemas.datacontract.org/2004/07/DashboardServer.Web.DataObjects")]
    [KnownType(typeof(AlarmsData)), KnownType(typeof(WorkOrdersData)), KnownType(typeof(ScannerData)), KnownType(typeof(ScannerPortData)), KnownType(typeof(PanelPortData))]
    [KnownType(typeof(SwitchData)), KnownType(typeof(OutletData)), KnownType(typeof(DeviceData)), KnownType(typeof(PassiveData)), KnownType(typeof(ServerData))]
    public class GraphDataType {
        private List<SelectedValue> _selectedValues;
        private bool _backSideValues;
        
        [DataMember()]
        public GraphCategory Category1 { get; set; }
        [DataMember()]
        public GraphCategory Category2 { get; set; }
        [DataMember()]
        public TemplateType DataType { get; set; }
        [DataMember()]
        public ObservableCollection<GraphType> Graphs { get; set; }
        [DataMember()]
        public bool IsAllExists { get; set; }
        [DataMember()]
        public ObservableCollection<GraphValues> ValuesToGraphs { get; set; }
        [DataMember()]
        public GraphValue ValuesType { get; set; }
        
        public string Name {
            get { return DataType.ToString(); }
        }
        
        /// <summary>
        /// The values of this data kind to pick from, led by "All" where the kind offers it. The
        /// back of a panel has only used and unused ports, as UserGraph.GetValues keeps them.
        /// </summary>
        public List<SelectedValue> SelectedValues {
            get {
                bool backSide = DataType == TemplateType.Panel && PanelSide.Back.Equals(SelectedCategory2);
                if (_selectedValues == null || backSide != _backSideValues) {
                    _backSideValues = backSide;
                    if (backSide) {
                        _selectedValues = new List<SelectedValue> {
                            new SelectedValue(PropertiesHelper.Helper.GetEnumValueName(PanelPortStatus.Used).ToString()),
                            new SelectedValue(PropertiesHelper.Helper.GetEnumValueName(PanelPortStatus.Unused).ToString()) };
                    }
                    else {
                        _selectedValues = UserGraphValue.GetValuesList(ValuesType).Select(v => new SelectedValue(v)).ToList();
                        if (IsAllExists) {
                            _selectedValues.Insert(0, new SelectedValue(PropertiesHelper.Resources.Properties.PropertyResources.All));
                        }
                    }
                }
                return _selectedValues;
            }
        }
        
        /// <summary>
        /// The names to pick the first and second category from, as the graphs table lists them.
        /// </summary>
        public List<string> Category1Values {
            get { return GetCategoryValues(Category1); }
        }
        
        public List<string> Category2Values {
            get { return GetCategoryValues(Category2); }
        }
        
        private static List<string> GetCategoryValues(GraphCategory category) {
            switch (category) {
                case GraphCategory.PanelSide:
                    return PropertiesHelper.Helper.GetEnumDescriptions(PanelSide.Front);
                case GraphCategory.ConnectType:
                    return PropertiesHelper.Helper.GetEnumDescriptions(ConnectType.CrossConnect);
                case GraphCategory.ScannerPortType:
                    return PropertiesHelper.Helper.GetEnumDescriptions(ScannerPortType.Both);
            }
            return new List<string>();
        }
        
        public Enum SelectedCategory1 { get; set; }
        
        public Enum SelectedCategory2 { get; set; }
        
        /// <summary>
        /// The chart kinds offered for one value, or null when the value has no list of its own.
        /// </summary>
        public GraphValues GetGraphsList(string value) {
            Enum valueEnum = UserGraphValue.GetGraphValue(ValuesType, value);
            if (valueEnum == null || ValuesToGraphs == null) {
                return null;
            }
            return ValuesToGraphs.FirstOrDefault(v => v.EnumValue == Convert.ToInt32(valueEnum));
        }
        
        public void Clear() {
            foreach (SelectedValue value in SelectedValues) {
                value.IsSelected = false;
            }
            SelectedCategory1 = null;
            SelectedCategory2 = null;
        }
    }
    
    [DataContract(Name="AlarmsData", Namespace="http://schemas.datacontract.org/2004/07/DashboardServer.Web.DataObjects")]
    public class AlarmsData : GraphDataType { }
    
    [DataContract(Name="WorkOrdersData", Namespace="http://schemas.datacontract.org/2004/07/DashboardServer.Web.DataObjects")]
    public class WorkOrdersData : GraphDataType { }
    
    [DataContract(Name="ScannerData", Namespace="http://schemas.datacontract.org/2004/07/DashboardServer.Web.DataObjects")]
    public class ScannerData : GraphDataType { }
    
    [DataContract(Name="ScannerPortData", Namespace="http://schemas.datacontract.org/2004/07/DashboardServer.Web.DataObjects")]
    public class ScannerPortData : GraphDataType { }
    
    [DataContract(Name="PanelPortData", Namespace="http://schemas.datacontract.org/2004/07/DashboardServer.Web.DataObjects")]
    public class PanelPortData : GraphDataType { }
    
    [DataContract(Name="SwitchData", Namespace="http://schemas.datacontract.org/2004/07/DashboardServer.Web.DataObjects")]
    public class SwitchData : GraphDataType { }
    
    [DataContract(Name="OutletData", Namespace="http://schemas.datacontract.org/2004/07/DashboardServer.Web.DataObjects")]
    public class OutletData : GraphDataType { }
    
    [DataContract(Name="DeviceData", Namespace="http://schemas.datacontract.org/2004/07/DashboardServer.Web.DataObjects")]
    public class DeviceData : GraphDataType { }
    
    [DataContract(Name="PassiveData", Namespace="http://schemas.datacontract.org/2004/07/DashboardServer.Web.DataObjects")]
    public class PassiveData : GraphDataType { }
    
    [DataContract(Name="ServerData", Namespace="http://schemas.datacontract.org/2004/07/DashboardServer.Web.DataObjects")]
    public class ServerData : GraphDataType { }
}
