/*
 * Serves the dashboard's company, site, server and licence data from the shared DashboardContext
 * dataset, and answers the periodic keep-alive of the site servers. Each public method opens its
 * own context in a using block. Calls made inside that block, such as GetSites from GetCompany or
 * License.GetLicenses from StoreLicense, open nested contexts that reenter the same lock and share
 * the same dataset. That dataset is saved only when the outermost context closes. Site and licence
 * writes also record their change through ChangesManager. KeepAlive ties these together: it adds
 * or refreshes the server row, picks a licence for it, and hands back the connection status and
 * configuration timestamp through its ref parameters.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using AuthorizationMechanism;
using DashboardServer.Web.DataObjects;
using DashboardServer.Web.Managers;
using PropertiesHelper.Resources.Exceptions;

namespace DashboardServer.Web
{
    /// <summary>
    /// The company, its sites and servers, the licences and the site servers' keep-alive.
    /// </summary>
    public class DataObjectManager
    {
        private static DataObjectManager _instance;

        /// <summary>
        /// Created on first access and then kept. The class holds no other state, so every method
        /// works only on the dataset opened by its own DashboardContext.
        /// </summary>
        public static DataObjectManager Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new DataObjectManager();
                }
                return _instance;
            }
        }

        private DataObjectManager()
        {
        }

        #region Company
        public Company GetCompany()
        {
            using (DashboardContext context = new DashboardContext())
            {
                // The name comes from the first configuration row, and First throws if there is
                // none. The sites come from GetSites in a nested context. Each icon row becomes a
                // mode-to-address entry, and relative addresses are allowed.
                return new Company
                {
                    Name = context.DataSet.DashboardConfigur.First().Company,
                    Sites = GetSites(),
                    IconsUri = context.DataSet.CompanyIcon.ToDictionary(i => (Company.IconMode)i.Mode, i => new Uri(i.Uri, UriKind.RelativeOrAbsolute))
                };
            }
        }

        /// <summary>
        /// Stores the company icon addresses by icon mode; null clears them.
        /// </summary>
        public void UpdateCompanyIcons(Dictionary<int, Uri> icons)
        {
            using (DashboardContext context = new DashboardContext())
            {
                // The icons are replaced as a whole: every row is removed first, so an empty
                // dictionary also leaves none. Entries whose address is null are skipped rather
                // than stored.
                context.DataSet.CompanyIcon.Clear();
                if (icons != null)
                {
                    foreach (var icon in icons.Where(i => i.Value != null))
                    {
                        // OriginalString keeps the address as it was given, so GetCompany reads a
                        // relative address back unchanged.
                        context.DataSet.CompanyIcon.AddCompanyIconRow(icon.Key, icon.Value.OriginalString);
                    }
                }
            }
        }
        #endregion

        #region Sites
        public Site GetSite(int siteID)
        {
            return new Site { Id = siteID }.GetSite();
        }

        public List<Site> GetSites()
        {
            using (DashboardContext context = new DashboardContext())
            {
                var result = new List<Site>();
                foreach (var siteRow in context.DataSet.Site.OrderBy(s => s.Order))
                {
                    var site = new Site();
                    site.FromSiteRow(siteRow);
                    result.Add(site);
                }
                return result;
            }
        }

        /// <summary>
        /// Stores the site after the last one and returns it with its new Id.
        /// </summary>
        public Site AddSite(Site addSite)
        {
            using (DashboardContext context = new DashboardContext())
            {
                if (addSite == null)
                {
                    throw new ArgumentNullException(ExceptionsResources.Dashboard_NullReference);
                }
                var siteRow = context.DataSet.Site.NewSiteRow();
                // The new site goes after the highest stored Order, and DefaultIfEmpty gives 1
                // when no site exists. Example: orders 1, 2 and 5 give the new site 6.
                addSite.Order = context.DataSet.Site.Select(s => s.Order).DefaultIfEmpty(0).Max() + 1;
                addSite.ToSiteRow(ref siteRow);
                context.DataSet.Site.AddSiteRow(siteRow);
                ChangesManager.Instance.SetChange(siteRow.ID, "Site", 0, "Company", ChangeStatus.Insert);
                return GetSite(siteRow.ID);
            }
        }

        /// <summary>
        /// Changes the site's name and map position; its order changes through SetSiteOrder.
        /// </summary>
        public void UpdateSite(Site updatedSite)
        {
            using (DashboardContext context = new DashboardContext())
            {
                var siteRow = FindSiteRow(context, updatedSite);
                // The stored Order is copied onto the incoming site before ToSiteRow, so whatever
                // Order the caller sent is ignored here.
                updatedSite.Order = siteRow.Order;
                updatedSite.ToSiteRow(ref siteRow);
                ChangesManager.Instance.SetChange(siteRow.ID, "Site", ChangeStatus.Update);
            }
        }

        /// <summary>
        /// Removes the site; its servers move to the default site.
        /// </summary>
        public void DeleteSite(int siteID)
        {
            using (DashboardContext context = new DashboardContext())
            {
                var siteRow = FindSiteRow(context, new Site { Id = siteID });
                // The matching servers are collected into a list before any is moved, so the loop
                // does not run over a query whose condition SetServerToSite changes.
                foreach (var server in context.DataSet.Server.Where(s => s.SiteID == siteID).ToList())
                {
                    ServerManager.Instance.SetServerToSite(server.ID, Site.DefaultSite.Id);
                }
                // Recorded as a delete under the same parent, id 0 with "Company", that AddSite
                // uses for the insert.
                ChangesManager.Instance.SetChange(siteID, "Site", 0, "Company", ChangeStatus.Delete);
                context.DataSet.Site.RemoveSiteRow(siteRow);
            }
        }

        /// <summary>
        /// Moves the site to its new Order and shifts the sites between, as
        /// ServerManager.SetServerOrder does for servers.
        /// </summary>
        public void SetSiteOrder(Site reorderedSite)
        {
            using (DashboardContext context = new DashboardContext())
            {
                var siteRow = FindSiteRow(context, reorderedSite);
                int oldOrder = siteRow.Order;
                int newOrder = reorderedSite.Order;
                // Sites between the two positions move one place toward the slot the site left:
                // down by one when it moves later, up by one when it moves earlier.
                int step = oldOrder < newOrder ? -1 : 1;
                // The range includes both ends, and the moved site itself is excluded by ID.
                // Example: with orders 1 to 5, moving the site at 2 to 4 selects the sites at 3
                // and 4, which become 2 and 3. Moving 4 to 2 turns the sites at 2 and 3 into 3 and
                // 4.
                var between = context.DataSet.Site.Where(s => s.ID != siteRow.ID && s.Order >= Math.Min(oldOrder, newOrder) && s.Order <= Math.Max(oldOrder, newOrder));
                // ToList fixes the selection before any Order changes, since the query filters on
                // Order.
                foreach (var site in between.ToList())
                {
                    site.Order += step;
                    ChangesManager.Instance.SetChange(site.ID, "Site", ChangeStatus.Update);
                }
                siteRow.Order = newOrder;
                ChangesManager.Instance.SetChange(siteRow.ID, "Site", ChangeStatus.Update);
            }
        }

        /// <summary>
        /// Shared lookup for the site methods. It takes the caller's open context rather than
        /// opening one, and the caller edits the returned row in place.
        /// </summary>
        private static DashboardConfig.SiteRow FindSiteRow(DashboardContext context, Site site)
        {
            if (site == null)
            {
                throw new ArgumentNullException(ExceptionsResources.Dashboard_NullReference);
            }
            var siteRow = context.DataSet.Site.FirstOrDefault(s => s.ID == site.Id);
            if (siteRow == null)
            {
                throw new InvalidOperationException(ExceptionsResources.Dashboard_Site_NotExists);
            }
            return siteRow;
        }
        #endregion

        #region Servers
        public List<Server> GetServers()
        {
            using (DashboardContext context = new DashboardContext())
            {
                var result = new List<Server>();
                // Servers come back in their stored Order, as sites do in GetSites.
                foreach (var serverRow in context.DataSet.Server.OrderBy(s => s.Order))
                {
                    var server = new Server();
                    server.FromServerRow(serverRow);
                    result.Add(server);
                }
                return result;
            }
        }

        /// <summary>
        /// A site server announces itself. An unknown name is added with the default graphs; a
        /// known one gets its contact time and details stored. The server is authorized under a
        /// valid licence of the licence site it reports that the licensing library accepts, up to
        /// the licence's servers limit, and is told ConfigUpdated, with the stored timestamp, when
        /// its configuration is newer than the one it sent.
        /// </summary>
        public void KeepAlive(string serverName, int licenseSiteId, ref DateTime timestamp, string connKey, ref ConnectionStatus status, ServerParams serverParams)
        {
            using (DashboardContext context = new DashboardContext())
            {
                // Servers are matched by name only, and the first row with that name is used.
                var serverRow = context.DataSet.Server.FirstOrDefault(s => s.Name == serverName);
                if (serverRow == null)
                {
                    ServerManager.Instance.AddServer(serverName, timestamp, "http://" + serverName + "/" + serverParams.VirtualPath, DateTime.Now, serverParams);
                    // The row is looked up again by name after AddServer; First throws if no row
                    // with that name exists by then.
                    serverRow = context.DataSet.Server.First(s => s.Name == serverName);
                    foreach (UserGraph graph in UserGraph.GetDefaultGraphs())
                    {
                        // Each default graph is stored as a copy for this server: Id and
                        // TemplateID become -1 and ServerID the new row's ID. This is the reverse
                        // of the default template's own graphs, which LoadDefaultData stores with
                        // ServerID -1 and the template's ID.
                        graph.Id = -1;
                        graph.ServerID = serverRow.ID;
                        graph.TemplateID = -1;
                        GraphManager.Instance.SetUserGraphs(graph, graph.Values);
                    }
                }
                else
                {
                    serverRow.LastCommunication = DateTime.Now;
                    ServerManager.SetServerParams(serverRow, serverParams);
                }

                int serverId = serverRow.ID;
                // The licence is picked anew on each keep-alive. It is the first licence row of
                // the reported site that is marked valid, whose data the licensing library still
                // accepts, and whose other servers number fewer than its limit. The server itself
                // is not counted, so a server already holding the licence keeps it. Example: limit
                // 3 with two other servers on it gives 2 < 3, and the licence is taken. With three
                // others it is refused and licenseId stays 0.
                var license = context.DataSet.License.FirstOrDefault(l => l.SiteID == licenseSiteId && l.IsValid && IsAccepted(l.Data) &&
                    context.DataSet.Server.Count(s => s.LicenseID == l.ID && s.ID != serverId) < l.ServersLimit);
                int licenseId = license == null ? 0 : license.ID;
                // The row and a change entry are written only when the licence or the online flag
                // differ, so a steady server adds no change on every keep-alive. Online means
                // holding a licence.
                if (serverRow.LicenseID != licenseId || serverRow.IsOnline != (licenseId != 0))
                {
                    serverRow.LicenseID = licenseId;
                    serverRow.IsOnline = licenseId != 0;
                    ChangesManager.Instance.SetChange(serverId, "Server", ChangeStatus.Update);
                }

                // No licence wins over a newer configuration, and only a licensed server with
                // nothing newer is told Authorized or Connected.
                if (licenseId == 0)
                {
                    status = ConnectionStatus.Unauthorized;
                }
                else if (serverRow.ConfigTimestamp > timestamp)
                {
                    status = ConnectionStatus.ConfigUpdated;
                    // The stored timestamp is handed back. If the server sends this value on its
                    // next keep-alive, it is no longer told ConfigUpdated until the configuration
                    // changes again.
                    timestamp = serverRow.ConfigTimestamp;
                }
                else
                {
                    // Authorized marks the first licensed answer after New or Unauthorized. Any
                    // other earlier status, ConfigUpdated included, becomes Connected.
                    status = (status == ConnectionStatus.New || status == ConnectionStatus.Unauthorized) ? ConnectionStatus.Authorized : ConnectionStatus.Connected;
                }
            }
        }

        /// <summary>
        /// A stored licence counts only while the licensing library accepts its data.
        /// </summary>
        private static bool IsAccepted(string licenseData)
        {
            try
            {
                // Only whether Validate throws matters here; its returned details are not used,
                // and any exception counts as not accepted.
                LicenseValidator.Validate(licenseData);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// A known server may report only under a licence; an unknown one is let through and
        /// its reports are ignored.
        /// </summary>
        public bool ValidateServer(string serverName)
        {
            using (DashboardContext context = new DashboardContext())
            {
                var serverRow = context.DataSet.Server.FirstOrDefault(s => s.Name == serverName);
                return serverRow == null || serverRow.LicenseID != 0;
            }
        }
        #endregion

        #region Licenses
        public List<License> GetAllLicenses()
        {
            using (DashboardContext context = new DashboardContext())
            {
                // All licence ids are collected first and passed to License.GetLicenses, which
                // also reads each licence's servers. The result is cast back from SupportChanges.
                return License.GetLicenses(context.DataSet.License.Select(l => l.ID).ToList()).Cast<License>().ToList();
            }
        }

        /// <summary>
        /// Stores a licence that the licensing library accepts; a site holds one licence.
        /// </summary>
        public License AddLicense(License addLic)
        {
            return StoreLicense(addLic, false);
        }

        /// <summary>
        /// Replaces the licence of the site that the new licence names; its servers keep it.
        /// </summary>
        public License ReplaceLicense(License repLic)
        {
            return StoreLicense(repLic, true);
        }

        private License StoreLicense(License license, bool replace)
        {
            if (license == null)
            {
                throw new ArgumentNullException(ExceptionsResources.Dashboard_NullReference);
            }
            // The licence data is checked before any context is opened, so data the library
            // rejects throws here and nothing is stored. The site, name and servers limit are then
            // taken from the validated data, not from the License object.
            LicenseInfo info = LicenseValidator.Validate(license.Data);
            using (DashboardContext context = new DashboardContext())
            {
                // The row is found by the site the licence data names, so a site holds at most one
                // licence row. Adding fails when it exists, and replacing fails when it does not.
                var licenseRow = context.DataSet.License.FirstOrDefault(l => l.SiteID == info.SiteId);
                if (licenseRow != null && !replace)
                {
                    throw new InvalidOperationException(ExceptionsResources.Dashboard_License_Exists);
                }
                if (licenseRow == null && replace)
                {
                    throw new InvalidOperationException(ExceptionsResources.Dashboard_License_NotExists);
                }
                if (licenseRow == null)
                {
                    licenseRow = context.DataSet.License.NewLicenseRow();
                }
                licenseRow.Data = license.Data;
                licenseRow.Description = license.Description;
                licenseRow.Name = info.Name;
                licenseRow.SiteID = info.SiteId;
                licenseRow.SiteName = info.SiteName;
                licenseRow.ServersLimit = info.ServersLimit;
                // Every stored or replaced licence is marked valid again, whatever the row held
                // before.
                licenseRow.IsValid = true;
                if (replace)
                {
                    ChangesManager.Instance.SetChange(licenseRow.ID, "License", ChangeStatus.Update);
                }
                else
                {
                    // Only a new row is added to the table, after all its fields are set. A
                    // replaced row is edited in place and keeps its ID.
                    context.DataSet.License.AddLicenseRow(licenseRow);
                    ChangesManager.Instance.SetChange(licenseRow.ID, "License", 0, "License", ChangeStatus.Insert);
                }
                // Read back through GetLicenses while the context is still open, so the result
                // includes the servers holding the licence.
                return (License)License.GetLicenses(new List<int> { licenseRow.ID }).Single();
            }
        }

        /// <summary>
        /// Removes the licence; its servers are left without one and so show offline.
        /// </summary>
        public void DeleteLicense(License deleteLic)
        {
            using (DashboardContext context = new DashboardContext())
            {
                // A null argument matches no row and so ends in the same NotExists error as an
                // unknown Id.
                var licenseRow = context.DataSet.License.FirstOrDefault(l => deleteLic != null && l.ID == deleteLic.Id);
                if (licenseRow == null)
                {
                    throw new InvalidOperationException(ExceptionsResources.Dashboard_License_NotExists);
                }
                // Servers are detached before the row is removed. A later keep-alive can attach
                // them to another licence of their site that KeepAlive accepts.
                foreach (var serverRow in context.DataSet.Server.Where(s => s.LicenseID == licenseRow.ID).ToList())
                {
                    serverRow.LicenseID = 0;
                    serverRow.IsOnline = false;
                    ChangesManager.Instance.SetChange(serverRow.ID, "Server", ChangeStatus.Update);
                }
                ChangesManager.Instance.SetChange(licenseRow.ID, "License", 0, "License", ChangeStatus.Delete);
                context.DataSet.License.RemoveLicenseRow(licenseRow);
            }
        }
        #endregion
    }
}
