namespace DashboardClient.Controls
{
    /// <summary>
    /// The grid a dashboard shows its graphs on.
    /// </summary>
    public class DashboardGridPanel : GridPanel
    {
        public static DashboardGridPanel CurrentInstance { get; private set; }

        public DashboardGridPanel()
        {
            CurrentInstance = this;
        }
    }
}
