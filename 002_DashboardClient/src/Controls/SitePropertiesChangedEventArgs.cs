using System;
using DashboardClient.DashboardClientService;

namespace DashboardClient.Controls
{
    /// <summary>
    /// A site's properties as edited, for the map to show before they are saved.
    /// </summary>
    public class SitePropertiesChangedEventArgs : EventArgs
    {
        public SitePropertiesChangedEventArgs(PropertySite site, bool isCurrent)
        {
            Site modifiedSite = new Site();
            site.ToSite(ref modifiedSite);
            RefModifiedSite = modifiedSite;
            IsCurrent = isCurrent;
        }

        public Site RefModifiedSite { get; private set; }

        public bool IsCurrent { get; private set; }
    }
}
