using System;
using System.Linq;
using System.Xml.Linq;
using Xunit;
using static DashboardServer.Tests.BackEnd;

namespace DashboardServer.Tests
{
    /// <summary>Licences, with the licence check in force.</summary>
    public class LicenseTests : IClassFixture<LicensedBackEnd>
    {
        readonly LicensedBackEnd _backEnd;

        public LicenseTests(LicensedBackEnd backEnd)
        {
            _backEnd = backEnd;
            Assert.True(_backEnd.LoginAdmin());
        }

        string KeepAlive(string name, int licenseSite) => (string)_backEnd.KeepAlive(name, licenseSite, DateTime.Now.AddYears(1)).Element(Tempuri + "status");

        static XElement LicenseParam(string parameter, string data) => P(parameter, new object[] { D("Data", data), D("Description", "made-up.lic") });

        XElement[] Licenses() => Items(_backEnd.Result("GetAllLicenses")).ToArray();

        [Fact]
        public void MadeUpLicenceFileIsRefused()
        {
            var fault = Assert.Throws<SoapFault>(() => _backEnd.Client("AddLicense", LicenseParam("addLic", "<License SiteID=\"77\" Servers=\"100\" />")));
            Assert.Contains("refused", fault.Message);
            Assert.Throws<SoapFault>(() => _backEnd.Client("ReplaceLicense", LicenseParam("repLic", "<License SiteID=\"77\" Servers=\"100\" />")));
            Assert.DoesNotContain(Licenses(), l => Text(l, "Description") == "made-up.lic");
        }

        [Fact]
        public void StoredLicenceIsListedWithItsServersAndAuthorizesOnlyItsSite()
        {
            Assert.Equal("Authorized", KeepAlive("licensed-a", LicensedBackEnd.LicenseSite));
            Assert.Equal("Unauthorized", KeepAlive("unlicensed-a", 12));

            var license = Licenses().Single(l => Text(l, "SiteID") == LicensedBackEnd.LicenseSite.ToString());
            Assert.Equal(("North licence", "North", "true"), (Text(license, "Name"), Text(license, "SiteName"), Text(license, "IsValid")));
            var servers = license.Element(Data + "Servers").Elements().Select(s => Text(s, "ServerName")).ToList();
            Assert.Contains("licensed-a", servers);
            Assert.DoesNotContain("unlicensed-a", servers);
        }

        [Fact]
        public void DeletedLicenceLeavesItsServersWithoutOne()
        {
            Assert.Equal("Authorized", KeepAlive("deleted-a", LicensedBackEnd.SingleServerLicenseSite));
            var license = Licenses().Single(l => Text(l, "SiteID") == LicensedBackEnd.SingleServerLicenseSite.ToString());
            _backEnd.Client("DeleteLicense", new XElement(Tempuri + "deleteLic", license.Elements()));

            Assert.DoesNotContain(Licenses(), l => Text(l, "Id") == Text(license, "Id"));
            var server = Items(_backEnd.Result("GetServers")).Single(s => Text(s, "ServerName") == "deleted-a");
            Assert.Equal(("0", "false"), (Text(server, "LicenseID"), Text(server, "Online")));
            Assert.Equal("Unauthorized", KeepAlive("deleted-a", LicensedBackEnd.SingleServerLicenseSite));
        }
    }
}
