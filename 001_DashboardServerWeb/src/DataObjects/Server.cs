/*
 * Holds one dashboard server's configuration and status, and copies them to and from a
 * DashboardConfig.ServerRow. FromServerRow fills the object from a row, and ToServerRow writes it
 * back. Both recompute online status from the license id and the time since the last
 * communication. GetServer and GetServers open a DashboardContext, read the matching rows and
 * build new Server objects through FromServerRow. The Graphs list is not stored in the row, so
 * every load resets it to empty.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Web;
using System.Linq;
using System.Linq.Expressions;

using CommonServersLib;
using CommonServersLib.Utility;

namespace DashboardServer.Web.DataObjects
{
	public class Server :SupportChanges
	{
        #region Members
        private string _serverName;

        private int _siteID;

        private int _order;

        private string _serverURL;

        private DateTime _configTimestamp;

        private DateTime _lastCommumication;

        private DateTime _lastGlobalDiscoveryScan;

        private DateTime _lastDBBackup;

        private int _licenseID;

        /// <summary>
        /// Never copied to or from a ServerRow. FromServerRow replaces it with a new empty list.
        /// </summary>
        private List<UserGraph> _graphs = new List<UserGraph>();

        private int _numOfBuildings;
        private int _numOfFloors;
        private int _numOfRooms;

        private string _country;
        private string _city;
        private string _address;
        private bool _toggle;
        private string _wanUrl;
        private bool _online;
        /// <summary>
        /// Seconds allowed since LastCommumication before a server counts as offline: 270 seconds,
        /// which is four and a half minutes. The field is static and not readonly, so a change
        /// affects every later online check.
        /// </summary>
        public static int OFFLINE_TIMEOUT_IN_SECONDS = 270;
        #endregion

        #region properties

        public string ServerName
        {
            get { return this._serverName; }
            set { this._serverName = value; }
        }

        public int SiteID
        {
            get { return this._siteID; }
            set { this._siteID = value; }
        }

        public int Order
        {
            get { return this._order; }
            set { this._order = value; }
        }

        public string ServerURL
        {
            get { return this._serverURL; }
            set { this._serverURL = value; }
        }

        public DateTime ConfigTimestamp
        {
            get { return this._configTimestamp; }
            set { this._configTimestamp = value; }
        }

        public List<UserGraph> Graphs
        {
            get { return _graphs; }
            set { _graphs = value; }
        }

        public DateTime LastCommumication
        {
            get { return _lastCommumication; }
            set { _lastCommumication = value; }
        }

        public DateTime LastGlobalDiscoveryScan
        {
            get { return _lastGlobalDiscoveryScan; }
            set { _lastGlobalDiscoveryScan = value; }
        }

        public DateTime LastDBBackup
        {
            get { return _lastDBBackup; }
            set { _lastDBBackup = value; }
        }

        public bool Toggle
        {
            get { return _toggle; }
            set { _toggle = value; }
        }

        public int LicenseID
        {
            get { return _licenseID; }
            set { _licenseID = value; }
        }

        public int NumOfBuildings
        {
            get { return _numOfBuildings; }
            set { _numOfBuildings = value; }
        }

        public int NumOfFloors
        {
            get { return _numOfFloors; }
            set { _numOfFloors = value; }
        }

        public int NumOfRooms
        {
            get { return _numOfRooms; }
            set { _numOfRooms = value; }
        }

        public string Country
        {
            get { return _country; }
            set { _country = value; }
        }

        public string City
        {
            get { return _city; }
            set { _city = value; }
        }

        public string Address
        {
            get { return _address; }
            set { _address = value; }
        }

      
        public string WanURL
        {
            get { return _wanUrl; }
            set { _wanUrl = value; }
        }

        public bool Online
        {
            get { return _online; }
            set { _online = value; }
        }
        #endregion
        /// <summary>
        /// Internal, so instances come only from inside this assembly, such as GetServer and
        /// GetServers.
        /// </summary>
        internal Server()
        { 
        }

        /// <summary>
        /// Copies every property except Graphs and Online onto the given row. A null row makes the
        /// method return without doing anything. The ref parameter is never reassigned.
        /// </summary>
        internal void ToServerRow(ref DashboardConfig.ServerRow resultRow)
        {
            if (resultRow == null)
            {
                return;
            }
            resultRow.Name = ServerName;
            resultRow.SiteID = SiteID;
            resultRow.Order = Order;
            resultRow.URL = ServerURL;
            resultRow.WanURL = WanURL;
            resultRow.Toggle = Toggle;
            resultRow.ConfigTimestamp = ConfigTimestamp;
            resultRow.LastCommunication = LastCommumication;
            resultRow.LastDBBackup = LastDBBackup;
            resultRow.LastGlobalDiscoveryScan = LastGlobalDiscoveryScan;
            resultRow.LicenseID = LicenseID;
            resultRow.NumOfBuildings = NumOfBuildings;
            resultRow.NumOfFloors = NumOfFloors;
            resultRow.NumOfRooms = NumOfRooms;
            resultRow.Country = Country;
            resultRow.City = City;
            resultRow.Address = Address;

            // IsOnline is recomputed here rather than copied from Online. With LicenseID 5,
            // contact 200 seconds ago gives true and contact 300 seconds ago gives false.
            // LicenseID 0 always gives false. DateTime.Now is local time, so LastCommumication
            // must be local as well.
            double lastCommunication = (DateTime.Now - LastCommumication).TotalSeconds;
            resultRow.IsOnline = (LicenseID != 0) && (lastCommunication <= OFFLINE_TIMEOUT_IN_SECONDS);
        }

        internal void FromServerRow(DashboardConfig.ServerRow serverrow)
        {
            // Sets the inherited Id from the row. The row is not checked for null. Some values go
            // to backing fields and others through properties, which has the same effect because
            // the setters only assign. WanURL is assigned twice with the same value.
            Id = serverrow.ID;
            _serverName = serverrow.Name;
            _siteID = serverrow.SiteID;
            _order = serverrow.Order;
            _toggle = serverrow.Toggle;
            _serverURL = serverrow.URL;
            _wanUrl = serverrow.WanURL;
            _configTimestamp = serverrow.ConfigTimestamp;
            _licenseID = serverrow.LicenseID;
            _graphs = new List<UserGraph>();
            _lastCommumication = serverrow.LastCommunication;
            _lastDBBackup = serverrow.LastDBBackup;
            _lastGlobalDiscoveryScan = serverrow.LastGlobalDiscoveryScan;
            NumOfBuildings = serverrow.NumOfBuildings;
            NumOfFloors = serverrow.NumOfFloors;
            NumOfRooms = serverrow.NumOfRooms;
            Country = serverrow.Country;
            City = serverrow.City;
            Address = serverrow.Address;
            WanURL = serverrow.WanURL;

            // Uses the same rule as ToServerRow, evaluated once at load time. Online is not
            // refreshed later as time passes.
            double lastCommunication = (DateTime.Now - LastCommumication).TotalSeconds;
            Online = (LicenseID != 0) && (lastCommunication <= OFFLINE_TIMEOUT_IN_SECONDS);
        }
        /// <summary>
        /// Looks up a fresh copy by this object's Id; null when no row has it.
        /// </summary>
        public Server GetServer()
        {
            // The context is disposed when the lookup returns, including on the null path.
            using (var context = new Managers.DashboardContext())
            {
                var serverrow =
                    context.DataSet.Server.FirstOrDefault(s => s.ID == Id);
                if (serverrow == null)
                {
                    return null;
                }
                Server server = new Server();
                server.FromServerRow(serverrow);
                return server;
            }
        }

        /// <summary>
        /// Builds a predicate through ExpressionsHelper that matches rows whose ID appears in ids.
        /// Ids with no row are skipped. Results follow the table's row order, not the order of ids.
        /// Each row can appear at most once, even if an id repeats.
        /// </summary>
        public static List<SupportChanges> GetServers(List<int> ids)
        {
            using (var context = new Managers.DashboardContext())
            {
                Expression<Func<DashboardConfig.ServerRow, Boolean>> myLambda = 
                                      ExpressionsHelper.BuildContainsExpression<DashboardConfig.ServerRow, int>(s => s.ID, ids);
                
                var serverrows = context.DataSet.Server.AsQueryable().Where(myLambda);
                List<SupportChanges> serverList = new List<SupportChanges>();
                // The query is enumerated inside the using block, so the context is still open
                // while the rows are read.
                foreach (var row in serverrows)
                {
                    Server s = new Server();
                    s.FromServerRow(row);
                    serverList.Add(s);
                }

                return serverList;
            }
        }
    }
}
