/*
 * Describes, for each kind of monitored data, which graph types may be drawn for it, which value
 * enum its values are read against, and which categories group it. GraphDataType holds the shared
 * data-contract fields, with empty lists and no categories by default. Each subclass fills these
 * fields in its parameterless constructor, so a new instance already carries its full description.
 * Alarms and work orders also list allowed graphs per status value through GraphValues, while the
 * other kinds give only one list for the whole set.
 */
using System.Runtime.Serialization;
using System.Collections.Generic;

namespace DashboardServer.Web.DataObjects
{
    /// <summary>
    /// Each concrete subclass sent as GraphDataType must be listed here, or WCF cannot deserialize
    /// it; Mono's WCF host reads no ServiceKnownType from the operations.
    /// </summary>
    [KnownType(typeof(AlarmsData))]
    [KnownType(typeof(GraphValue))]
    [KnownType(typeof(ScannerData))]
    [KnownType(typeof(ScannerPortType))]
    [KnownType(typeof(PanelPortData))]
    [KnownType(typeof(SwitchData))]
    [KnownType(typeof(OutletData))]
    [KnownType(typeof(DeviceData))]
    [KnownType(typeof(GraphType))]
    [KnownType(typeof(GraphCategory))]
    [KnownType(typeof(PanelSide))]
    [KnownType(typeof(ScannerPortData))]
    [DataContract]
    [KnownType(typeof(WorkOrdersData))]
    [KnownType(typeof(PassiveData)), KnownType(typeof(ServerData))]
    [System.Serializable]
    public abstract class GraphDataType
    {
        /// <summary>
        /// Names the template the data belongs to, and each subclass constructor sets it.
        /// </summary>
        [DataMember]
        public TemplateType DataType;

        /// <summary>
        /// Names the enum that the EnumValue entries in ValuesToGraphs belong to. For example,
        /// AlarmsData sets AlarmState and adds entries for OPEN and CLOSE.
        /// </summary>
        [DataMember]
        public GraphValue ValuesType;

        /// <summary>
        /// Every subclass constructor in this file sets this to true.
        /// </summary>
        [DataMember]
        public bool IsAllExists;

        /// <summary>
        /// Stays None unless a subclass sets it. ScannerPortData, PanelPortData and PassiveData set
        /// it.
        /// </summary>
        [DataMember]
        public GraphCategory Category1 = GraphCategory.None;

        /// <summary>
        /// Only ScannerPortData and PanelPortData set a second category. PassiveData groups by one
        /// category, and the others by none.
        /// </summary>
        [DataMember]
        public GraphCategory Category2 = GraphCategory.None;

        /// <summary>
        /// Starts as an empty list, so constructors can Add to it directly. Only AlarmsData and
        /// WorkOrdersData add entries, and every other subclass sends it empty.
        /// </summary>
        [DataMember]
        public List<GraphValues> ValuesToGraphs = new List<GraphValues>();

        /// <summary>
        /// Graph types allowed for the data as a whole. Each constructor replaces this default list
        /// instead of adding to it.
        /// </summary>
        [DataMember]
        public List<GraphType> Graphs = new List<GraphType>();
    }

    [System.Serializable]
    public class AlarmsData : GraphDataType
    {
        /// <summary>
        /// Open and closed alarms each allow counter, gauge, line and meter graphs, while the whole
        /// alarm set allows bar, counter, line and pie.
        /// </summary>
        public AlarmsData()
        {
            DataType = TemplateType.Alarm;
            // The state is cast to int because GraphValues stores a plain int. This lets one class
            // carry values of whichever enum ValuesType names.
            ValuesToGraphs.Add(new GraphValues(
                (int)Alarm.AlarmState.OPEN, new List<GraphType>()
                                                {
                                                    GraphType.Counter,
                                                    GraphType.Gauge,
                                                    GraphType.Line,
                                                    GraphType.Meter
                                                }));
            ValuesToGraphs.Add(new GraphValues(
                (int)Alarm.AlarmState.CLOSE, new List<GraphType>()
                                                   {
                                                       GraphType.Counter,
                                                       GraphType.Gauge,
                                                       GraphType.Line,
                                                       GraphType.Meter
                                                   }));
            Graphs = new List<GraphType>()
            {
                GraphType.Bar,
                GraphType.Counter,
                GraphType.Line,
                GraphType.Pie
            };
            ValuesType = GraphValue.AlarmState;
            IsAllExists = true;
        }
    }

    [System.Serializable]
    public class WorkOrdersData : GraphDataType
    {
        /// <summary>
        /// Follows the same pattern as AlarmsData, with per-value entries for the Open and
        /// Closed_Completed work order statuses.
        /// </summary>
        public WorkOrdersData()
        {
            DataType = TemplateType.WO;
            ValuesToGraphs.Add(new GraphValues(
                (int)WorkOrder.WorkOrderStatus.Open, new List<GraphType>()
                                                         {
                                                             GraphType.Counter,
                                                             GraphType.Gauge,
                                                             GraphType.Line,
                                                             GraphType.Meter
                                                         }));
            ValuesToGraphs.Add(new GraphValues(
                (int)WorkOrder.WorkOrderStatus.Closed_Completed,
                new List<GraphType>()
                    {
                        GraphType.Counter,
                        GraphType.Gauge,
                        GraphType.Line,
                        GraphType.Meter
                    }));
            Graphs = new List<GraphType>()
            {
                GraphType.Bar,
                GraphType.Counter,
                GraphType.Line,
                GraphType.Pie
            };
            ValuesType = GraphValue.WoStatus;
            IsAllExists = true;
        }
    }
    [System.Serializable]
    public class ScannerData : GraphDataType
    {
        /// <summary>
        /// Adds no per-value entries. Only the whole-set list is given, and it holds the same four
        /// graphs that alarm states allow per value.
        /// </summary>
        public ScannerData()
        {
            DataType = TemplateType.Scanner;
            Graphs = new List<GraphType>()
            {
                GraphType.Counter,
                GraphType.Gauge,
                GraphType.Line,
                GraphType.Meter
            };
            ValuesType = GraphValue.ScannerStatus;
            IsAllExists = true;
        }
    }
    [System.Serializable]
    public class ScannerPortData : GraphDataType
    {
        /// <summary>
        /// Ports are grouped first by connect type and then by scanner port type. Only bar, counter
        /// and pie are allowed.
        /// </summary>
        public ScannerPortData()
        {
            DataType = TemplateType.ScannerPort;
            Category1 = GraphCategory.ConnectType;
            Category2 = GraphCategory.ScannerPortType;
            Graphs = new List<GraphType>()
            {
                GraphType.Bar,
                GraphType.Counter,
                GraphType.Pie
            };
            ValuesType = GraphValue.ScannerPortStatus;
            IsAllExists = true;
        }
    }

    [System.Serializable]
    public class PanelPortData : GraphDataType
    {
        /// <summary>
        /// Groups by scanner port type and then panel side, with the same three graphs as
        /// ScannerPortData.
        /// </summary>
        public PanelPortData()
        {
            DataType = TemplateType.Panel;
            Category1 = GraphCategory.ScannerPortType;
            Category2 = GraphCategory.PanelSide;
            Graphs = new List<GraphType>()
            {
                GraphType.Bar,
                GraphType.Counter,
                GraphType.Pie
            };
            ValuesType = GraphValue.PanelPortStatus;
            IsAllExists = true;
        }
    }

    [System.Serializable]
    public class SwitchData : GraphDataType
    {
        /// <summary>
        /// Has the widest graph list in this file, allowing all six graph types used here.
        /// </summary>
        public SwitchData()
        {
            DataType = TemplateType.Switch;
            ValuesType = GraphValue.SwitchUsage;
            Graphs = new List<GraphType>()
            {
                GraphType.Bar,
                GraphType.Counter,
                GraphType.Gauge,
                GraphType.Line,
                GraphType.Meter,
                GraphType.Pie
            };
            IsAllExists = true;
        }
    }

    [System.Serializable]
    public class OutletData : GraphDataType
    {
        /// <summary>
        /// OutletData, DeviceData and ServerData differ only in DataType and ValuesType. All three
        /// allow bar, counter, line and pie with no categories.
        /// </summary>
        public OutletData()
        {
            DataType = TemplateType.Outlet;
            Graphs = new List<GraphType>()
            {
                GraphType.Bar,
                GraphType.Counter,
                GraphType.Line,
                GraphType.Pie
            };
            ValuesType = GraphValue.OutletServerStatus;
            IsAllExists = true;
        }
    }

    [System.Serializable]
    public class DeviceData : GraphDataType
    {
        public DeviceData()
        {
            DataType = TemplateType.Device;
            Graphs = new List<GraphType>()
            {
                GraphType.Bar,
                GraphType.Counter,
                GraphType.Line,
                GraphType.Pie
            };
            ValuesType = GraphValue.DeviceType;
            IsAllExists = true;
        }
    }

    [System.Serializable]
    public class PassiveData : GraphDataType
    {
        /// <summary>
        /// The only kind here that groups by a single category, the panel side.
        /// </summary>
        public PassiveData()
        {
            DataType = TemplateType.PassivePort;
            Category1 = GraphCategory.PanelSide;
            Graphs = new List<GraphType>()
            {
                GraphType.Bar,
                GraphType.Counter,
                GraphType.Line,
                GraphType.Pie
            };
            ValuesType = GraphValue.PassivePortStatus;
            IsAllExists = true;
        }
    }

    [System.Serializable]
    public class ServerData : GraphDataType
    {
        public ServerData()
        {
            DataType = TemplateType.ServerPort;
            Graphs = new List<GraphType>()
            {
                GraphType.Bar,
                GraphType.Counter,
                GraphType.Line,
                GraphType.Pie
            };
            ValuesType = GraphValue.ServerPortStatus;
            IsAllExists = true;
        }
    }
}
