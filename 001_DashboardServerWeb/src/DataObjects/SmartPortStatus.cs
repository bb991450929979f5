/*
 * Adds Detected and Mixed, so Patched is 4 and WorkOrder is 6, unlike ContactPortStatus.
 */
namespace DashboardServer.Web.DataObjects
{
    public enum SmartPortStatus
    {
        Used = 0, 
        Unused = 1,
        Missing = 2,
        Detected = 3,
        Patched = 4,
        Mixed = 5,
        WorkOrder = 6
    }
}
