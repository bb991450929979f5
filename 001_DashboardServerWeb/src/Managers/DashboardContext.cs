/*
 * Opens the dashboard configuration dataset for the span of a using block. The constructor takes a
 * process-wide lock and loads the XML file only when no dataset is in memory. Dispose saves and
 * drops the dataset once the last open context closes, then releases the lock. Because the lock is
 * reentrant, contexts opened inside another on the same thread share its dataset and do not save
 * on their own. The first load of a new installation is built by LoadDefaultData.
 */
namespace DashboardServer.Web.Managers
{
    using System.Data;
    using System.IO;
    using System.Web.Hosting;

    using DashboardServer.Web.DataObjects;

    /// <summary>
    /// The dashboard's configuration store, shared, counted and locked as UserContext is.
    /// </summary>
    public class DashboardContext : DataContext, System.IDisposable
    {
        private const string CONFIGURATION_FILE = "DashboardConfig.xml";
        private const string BACKUP_FILE = "DashboardConfig_Backup.xml";
        /// <summary>
        /// Shared by every open context; null means the next constructor must read the file again.
        /// </summary>
        protected static DataSet _dataSet;
        /// <summary>
        /// Counts open contexts, nested ones included; only the step back to zero saves.
        /// </summary>
        private static int _instanceCounter = 0;
        private static object _lockObject = new object();

        public DashboardContext()
        {
            // Held until Dispose, so a using block shuts out other threads for its whole length. A
            // nested context on the same thread enters again without blocking.
            System.Threading.Monitor.Enter(_lockObject);

            _instanceCounter += 1;
            if (_dataSet == null)
            {
                // Loaded from the file, the backup or the defaults, as DataContext decides, and
                // only by the first context after a save.
                _dataSet = this.Load();
            }
        }

        public void Dispose()
        {
            _instanceCounter -= 1;
            if (_instanceCounter == 0)
            {
                // The outermost close commits the row states, writes the whole dataset to the XML
                // file and drops it, so each outermost using block reads the file fresh.
                _dataSet.AcceptChanges();
                Save(_dataSet);
                _dataSet = null;
            }

            // Released only after the save, so no other context or backup copy starts while the
            // file is being written.
            System.Threading.Monitor.Exit(_lockObject);
        }

        public override string ConfigurationFile
        {
            get { return CONFIGURATION_FILE; }
        }

        public override string BackupFile
        {
            get { return BACKUP_FILE; }
        }

        public DashboardConfig DataSet
        {
            get { return (DashboardConfig)_dataSet; }
        }

        /// <summary>
        /// Copies the last saved configuration to the backup file.
        /// </summary>
        public static void CreateConfigBackup()
        {
            // Takes the same lock, so it waits for open contexts on other threads and copies the
            // file only between saves.
            lock (_lockObject)
            {
                string file = Path.Combine(HostingEnvironment.ApplicationPhysicalPath, CONFIGURATION_FILE);
                if (File.Exists(file))
                {
                    File.Copy(file, Path.Combine(HostingEnvironment.ApplicationPhysicalPath, BACKUP_FILE), true);
                }
            }
        }

        protected override DataSet Load()
        {
            return LoadDataSet(new DashboardConfig());
        }

        /// <summary>
        /// A first start holds the default site, the default template with the default graphs and
        /// one configuration row.
        /// </summary>
        protected override DataSet LoadDefaultData()
        {
            var newSet = new DashboardConfig();

            Site site = Site.DefaultSite;
            var siteRow = newSet.Site.NewSiteRow();
            site.ToSiteRow(ref siteRow);
            // The default site's fixed Id is set on the row explicitly after ToSiteRow, so
            // DeleteSite can move servers to Site.DefaultSite.Id.
            siteRow.ID = site.Id;
            newSet.Site.AddSiteRow(siteRow);

            var templateRow = newSet.Template.NewTemplateRow();
            Template.GetDefaultTemplate().ToTemplateRow(templateRow);
            newSet.Template.AddTemplateRow(templateRow);

            // Each default graph is stored with its values and both categories as child rows of
            // its graph row.
            foreach (UserGraph graph in UserGraph.GetDefaultGraphs())
            {
                var graphRow = newSet.UserGraph.NewUserGraphRow();
                graph.SetDetails(graphRow);
                graphRow.ServerID = -1;
                graphRow.TemplateID = templateRow.ID;
                newSet.UserGraph.AddUserGraphRow(graphRow);
                foreach (UserGraphValue value in graph.Values)
                {
                    newSet.UserGraphValue.AddUserGraphValueRow(graphRow, value.Name, (int)value.Type);
                }
                foreach (Category category in new[] { graph.Category1, graph.Category2 })
                {
                    newSet.Category.AddCategoryRow(graphRow, category.Name, (int)category.Type);
                }
            }

            var configRow = newSet.DashboardConfigur.NewDashboardConfigurRow();
            // The single configuration row starts with the company name "Company";
            // DataObjectManager.GetCompany reads it through First.
            configRow.Company = "Company";
            newSet.DashboardConfigur.AddDashboardConfigurRow(configRow);

            return newSet;
        }
    }
}
