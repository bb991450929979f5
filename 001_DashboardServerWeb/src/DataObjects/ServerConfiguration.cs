namespace DashboardServer.Web.DataObjects
{
    /// <summary>
    /// One graph a site server is asked to collect data for.
    /// </summary>
    public class ServerConfiguration
    {
        public int Id { get; set; }

        public HistoryType History { get; set; }

        public TemplateType Template { get; set; }

        public string Category1 { get; set; }

        public string Category2 { get; set; }
    }
}
