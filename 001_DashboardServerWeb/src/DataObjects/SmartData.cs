/*
 * Sets up the smart-port graph descriptor, using the same two categories as ContactData,
 * ScannerPortType then PanelSide.
 */
using System;
using System.Collections.Generic;

namespace DashboardServer.Web.DataObjects
{
    [Serializable]
    public class SmartData : GraphDataType
    {
        public SmartData()
            : base()
        {
            DataType = TemplateType.SmartPort;
            Category1 = GraphCategory.ScannerPortType;
            Category2 = GraphCategory.PanelSide;
            // Line is left out here, so smart ports offer only bar, counter and pie charts.
            Graphs = new List<GraphType> { GraphType.Bar, GraphType.Counter, GraphType.Pie };
            ValuesType = GraphValue.SmartPortStatus;
            IsAllExists = true;
        }
    }
    
}
