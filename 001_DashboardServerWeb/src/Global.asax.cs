/*
 * Starts the application's background work when the site starts and stops it when it ends. It sets
 * the default language, starts ServerManager's state timer, and starts a cleanup timer that
 * repeats until Application_End stops both timers.
 */
using System;
using DashboardServer.Web.Managers;

namespace DashboardServer.Web
{
    public class Global : System.Web.HttpApplication
    {
        /// <summary>
        /// How often the stored changes, old alarms, stale graph data and left temporary map
        /// folders are cleared.
        /// </summary>
        private const double CLEANUP_INTERVAL_IN_MS = 10 * 60 * 1000;

        private static System.Timers.Timer _cleanupTimer;

        protected void Application_Start(object sender, EventArgs e)
        {
            ConfigurationManager.Instance.SetDefaultLanguage();
            ServerManager.Instance.StartStateTimer();
            // 10 * 60 * 1000 gives 600000 ms, so Cleanup runs every ten minutes.
            _cleanupTimer = new System.Timers.Timer(CLEANUP_INTERVAL_IN_MS);
            _cleanupTimer.Elapsed += (timer, args) => Cleanup();
            _cleanupTimer.Start();
        }

        protected void Application_End(object sender, EventArgs e)
        {
            _cleanupTimer.Stop();
            ServerManager.Instance.StopStateTimer();
        }

        /// <summary>
        /// Runs on a timer thread and does its steps in order. An exception is logged and skips the
        /// remaining steps until the next tick.
        /// </summary>
        private static void Cleanup()
        {
            try
            {
                ChangesManager.Instance.ClearChanges();
                AlarmsManager.Instance.ClearOldAlarms();
                GraphManager.Instance.ClearGraphData();
                MapsManager.Instance.ClearTempMapFolders();
            }
            catch (Exception error)
            {
                CommonServersLib.LogDebug.Write(ConfigurationManager.Instance.IsDebugLogEnabled, error);
            }
        }
    }
}
