/*
 * Tests licences against a back end whose licensing library accepts none: adding or replacing a
 * licence faults and leaves the list empty, and deleting an unknown licence faults.
 * HandWrittenLicenceBackEnd passes the BackEnd constructor a callback that writes a
 * DashboardConfig.xml with a licence row into the folder it is given. Its own test class uses it
 * as the fixture and shows that such a stored row authorizes no server.
 */
using System;
using System.IO;
using System.Xml.Linq;
using Xunit;
using static DashboardServer.Tests.BackEnd;

namespace DashboardServer.Tests
{
    /// <summary>Licences, with the licence check in force: the licensing library accepts none here.</summary>
    public class LicenseTests : IClassFixture<BackEnd>
    {
        readonly BackEnd _backEnd;

        public LicenseTests(BackEnd backEnd)
        {
            _backEnd = backEnd;
            Assert.True(_backEnd.LoginAdmin());
        }

        /// <summary>
        /// Builds the licence parameter under the given name, with the Data text and a fixed
        /// Description, so AddLicense and ReplaceLicense get the same payload.
        /// </summary>
        static XElement LicenseParam(string parameter, string data) => P(parameter, new object[] { D("Data", data), D("Description", "made-up.lic") });

        [Fact]
        public void LicenceFileIsRefusedByTheLicensingLibrary()
        {
            var fault = Assert.Throws<SoapFault>(() => _backEnd.Client("AddLicense", LicenseParam("addLic", "<License SiteID=\"77\" Servers=\"100\" />")));
            Assert.Contains("refused", fault.Message);
            Assert.Contains("refused", Assert.Throws<SoapFault>(() => _backEnd.Client("ReplaceLicense", LicenseParam("repLic", "<License SiteID=\"77\" Servers=\"100\" />"))).Message);
            // Neither refusal may leave a licence stored.
            Assert.Empty(Items(_backEnd.Result("GetAllLicenses")));
        }

        [Fact]
        public void DeletingAnUnknownLicenceIsRefused()
        {
            // No licence is ever stored in this fixture, so Id 42 is unknown.
            var license = P("deleteLic", new object[] { D("Id", 42), D("Data", "x"), D("Description", "unknown.lic") });
            Assert.Contains("does not exist", Assert.Throws<SoapFault>(() => _backEnd.Client("DeleteLicense", license)).Message);
        }
    }

    /// <summary>The back end started from a DashboardConfig.xml with a licence row written by hand.</summary>
    public class HandWrittenLicenceBackEnd : BackEnd
    {
        public HandWrittenLicenceBackEnd() : base(dir => File.WriteAllText(Path.Combine(dir, "DashboardConfig.xml"),
@"<DashboardConfig xmlns=""http://tempuri.org/DashboardConfig.xsd"">
  <Site><ID>1</ID><Name>Default Site</Name><Order>1</Order></Site>
  <DashboardConfigur><Company>Company</Company></DashboardConfigur>
  <License><ID>1</ID><Name>Hand-written</Name><Description>hand.lic</Description><Data>not a licence</Data><SiteID>310</SiteID><SiteName>North</SiteName><ServersLimit>5</ServersLimit><IsValid>true</IsValid></License>
</DashboardConfig>"))
        {
        }
    }

    public class HandWrittenLicenceTests : IClassFixture<HandWrittenLicenceBackEnd>
    {
        readonly HandWrittenLicenceBackEnd _backEnd;

        public HandWrittenLicenceTests(HandWrittenLicenceBackEnd backEnd)
        {
            _backEnd = backEnd;
        }

        [Fact]
        public void StoredLicenceRowThatTheLibraryRefusesAuthorizesNothing()
        {
            // The row claims SiteID 310 and IsValid true, yet a KeepAlive for server hand-a
            // carrying 310 is still answered Unauthorized.
            Assert.Equal("Unauthorized", (string)_backEnd.KeepAlive("hand-a", 310, DateTime.Now).Element(Tempuri + "status"));
        }
    }
}
