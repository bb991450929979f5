/*
 * Covers graph, alarm and template operations for the dashboard client against a running back end.
 * A newly registered server starts with ten graphs. The tests take the graph elements that
 * GetUserGraphs returns, edit them with Set and send them back through SetUserGraphs. Alarms come
 * from DataUpdates, the site server's call, which reports a value of 5 against a threshold of 1.
 * GraphTests and TemplateTests each get their own BackEnd, so alarms and servers from one class
 * never show in the other. TemplateTests relies on the Default Template system template that a
 * first start stores.
 */
using System;
using System.Linq;
using System.Xml.Linq;
using Xunit;
using static DashboardServer.Tests.BackEnd;

namespace DashboardServer.Tests
{
    /// <summary>Graphs, templates and alarms for the dashboard client.</summary>
    public class GraphTests : IClassFixture<BackEnd>
    {
        readonly BackEnd _backEnd;

        public GraphTests(BackEnd backEnd)
        {
            _backEnd = backEnd;
            // xUnit creates a new instance for each test, so each test logs in as the
            // administrator on the shared back end.
            Assert.True(_backEnd.LoginAdmin());
        }

        XElement[] Graphs(int serverId) => Items(_backEnd.Result("GetUserGraphs", P("serverId", serverId))).ToArray();

        static string[] ValueNames(XElement graph) => graph.Element(Data + "Values").Elements().Select(v => Text(v, "Name")).ToArray();

        /// <summary>
        /// Name comes before Type, keeping the alphabetical member order.
        /// </summary>
        static XElement Value(string name, string type) => D("UserGraphValue", new object[] { D("Name", name), D("Type", type) });

        [Fact]
        public void GraphDataTypesListTheTenDataKinds()
        {
            var types = Items(_backEnd.Result("GetGraphDataTypes"));
            // Ten data kinds, which matches the ten graphs every new server starts with in the
            // later tests.
            Assert.Equal(10, types.Count);
            var scannerPorts = types.Single(t => Text(t, "DataType") == "ScannerPort");
            Assert.Equal(("ConnectType", "ScannerPortType"), (Text(scannerPorts, "Category1"), Text(scannerPorts, "Category2")));
            // The graph kinds come back in alphabetical order.
            Assert.Equal(new[] { "Bar", "Counter", "Pie" }, scannerPorts.Element(Data + "Graphs").Elements().Select(g => g.Value));
            Assert.Contains(types, t => Text(t, "DataType") == "ServerPort" && Text(t, "ValuesType") == "ServerPortStatus");
        }

        [Fact]
        public void GraphsAreAddedChangedAndRemoved()
        {
            int serverId = _backEnd.RegisterServer("graphs-a", 5);
            var graph = Graphs(serverId).Single(g => Text(g, "DataType") == "ScannerPort");
            // Id -1 makes SetUserGraphs add a new graph rather than update this one, as the new Id
            // and the count of 11 show.
            Set(graph, "Id", -1);
            Set(graph, "Name", "Second scanner ports");
            Set(graph, "LocationNum", 11);
            // SetUserGraph sends these values both inside the graph and as the separate values
            // parameter.
            graph.Element(Data + "Values").ReplaceNodes(Value("Missing", "ScannerPortStatus"), Value("Patched", "ScannerPortStatus"));
            int id = _backEnd.SetUserGraph(graph);

            var added = Graphs(serverId).Single(g => Text(g, "Id") == id.ToString());
            // The ten starting graphs plus the one just added.
            Assert.Equal(11, Graphs(serverId).Length);
            Assert.Equal(new[] { "Missing", "Patched" }, ValueNames(added));
            // The copy keeps the ScannerPort categories, CrossConnect and PP.
            Assert.Equal(("CrossConnect", "PP"), (Text(added.Element(Data + "Category1"), "Name"), Text(added.Element(Data + "Category2"), "Name")));

            // The value that stays keeps its place; the one removed goes.
            Set(added, "Name", "Renamed");
            added.Element(Data + "Values").ReplaceNodes(Value("Patched", "ScannerPortStatus"), Value("Unscanned", "ScannerPortStatus"));
            _backEnd.SetUserGraph(added);
            var changed = Graphs(serverId).Single(g => Text(g, "Id") == id.ToString());
            Assert.Equal("Renamed", Text(changed, "Name"));
            Assert.Equal(new[] { "Patched", "Unscanned" }, ValueNames(changed));

            // Without a second category or a values list, the graph keeps neither.
            changed.Element(Data + "Category2").Remove();
            // Sends no values parameter and no Category2, so the stored values are cleared and
            // Category2 comes back with type None.
            _backEnd.Client("SetUserGraphs", new XElement(Tempuri + "graph", changed.Elements()));
            changed = Graphs(serverId).Single(g => Text(g, "Id") == id.ToString());
            Assert.Empty(ValueNames(changed));
            Assert.Equal("None", Text(changed.Element(Data + "Category2"), "Type"));

            _backEnd.Client("RemoveUserGraphs", new XElement(Tempuri + "graph", changed.Elements()));
            Assert.DoesNotContain(Graphs(serverId), g => Text(g, "Id") == id.ToString());
            // Removing the graph brings the count back to 10.
            Assert.Equal(10, Graphs(serverId).Length);
        }

        /// <summary>Makes the graph an alarm graph and has its server report a crossing; returns the graph's Id.</summary>
        string RaiseAlarm(string serverName, XElement graph)
        {
            // A threshold of 1, with the value 5 that DataUpdates reports below, gives an alarm
            // for this graph.
            Set(graph, "IsAlarm", "true");
            Set(graph, "Threshold", 1);
            _backEnd.SetUserGraph(graph);
            // Sends one series named Used, with a single value of 5, keyed by the graph's Id and
            // DataType.
            _backEnd.Call("DashboardService", "DataUpdates", P("serverName", serverName),
                P("dataStatisticList", Series(Text(graph, "Id"), serverName, Text(graph, "DataType"), "Used", 5)));
            return Text(graph, "Id");
        }

        [Fact]
        public void AlarmsAreListedClosedAndDeleted()
        {
            int serverId = _backEnd.RegisterServer("alarms-a", 5);
            // ToArray raises the alarms right away, in graph order 0, 1, 2; only these graphs'
            // alarms are looked at later.
            var graphIds = Graphs(serverId).Take(3).Select(g => RaiseAlarm("alarms-a", g)).ToArray();
            XElement[] Alarms() => Items(_backEnd.Result("GetAlarms")).Where(a => graphIds.Contains(Text(a, "GraphID"))).ToArray();
            // Alarms are listed newest first, which is the reverse of the order they were raised
            // in.
            Assert.Equal(graphIds.Reverse(), Alarms().Select(a => Text(a, "GraphID")));

            string Id(string graphId) => Text(Alarms().Single(a => Text(a, "GraphID") == graphId), "Id");
            _backEnd.Client("CloseAlarm", P("AlarmID", Id(graphIds[1])));
            // CloseAlarm keeps the alarm but sets its status to Done, so the status filters see it
            // move from Open to Done.
            Assert.Equal("Done", Text(Alarms().Single(a => Text(a, "GraphID") == graphIds[1]), "Status"));
            Assert.Contains(Items(_backEnd.Result("GetAlarmsByStatus", P("status", "Done"))), a => Text(a, "GraphID") == graphIds[1]);
            Assert.DoesNotContain(Items(_backEnd.Result("GetAlarmsByStatus", P("status", "Open"))), a => Text(a, "GraphID") == graphIds[1]);

            _backEnd.Client("DeleteAlarm", P("AlarmID", Id(graphIds[0])));
            // After the first one is deleted, the other two stay newest first.
            Assert.Equal(new[] { graphIds[2], graphIds[1] }, Alarms().Select(a => Text(a, "GraphID")));
        }

        [Fact]
        public void MissingAlarmIsRefused()
        {
            // 9999 is taken to be an Id no alarm has; both operations fault.
            Assert.Contains("does not exist", Assert.Throws<SoapFault>(() => _backEnd.Client("CloseAlarm", P("AlarmID", 9999))).Message);
            Assert.Throws<SoapFault>(() => _backEnd.Client("DeleteAlarm", P("AlarmID", 9999)));
        }

        [Fact]
        public void RemovedGraphTakesItsAlarms()
        {
            int serverId = _backEnd.RegisterServer("graph-alarms", 5);
            var graph = Graphs(serverId).Single(g => Text(g, "DataType") == "Switch");
            string graphId = RaiseAlarm("graph-alarms", graph);
            Assert.Contains(Items(_backEnd.Result("GetAlarms")), a => Text(a, "GraphID") == graphId);

            _backEnd.Client("RemoveUserGraphs", new XElement(Tempuri + "graph", graph.Elements()));
            // Removing the graph also removes its alarms.
            Assert.DoesNotContain(Items(_backEnd.Result("GetAlarms")), a => Text(a, "GraphID") == graphId);
        }
    }

    /// <summary>Templates, from the data a first start stores.</summary>
    public class TemplateTests : IClassFixture<BackEnd>
    {
        /// <summary>
        /// A BackEnd separate from GraphTests.
        /// </summary>
        readonly BackEnd _backEnd;

        public TemplateTests(BackEnd backEnd)
        {
            _backEnd = backEnd;
            Assert.True(_backEnd.LoginAdmin());
        }

        /// <summary>
        /// Registers a new server on every call, so each server name must be used only once.
        /// </summary>
        XElement[] Graphs(string serverName) => Items(_backEnd.Result("GetUserGraphs", P("serverId", _backEnd.RegisterServer(serverName, 5)))).ToArray();

        XElement[] Templates() => Items(_backEnd.Result("GetAllTemplates")).ToArray();

        /// <summary>
        /// Members go in alphabetical order; each graph is wrapped again as a UserGraph element.
        /// </summary>
        XElement AddTemplate(string name, XElement[] graphs) => _backEnd.Result("AddTemplate", P("toAdd", new object[] {
            D("Description", name + " graphs"), D("DesignCols", 2), D("DesignRows", 2), D("Graphs", graphs.Select(g => new XElement(Data + "UserGraph", g.Elements()))), D("Name", name) }));

        [Fact]
        public void TemplatesAreAddedFromGraphsListedAndDeleted()
        {
            // The first start's data holds the system template Default Template, with ten graphs.
            Assert.Contains(Templates(), t => Text(t, "Name") == "Default Template" && Text(t, "SystemTemplate") == "true" && t.Element(Data + "Graphs").Elements().Count() == 10);

            var graphs = Graphs("template-a").Take(3).ToArray();
            var added = AddTemplate("Three graphs", graphs);
            var listed = Templates().Single(t => Text(t, "Name") == "Three graphs");
            Assert.Equal(Text(added, "Id"), Text(listed, "Id"));
            // The graphs keep the order they were given in.
            Assert.Equal(graphs.Select(g => Text(g, "Name")), listed.Element(Data + "Graphs").Elements().Select(g => Text(g, "Name")));
            // Each stored graph carries the new template's Id in TemplateID.
            Assert.All(listed.Element(Data + "Graphs").Elements(), g => Assert.Equal(Text(added, "Id"), Text(g, "TemplateID")));

            // A second template with the same name faults.
            Assert.Contains("already exists", Assert.Throws<SoapFault>(() => AddTemplate("Three graphs", graphs)).Message);

            _backEnd.Client("DeleteTemplate", new XElement(Tempuri + "toDelete", listed.Elements()));
            Assert.DoesNotContain(Templates(), t => Text(t, "Name") == "Three graphs");
        }

        [Fact]
        public void SystemTemplateRefusesChanges()
        {
            var system = Templates().Single(t => Text(t, "SystemTemplate") == "true");
            // Deleting the system template faults.
            Assert.Throws<SoapFault>(() => _backEnd.Client("DeleteTemplate", new XElement(Tempuri + "toDelete", system.Elements())));

            var graph = system.Element(Data + "Graphs").Elements().First();
            Set(graph, "Name", "Changed");
            // Changing a graph that belongs to the system template faults with a message
            // containing "system template".
            Assert.Contains("system template", Assert.Throws<SoapFault>(() => _backEnd.SetUserGraph(graph)).Message);
            Assert.Throws<SoapFault>(() => _backEnd.Client("RemoveUserGraphs", new XElement(Tempuri + "graph", graph.Elements())));
            // All ten graphs are still there and none took the new name.
            Assert.Equal(10, Templates().Single(t => Text(t, "SystemTemplate") == "true").Element(Data + "Graphs").Elements().Count(g => Text(g, "Name") != "Changed"));
        }
    }
}
