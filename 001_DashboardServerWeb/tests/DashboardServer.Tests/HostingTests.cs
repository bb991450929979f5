/*
 * Checks, through one BackEnd fixture shared by this class's tests, that the admin can log in and
 * then is the current user, and that adding a site without a session fails with a SOAP fault.
 */
using Xunit;
using static DashboardServer.Tests.BackEnd;

namespace DashboardServer.Tests
{
    public class HostingTests : IClassFixture<BackEnd>
    {
        readonly BackEnd _backEnd;

        public HostingTests(BackEnd backEnd)
        {
            _backEnd = backEnd;
            // xUnit builds this class anew for each test but keeps the same fixture, so Logout
            // runs before every test against it; the refused AddSite depends on starting from that
            // state.
            _backEnd.Logout();
        }

        [Fact]
        public void AdminLogsInAndIsTheCurrentUser()
        {
            Assert.True(_backEnd.LoginAdmin());
            Assert.Equal("admin", Text(_backEnd.Result("GetCurrentUser"), "Username"));
        }

        [Fact]
        public void AddSiteWithoutLoggingInIsRefused()
        {
            var site = P("addSite", new object[] { D("Id", 0), D("Latitude", 10), D("Longitude", 10), D("Name", "Refused") });
            var fault = Assert.Throws<SoapFault>(() => _backEnd.Client("AddSite", site));
            Assert.Contains("not logged in", fault.Message);
        }
    }
}
