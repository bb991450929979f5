using System;
using System.Linq;
using System.Xml.Linq;
using Xunit;
using static DashboardServer.Tests.BackEnd;

namespace DashboardServer.Tests
{
    /// <summary>Graphs, templates and alarms for the dashboard client.</summary>
    public class GraphTests : IClassFixture<LicensedBackEnd>
    {
        readonly LicensedBackEnd _backEnd;

        public GraphTests(LicensedBackEnd backEnd)
        {
            _backEnd = backEnd;
            Assert.True(_backEnd.LoginAdmin());
        }

        XElement[] Graphs(int serverId) => Items(_backEnd.Result("GetUserGraphs", P("serverId", serverId))).ToArray();

        static string[] ValueNames(XElement graph) => graph.Element(Data + "Values").Elements().Select(v => Text(v, "Name")).ToArray();

        static XElement Value(string name, string type) => D("UserGraphValue", new object[] { D("Name", name), D("Type", type) });

        [Fact]
        public void GraphDataTypesListTheTenDataKinds()
        {
            var types = Items(_backEnd.Result("GetGraphDataTypes"));
            Assert.Equal(10, types.Count);
            var scannerPorts = types.Single(t => Text(t, "DataType") == "ScannerPort");
            Assert.Equal(("ConnectType", "ScannerPortType"), (Text(scannerPorts, "Category1"), Text(scannerPorts, "Category2")));
            Assert.Equal(new[] { "Bar", "Counter", "Pie" }, scannerPorts.Element(Data + "Graphs").Elements().Select(g => g.Value));
            Assert.Contains(types, t => Text(t, "DataType") == "ServerPort" && Text(t, "ValuesType") == "ServerPortStatus");
        }

        [Fact]
        public void GraphsAreAddedChangedAndRemoved()
        {
            int serverId = _backEnd.RegisterServer("graphs-a", LicensedBackEnd.LicenseSite);
            var graph = Graphs(serverId).Single(g => Text(g, "DataType") == "ScannerPort");
            Set(graph, "Id", -1);
            Set(graph, "Name", "Second scanner ports");
            Set(graph, "LocationNum", 11);
            graph.Element(Data + "Values").ReplaceNodes(Value("Missing", "ScannerPortStatus"), Value("Patched", "ScannerPortStatus"));
            int id = _backEnd.SetUserGraph(graph);

            var added = Graphs(serverId).Single(g => Text(g, "Id") == id.ToString());
            Assert.Equal(11, Graphs(serverId).Length);
            Assert.Equal(new[] { "Missing", "Patched" }, ValueNames(added));
            Assert.Equal(("CrossConnect", "PP"), (Text(added.Element(Data + "Category1"), "Name"), Text(added.Element(Data + "Category2"), "Name")));

            // The value that stays keeps its place; the one removed goes.
            Set(added, "Name", "Renamed");
            added.Element(Data + "Values").ReplaceNodes(Value("Patched", "ScannerPortStatus"), Value("Unscanned", "ScannerPortStatus"));
            _backEnd.SetUserGraph(added);
            var changed = Graphs(serverId).Single(g => Text(g, "Id") == id.ToString());
            Assert.Equal("Renamed", Text(changed, "Name"));
            Assert.Equal(new[] { "Patched", "Unscanned" }, ValueNames(changed));

            _backEnd.Client("RemoveUserGraphs", new XElement(Tempuri + "graph", changed.Elements()));
            Assert.DoesNotContain(Graphs(serverId), g => Text(g, "Id") == id.ToString());
            Assert.Equal(10, Graphs(serverId).Length);
        }

        [Fact]
        public void AlarmsAreListedClosedAndDeleted()
        {
            _backEnd.RegisterServer("alarms-a", LicensedBackEnd.LicenseSite);
            _backEnd.Call("DashboardService", "AlarmUpdates", P("serverName", "alarms-a"), P("serverAlarm", new[] {
                Alarm("First", "2026-04-01T10:00:00"), Alarm("Second", "2026-04-02T10:00:00"), Alarm("Third", "2026-04-03T10:00:00") }));
            XElement[] Alarms() => Items(_backEnd.Result("GetAlarms")).Where(a => Text(a, "Parameters") == "p" && Text(a, "Message").Length < 7).ToArray();
            Assert.Equal(new[] { "Third", "Second", "First" }, Alarms().Select(a => Text(a, "Message")));

            string Id(string message) => Text(Alarms().Single(a => Text(a, "Message") == message), "Id");
            _backEnd.Client("CloseAlarm", P("AlarmID", Id("Second")));
            Assert.Equal("Done", Text(Alarms().Single(a => Text(a, "Message") == "Second"), "Status"));
            Assert.Contains(Items(_backEnd.Result("GetAlarmsByStatus", P("status", "Done"))), a => Text(a, "Message") == "Second");
            Assert.DoesNotContain(Items(_backEnd.Result("GetAlarmsByStatus", P("status", "Open"))), a => Text(a, "Message") == "Second");

            _backEnd.Client("DeleteAlarm", P("AlarmID", Id("First")));
            Assert.Equal(new[] { "Third", "Second" }, Alarms().Select(a => Text(a, "Message")));
        }

        [Fact]
        public void MissingAlarmIsRefused()
        {
            Assert.Contains("does not exist", Assert.Throws<SoapFault>(() => _backEnd.Client("CloseAlarm", P("AlarmID", 9999))).Message);
            Assert.Throws<SoapFault>(() => _backEnd.Client("DeleteAlarm", P("AlarmID", 9999)));
        }

        [Fact]
        public void RemovedGraphTakesItsAlarms()
        {
            int serverId = _backEnd.RegisterServer("graph-alarms", LicensedBackEnd.LicenseSite);
            var graph = Graphs(serverId).Single(g => Text(g, "DataType") == "Switch");
            Set(graph, "IsAlarm", "true");
            Set(graph, "Threshold", 1);
            _backEnd.SetUserGraph(graph);
            _backEnd.Call("DashboardService", "DataUpdates", P("serverName", "graph-alarms"), P("dataStatisticList", Series(Text(graph, "Id"), "graph-alarms", "Switch", "Used", 5)));
            Assert.Contains(Items(_backEnd.Result("GetAlarms")), a => Text(a, "GraphID") == Text(graph, "Id"));

            _backEnd.Client("RemoveUserGraphs", new XElement(Tempuri + "graph", graph.Elements()));
            Assert.DoesNotContain(Items(_backEnd.Result("GetAlarms")), a => Text(a, "GraphID") == Text(graph, "Id"));
        }
        }

    /// <summary>Templates, from the data a first start stores.</summary>
    public class TemplateTests : IClassFixture<BackEnd>
    {
        readonly BackEnd _backEnd;

        public TemplateTests(BackEnd backEnd)
        {
            _backEnd = backEnd;
            Assert.True(_backEnd.LoginAdmin());
        }

        XElement[] Graphs(string serverName) => Items(_backEnd.Result("GetUserGraphs", P("serverId", _backEnd.RegisterServer(serverName, 5)))).ToArray();

        XElement[] Templates() => Items(_backEnd.Result("GetAllTemplates")).ToArray();

        XElement AddTemplate(string name, XElement[] graphs) => _backEnd.Result("AddTemplate", P("toAdd", new object[] {
            D("Description", name + " graphs"), D("DesignCols", 2), D("DesignRows", 2), D("Graphs", graphs.Select(g => new XElement(Data + "UserGraph", g.Elements()))), D("Name", name) }));

        [Fact]
        public void TemplatesAreAddedFromGraphsListedAndDeleted()
        {
            Assert.Contains(Templates(), t => Text(t, "Name") == "Default Template" && Text(t, "SystemTemplate") == "true" && t.Element(Data + "Graphs").Elements().Count() == 10);

            var graphs = Graphs("template-a").Take(3).ToArray();
            var added = AddTemplate("Three graphs", graphs);
            var listed = Templates().Single(t => Text(t, "Name") == "Three graphs");
            Assert.Equal(Text(added, "Id"), Text(listed, "Id"));
            Assert.Equal(graphs.Select(g => Text(g, "Name")), listed.Element(Data + "Graphs").Elements().Select(g => Text(g, "Name")));
            Assert.All(listed.Element(Data + "Graphs").Elements(), g => Assert.Equal(Text(added, "Id"), Text(g, "TemplateID")));

            Assert.Contains("already exists", Assert.Throws<SoapFault>(() => AddTemplate("Three graphs", graphs)).Message);

            _backEnd.Client("DeleteTemplate", new XElement(Tempuri + "toDelete", listed.Elements()));
            Assert.DoesNotContain(Templates(), t => Text(t, "Name") == "Three graphs");
        }

        [Fact]
        public void SystemTemplateRefusesChanges()
        {
            var system = Templates().Single(t => Text(t, "SystemTemplate") == "true");
            Assert.Throws<SoapFault>(() => _backEnd.Client("DeleteTemplate", new XElement(Tempuri + "toDelete", system.Elements())));

            var graph = system.Element(Data + "Graphs").Elements().First();
            Set(graph, "Name", "Changed");
            Assert.Contains("system template", Assert.Throws<SoapFault>(() => _backEnd.SetUserGraph(graph)).Message);
            Assert.Throws<SoapFault>(() => _backEnd.Client("RemoveUserGraphs", new XElement(Tempuri + "graph", graph.Elements())));
            Assert.Equal(10, Templates().Single(t => Text(t, "SystemTemplate") == "true").Element(Data + "Graphs").Elements().Count(g => Text(g, "Name") != "Changed"));
        }
    }
}
