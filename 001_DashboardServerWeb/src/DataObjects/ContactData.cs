/*
 * Sets up the contact-port graph descriptor, with the same chart kinds and value setup as
 * ChannelData.
 */
using System;
using System.Collections.Generic;

namespace DashboardServer.Web.DataObjects
{
    [Serializable]
    public class ContactData : GraphDataType
    {
        public ContactData()
            : base()
        {
            DataType = TemplateType.ContactPort;
            // Unlike ChannelData, this type also sets two categories: scanner port type first and
            // panel side second.
            Category1 = GraphCategory.ScannerPortType;
            Category2 = GraphCategory.PanelSide;
            Graphs = new List<GraphType> { GraphType.Bar, GraphType.Counter, GraphType.Line, GraphType.Pie };
            ValuesType = GraphValue.ContactPortStatus;
            IsAllExists = true;
        }
    }
}
