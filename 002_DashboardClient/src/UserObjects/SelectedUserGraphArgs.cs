/*
 * Event arguments that carry one UserGraph. It is set in the constructor and exposed read-only
 * through SelectedUserGraph, with null kept as given.
 */
using System;
using DashboardClient.DashboardClientService;

namespace DashboardClient.UserObjects
{
    public class SelectedUserGraphArgs : EventArgs
    {
        UserGraph _userGraph;

        public SelectedUserGraphArgs(UserGraph u)
	    {
            _userGraph = u;
    	}

        public UserGraph SelectedUserGraph
        {
            get
            {
                return _userGraph;
            }
        }
    }
}
