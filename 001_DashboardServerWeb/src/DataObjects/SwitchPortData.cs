/*
 * Sets up the switch-port graph descriptor, offering six chart kinds but setting no categories.
 */
using System;
using System.Collections.Generic;

namespace DashboardServer.Web.DataObjects
{
    [Serializable]
    public class SwitchPortData : GraphDataType
    {
        public SwitchPortData()
            : base()
        {
            DataType = TemplateType.SwitchPort;
            ValuesType = GraphValue.SwitchPortStatus;
            // Gauge and Meter appear only here, making this the widest chart list among these
            // descriptors.
            Graphs = new List<GraphType> { GraphType.Bar, GraphType.Counter, GraphType.Gauge, GraphType.Line, GraphType.Meter, GraphType.Pie };
            IsAllExists = true;
        }
    }
}
