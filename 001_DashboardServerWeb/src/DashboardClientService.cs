/*
 * Exposes the dashboard's operations to clients as a WCF service whose contract is declared
 * directly on this class. Each operation forwards its arguments to a singleton manager for
 * changes, data objects, servers, graphs, alarms, users or configuration, and returns that
 * manager's result unchanged. The class holds no state of its own, so any shared state lives
 * behind those Instance properties. Operations that change data, and the password check, call the
 * authentication check first inside the same try block as the manager call. Apart from the empty
 * enum operation, every method passes any exception, with the configured debug-log flag, to the
 * debug logger and rethrows it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;
using DashboardServer.Web.DataObjects;
using CommonServersLib;
using System.ServiceModel.Activation;
using System.Collections.ObjectModel;

namespace DashboardServer.Web
{
    /// <summary>
    /// Because ServiceContract is on the class rather than an interface, WCF builds the contract
    /// from the OperationContract methods below. Allowed means the host may run the service with or
    /// without ASP.NET compatibility mode, so neither case can be assumed here.
    /// </summary>
    [ServiceContract, AspNetCompatibilityRequirements(RequirementsMode = AspNetCompatibilityRequirementsMode.Allowed)]
    public class DashboardClientService
    {
        #region Keep Alive
        /// <summary>
        /// Gets the changes between the monitored ticks dataSet and the new tickes dataSet
        /// </summary>
        /// <returns>Changes from current dashboard dataset by the ticks recieved</returns>
        [ServiceKnownType(typeof(Site))]
        [ServiceKnownType(typeof(DashboardAlarm))]
        [ServiceKnownType(typeof(DashboardConfiguration))]
        [ServiceKnownType(typeof(UserData))]
        [ServiceKnownType(typeof(Template))]
        [ServiceKnownType(typeof(SupportChanges))]
        [OperationContract]
        [ServiceKnownType(typeof(Server))]
        [ServiceKnownType(typeof(License))]
        [ServiceKnownType(typeof(UserGraph))]
        public List<Change> KeepAlive(List<MonitorObject> monitoredObjects)
        {
            // The client's monitored-object list goes unchanged to the ChangesManager singleton,
            // and its Change list is returned as is. The reply may carry objects of the nine types
            // listed as known types above; any other runtime type placed in it must be added as a
            // ServiceKnownType too, or serializing the reply fails.
            try
            {
                return Managers.ChangesManager.Instance.GetChanges(monitoredObjects);
            }
            catch (Exception e)
            {
                // The debug-log flag is read from the configuration singleton at the moment of
                // failure and handed to the logger together with the exception. The same pair of
                // lines closes every catch below.
                LogDebug.Write(Managers.ConfigurationManager.Instance.IsDebugLogEnabled, e);
                // A bare throw rethrows the same exception with its original stack trace, so WCF
                // still sees the failure and turns it into a fault for the caller. The catch only
                // adds logging and does not swallow anything.
                throw;
            }
        }

        #endregion
        #region Company
        /// <summary>
        /// Gets the company object
        /// </summary>
        [OperationContract]
        [ServiceKnownType(typeof(UserGraph))]
        public DataObjects.Company GetCompany()
        {
            // No authentication check guards this read. The UserGraph known type lets the
            // serializer write UserGraph instances wherever the reply declares a base type.
            try
            {
                return DataObjectManager.Instance.GetCompany();
            }
            catch (Exception e)
            {
                LogDebug.Write(Managers.ConfigurationManager.Instance.IsDebugLogEnabled, e);
                throw;
            }
        }

        #endregion

        #region Site
        /// <summary>
        /// Gets a Site By ID
        /// </summary>
        [OperationContract]
        public Site GetSite(int siteID)
        {
            // The id is forwarded as received. What an unknown id yields, whether null or an
            // exception, is decided inside DataObjectManager, not here.
            try
            {
                return DataObjectManager.Instance.GetSite(siteID);
            }
            catch (Exception e)
            {
                LogDebug.Write(Managers.ConfigurationManager.Instance.IsDebugLogEnabled, e);
                throw;
            }
        }

        /// <summary>
        /// Adds a new site
        /// </summary>
        /// <returns>The new added site</returns>
        [OperationContract]
        public Site AddSite(Site addSite)
        {
            try
            {
                // The authentication check comes before the add inside the try. If the check
                // throws, no site is added and its exception is logged and rethrown like any
                // other.
                Authentication.CheckUserAuthentication();
                return DataObjectManager.Instance.AddSite(addSite);
            }
            catch (Exception e)
            {
                LogDebug.Write(Managers.ConfigurationManager.Instance.IsDebugLogEnabled, e);
                throw;
            }
        }

        /// <summary>
        /// Deletes a site
        /// </summary>
        /// <param name="siteID">The selected site id</param>
        [OperationContract]
        public void DeleteSite(int siteID)
        {
            try
            {
                // Only the site id crosses the wire, and the data manager performs the deletion
                // after the authentication check passes.
                Authentication.CheckUserAuthentication();
                DataObjectManager.Instance.DeleteSite(siteID);
            }
            catch (Exception e)
            {
                LogDebug.Write(Managers.ConfigurationManager.Instance.IsDebugLogEnabled, e);
                throw;
            }
        }

        /// <summary>
        /// Updates Site
        /// </summary>
        /// <param name="updatedSite">The updated Site</param>
        [OperationContract]
        public void UpdateSite(Site updatedSite)
        {
            try
            {
                // The whole Site object is passed to the data manager. Which of its fields are
                // written is decided there.
                Authentication.CheckUserAuthentication();
                DataObjectManager.Instance.UpdateSite(updatedSite);
            }
            catch (Exception e)
            {
                LogDebug.Write(Managers.ConfigurationManager.Instance.IsDebugLogEnabled, e);
                throw;
            }
        }

        /// <summary>
        /// Gets all the sites - in sorted order
        /// </summary>
        /// <returns>A list of sites.</returns>
        [OperationContract]
        public List<Site> GetSites()
        {
            try
            {
                // This method does no sorting. The order promised in the summary is whatever
                // DataObjectManager.GetSites produces.
                return DataObjectManager.Instance.GetSites();
            }
            catch (Exception e)
            {
                LogDebug.Write(Managers.ConfigurationManager.Instance.IsDebugLogEnabled, e);
                throw;
            }
        }

        /// <summary>
        /// Set new order for Sites
        /// </summary>
        /// <param name="reorderedSite">Site to be moved</param>
        [OperationContract]
        public void SetSiteOrder(Site reorderedSite)
        {
            try
            {
                // A single Site is sent. How its new position is derived and applied to the other
                // sites is handled entirely by DataObjectManager.
                Authentication.CheckUserAuthentication();
                DataObjectManager.Instance.SetSiteOrder(reorderedSite);
            }
            catch (Exception e)
            {
                LogDebug.Write(Managers.ConfigurationManager.Instance.IsDebugLogEnabled, e);
                throw;
            }
        }
        #endregion

        #region servers

        /// <summary>
        /// Updates the server
        /// </summary>
        /// <param name="updateServer">The server to update</param>
        [OperationContract]
        public void UpdateServer(Server updateServer)
        {
            try
            {
                // Server changes in this region go through ServerManager, whereas GetServers below
                // reads through DataObjectManager. Tracing server data therefore means following
                // both managers.
                Authentication.CheckUserAuthentication();
                Managers.ServerManager.Instance.UpdateServer(updateServer);
            }
            catch (Exception e)
            {
                LogDebug.Write(Managers.ConfigurationManager.Instance.IsDebugLogEnabled, e);
                throw;
            }
        }

        /// <summary>
        /// Set new order for Servers
        /// </summary>
        /// <param name="reorderedServer">Server to be moved</param>
        [OperationContract]
        public void SetServerOrder(Server reorderedServer)
        {
            try
            {
                Authentication.CheckUserAuthentication();
                Managers.ServerManager.Instance.SetServerOrder(reorderedServer);
            }
            catch (Exception e)
            {
                LogDebug.Write(Managers.ConfigurationManager.Instance.IsDebugLogEnabled, e);
                throw;
            }
        }

        /// <summary>
        /// Takes two raw ids and forwards them to ServerManager after the authentication check. No
        /// Server or Site object is sent, so a client needs only the ids to move a server between
        /// sites.
        /// </summary>
        [OperationContract]
        public void SetServerToSite(int serverID, int SiteID)
        {
            try
            {
                Authentication.CheckUserAuthentication();
                Managers.ServerManager.Instance.SetServerToSite(serverID, SiteID);
            }
            catch (Exception e)
            {
                LogDebug.Write(Managers.ConfigurationManager.Instance.IsDebugLogEnabled, e);
                throw;
            }
        }

        /// <summary>
        /// Deletes the server
        /// </summary>
        /// <param name="deleteSrv">The server to delete</param>
        [OperationContract]
        public void DeleteServer(Server deleteSrv)
        {
            try
            {
                Authentication.CheckUserAuthentication();
                // Only the Id of the received server is read. A null deleteSrv raises a
                // NullReferenceException here, which is logged and rethrown like any other
                // failure.
                Managers.ServerManager.Instance.DeleteServer(deleteSrv.Id);
            }
            catch (Exception e)
            {
                LogDebug.Write(Managers.ConfigurationManager.Instance.IsDebugLogEnabled, e);
                throw;
            }
        }

        /// <summary>
        /// Gets all the servers
        /// </summary>
        /// <returns>Returns a list of all servers</returns>
        [OperationContract]
        public List<Server> GetServers()
        {
            try
            {
                // Unauthenticated read of all servers through the data manager rather than
                // ServerManager.
                return DataObjectManager.Instance.GetServers();
            }
            catch (Exception e)
            {
                LogDebug.Write(Managers.ConfigurationManager.Instance.IsDebugLogEnabled, e);
                throw;
            }
        }

        #endregion

        #region Graph
        /// <summary>
        /// Loads all the information that graphs need (for all the server graphs)
        /// </summary>
        /// <param name="serverID">The server ID</param>
        /// <returns>A list of CollectionSeries</returns>
        [OperationContract]
        public List<CollectionSeries> GetData(int serverID)
        {
            try
            {
                // The server id goes to GraphManager.GetGraphData, and its list of
                // CollectionSeries is returned without authentication or filtering here.
                return Managers.GraphManager.Instance.GetGraphData(serverID);
            }
            catch (Exception e)
            {
                LogDebug.Write(Managers.ConfigurationManager.Instance.IsDebugLogEnabled, e);
                throw;
            }
        }
        #endregion

        #region Alarms
        /// <summary>
        /// Gets all the alarms.
        /// </summary>
        [OperationContract]
        public List<DashboardAlarm> GetAlarms()
        {
            try
            {
                // Returns the full alarm list from AlarmsManager with no authentication check and
                // no filtering by status.
                return Managers.AlarmsManager.Instance.GetAlarms();
            }
            catch (Exception e)
            {
                LogDebug.Write(Managers.ConfigurationManager.Instance.IsDebugLogEnabled, e);
                throw;
            }
        }

        /// <summary>
        /// The AlarmStatus value is cast to its underlying int before reaching AlarmsManager, so
        /// the manager works with the enum's numeric values. For example, if the enum's members
        /// were renumbered, the same client choice would send a different number. Unlike GetAlarms,
        /// this returns an ObservableCollection.
        /// </summary>
        [OperationContract]
        public ObservableCollection<DashboardAlarm> GetAlarmsByStatus(AlarmStatus status)
        {            
            try
            {
                return Managers.AlarmsManager.Instance.GetAlarmsByStatus((int)status);
            }
            catch (Exception e)
            {
                LogDebug.Write(Managers.ConfigurationManager.Instance.IsDebugLogEnabled, e);
                throw;
            }
        }
        /// <summary>
        /// Deletes the alarm.
        /// </summary>
        /// <param name="AlarmID">The alarm ID.</param>
        [OperationContract]
        public void DeleteAlarm(int AlarmID)
        {
            try
            {
                Authentication.CheckUserAuthentication();
                // Deleting and closing an alarm are separate AlarmsManager calls. Both take only
                // the alarm id and both require authentication first.
                Managers.AlarmsManager.Instance.DeleteAlarm(AlarmID);
            }
            catch (Exception e)
            {
                LogDebug.Write(Managers.ConfigurationManager.Instance.IsDebugLogEnabled, e);
                throw;
            }
        }

        /// <summary>
        /// Closes the alarm.
        /// </summary>
        /// <param name="AlarmID">The alarm ID.</param>
        [OperationContract]
        public void CloseAlarm(int AlarmID)
        {
            try
            {
                Authentication.CheckUserAuthentication();
                // Close is forwarded by id alone. What closing changes on the alarm is decided in
                // AlarmsManager.
                Managers.AlarmsManager.Instance.CloseAlarm(AlarmID);
            }
            catch (Exception e)
            {
                LogDebug.Write(Managers.ConfigurationManager.Instance.IsDebugLogEnabled, e);
                throw;
            }
        }
        #endregion

        #region User Graph
        /// <summary>
        /// Gets the user graphs from a server ID
        /// </summary>
        /// <param name="serverId">The server ID.</param>
        [OperationContract]
        public List<UserGraph> GetUserGraphs(int serverId)
        {
            try
            {
                // The Server type is passed together with the id, so GraphManager receives the
                // owner's type as well as its id. The result goes back unchanged.
                return Managers.GraphManager.Instance.GetUserGraphs(serverId, typeof(Server));                
            }
            catch (Exception e)
            {
                LogDebug.Write(Managers.ConfigurationManager.Instance.IsDebugLogEnabled, e);
                throw;
            }
        }

        /// <summary>
        /// Sets the user graphs.
        /// </summary>
        /// <param name="graph">The graph.</param>
        /// <param name="values">The values.</param>
        [OperationContract]
        public int SetUserGraphs(UserGraph graph, List<UserGraphValue> values)
        {
            try
            {
                Authentication.CheckUserAuthentication();
                // The graph and its values are sent together in one call after authentication. The
                // int produced by GraphManager.SetUserGraphs is returned to the client as is.
                return Managers.GraphManager.Instance.SetUserGraphs(graph, values);
            }
            catch (Exception e)
            {
                LogDebug.Write(Managers.ConfigurationManager.Instance.IsDebugLogEnabled, e);
                throw;
            }
        }

        /// <summary>
        /// Removes the user graphs.
        /// </summary>
        /// <param name="graph">The graph.</param>       
        [OperationContract]
        public void RemoveUserGraphs(UserGraph graph)
        {
            try
            {
                Authentication.CheckUserAuthentication();
                // The whole UserGraph object is handed to GraphManager.RemoveUserGraph. Which of
                // its members identify the graph to remove is decided there.
                Managers.GraphManager.Instance.RemoveUserGraph(graph);
            }
            catch (Exception e)
            {
                LogDebug.Write(Managers.ConfigurationManager.Instance.IsDebugLogEnabled, e);
                throw;
            }
        }
        #endregion

        #region User Management
        /// <summary>
        /// Checks if the password is the selected user's by ID
        /// </summary>
        /// <param name="userID">The User ID</param>
        /// <param name="pass">An encrypt password</param>
        /// <returns>True - if password correct | False - if incorrect</returns>
        [OperationContract]
        public bool CheckPassword(int userID, string pass)
        {
            try
            {
                // Unlike the other reads, this check requires authentication first. The password
                // string is forwarded exactly as received, and any comparison or hashing happens
                // inside UserManager.
                Authentication.CheckUserAuthentication();
                return Managers.UserManager.Instance.CheckPassword(userID, pass);
            }
            catch (Exception e)
            {
                LogDebug.Write(Managers.ConfigurationManager.Instance.IsDebugLogEnabled, e);
                throw;
            }
        }

        /// <summary>
        /// Changes the password.
        /// </summary>
        /// <param name="userID">The user ID.</param>
        /// <param name="pass">The pass.</param>
        [OperationContract]
        public void ChangePassword(int userID, string pass)
        {
            try
            {
                Authentication.CheckUserAuthentication();
                // The new password string is forwarded unchanged with the user id after
                // authentication. Nothing in this method transforms it.
                Managers.UserManager.Instance.ChangePassword(userID, pass);
            }
            catch (Exception e)
            {
                LogDebug.Write(Managers.ConfigurationManager.Instance.IsDebugLogEnabled, e);
                throw;
            }
        }

        /// <summary>
        /// Gets the users.
        /// </summary>
        /// <returns>A list of all the users</returns>
        [OperationContract]
        public List<UserData> GetAllUsers()
        {
            try
            {
                // Unauthenticated read of all users from UserManager.
                return Managers.UserManager.Instance.GetAllUsers();
            }
            catch (Exception e)
            {
                LogDebug.Write(Managers.ConfigurationManager.Instance.IsDebugLogEnabled, e);
                throw;
            }
        }

        /// <summary>
        /// Gets the permission groups of the users.
        /// </summary>
        /// <returns>List of the permission groups</returns>
        [OperationContract]
        public List<PermissionGroup> GetUsersPermissionsGroup()
        {
            try
            {
                // Unauthenticated read of the permission groups that user records refer to.
                return Managers.UserManager.Instance.GetUsersPermissionsGroup();
            }
            catch (Exception e)
            {
                LogDebug.Write(Managers.ConfigurationManager.Instance.IsDebugLogEnabled, e);
                throw;
            }
        }

        /// <summary>
        /// Deletes the user.
        /// </summary>
        /// <param name="User">The user.</param>
        [OperationContract]
        public void DeleteUser(UserData User)
        {
            try
            {
                Authentication.CheckUserAuthentication();
                // The whole UserData object goes to UserManager. Which of its fields select the
                // user to delete is decided there.
                Managers.UserManager.Instance.DeleteUser(User);
            }
            catch (Exception e)
            {
                LogDebug.Write(Managers.ConfigurationManager.Instance.IsDebugLogEnabled, e);
                throw;
            }
        }

        /// <summary>
        /// Adds the user.
        /// </summary>
        /// <param name="addUser">The add user.</param>
        /// <returns>user's ID</returns>
        [OperationContract]
        public int AddUser(UserData addUser)
        {
            try
            {
                Authentication.CheckUserAuthentication();
                // The int returned by UserManager.AddUser is passed straight back, and the summary
                // above describes it as the new user's id.
                return Managers.UserManager.Instance.AddUser(addUser);
            }
            catch (Exception e)
            {
                LogDebug.Write(Managers.ConfigurationManager.Instance.IsDebugLogEnabled, e);
                throw;
            }
        }

        /// <summary>
        /// Updates the user.
        /// </summary>
        /// <param name="updateUser">The update user.</param>
        [OperationContract]
        public void UpdateUser(UserData updateUser)
        {
            try
            {
                Authentication.CheckUserAuthentication();
                // The whole UserData object is passed after authentication. Which fields are
                // stored is decided by UserManager.UpdateUser.
                Managers.UserManager.Instance.UpdateUser(updateUser);
            }
            catch (Exception e)
            {
                LogDebug.Write(Managers.ConfigurationManager.Instance.IsDebugLogEnabled, e);
                throw;
            }
        }

        /// <summary>
        /// Gets the user.
        /// </summary>
        /// <param name="Username">The username.</param>
        [OperationContract]
        public UserData GetUser(string Username)
        {
            try
            {
                // Looks up by username string rather than id, with no authentication check. The
                // result for an unknown name comes from UserManager.
                return Managers.UserManager.Instance.GetUser(Username);
            }
            catch (Exception e)
            {
                LogDebug.Write(Managers.ConfigurationManager.Instance.IsDebugLogEnabled, e);
                throw;
            }
        }

        /// <summary>
        /// Get the current user.
        /// </summary>
        [OperationContract]
        public UserData GetCurrentUser()
        {
            try
            {
                // Takes no argument. Which user counts as current is determined inside
                // UserManager.GetCurrentUser.
                return Managers.UserManager.Instance.GetCurrentUser();
            }
            catch (Exception e)
            {
                LogDebug.Write(Managers.ConfigurationManager.Instance.IsDebugLogEnabled, e);
                throw;
            }
        }

        #endregion

        #region License
        /// <summary>
        /// Adds the License
        /// </summary>
        /// <returns>The license's ID</returns>
        [OperationContract]
        public License AddLicense(License addLic)
        {
            try
            {
                Authentication.CheckUserAuthentication();
                // After authentication, the License object that DataObjectManager.AddLicense
                // returns is passed back to the client.
                return DataObjectManager.Instance.AddLicense(addLic);
            }
            catch (Exception e)
            {
                LogDebug.Write(Managers.ConfigurationManager.Instance.IsDebugLogEnabled, e);
                throw;
            }
        }

        /// <summary>
        /// Deletes the license.
        /// </summary>
        /// <param name="deleteLic">The delete lic.</param>
        [OperationContract]
        public void DeleteLicense(License deleteLic)
        {
            try
            {
                Authentication.CheckUserAuthentication();
                // The whole License object is handed to the data manager for deletion after the
                // authentication check.
                DataObjectManager.Instance.DeleteLicense(deleteLic);
            }
            catch (Exception e)
            {
                LogDebug.Write(Managers.ConfigurationManager.Instance.IsDebugLogEnabled, e);
                throw;
            }
        }

        /// <summary>
        /// Replaces the license.
        /// </summary>
        /// <param name="repLic">The rep lic.</param>
        [OperationContract]
        public License ReplaceLicense(License repLic)
        {
            try
            {
                Authentication.CheckUserAuthentication();
                // Returns the License that DataObjectManager.ReplaceLicense produces. The client
                // receives that object rather than the one it sent.
                return DataObjectManager.Instance.ReplaceLicense(repLic);
            }
            catch (Exception e)
            {
                LogDebug.Write(Managers.ConfigurationManager.Instance.IsDebugLogEnabled, e);
                throw;
            }
        }

        /// <summary>
        /// Gets all licenses.
        /// </summary>
        [OperationContract]
        public List<License> GetAllLicenses()
        {
            try
            {
                // Unauthenticated read of every license held by the data manager.
                return DataObjectManager.Instance.GetAllLicenses();
            }
            catch (Exception e)
            {
                LogDebug.Write(Managers.ConfigurationManager.Instance.IsDebugLogEnabled, e);
                throw;
            }
        }


        #endregion

        #region Graph Data Type and Enum

        /// <summary>
        /// Gets the GraphDataTypes.
        /// </summary>
        [OperationContract]
        [ServiceKnownType(typeof(DeviceData))]
        [ServiceKnownType(typeof(WorkOrdersData))]
        [ServiceKnownType(typeof(ScannerData))]
        [ServiceKnownType(typeof(ScannerPortData))]      
        [ServiceKnownType(typeof(PanelPortData))]
        [ServiceKnownType(typeof(SwitchData))]
        [ServiceKnownType(typeof(OutletData))]
        [ServiceKnownType(typeof(GraphValue))]
        [ServiceKnownType(typeof(PassiveData))]
        [ServiceKnownType(typeof(ServerData))]
        [ServiceKnownType(typeof(GraphType))]
        [ServiceKnownType(typeof(GraphCategory))]
        [ServiceKnownType(typeof(AlarmsData))]
        [ServiceKnownType(typeof(System.ValueType))]        
        public List<GraphDataType> GetGraphDataTypes()
        {
            // The fourteen known types above, including System.ValueType, let the serializer write
            // the runtime types found inside the returned GraphDataType objects. A new data type
            // placed in that reply needs its own ServiceKnownType here.
            try
            {
                return Managers.GraphManager.Instance.GetGraphDataTypes();
            }
            catch (Exception e)
            {
                LogDebug.Write(Managers.ConfigurationManager.Instance.IsDebugLogEnabled, e);
                throw;
            }
        }

        #endregion

        #region DashboardConfiguration
        /// <summary>
        /// Gets the dash configuration.
        /// </summary>
        [OperationContract]
        public DashboardConfiguration GetDashConfiguration()
        {
            try
            {
                // Unauthenticated read of the dashboard configuration from
                // ConfigurationManager.GetDashbordConfig, the same singleton that supplies the
                // debug-log flag used in every catch.
                return Managers.ConfigurationManager.Instance.GetDashbordConfig();
            }
            catch (Exception e)
            {
                LogDebug.Write(Managers.ConfigurationManager.Instance.IsDebugLogEnabled, e);
                throw;
            }
        }

        /// <summary>
        /// Gets the defualt language.
        /// </summary>
        [OperationContract]
        public string GetDefualtLanguage()
        {
            try
            {
                // Returns ConfigurationManager.GetDefaultLanguage as is, with no authentication
                // check.
                return Managers.ConfigurationManager.Instance.GetDefaultLanguage();
            }
            catch (Exception e)
            {
                LogDebug.Write(Managers.ConfigurationManager.Instance.IsDebugLogEnabled, e);
                throw;
            }
        }

        /// <summary>
        /// Sets the dash configuration.
        /// </summary>
        /// <param name="config">The config.</param>
        [OperationContract]
        public void SetDashConfiguration(DashboardConfiguration config)
        {
            try
            {
                // Authentication runs before the configuration is replaced. A failure in either
                // step is logged and rethrown, using the flag read from the configuration
                // singleton at that moment.
                Authentication.CheckUserAuthentication();
                Managers.ConfigurationManager.Instance.SetDashbordConfig(config);
            }
            catch (Exception e)
            {
                LogDebug.Write(Managers.ConfigurationManager.Instance.IsDebugLogEnabled, e);
                throw;
            }
        }        
        #endregion

        /// <summary>
        /// The body is empty and calling it has no effect. Declaring it as an operation puts all
        /// fourteen enum types in its parameter list into the contract's metadata, so proxies
        /// generated from that metadata define them.
        /// </summary>
        [OperationContract]
        public void EnumStub(OutletServerStatus enum1, AlarmState enum2, WoStatus enum3, PanelSide enum4, ScannerPortType enum5, PanelPortStatus enum6, ScannerStatus enum7, SwitchUsage enum8, ConnectType enum9, ScannerPortStatus enum10, GraphType enum11, DeviceType enum12, PassivePortStatus enum13, ServerPortStatus enum14)
        {

        }

        #region Template

        /// <summary>
        /// Gets all templates.
        /// </summary>
        [OperationContract]
        public List<Template> GetAllTemplates()
        {
            try
            {
                // Unauthenticated read of all templates through GraphManager, which also owns
                // adding and deleting them below.
                return Managers.GraphManager.Instance.GetAllTemplates();
            }
            catch (Exception e)
            {
                LogDebug.Write(Managers.ConfigurationManager.Instance.IsDebugLogEnabled, e);
                throw;
            }
        }

        /// <summary>
        /// Deletes the template.
        /// </summary>
        /// <param name="toDelete">To delete.</param>
        [OperationContract]
        public void DeleteTemplate(Template toDelete)
        {
            try
            {
                // The whole Template object is forwarded for deletion after authentication. Which
                // of its fields identify it is decided in GraphManager.
                Authentication.CheckUserAuthentication();
                Managers.GraphManager.Instance.DeleteTemplate(toDelete);
            }
            catch (Exception e)
            {
                LogDebug.Write(Managers.ConfigurationManager.Instance.IsDebugLogEnabled, e);
                throw;
            }
        }

        /// <summary>
        /// Adds the template.
        /// </summary>
        /// <param name="toAdd">To add.</param>
        [OperationContract]
        public Template AddTemplate(Template toAdd)
        {
            try
            {
                // Returns the Template that GraphManager.AddTemplate hands back, rather than the
                // object the client sent.
                Authentication.CheckUserAuthentication();
                return Managers.GraphManager.Instance.AddTemplate(toAdd);
            }
            catch (Exception e)
            {
                LogDebug.Write(Managers.ConfigurationManager.Instance.IsDebugLogEnabled, e);
                throw;
            }
        }
        #endregion
    }
}
