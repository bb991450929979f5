using DashboardClient.Model.ITreeElements;
using DashboardClient.UserObjects;
using Telerik.Windows.Controls.Map;

namespace DashboardClient.Controls
{
    /// <summary>
    /// The site commands the tree and map context menus share.
    /// </summary>
    public static class ContextMenuHelperMethods
    {
        /// <summary>
        /// Asks for the new site's name at the location and adds it.
        /// </summary>
        public static void CreateSite(Location location)
        {
            AddSiteDialog dialog = new AddSiteDialog(location);
            dialog.Closed += (sender, e) =>
            {
                if (dialog.DialogResult == true)
                    SiteController.Instance.AddSite(dialog.Site);
            };
            dialog.Show();
        }

        public static void Removesite(ITreeElement subject)
        {
            if (subject != null && subject.ElementType == TreeElementType.GeoSite)
                SiteController.Instance.DeleteSite(subject.Id);
        }
    }
}
