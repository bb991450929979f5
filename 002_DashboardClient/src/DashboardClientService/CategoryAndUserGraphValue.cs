using System;
using System.Collections.Generic;

namespace DashboardClient.DashboardClientService {
    
    
    [System.Runtime.Serialization.DataContractAttribute(Name="Category", Namespace="http://schemas.datacontract.org/2004/07/DashboardServer.Web.DataObjects")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    public class Category : object, System.ComponentModel.INotifyPropertyChanged {
        
        private string NameField;
        
        private GraphCategory TypeField;

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Name {
            get {
                return this.NameField;
            }
            set {
                if ((object.ReferenceEquals(this.NameField, value) != true)) {
                    this.NameField = value;
                    this.RaisePropertyChanged("Name");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public GraphCategory Type {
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
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        public Category(GraphCategory type, string name)
        {
            Type = type;
            Name = name;
        }

        public Enum GetCategory()
        {
            Enum retVal = null;
            switch (Type)
            {
                case GraphCategory.ScannerPortType:
                    retVal = (ScannerPortType)PropertiesHelper.Helper.ParseEnum(typeof(ScannerPortType), Name);
                    break;
                case GraphCategory.PanelSide:
                    retVal = (PanelSide)PropertiesHelper.Helper.ParseEnum(typeof(PanelSide), Name);
                    break;
                case GraphCategory.ConnectType:
                    retVal = (ConnectType)PropertiesHelper.Helper.ParseEnum(typeof(ConnectType), Name);
                    break;
                case GraphCategory.None:
                default:
                    retVal = GraphCategory.None;
                    break;
            }
            return retVal;
        }

        public int GetCategoryIndex()
        {
            int retVal = 0;
            switch (Type)
            {
                case GraphCategory.ScannerPortType:
                    ScannerPortType portType = (ScannerPortType)PropertiesHelper.Helper.ParseEnum(typeof(ScannerPortType), Name);
                    retVal = (int)portType;
                    break;
                case GraphCategory.PanelSide:
                    PanelSide side = (PanelSide)PropertiesHelper.Helper.ParseEnum(typeof(PanelSide), Name);
                    retVal = (int)side;
                    break;
                case GraphCategory.ConnectType:
                    ConnectType type = (ConnectType)PropertiesHelper.Helper.ParseEnum(typeof(ConnectType), Name);
                    retVal = (int)type;
                    break;
                case GraphCategory.None:
                default:
                    retVal = 0;
                    break;
            }
            return retVal;
        }

        public override bool Equals(object obj)
        {
            return obj is Category && this.Type == (obj as Category).Type && this.Name == (obj as Category).Name;
        }

        /// <summary>
        /// From the same type and name that Equals compares, so equal categories hash alike.
        /// </summary>
        public override int GetHashCode()
        {
            return this.Type.GetHashCode() ^ (this.Name ?? string.Empty).GetHashCode();
        }
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    [System.Runtime.Serialization.DataContractAttribute(Name="UserGraphValue", Namespace="http://schemas.datacontract.org/2004/07/DashboardServer.Web.DataObjects")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    public class UserGraphValue : object, System.ComponentModel.INotifyPropertyChanged {
        
        private string NameField;
        
        private GraphValue TypeField;

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Name {
            get {
                return this.NameField;
            }
            set {
                if ((object.ReferenceEquals(this.NameField, value) != true)) {
                    this.NameField = value;
                    this.RaisePropertyChanged("Name");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public GraphValue Type {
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
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        public UserGraphValue(GraphValue type, string name)
        {
            Type = type;
            Name = GetValueName(type, name);
        }

        private string GetValueName(GraphValue valueType, string name)
        {
            string retVal;
            try
            {
                Enum val = null;
                switch (valueType)
                {
                    case GraphValue.AlarmState:
                        val = (AlarmState)PropertiesHelper.Helper.ParseEnum(typeof(AlarmState), name);
                        break;
                    case GraphValue.DeviceType:
                        val = (DeviceType)PropertiesHelper.Helper.ParseEnum(typeof(DeviceType), name);
                        break;
                    case GraphValue.OutletServerStatus:
                        val = (OutletServerStatus)PropertiesHelper.Helper.ParseEnum(typeof(OutletServerStatus), name);
                        break;
                    case GraphValue.PanelPortStatus:
                        val = (PanelPortStatus)PropertiesHelper.Helper.ParseEnum(typeof(PanelPortStatus), name);
                        break;
                    case GraphValue.ScannerPortStatus:
                        val = (ScannerPortStatus)PropertiesHelper.Helper.ParseEnum(typeof(ScannerPortStatus), name);
                        break;
                    case GraphValue.ScannerStatus:
                        val = (ScannerStatus)PropertiesHelper.Helper.ParseEnum(typeof(ScannerStatus), name);
                        break;
                    case GraphValue.SwitchUsage:
                        val = (SwitchUsage)PropertiesHelper.Helper.ParseEnum(typeof(SwitchUsage), name);
                        break;
                    case GraphValue.WoStatus:
                        val = (WoStatus)PropertiesHelper.Helper.ParseEnum(typeof(WoStatus), name);
                        break;
                    case GraphValue.PassivePortStatus:
                        val = (PassivePortStatus)PropertiesHelper.Helper.ParseEnum(typeof(PassivePortStatus), name);
                        break;
                    case GraphValue.ServerPortStatus:
                        val = (ServerPortStatus)PropertiesHelper.Helper.ParseEnum(typeof(ServerPortStatus), name);
                        break;
                }
                retVal = val.ToString();
            }
            catch
            {
                retVal = name;
            }
            return retVal;
        }

        public static List<string> GetValuesList(GraphValue type)
        {
            List<string> retVal = new List<string>();
            switch (type)
            {
                case GraphValue.AlarmState:
                    retVal = PropertiesHelper.Helper.GetEnumDescriptions(AlarmState.New);
                    break;
                case GraphValue.DeviceType:
                    retVal = PropertiesHelper.Helper.GetEnumDescriptions(DeviceType.Other);
                    break;
                case GraphValue.OutletServerStatus:
                    retVal = PropertiesHelper.Helper.GetEnumDescriptions(OutletServerStatus.Undetected);
                    break;
                case GraphValue.PanelPortStatus:
                    retVal = PropertiesHelper.Helper.GetEnumDescriptions(PanelPortStatus.Used);
                    break;
                case GraphValue.ScannerPortStatus:
                    retVal = PropertiesHelper.Helper.GetEnumDescriptions(ScannerPortStatus.Unused);
                    break;
                case GraphValue.ScannerStatus:
                    retVal = PropertiesHelper.Helper.GetEnumDescriptions(ScannerStatus.Online);
                    break;
                case GraphValue.SwitchUsage:
                    retVal = PropertiesHelper.Helper.GetEnumDescriptions(SwitchUsage.Scanned);
                    break;
                case GraphValue.WoStatus:
                    retVal = PropertiesHelper.Helper.GetEnumDescriptions(WoStatus.Assigned);
                    break;
                case GraphValue.PassivePortStatus:
                    retVal = PropertiesHelper.Helper.GetEnumDescriptions(PassivePortStatus.Used);
                    break;
                case GraphValue.ServerPortStatus:
                    retVal = PropertiesHelper.Helper.GetEnumDescriptions(ServerPortStatus.Used);
                    break;
            }
            return retVal;
        }

        public static Enum GetValuesEnum(GraphValue type)
        {
            Enum retVal = null;
            switch (type)
            {
                case GraphValue.AlarmState:
                    retVal = AlarmState.New;
                    break;
                case GraphValue.DeviceType:
                    retVal = DeviceType.Other;
                    break;
                case GraphValue.OutletServerStatus:
                    retVal = OutletServerStatus.Undetected;
                    break;
                case GraphValue.PanelPortStatus:
                    retVal = PanelPortStatus.Used;
                    break;
                case GraphValue.ScannerPortStatus:
                    retVal = ScannerPortStatus.Unused;
                    break;
                case GraphValue.ScannerStatus:
                    retVal = ScannerStatus.Online;
                    break;
                case GraphValue.SwitchUsage:
                    retVal = SwitchUsage.Scanned;
                    break;
                case GraphValue.WoStatus:
                    retVal = WoStatus.Assigned;
                    break;
                case GraphValue.PassivePortStatus:
                    retVal = PassivePortStatus.Used;
                    break;
                case GraphValue.ServerPortStatus:
                    retVal = ServerPortStatus.Used;
                    break;
            }
            return retVal;
        }

        public Enum GetGraphValue()
        {
            Enum retVal = null;
            switch (Type)
            {
                case GraphValue.AlarmState:
                    retVal = (AlarmState)PropertiesHelper.Helper.ParseEnum(typeof(AlarmState), Name);
                    break;
                case GraphValue.DeviceType:
                    retVal = (DeviceType)PropertiesHelper.Helper.ParseEnum(typeof(DeviceType), Name);
                    break;
                case GraphValue.OutletServerStatus:
                    retVal = (OutletServerStatus)PropertiesHelper.Helper.ParseEnum(typeof(OutletServerStatus), Name);
                    break;
                case GraphValue.PanelPortStatus:
                    retVal = (PanelPortStatus)PropertiesHelper.Helper.ParseEnum(typeof(PanelPortStatus), Name);
                    break;
                case GraphValue.ScannerPortStatus:
                    retVal = (ScannerPortStatus)PropertiesHelper.Helper.ParseEnum(typeof(ScannerPortStatus), Name);
                    break;
                case GraphValue.ScannerStatus:
                    retVal = (ScannerStatus)PropertiesHelper.Helper.ParseEnum(typeof(ScannerStatus), Name);
                    break;
                case GraphValue.SwitchUsage:
                    retVal = (SwitchUsage)PropertiesHelper.Helper.ParseEnum(typeof(SwitchUsage), Name);
                    break;
                case GraphValue.WoStatus:
                    retVal = (WoStatus)PropertiesHelper.Helper.ParseEnum(typeof(WoStatus), Name);
                    break;
                case GraphValue.PassivePortStatus:
                    retVal = (PassivePortStatus)PropertiesHelper.Helper.ParseEnum(typeof(PassivePortStatus), Name);
                    break;
                case GraphValue.ServerPortStatus:
                    retVal = (ServerPortStatus)PropertiesHelper.Helper.ParseEnum(typeof(ServerPortStatus), Name);
                    break;
            }
            return retVal;
        }

        public static Enum GetGraphValue(GraphValue type, string name)
        {
            Enum retVal = null;
            switch (type)
            {
                case GraphValue.AlarmState:
                    retVal = (AlarmState)PropertiesHelper.Helper.ParseEnum(typeof(AlarmState), name);
                    break;
                case GraphValue.DeviceType:
                    retVal = (DeviceType)PropertiesHelper.Helper.ParseEnum(typeof(DeviceType), name);
                    break;
                case GraphValue.OutletServerStatus:
                    retVal = (OutletServerStatus)PropertiesHelper.Helper.ParseEnum(typeof(OutletServerStatus), name);
                    break;
                case GraphValue.PanelPortStatus:
                    retVal = (PanelPortStatus)PropertiesHelper.Helper.ParseEnum(typeof(PanelPortStatus), name);
                    break;
                case GraphValue.ScannerPortStatus:
                    retVal = (ScannerPortStatus)PropertiesHelper.Helper.ParseEnum(typeof(ScannerPortStatus), name);
                    break;
                case GraphValue.ScannerStatus:
                    retVal = (ScannerStatus)PropertiesHelper.Helper.ParseEnum(typeof(ScannerStatus), name);
                    break;
                case GraphValue.SwitchUsage:
                    retVal = (SwitchUsage)PropertiesHelper.Helper.ParseEnum(typeof(SwitchUsage), name);
                    break;
                case GraphValue.WoStatus:
                    retVal = (WoStatus)PropertiesHelper.Helper.ParseEnum(typeof(WoStatus), name);
                    break;
                case GraphValue.PassivePortStatus:
                    retVal = (PassivePortStatus)PropertiesHelper.Helper.ParseEnum(typeof(PassivePortStatus), name);
                    break;
                case GraphValue.ServerPortStatus:
                    retVal = (ServerPortStatus)PropertiesHelper.Helper.ParseEnum(typeof(ServerPortStatus), name);
                    break;
            }
            return retVal;
        }

        public override bool Equals(object obj)
        {
            return obj is UserGraphValue && this.Type == (obj as UserGraphValue).Type && this.Name == (obj as UserGraphValue).Name;
        }

        /// <summary>
        /// From the same type and name that Equals compares, so equal values hash alike.
        /// </summary>
        public override int GetHashCode()
        {
            return this.Type.GetHashCode() ^ (this.Name ?? string.Empty).GetHashCode();
        }
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
