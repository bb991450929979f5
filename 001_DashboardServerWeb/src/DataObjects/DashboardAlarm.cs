/*
 * Holds one alarm record and copies it to and from the AlarmsRow type of the DashboardConfig data
 * set, so callers work with plain properties instead of rows. Loading goes through a
 * DashboardContext opened for each call. GetAlarm and GetAlarms query its Alarms table and fill
 * fresh instances through FromAlarmRow, while ToAlarmRow writes an instance's values into a row
 * the caller supplies. The Id used for lookups comes from SupportChanges and is set here only by
 * FromAlarmRow.
 */
using System.Web.UI.WebControls;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;


namespace DashboardServer.Web.DataObjects
{
    public class DashboardAlarm : SupportChanges
    {
        #region Fields

        private int _serverID;
        private int _graphID;
        private string _message;
        private AlarmStatus _status;
        private DateTime _createdate;
        private DateTime _modifydate;
        private AlarmType _type;
        private string _parameters;

        #endregion

        #region Constructors & Destructor

        internal DashboardAlarm() : base()
        {
        }

        #endregion

        #region Properties
        public int ServerID
        {
            get { return _serverID; }
            set { _serverID = value; }
        }

        public string Message
        {
            get { return _message; }
            set { _message = value; }
        }

        public AlarmStatus Status
        {
            get { return _status; }
            set { _status = value; }
        }

        public int GraphID
        {
            get { return _graphID; }
            set { _graphID = value; }
        }

        public DateTime Createdate
        {
            get { return _createdate; }
            set { _createdate = value; }
        }
        
        public DateTime Modifydate
        {
            get { return _modifydate; }
            set { _modifydate = value; }
        }

        public AlarmType Type
        {
            get { return _type; }
            set { _type = value; }
        }
        
        public string Parameters
        {
            get { return _parameters; }
            set { _parameters = value; }
        }

        #endregion

        /// <summary>
        /// Copies values into an existing row, and a null row is ignored. ID is not written, so the
        /// row keeps its own key. Type is stored as the enum name, e.g. AlarmType.System becomes
        /// "System", which FromAlarmRow maps back.
        /// </summary>
        internal void ToAlarmRow( ref DashboardConfig.AlarmsRow resultRow )
        {
            if(resultRow == null) return;
            
            resultRow.ServerID = this.ServerID;
            resultRow.Text = Message;
            resultRow.CreationDate = _createdate;
            resultRow.GraphID = GraphID;
            resultRow.Status = (int)Status;
            resultRow.Type = Type.ToString();
            resultRow.Parameters = Parameters;
        }

        internal  void FromAlarmRow( DashboardConfig.AlarmsRow alarmRow )
        {
            this.ServerID = alarmRow.ServerID;
            // Status is stored as its integer value, so this cast mirrors (int)Status in
            // ToAlarmRow.
            this.Status = (AlarmStatus)alarmRow.Status;
            this.Createdate  = alarmRow.CreationDate;
            this.Message  = alarmRow.Text;
            this.Id = alarmRow.ID;
            this.GraphID = alarmRow.GraphID;
            // Only the exact text "System" maps to AlarmType.System; any other value, including a
            // different case, becomes Dashboard.
            if(alarmRow.Type == "System")
            {
                Type = AlarmType.System;
            }else
            {
                Type = AlarmType.Dashboard;
            }
            this.Parameters = alarmRow.Parameters;
        }

        /// <summary>
        /// Loads a new alarm whose row ID matches this instance's Id; this instance is not
        /// modified. If no row matches, the result is null.
        /// </summary>
        public DashboardAlarm GetAlarm()
        {
            using (Managers.DashboardContext context = new Managers.DashboardContext())
            {
                // If several rows share the ID, the first one found is used.
                var row = context.DataSet.Alarms.Where(a => a.ID == Id).FirstOrDefault();
                if (row == null)
                {
                    return null;
                }
                var dashboardAlarm = new DashboardAlarm();
                dashboardAlarm.FromAlarmRow(row);
                return dashboardAlarm;
            }
        }

        /// <summary>
        /// Filters the Alarms table to rows whose ID is in ids and returns one new alarm per
        /// matching row, typed as SupportChanges.
        /// </summary>
        public static List<SupportChanges> GetAlarms(List<int> ids)
        {
            using (Managers.DashboardContext context = new Managers.DashboardContext())
            {
                var where = CommonServersLib.Utility.ExpressionsHelper.BuildContainsExpression<DashboardConfig.AlarmsRow, int>(s => s.ID, ids);

                var rows = context.DataSet.Alarms.AsQueryable().Where(where);
                List<SupportChanges> alarms = new List<SupportChanges>();
                // The rows are read inside the using block, so the list is complete before the
                // context is disposed.
                foreach (var row in rows)
                {
                    var alarm = new DashboardAlarm();
                    alarm.FromAlarmRow(row);
                    alarms.Add(alarm);
                }
                return alarms;
            }
        }

    }
}
