/*
 * Lists channel states; Unused is -1, so Undetected is the enum's zero default.
 */
namespace DashboardServer.Web.DataObjects
{
    public enum ChannelStatus
    {
        Unused = -1,
        Undetected = 0,
        Detected = 1,
        Partial = 2,
        FullChannel = 3,
        Unstable = 4
    }
}
