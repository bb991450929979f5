/*
 * Lists contact port states from zero, so Used is the default value.
 */
namespace DashboardServer.Web.DataObjects
{
    public enum ContactPortStatus
    {
        Used = 0,
        Unused = 1,
        Missing = 2,
        Patched = 3,
        WorkOrder = 4
    }
}
