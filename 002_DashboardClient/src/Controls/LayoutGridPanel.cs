namespace DashboardClient.Controls
{
    /// <summary>
    /// The grid the dashboard configurator lays graphs out on.
    /// </summary>
    public class LayoutGridPanel : GridPanel
    {
        public static LayoutGridPanel CurrentInstance { get; private set; }

        public LayoutGridPanel()
        {
            CurrentInstance = this;
        }
    }
}
