namespace DashboardClient.Controls
{
    /// <summary>
    /// What a dashboard shows: its view modes, in ViewMode's values, or the alarms.
    /// </summary>
    public enum DashboardCurrentMode
    {
        Single = 0,
        Double = 1,
        Alarms = 2
    }
}
