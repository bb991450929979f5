/*
 * Runs the dashboard client's company, site and server operations against a real back end and
 * checks what later reads return. xUnit builds one BackEnd for the whole class and a new class
 * instance for each test, so every test logs in again but all of them share the same sites and
 * servers. Because of that sharing, tests use distinct names and find their own rows by name or Id
 * instead of counting totals. Servers come into being through RegisterServer's KeepAlive on
 * DashboardService, and are then moved, reordered, updated or deleted through the client service.
 */
using System;
using System.Linq;
using System.Xml.Linq;
using Xunit;
using static DashboardServer.Tests.BackEnd;

namespace DashboardServer.Tests
{
    /// <summary>The company, its sites and servers, and change sync, as the dashboard client calls them.</summary>
    public class CompanyTests : IClassFixture<BackEnd>
    {
        /// <summary>
        /// Shared across the class and kept between tests, which run in no fixed order.
        /// </summary>
        readonly BackEnd _backEnd;

        public CompanyTests(BackEnd backEnd)
        {
            _backEnd = backEnd;
            // Login cookies live in the shared BackEnd, so every test starts as the administrator.
            Assert.True(_backEnd.LoginAdmin());
        }

        /// <summary>
        /// Members are written in alphabetical order, the DataContractSerializer default.
        /// </summary>
        static XElement SiteParam(string parameter, int id, string name, double latitude, double longitude, int order = 0) =>
            P(parameter, new object[] { D("Id", id), D("Latitude", latitude), D("Longitude", longitude), D("Name", name), D("Order", order) });

        /// <summary>
        /// Id 0 marks a new site; the default coordinates 32, 35 lie inside the range that
        /// OutOfRangeCoordinatesAreRefused shows is accepted.
        /// </summary>
        XElement AddSite(string name, double latitude = 32, double longitude = 35) => _backEnd.Result("AddSite", SiteParam("addSite", 0, name, latitude, longitude));

        XElement[] Servers() => Items(_backEnd.Result("GetServers")).ToArray();

        XElement ServerById(int id) => Servers().Single(s => (int)s.Element(Data + "Id") == id);

        /// <summary>
        /// Sends back every member the back end returned, so members the test did not change go
        /// back unchanged.
        /// </summary>
        static XElement ServerParam(string parameter, XElement server) => new XElement(Tempuri + parameter, server.Elements());

        [Fact]
        public void AddedSitesAreListedLastAndInTheCompany()
        {
            var north = AddSite("North");
            var south = AddSite("South");
            // Each new site takes the next order: if North gets 4, South gets 5.
            Assert.Equal((int)north.Element(Data + "Order") + 1, (int)south.Element(Data + "Order"));

            var names = Items(_backEnd.Result("GetSites")).Select(s => Text(s, "Name")).ToList();
            Assert.True(names.IndexOf("North") < names.IndexOf("South"));
            var company = _backEnd.Result("GetCompany");
            Assert.Equal("Company", Text(company, "Name"));
            Assert.Contains(company.Element(Data + "Sites").Elements(), s => Text(s, "Name") == "South" && Text(s, "Id") == Text(south, "Id"));
        }

        [Fact]
        public void SiteIsUpdatedAndReordered()
        {
            var first = AddSite("Reorder 1");
            var second = AddSite("Reorder 2");
            int id = (int)second.Element(Data + "Id");
            _backEnd.Client("UpdateSite", SiteParam("updatedSite", id, "Renamed", 10.5, 20.5, 1));
            var site = _backEnd.Result("GetSite", P("siteID", id));
            // UpdateSite was sent order 1, yet the order stays as it was when added; only
            // SetSiteOrder changes it.
            Assert.Equal(("Renamed", "10.5", "20.5", Text(second, "Order")), (Text(site, "Name"), Text(site, "Latitude"), Text(site, "Longitude"), Text(site, "Order")));

            // Moving "Renamed" to the order held by "Reorder 1" pushes "Reorder 1" one place down:
            // orders 3 and 4 become Renamed 3, Reorder 1 4.
            _backEnd.Client("SetSiteOrder", SiteParam("reorderedSite", id, "Renamed", 10.5, 20.5, (int)first.Element(Data + "Order")));
            var orders = Items(_backEnd.Result("GetSites")).ToDictionary(s => Text(s, "Name"), s => (int)s.Element(Data + "Order"));
            Assert.Equal(orders["Renamed"] + 1, orders["Reorder 1"]);
        }

        [Fact]
        public void OutOfRangeCoordinatesAreRefused()
        {
            // Only latitude 89 and longitude 181 are tried; a refused site must not be stored at
            // all.
            Assert.Throws<SoapFault>(() => AddSite("Nowhere", latitude: 89));
            Assert.Throws<SoapFault>(() => AddSite("Nowhere", longitude: 181));
            Assert.DoesNotContain(Items(_backEnd.Result("GetSites")), s => Text(s, "Name") == "Nowhere");
        }

        [Fact]
        public void ServersMoveBetweenSitesAndAreReordered()
        {
            int target = (int)AddSite("Servers").Element(Data + "Id");
            int a = _backEnd.RegisterServer("move-a", 5), b = _backEnd.RegisterServer("move-b", 5);
            _backEnd.Client("SetServerToSite", P("serverID", a), P("SiteID", target));
            _backEnd.Client("SetServerToSite", P("serverID", b), P("SiteID", target));
            // Servers joining a site take orders 1 and 2 in the order they join.
            Assert.Equal(new[] { (target, 1), (target, 2) }, new[] { a, b }.Select(id => ((int)ServerById(id).Element(Data + "SiteID"), (int)ServerById(id).Element(Data + "Order"))));

            var moved = ServerById(b);
            // Giving b order 1 moves a to order 2.
            Set(moved, "Order", 1);
            _backEnd.Client("SetServerOrder", ServerParam("reorderedServer", moved));
            Assert.Equal(new[] { 2, 1 }, new[] { a, b }.Select(id => (int)ServerById(id).Element(Data + "Order")));
        }

        [Fact]
        public void UpdateServerChangesDetailsButRefusesAnOrderChange()
        {
            int id = _backEnd.RegisterServer("update-a", 5);
            var server = ServerById(id);
            Set(server, "City", "Eilat");
            _backEnd.Client("UpdateServer", ServerParam("updateServer", server));
            Assert.Equal("Eilat", Text(ServerById(id), "City"));

            Set(server, "Order", 9);
            // An order change through UpdateServer faults; order changes go through
            // SetServerOrder.
            Assert.Throws<SoapFault>(() => _backEnd.Client("UpdateServer", ServerParam("updateServer", server)));
        }

        [Fact]
        public void DeletedServerTakesItsGraphsAndDeletedSiteLeavesItsServersInTheDefaultSite()
        {
            int site = (int)AddSite("Doomed").Element(Data + "Id");
            int kept = _backEnd.RegisterServer("delete-kept", 5), gone = _backEnd.RegisterServer("delete-gone", 5);
            _backEnd.Client("SetServerToSite", P("serverID", kept), P("SiteID", site));

            _backEnd.Client("DeleteServer", ServerParam("deleteSrv", ServerById(gone)));
            Assert.DoesNotContain(Servers(), s => (int)s.Element(Data + "Id") == gone);
            // Asking for the graphs of a deleted server Id returns an empty list, not a fault.
            Assert.Empty(Items(_backEnd.Result("GetUserGraphs", P("serverId", gone))));

            _backEnd.Client("DeleteSite", P("siteID", site));
            Assert.DoesNotContain(Items(_backEnd.Result("GetSites")), s => (int)s.Element(Data + "Id") == site);
            // The server left behind by DeleteSite lands in site 1.
            Assert.Equal("1", Text(ServerById(kept), "SiteID"));
        }

        [Fact]
        public void KeepAliveReturnsOnlyChangesNewerThanWhatTheClientHolds()
        {
            int id = (int)AddSite("Synced").Element(Data + "Id");
            _backEnd.Client("UpdateSite", SiteParam("updatedSite", id, "Synced again", 1, 1));

            // Reports a held timestamp for this site and for the company (Id 0); Monitor writes it
            // with a Z suffix, so the timestamp must be UTC.
            XElement[] Changes(DateTime held) => Items(_backEnd.Result("KeepAlive", P("monitoredObjects", new[] { Monitor(id, "Site", held), Monitor(0, "Company", held) }))).ToArray();

            // An hour back, the site's insert (with parent Company) and its update are both newer
            // than what the client holds.
            var changes = Changes(DateTime.UtcNow.AddHours(-1));
            Assert.Contains(changes, c => Text(c, "Id") == id.ToString() && Text(c, "Status") == "Insert" && Text(c, "ParentType") == "Company");
            var update = changes.Single(c => Text(c, "Id") == id.ToString() && Text(c, "Status") == "Update");
            Assert.Equal("Synced again", Text(update.Element(Data + "ChangedObject"), "Name"));

            // An hour ahead, nothing is newer, so not even the company entry brings a change.
            Assert.Empty(Changes(DateTime.UtcNow.AddHours(1)));
        }
    }
}
