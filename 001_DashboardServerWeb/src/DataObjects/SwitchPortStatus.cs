/*
 * Values start at 2, so the enum's zero default matches no named member.
 */
namespace DashboardServer.Web.DataObjects
{
    public enum SwitchPortStatus
    {
        Used = 2, 
        Unused = 3,
        WorkOrder = 4
    }
}
