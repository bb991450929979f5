/*
 * Pairs one enum value, stored as an int, with the graph types allowed for it. GraphDataType keeps
 * a list of these pairs.
 */
using System.Runtime.Serialization;
using System.Collections.Generic;

namespace DashboardServer.Web.DataObjects
{
    [DataContract]
    [System.Serializable]
    public class GraphValues
    {
        [DataMember]
        public int EnumValue;

        [DataMember]
        public List<GraphType> ValueGraphs;

        public GraphValues(int enumValue, List<GraphType> graphs)
        {
            EnumValue = enumValue;
            ValueGraphs = graphs;
        }
    }
}
