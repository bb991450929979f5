/*
 * Carries the dashboard-wide settings, such as the company name, grid size, default view, map
 * provider and toggling time, as one SupportChanges object.
 */
namespace DashboardServer.Web.DataObjects
{
    using System.Collections.Generic;

    using DashboardServer.Web.Managers;

    /// <summary>
    /// The dashboard's single configuration row; it is recorded as a change under id 0.
    /// </summary>
    public class DashboardConfiguration : SupportChanges
    {
        public string CompanyName { get; set; }

        public int NumOfCols { get; set; }

        public int NumOfRows { get; set; }

        public ViewMode DefaultView { get; set; }

        public MapProvider MapProviderMode { get; set; }

        public bool IsTransitionEnabled { get; set; }

        public int TogglingTimeInSec { get; set; }

        public bool IsDebugLogEnabled { get; set; }

        public string DefaultLanguage { get; set; }

        /// <summary>
        /// The ids are ignored, so the list always holds exactly one item: the configuration read
        /// from ConfigurationManager.
        /// </summary>
        public static List<SupportChanges> GetDashbordConfigs(List<int> ids)
        {
            return new List<SupportChanges> { ConfigurationManager.Instance.GetDashbordConfig() };
        }
    }
}
