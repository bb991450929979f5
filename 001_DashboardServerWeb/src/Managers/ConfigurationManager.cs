/*
 * Reads and writes the dashboard's general settings, held in the first DashboardConfigur row of a
 * DashboardContext, through one eagerly created shared instance. GetDashbordConfig copies the row
 * into a DashboardConfiguration and caches its debug-log flag. SetDashbordConfig writes a
 * configuration back and records an update with ChangesManager. SetDefaultLanguage imports a
 * language value once from a file in the application folder.
 */
namespace DashboardServer.Web.Managers
{
    using System.IO;
    using System.Linq;
    using System.Web.Hosting;
    using System.Xml.Linq;

    using DashboardServer.Web.DataObjects;

    public class ConfigurationManager
    {
        private static ConfigurationManager _instance = new ConfigurationManager();
        /// <summary>
        /// In this class it is set only by GetDashbordConfig, not by SetDashbordConfig, so it
        /// reflects the last read.
        /// </summary>
        public bool IsDebugLogEnabled { get; set; }
        private ConfigurationManager()
        {
        }
        public static ConfigurationManager Instance
        {
            get { return _instance; }
        }

        public DashboardConfiguration GetDashbordConfig()
        {
            using (var context = new DashboardContext())
            {
                // A settings row must exist; with none, FirstOrDefault returns null and reading dc
                // throws.
                var dc = context.DataSet.DashboardConfigur.FirstOrDefault();
                DashboardConfiguration config = new DashboardConfiguration
                {
                    CompanyName = dc.Company,
                    NumOfCols = dc.DashboardCols,
                    NumOfRows = dc.DashboardRows,
                    DefaultView = (ViewMode)dc.DefaultViewMode, 
                    MapProviderMode = (MapProvider)dc.MapProviderMode,
                    IsTransitionEnabled = dc.TransitionEnabled,
                    TogglingTimeInSec = dc.TogglingTimeInSec,
                    IsDebugLogEnabled = dc.IsDebugLogEnabled,
                    DefaultLanguage = dc.DefaultLanguage
                };
                IsDebugLogEnabled = dc.IsDebugLogEnabled;
                return config;
            }
        }

        public void SetDashbordConfig(DashboardConfiguration config)
        {
            using (var context = new DashboardContext())
            {
                var dc = context.DataSet.DashboardConfigur.FirstOrDefault();
                dc.Company = config.CompanyName;
                dc.DashboardCols = config.NumOfCols; 
                dc.DashboardRows = config.NumOfRows; 
                // View mode and map provider are stored as integers; GetDashbordConfig casts them
                // back to the same enums.
                dc.DefaultViewMode = (int)config.DefaultView;
                dc.MapProviderMode = (int)config.MapProviderMode; 
                dc.TransitionEnabled = config.IsTransitionEnabled; 
                dc.TogglingTimeInSec = config.TogglingTimeInSec;
                dc.DefaultLanguage = config.DefaultLanguage; 
                dc.IsDebugLogEnabled = config.IsDebugLogEnabled;
                // Id 0 with the name DashboardConfiguration marks the settings row as updated;
                // SetDefaultLanguage records the same change.
                ChangesManager.Instance.SetChange(0, "DashboardConfiguration", ChangeStatus.Update);
                
            }
        }

        public void SetDefaultLanguage()
        {
            var resourcesFile = Path.Combine(HostingEnvironment.ApplicationPhysicalPath, "DefaultLanguage.xml");
            if (File.Exists(resourcesFile))
            {
                var languageElement = XElement.Load(resourcesFile);
                using (var context = new DashboardContext())
                {
                    var dc = context.DataSet.DashboardConfigur.FirstOrDefault();
                    // XElement.Value is the concatenated text of the root element and its
                    // descendants.
                    dc.DefaultLanguage = languageElement.Value;
                    ChangesManager.Instance.SetChange(0, "DashboardConfiguration", ChangeStatus.Update);
                }
                // The file is deleted only after the value is set and the context disposed. If
                // loading or updating throws, the file stays, and once it is deleted later calls
                // do nothing.
                File.Delete(resourcesFile);
            }
        }

        public string GetDefaultLanguage()
        {
            using (var context = new DashboardContext())
            {
                var dc = context.DataSet.DashboardConfigur.FirstOrDefault();
                return dc.DefaultLanguage;
            } 
        }
    }
}
