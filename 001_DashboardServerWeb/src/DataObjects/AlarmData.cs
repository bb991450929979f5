/*
 * Integer-backed enums for an alarm's type and its state.
 */
namespace DashboardServer.Web.DataObjects
{
    public enum AlarmType : int
    {
        System = 0,
        Dashboard = 1
    }

    public enum AlarmState : int
    {
        New,
        Open
    }
}
