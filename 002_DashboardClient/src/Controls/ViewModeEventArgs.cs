/*
 * Carries one ViewMode value, set once when the event args are built.
 */
using System;
using DashboardClient.DashboardClientService;

namespace DashboardClient.DashboardClientEvents
{
    public class ViewModeEventArgs : EventArgs
    {
        public ViewModeEventArgs(ViewMode mode)
        {
            Mode = mode;
        }

        public ViewMode Mode { get; private set; }
    }
}
