/*
 * Drives the site-server side: KeepAlive calls register servers with their details, and the tests
 * read the outcome back through GetServers, GetCompany, GetData and GetAlarms. No licence exists
 * in this fixture, so servers stay Unauthorized and alarms they send are dropped, while data
 * updates are still stored. ChangeGraph edits a server's stored graph settings as admin, so the
 * alarm threshold and relative mode are in force before DataUpdates is called.
 */
using System;
using System.Linq;
using System.Xml.Linq;
using Xunit;
using static DashboardServer.Tests.BackEnd;

namespace DashboardServer.Tests
{
    /// <summary>
    /// Site servers reporting through DashboardService.svc. No licence is accepted here, so each
    /// one stays Unauthorized.
    /// </summary>
    public class SiteServerTests : IClassFixture<BackEnd>
    {
        readonly BackEnd _backEnd;

        public SiteServerTests(BackEnd backEnd)
        {
            _backEnd = backEnd;
        }

        /// <summary>
        /// Single throws if the name is missing or listed twice, so each test uses its own server
        /// name in the shared fixture.
        /// </summary>
        XElement Server(string name) => Items(_backEnd.Result("GetServers")).Single(s => Text(s, "ServerName") == name);

        static string Status(XElement answer) => (string)answer.Element(Tempuri + "status");

        [Fact]
        public void NewServerRegistersWithItsDetailsAndIsUnauthorized()
        {
            var answer = _backEnd.KeepAlive("reg-a", 5, new DateTime(2020, 1, 1), "New", D("Address", "1 Main St"), D("City", "Haifa"),
                D("Country", "Israel"), D("LastDbBackup", "2026-01-02T03:04:05"), D("LastDiscovery", "2026-01-03T03:04:05"), D("NumOfBuilding", 3), D("NumOfFloors", 4),
                D("NumOfRooms", 5), D("ServerWanName", "wan.reg-a"), D("VirtualPath", "app"));
            Assert.Equal("Unauthorized", Status(answer));

            var server = Server("reg-a");
            Assert.Equal("Haifa", Text(server, "City"));
            Assert.Equal("3", Text(server, "NumOfBuildings"));
            Assert.Equal("http://wan.reg-a/app", Text(server, "WanURL"));
            // An unlicensed server keeps LicenseID 0 and is not Online.
            Assert.Equal(("0", "false"), (Text(server, "LicenseID"), Text(server, "Online")));
            var sites = _backEnd.Result("GetCompany").Element(Data + "Sites").Elements();
            Assert.Contains(sites.SelectMany(s => s.Element(Data + "Servers").Elements()), s => Text(s, "ServerName") == "reg-a");
        }

        [Fact]
        public void GetConfigurationListsTheDefaultGraphs()
        {
            _backEnd.KeepAlive("conf-a", 5, DateTime.Now);
            // The answer's single element wraps the list of graph definitions; a new server gets
            // ten.
            var config = _backEnd.Call("DashboardService", "GetConfiguration", P("serverName", "conf-a")).Elements().Single().Elements().ToList();
            Assert.Equal(10, config.Count);
            Assert.Contains(config, c => Text(c, "Template") == "ScannerPort" && Text(c, "Category1") == "CrossConnect" && Text(c, "Category2") == "PP");
        }

        [Fact]
        public void AlarmsOfAKnownServerWithoutLicenceAreRefused()
        {
            _backEnd.KeepAlive("alarm-unlicensed", 5, DateTime.Now);
            var answer = _backEnd.Call("DashboardService", "AlarmUpdates", P("serverName", "alarm-unlicensed"),
                P("serverAlarm", new[] { Alarm("Refused", "2026-05-01T10:00:00") })).Elements().Single();
            // The refusal shows as a nil result, not a fault.
            Assert.Equal("true", (string)answer.Attribute(XName.Get("nil", "http://www.w3.org/2001/XMLSchema-instance")));
            // Matched through the server's Id, since alarms carry a ServerID rather than a name.
            Assert.DoesNotContain(Items(_backEnd.Result("GetAlarms")), a => Text(a, "ServerID") == Text(Server("alarm-unlicensed"), "Id"));
        }

        /// <summary>Stores the server's graph of this data type with the changes given.</summary>
        XElement ChangeGraph(int serverId, string dataType, params (string member, object value)[] changes)
        {
            // The graph is found by data type, which must be unique among the server's graphs.
            var graph = Items(_backEnd.Result("GetUserGraphs", P("serverId", serverId))).Single(g => Text(g, "DataType") == dataType);
            foreach (var (member, value) in changes) Set(graph, member, value);
            // This class's constructor does not log in, so the admin session is opened right
            // before the graph is saved.
            _backEnd.LoginAdmin();
            _backEnd.SetUserGraph(graph);
            return graph;
        }

        [Fact]
        public void ReportedDataComesBackFromGetDataAndACrossingRaisesOneAlarm()
        {
            _backEnd.KeepAlive("data-a", 5, DateTime.Now);
            int serverId = (int)Server("data-a").Element(Data + "Id");
            // Threshold 15 against the points 10, 15 and 12 sent below; although they are sent
            // twice, GetAlarms must hold one alarm for this graph.
            var alarmGraph = ChangeGraph(serverId, "Alarm", ("IsAlarm", "true"), ("Threshold", 15));
            var woGraph = ChangeGraph(serverId, "WO", ("IsRelative", "true"));
            // Both series hold the values 10, 15 and 12, each tied to its graph by Id.
            var series = new[] { Series(Text(alarmGraph, "Id"), "data-a", "Alarm", "Open", 10, 15, 12), Series(Text(woGraph, "Id"), "data-a", "WO", "Current", 10, 15, 12) };

            // Sending twice checks that repeated data neither doubles the stored points nor raises
            // a second alarm.
            for (int i = 0; i < 2; i++)
                _backEnd.Call("DashboardService", "DataUpdates", P("serverName", "data-a"), P("dataStatisticList", series));

            var data = Items(_backEnd.Result("GetData", P("serverID", serverId)));
            XElement Points(string graphId) => data.Single(d => Text(d, "Id") == graphId).Element(Data + "DataSeries").Elements().Single().Element(Data + "Data");
            Assert.Equal(new[] { "10", "15", "12" }, Points(Text(alarmGraph, "Id")).Elements().Select(p => Text(p, "Value")));
            // With IsRelative the WO graph keeps differences between successive values: 15-10 is 5
            // and 12-15 is -3, so three values give two points.
            Assert.Equal(new[] { "5", "-3" }, Points(Text(woGraph, "Id")).Elements().Select(p => Text(p, "Value")));

            var raised = Items(_backEnd.Result("GetAlarms")).Where(a => Text(a, "GraphID") == Text(alarmGraph, "Id")).ToList();
            Assert.Single(raised);
            Assert.Equal("Dashboard", Text(raised[0], "Type"));
        }
    }
}
