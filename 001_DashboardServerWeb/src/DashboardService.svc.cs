/*
 * A WCF service contract through which remote servers report to the dashboard: keep-alives,
 * configuration requests, alarm updates and data statistics. Each operation follows the same path.
 * It logs the call with LogDebug, gated by the debug flag from ConfigurationManager. It then hands
 * the arguments to a singleton manager (DataObjectManager, GraphManager or AlarmsManager) and
 * returns that manager's result. If the manager throws, the exception is logged and thrown again,
 * so the calling server still receives the failure.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;
using DashboardServer.Web.Managers;
using DashboardServer.Web.DataObjects;
using CommonServersLib;
using System.ServiceModel.Activation;

namespace DashboardServer.Web
{
    /// <summary>
    /// Allowed lets the service run whether or not the host turns on ASP.NET compatibility mode.
    /// </summary>
    [AspNetCompatibilityRequirements(RequirementsMode = AspNetCompatibilityRequirementsMode.Allowed)]
    [ServiceContract]
    public class DashboardService
    {
        /// <summary>
        /// timestamp and status are ref parameters, so any values DataObjectManager.KeepAlive
        /// assigns to them are sent back to the calling server in the reply.
        /// </summary>
        [OperationContract]
        public void KeepAlive(string serverName, Int32 liceseSiteId, ref DateTime timestamp, string connKey, ref ConnectionStatus status, ServerParams serverParams)
        {
            LogDebug.WriteInfo(ConfigurationManager.Instance.IsDebugLogEnabled, "KeepAlive from " + serverName);
            try
            {
                DataObjectManager.Instance.KeepAlive(serverName, liceseSiteId, ref timestamp, connKey, ref status, serverParams);
            }
            catch (Exception error)
            {
                LogDebug.Write(ConfigurationManager.Instance.IsDebugLogEnabled, error);
                throw error;
            }
        }

        [OperationContract]
        public List<ServerConfiguration> GetConfiguration(string serverName)
        {
            LogDebug.WriteInfo(ConfigurationManager.Instance.IsDebugLogEnabled, "GetConfiguration from " + serverName);
            try
            {
                // GetConfiguration and DataUpdates both go to GraphManager, so configuration and
                // statistics share that one singleton.
                return GraphManager.Instance.GetServerConfiguration(serverName);
            }
            catch (Exception error)
            {
                LogDebug.Write(ConfigurationManager.Instance.IsDebugLogEnabled, error);
                throw error;
            }
        }

        [OperationContract]
        public List<Int32> AlarmUpdates(string serverName, List<DashboardAlarm> serverAlarm)
        {
            LogDebug.WriteInfo(ConfigurationManager.Instance.IsDebugLogEnabled, "AlarmUpdates from " + serverName);
            try
            {
                // The list of integers is passed back to the caller exactly as AlarmsManager
                // returns it.
                return AlarmsManager.Instance.AlarmUpdates(serverName, serverAlarm);
            }
            catch (Exception error)
            {
                LogDebug.Write(ConfigurationManager.Instance.IsDebugLogEnabled, error);
                throw error;
            }
        }

        [OperationContract]
        public Boolean DataUpdates(string serverName, List<CollectionSeries> dataStatisticList)
        {
            // dataStatisticList.Count is read before the try block, so a null list throws here
            // without reaching the LogDebug.Write in the catch.
            LogDebug.WriteInfo(ConfigurationManager.Instance.IsDebugLogEnabled, "DataUpdates from " + serverName + "(" + dataStatisticList.Count + "records)");
            try
            {
                return GraphManager.Instance.DataStatisticsUpdate(serverName, dataStatisticList);
            }
            catch (Exception error)
            {
                LogDebug.Write(ConfigurationManager.Instance.IsDebugLogEnabled, error);
                throw error;
            }
        }
    }

    #region Enums
    /// <summary>
    /// The explicit values fix the integers, so their meaning does not depend on member order.
    /// </summary>
    public enum AlarmStatus : int
    {
        New = 0,
        Open = 1,
        Done = 2
    }

    public enum HistoryType : int
    {
        None = 0,
        Hour = 1,
        Day = 2,
        Week = 3,
        Month = 4
    }

    /// <summary>
    /// No values are given, so members number from Alarm = 0 up to SwitchPort = 13 in declaration
    /// order, and inserting or reordering members shifts every integer after that point.
    /// </summary>
    public enum TemplateType : int
    {
        Alarm,
        WO,
        Device,
        Panel,
        Outlet,
        Scanner,
        ScannerPort,
        Switch,
        PassivePort,
        ServerPort,
        Channel,
        SmartPort,
        ContactPort,
        SwitchPort
    }

    #endregion
}
