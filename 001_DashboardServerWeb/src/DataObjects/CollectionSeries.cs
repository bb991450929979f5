/*
 * Holds one collected graph: its server, template and history kinds, timestamp, series array, two
 * categories, per-user values and threshold. The properties store whatever they are given,
 * including null, with no checks. GetSeriesByValues narrows the stored series to those named in
 * the values the graph manager returns for a graph id.
 */
namespace DashboardServer.Web.DataObjects
{
    using System;
    using System.Linq;

    public class CollectionSeries
    {
        private int _id;
        private string _serverName;
        private int _serverID;
        private TemplateType _templateType;
        private HistoryType _historyType;
        private DateTime _timestamp;
        private SingleSeries[] _dataSeries;
        private bool _isRelative;
        private Category _category1;
        private Category _category2;
        /// <summary>
        /// GetSeriesByValues does not read this list; it asks GraphManager for a fresh list on each
        /// call.
        /// </summary>
        private System.Collections.Generic.List<UserGraphValue> _values;
        private int _threshold;
        public int Id
        {
            get
            {
                return this._id;
            }
            set
            {
                this._id = value;
            }
        }

        public int ServerID
        {
            get
            {
                return this._serverID;
            }
            set
            {
                this._serverID = value;
            }
        }

        public string ServerName
        {
            get
            {
                return this._serverName;
            }
            set
            {
                this._serverName = value;
            }
        }

        public TemplateType TemplateType
        {
            get
            {
                return this._templateType;
            }
            set
            {
                this._templateType = value;
            }
        }

        public HistoryType HistoryType
        {
            get
            {
                return this._historyType;
            }
            set
            {
                this._historyType = value;
            }
        }

        public DateTime Timestamp
        {
            get
            {
                return this._timestamp;
            }
            set
            {
                this._timestamp = value;
            }
        }

        public SingleSeries[] DataSeries
        {
            get
            {
                return this._dataSeries;
            }
            set
            {
                this._dataSeries = value;
            }
        }

        public bool IsRelative
        {
            get
            {
                return this._isRelative;
            }
            set
            {
                this._isRelative = value;
            }
        }

        public Category Category1
        {
            get
            {
                return this._category1;
            }
            set
            {
                this._category1 = value;
            }
        }

        public Category Category2
        {
            get
            {
                return this._category2;
            }
            set
            {
                this._category2 = value;
            }
        }

        public System.Collections.Generic.List<UserGraphValue> Values
        {
            get
            {
                return this._values;
            }
            set
            {
                this._values = value;
            }
        }

        public int Threshold
        {
            get
            {
                return this._threshold;
            }
            set
            {
                this._threshold = value;
            }
        }

        /// <summary>
        /// Keeps each series whose Name is a substring of at least one value name for graphId, in
        /// DataSeries order. Example: values named "CPU Load Avg" and "Memory" keep series "CPU
        /// Load" and "Memory" but drop "Disk". string.Contains compares ordinally and is
        /// case-sensitive, and a series matched by several values is added once.
        /// </summary>
        public SingleSeries[] GetSeriesByValues(int graphId)
        {
            System.Collections.Generic.List<UserGraphValue> values =
                Managers.GraphManager.Instance.GetValues(graphId);
            System.Collections.Generic.List<SingleSeries> filteredSeries = new System.Collections.Generic.List<SingleSeries>();
			// DataSeries must be set before this call, since the loop reads the backing field
			// directly.
			foreach (SingleSeries serie in this._dataSeries)
            {
                // FirstOrDefault returns null when no value name contains the series name, so this
                // is an any-match test.
                if (values.FirstOrDefault(v => v.Name.Contains(serie.Name)) != null)
                {
                    filteredSeries.Add(serie);
                }
            }

            // A new array is returned, so changing it does not alter DataSeries; nothing matching
            // gives an empty array.
            return filteredSeries.ToArray();
        }
    }
}
