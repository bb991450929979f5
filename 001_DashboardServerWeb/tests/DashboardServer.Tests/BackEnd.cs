using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Xml.Linq;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace DashboardServer.Tests
{
    /// <summary>A SOAP fault the back end answered with.</summary>
    public class SoapFault : Exception
    {
        public SoapFault(string message) : base(message) { }
    }

    /// <summary>
    /// The back end started by 001_DashboardServerWeb/start.sh in a fresh site folder on
    /// 127.0.0.1, called as its users call it: SOAP over HTTP and the JSON login.
    /// </summary>
    public class BackEnd : IDisposable
    {
        public static readonly XNamespace Tempuri = "http://tempuri.org/";
        public static readonly XNamespace Data = "http://schemas.datacontract.org/2004/07/DashboardServer.Web.DataObjects";
        public static readonly XNamespace Web = "http://schemas.datacontract.org/2004/07/DashboardServer.Web";
        public static readonly XNamespace Arrays = "http://schemas.microsoft.com/2003/10/Serialization/Arrays";
        static readonly XNamespace Soap = "http://schemas.xmlsoap.org/soap/envelope/";
        public const string AdminPassword = "0xc58dfbb747045722a1dafcc736674a4892ca4f4c";

        readonly Process _process;
        readonly CookieContainer _cookies = new CookieContainer();
        readonly HttpClient _http;
        public string SiteDir { get; }
        public string Url { get; }

        public BackEnd() : this(null) { }

        /// <param name="layOut">writes data files into the site folder before the start</param>
        protected BackEnd(Action<string> layOut)
        {
            SiteDir = Path.Combine(Path.GetTempPath(), "dashboard-site-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(SiteDir);
            layOut?.Invoke(SiteDir);
            int port = FreePort();
            Url = "http://127.0.0.1:" + port + "/";
            var start = new ProcessStartInfo("bash", Path.Combine(Root, "start.sh")) { RedirectStandardOutput = true, RedirectStandardError = true };
            start.Environment["PORT"] = port.ToString();
            start.Environment["SITE_DIR"] = SiteDir;
            _process = Process.Start(start);
            _process.BeginOutputReadLine();
            _process.BeginErrorReadLine();
            _http = new HttpClient(new HttpClientHandler { CookieContainer = _cookies }) { Timeout = TimeSpan.FromSeconds(120) };
            var until = DateTime.Now.AddSeconds(120);
            while (true)
            {
                try
                {
                    if (_http.GetAsync(Url + "DashboardService.svc?wsdl").Result.StatusCode == HttpStatusCode.OK) break;
                }
                catch (AggregateException) { }
                if (DateTime.Now > until || _process.HasExited) throw new InvalidOperationException("the back end did not start");
                Thread.Sleep(500);
            }
        }

        static string Root
        {
            get
            {
                var dir = new DirectoryInfo(AppContext.BaseDirectory);
                while (!File.Exists(Path.Combine(dir.FullName, "start.sh"))) dir = dir.Parent;
                return dir.FullName;
            }
        }

        static int FreePort()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        public byte[] GetBytes(string path) => _http.GetByteArrayAsync(Url + path).Result;

        public bool Login(string user, string password)
        {
            string json = "{\"userName\":\"" + user + "\",\"password\":\"" + password + "\",\"createPersistentCookie\":false}";
            var answer = _http.PostAsync(Url + "Authentication_JSON_AppService.axd/Login", new StringContent(json, Encoding.UTF8, "application/json")).Result;
            return answer.Content.ReadAsStringAsync().Result.Contains("true");
        }

        public bool LoginAdmin() => Login("admin", AdminPassword);

        public void Logout() => _cookies.GetAllCookies().ToList().ForEach(c => c.Expired = true);

        /// <summary>Calls an operation and returns its response element; a fault throws SoapFault.</summary>
        public XElement Call(string service, string operation, params object[] parameters)
        {
            var body = new XElement(Tempuri + operation, parameters);
            var envelope = new XElement(Soap + "Envelope", new XElement(Soap + "Body", body));
            var request = new StringContent(envelope.ToString(SaveOptions.DisableFormatting), Encoding.UTF8, "text/xml");
            request.Headers.Add("SOAPAction", "\"http://tempuri.org/" + service + "/" + operation + "\"");
            var answer = _http.PostAsync(Url + service + ".svc", request).Result;
            var xml = XElement.Parse(answer.Content.ReadAsStringAsync().Result);
            var fault = xml.Descendants(Soap + "Fault").FirstOrDefault();
            if (fault != null) throw new SoapFault((string)fault.Element("faultstring"));
            return xml.Element(Soap + "Body").Elements().First();
        }

        public XElement Client(string operation, params object[] parameters) => Call("DashboardClientService", operation, parameters);

        public XElement Result(string operation, params object[] parameters) => Client(operation, parameters).Element(Tempuri + operation + "Result");

        /// <summary>A site server's KeepAlive; without details it reports only its WAN name and path.</summary>
        public XElement KeepAlive(string serverName, int licenseSite, DateTime timestamp, string status = "New", params XElement[] details) =>
            Call("DashboardService", "KeepAlive", P("serverName", serverName), P("liceseSiteId", licenseSite), P("timestamp", timestamp.ToString("o")),
                P("connKey", "key"), P("status", status), P("serverParams", details.Length > 0 ? details : new[] { D("ServerWanName", "wan." + serverName), D("VirtualPath", "app") }));

        /// <summary>Registers a site server by its first KeepAlive and returns its Id.</summary>
        public int RegisterServer(string serverName, int licenseSite)
        {
            KeepAlive(serverName, licenseSite, DateTime.Now);
            return (int)Items(Result("GetServers")).Single(s => Text(s, "ServerName") == serverName).Element(Data + "Id");
        }

        /// <summary>An alarm as a site server reports it, with the Id the server gives it (7).</summary>
        public static XElement Alarm(string message, string created) => D("DashboardAlarm", new object[] { D("Id", 7), D("Createdate", created),
            D("Message", message), D("Parameters", "p"), D("Status", "Open"), D("Type", "System") });

        /// <summary>A site server's statistics for one graph: one series of values a minute apart.</summary>
        public static XElement Series(string graphId, string serverName, string type, string name, params int[] values) =>
            D("CollectionSeries", new object[] { D("DataSeries", D("SingleSeries", new object[] {
                D("Data", values.Select((v, i) => D("DataEntry", new object[] { D("TimeStamp", new DateTime(2026, 6, 1, 10, i, 0).ToString("s")), D("Value", v) }))),
                D("Name", name) })), D("Id", graphId), D("ServerName", serverName), new XElement(Data + "TemplateType", type) });

        /// <summary>What the client holds of one object, as it monitors it for changes.</summary>
        public static XElement Monitor(int id, string type, DateTime timestamp) =>
            D("MonitorObject", new object[] { D("Id", id), D("ObjectType", type), D("Timestamp", timestamp.ToString("yyyy-MM-ddTHH:mm:ssZ")) });

        /// <summary>Stores a user graph the back end sent, with its values, and returns its Id.</summary>
        public int SetUserGraph(XElement graph) =>
            (int)Result("SetUserGraphs", new XElement(Tempuri + "graph", graph.Elements()), new XElement(Tempuri + "values", graph.Element(Data + "Values").Elements()));

        /// <summary>A parameter of the operation, in the tempuri namespace.</summary>
        public static XElement P(string name, object value) => new XElement(Tempuri + name, value);

        /// <summary>A member of a data contract, in the DataObjects namespace.</summary>
        public static XElement D(string name, object value) => new XElement(Data + name, value);

        public static string Text(XElement e, string member) => (string)e.Element(Data + member);

        /// <summary>Sets a member of a data contract the back end sent, nil or not.</summary>
        public static void Set(XElement contract, string member, object value)
        {
            var element = contract.Element(Data + member);
            element.RemoveAttributes();
            element.Value = value.ToString();
        }

        public static List<XElement> Items(XElement result) => result.Elements().ToList();

        public void Dispose()
        {
            try { _process.Kill(true); } catch (InvalidOperationException) { }
            _process.WaitForExit();
            _http.Dispose();
            try { Directory.Delete(SiteDir, true); } catch (IOException) { }
        }
    }
}
