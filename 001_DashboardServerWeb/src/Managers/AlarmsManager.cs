/*
 * Keeps the dataset's Alarms table up to date. It raises a dashboard alarm when incoming series
 * values reach a graph's threshold, merges alarms reported by named servers, lists, closes and
 * deletes alarms, and trims the table to a fixed size. Each method opens its own DashboardContext
 * in a using block and works on the tables under ctx.DataSet. New rows, closings and deletions are
 * recorded through ChangesManager.Instance. CreateDashboardAlarms uses the graph's IsThreshCrossed
 * flag as an edge trigger, so each crossing raises one alarm until the values drop below the
 * threshold again.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DashboardServer.Web.DataObjects;
using CommonServersLib;
using System.Collections.ObjectModel;
using System.Configuration;
namespace DashboardServer.Web.Managers
{
    public class AlarmsManager
    {

        #region Constants
        /// <summary>
        /// Maximum alarms that could be stored in db
        /// </summary>
        private const int MAX_ALARMS_COUNT = 100;

        #endregion

        #region Singelton
        /// <summary>
        /// Created on the first read of Instance and reused on every later read.
        /// </summary>
        private static AlarmsManager _instance;
        public static AlarmsManager Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new AlarmsManager();
                }
                return _instance;
            }
        }

        /// <summary>
        /// Ctor - prevent public ctor for singelton
        /// </summary>
        private AlarmsManager() { }
        #endregion

        /// <summary>
        /// Looks up the graph matching both data.Id and data.ServerID and does nothing unless one
        /// exists and IsAlarm is set.
        /// </summary>
        internal void CreateDashboardAlarms(CollectionSeries data)
        {           
            using (DashboardContext ctx = new DashboardContext())
            {
                DashboardConfig.UserGraphRow graph = ctx.DataSet.UserGraph.
                    FirstOrDefault(gr => gr.ID == data.Id && gr.ServerID == data.ServerID);
                if(graph != null && graph.IsAlarm)
                {
                    // Keeps each series with at least one point at or above Threshold. For
                    // example, with threshold 80 a series holding 70 and 85 is kept, while one
                    // holding 70 and 79 is not.
                    SingleSeries[] series = data.DataSeries.Where(d => d.Data.FirstOrDefault(v => v.Value >= graph.Threshold ) != null ).ToArray();
                    if(series.FirstOrDefault() != null)
                    {
                        // While IsThreshCrossed is still true from an earlier alarm, batches that
                        // stay above the threshold add nothing. A graph with Visible false raises
                        // no alarm here and leaves the flag unchanged.
                        if (!graph.IsThreshCrossed && graph.Visible)
                        {
                            DashboardConfig.UserGraphValueRow[] values = graph.GetUserGraphValueRows();
                            // When the graph has exactly one value row, only the series with that
                            // row's name decides. If that series exists but none of its points
                            // reach the threshold, the method returns with no alarm, even if
                            // another series crossed. If no series has that name, the alarm is
                            // still raised.
                            if (values.Count() == 1)
                            {
                                SingleSeries s = data.DataSeries.FirstOrDefault(d => d.Name ==  values.FirstOrDefault().Name  );
                                if (s != null && s.Data.FirstOrDefault(v => v.Value >= graph.Threshold ) == null )
                                {
                                    return;
                                }
                            }
                            DashboardConfig.AlarmsRow a = ctx.DataSet.Alarms.NewAlarmsRow();
                            a.GraphID = graph.ID;
                            a.CreationDate = DateTime.Now;
                            a.Text = "Dashboard_Alarm";
                            // The graph name and threshold are joined with a comma, so a graph
                            // named CPU with threshold 80 gives "CPU,80".
                            a.Parameters = graph.Name + "," + graph.Threshold.ToString();
                            a.ServerID = graph.ServerID;
                            a.Status = (int)AlarmStatus.Open;
                            a.Type = AlarmType.Dashboard.ToString();
                            ctx.DataSet.Alarms.AddAlarmsRow(a);
                            //set change
                            ChangesManager.Instance.SetChange(a.ID, "DashboardAlarm", 0, "DashboardAlarm", ChangeStatus.Insert);
                            // Set only after the row is added, so the next batch that is still
                            // above the threshold is skipped by the check above.
                            graph.IsThreshCrossed = true;
                        }
                    }
                    else
                    {
                        // No series reached the threshold, so the flag is cleared and the next
                        // crossing raises a fresh alarm. This happens whether or not the graph is
                        // visible.
                        graph.IsThreshCrossed = false;
                    }
                }
                   
            }
            
        }

        /// <summary>
        /// Handle resived alarms
        /// DashboardAlarm - alarm data contract
        /// DashboardAlarms - List of resived alarms
        /// </summary>
        public List<int> AlarmUpdates(string serverName, List<DashboardAlarm> alarmsList)
        {
            // Collects alarm.Id for every received alarm, whether it matched a stored row or was
            // added. An unknown server yields an empty list, while a failed validation returns
            // null. After a logged exception, including a null alarmsList, the ids gathered so far
            // are returned.
            List<int> ids = new List<int>();
            using (DashboardContext ctx = new DashboardContext())
            {
                //check server status:
                if (!DataObjectManager.Instance.ValidateServer(serverName))
                {
                    return null;
                }
                try
                {
                    DashboardConfig.ServerRow serverRow = ctx.DataSet.Server.FirstOrDefault(sr => sr.Name == serverName);
                    if (serverRow != null)
                    {
                        foreach (DashboardAlarm alarm in alarmsList)
                        {
                            // ServerID is overwritten before matching, so the lookup below
                            // compares against the local server row's ID rather than whatever the
                            // sender supplied.
                            alarm.ServerID = serverRow.ID;
                            // A stored row counts as the same alarm only when server, creation
                            // date, parameters, message text and type string all match.
                            DashboardConfig.AlarmsRow a = ctx.DataSet.Alarms.FirstOrDefault(al => al.ServerID == alarm.ServerID && al.CreationDate == alarm.Createdate && al.Parameters == alarm.Parameters && al.Text == alarm.Message && al.Type == alarm.Type.ToString());
                            if (a != null)
                            {
                                // A matched row is refreshed in place from the received alarm, and
                                // no change is recorded for it, unlike the insert branch.
                                alarm.ToAlarmRow(ref a);
                                ids.Add(alarm.Id);
                            }
                            else
                            {
                                //fill alarm data
                                DashboardConfig.AlarmsRow ar = ctx.DataSet.Alarms.NewAlarmsRow();
                                alarm.ToAlarmRow(ref ar);
                                ctx.DataSet.Alarms.AddAlarmsRow(ar);
                                ids.Add(alarm.Id);
                                //set change
                                ChangesManager.Instance.SetChange(ar.ID, "DashboardAlarm", 0, "DashboardAlarm", ChangeStatus.Insert);
                            }

                        }

                    } 
                }
                catch (Exception ex)
                {
                    LogDebug.Write(ConfigurationManager.Instance.IsDebugLogEnabled, ex);
                }
            }
            return ids;
        }

        public List<DashboardAlarm> GetAlarms()
        {
            List<DashboardAlarm> alarmsList = new List<DashboardAlarm>();
            using (DashboardContext ctx = new DashboardContext())
            {
                // Copies every stored row into a data contract, and the result is ordered newest
                // first by Createdate.
                List<DashboardConfig.AlarmsRow> alarms = ctx.DataSet.Alarms.ToList();
                foreach (DashboardConfig.AlarmsRow a in alarms)
                {
                    DashboardAlarm da = new DashboardAlarm();
                    da.FromAlarmRow(a);
                    alarmsList.Add(da);
                }
                return alarmsList.OrderByDescending(a => a.Createdate).ToList();
            }
        }


        public ObservableCollection<DashboardAlarm> GetAlarmsByStatus(int status)
        {
            using (DashboardContext ctx = new DashboardContext())
            {
                ObservableCollection<DashboardAlarm> alarmsList = new ObservableCollection<DashboardAlarm>();
                // status is compared with the stored int value of AlarmStatus. The result keeps
                // the table's order and is not sorted.
                List<DashboardConfig.AlarmsRow> alarms = ctx.DataSet.Alarms.Where(a => a.Status == status).ToList();
                foreach (DashboardConfig.AlarmsRow a in alarms)
                {
                    DashboardAlarm da = new DashboardAlarm();
                    da.FromAlarmRow(a);
                    alarmsList.Add(da);
                }
                return alarmsList;
            }
        }

        /// <summary>
        /// Throws InvalidOperationException when no alarm has the given ID, before any change is
        /// recorded.
        /// </summary>
        internal void DeleteAlarm(int alarmID)
        {
            using (DashboardContext ctx = new DashboardContext())
            {
                DashboardConfig.AlarmsRow a = ctx.DataSet.Alarms.FirstOrDefault(al => al.ID == alarmID);
                if (a == null)
                {
                    throw new InvalidOperationException(PropertiesHelper.Resources.Exceptions.ExceptionsResources.Dashboard_Alarm_NotExists);
                }
                //save the change before its deleted. if deleted no reference ID
                ChangesManager.Instance.SetChange(alarmID, "DashboardAlarm", 0, "DashboardAlarm", ChangeStatus.Delete);
                ctx.DataSet.Alarms.RemoveAlarmsRow(a);
            }
        }


        /// <summary>
        /// Removes every alarm tied to the graph and returns true even when none matched. It
        /// returns false only after an exception has been logged.
        /// </summary>
        internal bool DeleteGraphAlarm(int graphID)
        {
            try
            {
                using (DashboardContext ctx = new DashboardContext())
                {
                    List<DashboardConfig.AlarmsRow> alarms = ctx.DataSet.Alarms.Where(al => al.GraphID == graphID).ToList();
                    foreach (DashboardConfig.AlarmsRow a in alarms)
                    {
                        //save the change before its deleted. if deleted no reference ID
                        ChangesManager.Instance.SetChange(a.ID, "DashboardAlarm", 0, "DashboardAlarm", ChangeStatus.Delete);
                        ctx.DataSet.Alarms.RemoveAlarmsRow(a);
                    }
                    return true;
                }
            }
            catch (Exception ex)
            {
                LogDebug.Write(ConfigurationManager.Instance.IsDebugLogEnabled, ex);
                return false;
            }
            
        }

        /// <summary>
        /// Closing marks the row Done instead of removing it and records the change with the
        /// shorter SetChange overload as an update. Done rows are the first ones ClearOldAlarms
        /// removes.
        /// </summary>
        internal void CloseAlarm(int alarmID)
        {
            using (DashboardContext ctx = new DashboardContext())
            {
                DashboardConfig.AlarmsRow a = ctx.DataSet.Alarms.FirstOrDefault(al => al.ID == alarmID);
                if (a == null)
                {
                    throw new InvalidOperationException(PropertiesHelper.Resources.Exceptions.ExceptionsResources.Dashboard_Alarm_NotExists);
                }
                a.Status = (int)AlarmStatus.Done;
                ChangesManager.Instance.SetChange(alarmID, "DashboardAlarm", ChangeStatus.Update);
            }
        }

        public void ClearOldAlarms()
        {
            using (DashboardContext ctx = new DashboardContext())
            {
                // Nothing is removed while the table holds MAX_ALARMS_COUNT rows or fewer.
                if (ctx.DataSet.Alarms.Count > MAX_ALARMS_COUNT)
                {
                    // For example, 130 rows give toRemove 30, leaving 100. If 20 of them are Done,
                    // all 20 go along with the 10 oldest open alarms.
                    int toRemove = ctx.DataSet.Alarms.Count - MAX_ALARMS_COUNT;
                    // Only the first toRemove rows of this ordering, closed alarms before open ones
                    // and the oldest first, are deleted, and each deletion is recorded before its
                    // row is removed.
                    List<DashboardConfig.AlarmsRow> rowsToDelete = ctx.DataSet.Alarms.OrderByDescending(al => al.Status == (int)AlarmStatus.Done).ThenBy(al => al.CreationDate).Take(toRemove).ToList();
                    foreach (DashboardConfig.AlarmsRow al in rowsToDelete)
                    {
                        ChangesManager.Instance.SetChange(al.ID, "DashboardAlarm", 0, "DashboardAlarm", ChangeStatus.Delete);
                        ctx.DataSet.Alarms.RemoveAlarmsRow(al);
                    }
                }
            }
        }
    }
}
