/*
 * Holds one licence's stored fields together with the servers currently assigned to it, filled
 * from licence rows by GetLicenses.
 */
namespace DashboardServer.Web.DataObjects
{
    using System.Collections.Generic;
    using System.Linq;

    using CommonServersLib.Utility;

    using DashboardServer.Web.Managers;

    /// <summary>
    /// A stored site licence and the servers it covers.
    /// </summary>
    public class License : SupportChanges
    {
        private List<Server> _servers = new List<Server>();

        public string Data { get; set; }

        public string Description { get; set; }

        public string Name { get; set; }

        public int SiteID { get; set; }

        public string SiteName { get; set; }

        public int ServersLimit { get; set; }

        public bool IsValid { get; set; }

        public List<Server> Servers
        {
            get { return _servers; }
            set { _servers = value; }
        }

        internal License()
        {
        }

        /// <summary>
        /// Servers are found by filtering every server from DataObjectManager.GetServers on this
        /// licence's ID. That call opens a nested DashboardContext, which works inside GetLicenses'
        /// context because the lock is reentrant on the same thread.
        /// </summary>
        internal void FromLicenseRow(DashboardConfig.LicenseRow licenseRow)
        {
            Id = licenseRow.ID;
            Data = licenseRow.Data;
            Description = licenseRow.Description;
            Name = licenseRow.Name;
            SiteID = licenseRow.SiteID;
            SiteName = licenseRow.SiteName;
            ServersLimit = licenseRow.ServersLimit;
            IsValid = licenseRow.IsValid;
            _servers = DataObjectManager.Instance.GetServers().Where(s => s.LicenseID == licenseRow.ID).ToList();
        }

        public static List<SupportChanges> GetLicenses(List<int> ids)
        {
            using (DashboardContext context = new DashboardContext())
            {
                // Builds an ID-in-list predicate. Ids with no row are simply absent from the
                // result, and rows come in table order, not in the order of ids.
                var where = ExpressionsHelper.BuildContainsExpression<DashboardConfig.LicenseRow, int>(l => l.ID, ids);
                var result = new List<SupportChanges>();
                foreach (var licenseRow in context.DataSet.License.AsQueryable().Where(where))
                {
                    var license = new License();
                    license.FromLicenseRow(licenseRow);
                    result.Add(license);
                }
                return result;
            }
        }
    }
}
