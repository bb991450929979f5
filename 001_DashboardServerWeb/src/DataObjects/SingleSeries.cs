namespace DashboardServer.Web.DataObjects
{
    using System;
    using System.Runtime.Serialization;

    /// <summary>
    /// One named series of a graph's statistics.
    /// </summary>
    public class SingleSeries
    {
        public string Name { get; set; }

        public DataEntry[] Data { get; set; }
    }

    /// <summary>
    /// One point of a series.
    /// </summary>
    [DataContract]
    public class DataEntry
    {
        [DataMember]
        public DateTime TimeStamp;

        [DataMember]
        public int Value;

        public DataEntry(DateTime timeStamp, int value)
        {
            TimeStamp = timeStamp;
            Value = value;
        }
    }
}
