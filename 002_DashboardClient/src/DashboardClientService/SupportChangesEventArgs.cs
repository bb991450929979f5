using System;
using System.Collections.Generic;

namespace DashboardClient.DashboardClientService
{
    /// <summary>
    /// The changes the back end reported for one monitored object.
    /// </summary>
    public class SupportChangesEventArgs : EventArgs
    {
        public SupportChangesEventArgs(List<Change> changes)
        {
            Changes = changes;
        }

        public List<Change> Changes { get; private set; }
    }
}
