/*
 * Lists three icon display modes; Normal is zero, so it is the default.
 */
namespace DashboardServer.Web.DataObjects
{
    public enum CompanyIconMode
    {
        Normal,
        Grayscale,
        OverlayErrorSign
    }
}
