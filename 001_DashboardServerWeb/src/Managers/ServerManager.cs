/*
 * Keeps the Server table of the dashboard data set in step with site servers and with user edits:
 * it adds, updates, deletes, moves and reorders server rows, and a two-minute timer recomputes
 * each server's online flag. Each method opens its own DashboardContext, changes rows of
 * context.DataSet, and reports each change to ChangesManager.Instance with the row ID, the
 * "Server" table name and a ChangeStatus, plus the owning site for inserts and deletes. Within a
 * site, servers are ranked by Order. AddServer and SetServerToSite place a row after the site's
 * last one through MoveServerToEnd, and SetServerOrder shifts the rows between a server's old and
 * new positions.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DashboardServer.Web.DataObjects;
using static DashboardServer.Web.DashboardConfig;
using AuthorizationMechanism;
using PropertiesHelper.Resources.Exceptions;

namespace DashboardServer.Web.Managers
{
    /// <summary>
    /// One shared instance, reached through Instance; the constructor is private, so no other
    /// instance can be made.
    /// </summary>
    public class ServerManager
    {
        /// <summary>
        /// Singleton implementation.
        /// </summary>
        private static ServerManager _instance;
        private System.Timers.Timer _serverStateTimer;
        /// <summary>
        /// The instance is created on the first read and the same one is returned afterwards.
        /// </summary>
        public static ServerManager Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new ServerManager();
                }
                return _instance;
            }
        }

        private ServerManager()
        {
        }

        /// <summary>
        /// Start the ServerState Timer.
        /// </summary>
        public void StartStateTimer()
        {
            _serverStateTimer = new System.Timers.Timer();
            // 120000 ms is two minutes, so a server that goes silent can be marked offline up to
            // two minutes after its timeout has passed.
            _serverStateTimer.Interval = 120000; // 120000 milliseconds
            _serverStateTimer.Elapsed += new System.Timers.ElapsedEventHandler(ServerStateTimer_Tick);
            _serverStateTimer.Enabled = true;
            _serverStateTimer.Start();
        }

        /// <summary>
        /// Stop the ServerState Timer.
        /// </summary>
        public void StopStateTimer()
        {
            // A new delegate for the same instance and method compares equal, so this removes the
            // handler added in StartStateTimer. _serverStateTimer is null until StartStateTimer
            // has run, so calling this first throws NullReferenceException.
            _serverStateTimer.Elapsed -= new System.Timers.ElapsedEventHandler(ServerStateTimer_Tick);
            _serverStateTimer.Enabled = false;
            _serverStateTimer.Stop();
        }

        /// <summary>
        /// The Timer Tick. checks if servers state have changed and update respectively.
        /// </summary>
        private void ServerStateTimer_Tick(object sender, EventArgs e)
        {
            CheckServersState();
        }

        /// <summary>
        /// Check if all servers states have changed and updates respectively.
        /// </summary>
        private void CheckServersState()
        {
            using (DashboardContext context = new DashboardContext())
            {
                // The rows are copied to a list first, and the loop then works through that list.
                List<ServerRow> servers = context.DataSet.Server.ToList();
                foreach (ServerRow server in servers)
                {
                    double secondsSinceLastComm = (DateTime.Now - server.LastCommunication).TotalSeconds;
                    // A server counts as online only if it has a nonzero LicenseID and was heard
                    // from within OFFLINE_TIMEOUT_IN_SECONDS; with LicenseID 0 it is offline
                    // however recent its last communication.
                    bool newStatus = (server.LicenseID != 0) && (secondsSinceLastComm <= DataObjects.Server.OFFLINE_TIMEOUT_IN_SECONDS);
                    // Only a flag that actually flips is written and reported, so unchanged
                    // servers produce no change records.
                    if (newStatus != server.IsOnline)
                    {
                        server.IsOnline = newStatus;
                        ChangesManager.Instance.SetChange(server.ID, "Server", ChangeStatus.Update);
                    }
                }
            }
        }

        /// <summary>
        /// Add a new Server to the dashboard configuration.
        /// </summary>
        internal void AddServer(string serverName, DateTime timestamp, string url, DateTime lastComm, ServerParams serverParams)
        {
            using (DashboardContext context = new DashboardContext())
            {
                ServerRow server = context.DataSet.Server.NewServerRow();
                server.Name = serverName;
                server.ConfigTimestamp = timestamp;
                server.Toggle = false;
                server.URL = url;
                server.LastCommunication = lastComm;
                SetServerParams(server, serverParams);
                // Marked online at once; the next timer tick recomputes the flag from
                // LastCommunication and LicenseID.
                server.IsOnline = true;
                // Runs before AddServerRow using the row's current SiteID, so Order becomes one
                // past the highest Order among that site's servers.
                MoveServerToEnd(ref server); // New servers created at the end of the list (Will be after reorder)
                context.DataSet.Server.AddServerRow(server);
                // The insert is reported against both the server and its site.
                ChangesManager.Instance.SetChange(server.ID, "Server", server.SiteID, "Site", DashboardServer.Web.DataObjects.ChangeStatus.Insert);
            }
        }

        /// <summary>
        /// Stores what a site server reports of itself, when it is added and at each KeepAlive.
        /// </summary>
        internal static void SetServerParams(ServerRow server, ServerParams serverParams)
        {
            server.WanURL = "http://" + serverParams.ServerWanName + "/" + serverParams.VirtualPath;
            server.LastDBBackup = serverParams.LastDbBackup;
            server.LastGlobalDiscoveryScan = serverParams.LastDiscovery;
            server.NumOfBuildings = serverParams.NumOfBuilding;
            server.NumOfFloors = serverParams.NumOfFloors;
            server.NumOfRooms = serverParams.NumOfRooms;
            server.Address = serverParams.Address;
            server.Country = serverParams.Country;
            server.City = serverParams.City;
        }

        /// <summary>
        /// Update Server in the dashboard configuration.
        /// </summary>
        internal void UpdateServer(DashboardServer.Web.DataObjects.Server updateServer)
        {
            using (DashboardContext context = new DashboardContext())
            {
                // The context is opened before this check, and the using block disposes it when
                // the exception leaves.
                if (updateServer == null)
                {
                    throw new ArgumentNullException(ExceptionsResources.Dashboard_NullReference);
                }

                ServerRow server = context.DataSet.Server.FirstOrDefault(u => u.ID == updateServer.Id);
                if (server == null)
                {
                    throw new InvalidOperationException(ExceptionsResources.Dashboard_Server_NotExists);
                }

                // Order and site cannot change here; SetServerOrder and SetServerToSite change
                // them and keep the other rows' Order consistent.
                if (server.Order != updateServer.Order)
                {
                    throw new InvalidOperationException(ExceptionsResources.Dashboard_OperationFailed);
                }

                if (server.SiteID != updateServer.SiteID)
                {
                    throw new InvalidOperationException(ExceptionsResources.Dashboard_OperationFailed);
                }

                // ToServerRow writes the submitted values into the existing row passed by ref.
                updateServer.ToServerRow(ref server);
                ChangesManager.Instance.SetChange(updateServer.Id, "Server", ChangeStatus.Update);
            }   
        }

        /// <summary>
        /// Delete Server from the configuration.
        /// </summary>
        /// <param name="deleteSrvId"></param>
        internal void DeleteServer(int deleteSrvId)
        {
            using (DashboardContext context = new DashboardContext())
            {
                ServerRow server = context.DataSet.Server.FirstOrDefault(u => u.ID == deleteSrvId);
                if (server == null)
                {
                    throw new InvalidOperationException(ExceptionsResources.Dashboard_Server_NotExistsInDB);
                }

                // The UserGraph rows tied to this server are collected into a list and removed one
                // by one, so the loop does not enumerate the table while deleting from it, and no
                // graph keeps pointing at the deleted server.
                List<UserGraphRow> userGraphs = context.DataSet.UserGraph.Where(g => g.ServerID == server.ID).ToList();
                foreach (UserGraphRow userGraph in userGraphs)
                {
                    context.DataSet.UserGraph.RemoveUserGraphRow(userGraph);
                }

                // The change is reported while the row is still in the table, so its SiteID can be
                // read for the delete record.
                ChangesManager.Instance.SetChange(deleteSrvId, "Server", server.SiteID, "Site", ChangeStatus.Delete);
                context.DataSet.Server.RemoveServerRow(server);
            }
        }

        /// <summary>
        /// Set Server to new Site.
        /// </summary>
        public void SetServerToSite(int serverID, int SiteID)
        {
            using (DashboardContext context = new DashboardContext())
            {
                ServerRow server = context.DataSet.Server.FirstOrDefault(s => s.ID == serverID);
                if (server == null)
                {
                    // A missing server throws ArgumentNullException here, unlike the
                    // InvalidOperationException thrown by the other lookups.
                    throw new ArgumentNullException(ExceptionsResources.Dashboard_NullReference);
                }

                // Moving to the same site does nothing: no change record and no reorder.
                if (server.SiteID != SiteID)
                {
                    ChangesManager.Instance.SetChange(server.ID, "Server", DashboardServer.Web.DataObjects.ChangeStatus.Move);
                    server.SiteID = SiteID;
                    // SiteID is assigned first because MoveServerToEnd reads it to pick which
                    // site's servers to rank against.
                    MoveServerToEnd(ref server); // move new server to end
                }
            }
        }

        /// <summary>
        /// Move server to end of list, to be the last server in its site.
        /// </summary>
        /// <param name="server"></param>
        public void MoveServerToEnd(ref ServerRow server)
        {
            using(DashboardContext context = new DashboardContext())
            {
                int siteId = server.SiteID;
                int serverId = server.ID;
                // The server itself is left out, so its own old Order never counts as the site's
                // highest.
                List<ServerRow> otherServers = context.DataSet.Server
                    .Where(s => (s.SiteID == siteId && s.ID != serverId))
                    .OrderBy(s => s.Order).ToList();
                if (otherServers.Count() > 0)
                {
                    // For example, other servers with Order 1, 2 and 5 give this server Order 6.
                    server.Order = otherServers.LastOrDefault().Order +1;
                }
                else
                {
                    // The only server in its site starts at Order 1.
                    server.Order = 1;
                }
            }
        }

        /// <summary>
        /// Update server order.
        /// </summary>
        /// <param name="reorderedServer"></param>
        internal void SetServerOrder(DashboardServer.Web.DataObjects.Server reorderedServer)
        {
            using (DashboardContext context = new DashboardContext())
            {
                if (reorderedServer == null)
                {
                    throw new ArgumentNullException(ExceptionsResources.Dashboard_NullReference);
                }
                ServerRow server = context.DataSet.Server.FirstOrDefault(u => u.ID == reorderedServer.Id);
                if (server == null)
                {
                    throw new InvalidOperationException(ExceptionsResources.Dashboard_Server_NotExists);
                }

                Func<ServerRow, bool> whereFunc = null;
                int oldOrder = server.Order;
                int newOrder = reorderedServer.Order;
                // True when the server moves to a higher Order, later in its site's list.
                bool orderDec = oldOrder < newOrder;

                if (orderDec)
                {
                    // Both bounds are inclusive, so the list holds the moved server and every
                    // server it passes.
                    whereFunc = (ServerRow s) => { return s.Order >= oldOrder && s.Order <= newOrder && s.SiteID == reorderedServer.SiteID; };
                }
                else
                {
                    whereFunc = (ServerRow s) => { return s.Order <= oldOrder && s.Order >= newOrder && s.SiteID == reorderedServer.SiteID; };
                }
                List<ServerRow> servers = context.DataSet.Server.Where(whereFunc).OrderBy(s => s.Order).ToList();

                if (orderDec)
                {
                    // Moving from 2 to 5 over rows ordered 2, 3, 4, 5: going from the end, 5 takes
                    // 4, 4 takes 3 and 3 takes 2, which frees 5 for the moved server. Going
                    // backward lets each row read its neighbour's Order before that neighbour is
                    // overwritten.
                    for (int i = servers.Count - 1; i > 0; i--)
                    {
                        servers[i].Order = servers[i - 1].Order;
                        ChangesManager.Instance.SetChange(servers[i].ID, "Server", ChangeStatus.Update);
                    }
                }
                else
                {
                    // Moving from 5 to 2 over rows ordered 2, 3, 4, 5: going forward, 2 takes 3, 3
                    // takes 4 and 4 takes 5, which frees 2. When old and new Order are equal, the
                    // list holds one row and neither loop changes anything.
                    for (int i = 0; i < servers.Count - 1; i++)
                    {
                        servers[i].Order = servers[i + 1].Order;
                        ChangesManager.Instance.SetChange(servers[i].ID, "Server", ChangeStatus.Update);
                    }
                }
                // The moved server's row is written last, after the other rows have shifted, and
                // it is reported even when its Order is unchanged.
                reorderedServer.ToServerRow(ref server);
                ChangesManager.Instance.SetChange(reorderedServer.Id, "Server", ChangeStatus.Update);
            }
        }
    }
}
