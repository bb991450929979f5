namespace DashboardClient.DashboardClientService {
    using System.Runtime.Serialization;
    using System;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="EventType", Namespace="http://dashboard/")]
    public enum EventType : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        DEVICE_DOUBLE_COORD = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        DEVICE_SINGLE_COORD = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        DEVICE_NO_COORD = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        UNASSIGNED_PORT = 3,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        UNASSIGNED_APPLICATION = 4,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        UNASSIGNED_SERVICE = 5,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ADMIN_SHUT_DOWN = 6,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        WORKORDERS = 7,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ALARMS = 8,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        TEST = 9,
    }
    
    public partial class DashboardClientServiceClient : System.ServiceModel.ClientBase<DashboardClientService>, DashboardClientService {
        private partial class DashboardClientServiceClientChannel : System.ServiceModel.ClientBase<DashboardClientService>.ChannelBase<DashboardClientService>, DashboardClientService {
            public System.IAsyncResult BeginEnumStub(OutletServerStatus enum1, AlarmState enum2, WoStatus enum3, PanelSide enum4, ScannerPortType enum5, PanelPortStatus enum6, ScannerStatus enum7, SwitchUsage enum8, ConnectType enum9, ScannerPortStatus enum10, GraphType enum11, DeviceType enum12, PassivePortStatus enum13, ServerPortStatus enum14, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[14];
                _args[0] = enum1;
                _args[1] = enum2;
                _args[2] = enum3;
                _args[3] = enum4;
                _args[4] = enum5;
                _args[5] = enum6;
                _args[6] = enum7;
                _args[7] = enum8;
                _args[8] = enum9;
                _args[9] = enum10;
                _args[10] = enum11;
                _args[11] = enum12;
                _args[12] = enum13;
                _args[13] = enum14;
                System.IAsyncResult _result = base.BeginInvoke("EnumStub", _args, callback, asyncState);
                return _result;
            }
            
            public void EndEnumStub(System.IAsyncResult result) {
                object[] _args = new object[0];
                base.EndInvoke("EnumStub", _args, result);
            }
            
            public System.IAsyncResult BeginGetAllTemplates(System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[0];
                System.IAsyncResult _result = base.BeginInvoke("GetAllTemplates", _args, callback, asyncState);
                return _result;
            }
            
            public System.Collections.ObjectModel.ObservableCollection<Template> EndGetAllTemplates(System.IAsyncResult result) {
                object[] _args = new object[0];
                System.Collections.ObjectModel.ObservableCollection<Template> _result = ((System.Collections.ObjectModel.ObservableCollection<Template>)(base.EndInvoke("GetAllTemplates", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginDeleteTemplate(Template toDelete, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[1];
                _args[0] = toDelete;
                System.IAsyncResult _result = base.BeginInvoke("DeleteTemplate", _args, callback, asyncState);
                return _result;
            }
            
            public void EndDeleteTemplate(System.IAsyncResult result) {
                object[] _args = new object[0];
                base.EndInvoke("DeleteTemplate", _args, result);
            }
            
            public System.IAsyncResult BeginAddTemplate(Template toAdd, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[1];
                _args[0] = toAdd;
                System.IAsyncResult _result = base.BeginInvoke("AddTemplate", _args, callback, asyncState);
                return _result;
            }
            
            public Template EndAddTemplate(System.IAsyncResult result) {
                object[] _args = new object[0];
                Template _result = ((Template)(base.EndInvoke("AddTemplate", _args, result)));
                return _result;
            }
        }
    }
}
