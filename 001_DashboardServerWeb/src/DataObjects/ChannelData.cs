/*
 * Sets up the channel graph descriptor: the constructor runs the base GraphDataType constructor
 * first, then replaces its settings with channel values.
 */
using System;
using System.Collections.Generic;

namespace DashboardServer.Web.DataObjects
{
    [Serializable]
    public class ChannelData : GraphDataType
    {
        public ChannelData()
            : base()
        {
            DataType = TemplateType.Channel;
            // The chart list is rebuilt here, so later changes to one instance's list don't reach
            // other instances.
            Graphs = new List<GraphType> { GraphType.Bar, GraphType.Counter, GraphType.Line, GraphType.Pie };
            ValuesType = GraphValue.ChannelStatus;
            IsAllExists = true;
        }
    }
}
