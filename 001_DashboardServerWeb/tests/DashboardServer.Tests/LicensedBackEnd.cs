using System.IO;

namespace DashboardServer.Tests
{
    /// <summary>
    /// The back end started from stored data that already holds valid licences for licence site
    /// 77 (five servers) and 78 (one server), as a machine with the real licensing library stores
    /// them.
    /// </summary>
    public class LicensedBackEnd : BackEnd
    {
        public const int LicenseSite = 77;
        public const int SingleServerLicenseSite = 78;

        public LicensedBackEnd() : base(dir => File.WriteAllText(Path.Combine(dir, "DashboardConfig.xml"),
@"<DashboardConfig xmlns=""http://tempuri.org/DashboardConfig.xsd"">
  <Site><ID>1</ID><Name>Default Site</Name><Order>1</Order></Site>
  <DashboardConfigur><Company>Company</Company></DashboardConfigur>
  <License><ID>1</ID><Name>North licence</Name><Description>north.lic</Description><Data>stored licence</Data><SiteID>77</SiteID><SiteName>North</SiteName><ServersLimit>5</ServersLimit><IsValid>true</IsValid></License>
  <License><ID>2</ID><Name>South licence</Name><Description>south.lic</Description><Data>stored licence</Data><SiteID>78</SiteID><SiteName>South</SiteName><ServersLimit>1</ServersLimit><IsValid>true</IsValid></License>
</DashboardConfig>"))
        {
        }
    }
}
