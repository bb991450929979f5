using System;
using CommonControlLib;
using DashboardClient.DashboardClientService;

namespace DashboardClient.UserObjects
{
    /// <summary>
    /// Holds the dashboard configuration loaded at start, saves it, and tells the views when it
    /// changes through change sync.
    /// </summary>
    public class ConfigController
    {
        private static ConfigController _instance;

        public static ConfigController Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new ConfigController();
                }
                return _instance;
            }
        }

        public static DashboardConfiguration Config { get; private set; }

        public event EventHandler<BooleanEventArgs> ConfigUpdated;

        private ConfigController()
        {
        }

        /// <summary>
        /// Loads the configuration and monitors it for changes made by other clients.
        /// </summary>
        public static void LoadConfiguration(Action action)
        {
            ServerProxy.Instance.DashboardClientService.GetDashConfigurationAsync(
                new PbAction<Action<DashboardConfiguration>>(config =>
                {
                    Config = config;
                    Config.StartMonitoring();
                    if (action != null)
                        action();
                }));
        }

        /// <summary>
        /// Saves the configuration; the views are told by change sync, which brings the saved
        /// configuration back through DashboardConfiguration.CopyObject.
        /// </summary>
        public static void SetConfiguration(DashboardConfiguration config, Action action, object[] actionParams)
        {
            ServerProxy.Instance.DashboardClientService.SetDashConfigurationAsync(config,
                new PbAction<Action>(() =>
                {
                    Config = config;
                    if (action != null)
                        action();
                }, actionParams));
        }

        /// <param name="refreshConfig">true when the dashboard's dimensions changed</param>
        public void RaiseConfigUpdatedEvent(bool refreshConfig)
        {
            if (ConfigUpdated != null)
                ConfigUpdated(this, new BooleanEventArgs(refreshConfig));
        }
    }
}
