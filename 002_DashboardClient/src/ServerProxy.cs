/*
 * Holds the single client-side gateway to the dashboard and map-data web services and runs
 * application start-up. Initialize builds both service clients, routes their completion events to
 * one shared handler, then starts the login check and several loading requests. Three of those
 * requests report back through PreloadedActionCompleted, which counts down a shared counter and
 * raises LoadingCompleted once all three have finished. Other code reaches the services through
 * the DashboardClientService and DataService properties, which stay null until Initialize has run.
 */
using System;
using System.ServiceModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using CommonControlLib;
using DashboardClient.DashboardClientService;
using DashboardClient.DataService;
using DashboardClient.UserObjects;
using DashboardClient.Utility;

namespace DashboardClient
{
    public class ServerProxy : BaseServerProxy
    {
        #region Loading Completed Event

        /// <summary>
        /// Must equal the number of loads in Initialize that pass PreloadedActionCompleted as their
        /// callback: the license, configuration and data-type loads. Adding or removing such a load
        /// means changing this count. It is static, so every ServerProxy shares it, and nothing
        /// resets it.
        /// </summary>
        private static int _numOfPreloadings = 3;
        internal bool IsPreloadingCompleted
        {
            get
            {
                return _numOfPreloadings == 0;

            }
        }
        public event EventHandler LoadingCompleted;
        /// <summary>
        /// Each finished preload decrements the counter from 3 to 2 to 1 to 0, and only the call
        /// that reaches 0 raises LoadingCompleted. If nobody has subscribed at that moment the
        /// event is not raised later, so late callers should check IsPreloadingCompleted instead.
        /// </summary>
        private void PreloadedActionCompleted()
        {
            _numOfPreloadings--;
            if (_numOfPreloadings == 0 && LoadingCompleted != null)
            {
                LoadingCompleted(this, EventArgs.Empty);
            }
        }


        #endregion

        private static ServerProxy _instance = null;
        /// <summary>
        /// Created on first access. The constructor is public, so further instances can still be
        /// made directly, but they share the same static preload counter.
        /// </summary>
        public static ServerProxy Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new ServerProxy();
                }
                return _instance;
            }
        }

        DashboardClientServiceClient _dashboardClientService;
        RadMapDataServiceClient _dataService;

        public ServerProxy()
            : base("/")
        {

        }

        public void Initialize(Action handler)
        {
            // Base setup runs first, before BaseAddress and ServiceFolder are read to build the
            // dashboard service address below.
            base.Initialize();
            //Wcf Services
            string vDashboardClientBaseAddress = BaseAddress + ServiceFolder + "DashboardClientService.svc";
            _dashboardClientService = new DashboardClientServiceClient(CreateBinding(), new EndpointAddress(vDashboardClientBaseAddress));
            // Sets a ten-minute per-call timeout on the dashboard service channel.
            _dashboardClientService.InnerChannel.OperationTimeout = new TimeSpan(0, 10, 0);

            // The map-data service is addressed relative to the current application URL rather
            // than BaseAddress and ServiceFolder, and it uses its own binding.
            var uri = new Uri(URIHelper.CurrentApplicationURL, "RadMapDataService.svc");
            var address = new EndpointAddress(uri);
            // Raising both size limits to Int32.MaxValue lets large responses and uploads through
            // instead of failing at the binding's default limits.
            var binding = new BasicHttpBinding()
            {
                MaxBufferSize = Int32.MaxValue,
                MaxReceivedMessageSize = Int32.MaxValue,
            };
            _dataService = new RadMapDataServiceClient(binding, address);

            //DashboardClientService Events
            _dashboardClientService.GetDashConfigurationCompleted += HandleActionCompleted;
            // Every completion event of both clients listed here goes to the same
            // HandleActionCompleted handler. An operation added to either client needs its own
            // line here to be handled the same way.
            _dashboardClientService.SetDashConfigurationCompleted += HandleActionCompleted;
            _dashboardClientService.GetDefualtLanguageCompleted += HandleActionCompleted;
            _dashboardClientService.GetCompanyCompleted += HandleActionCompleted;
            _dashboardClientService.AddSiteCompleted += HandleActionCompleted;
            _dashboardClientService.DeleteSiteCompleted += HandleActionCompleted;
            _dashboardClientService.GetSitesCompleted += HandleActionCompleted;
            _dashboardClientService.GetSiteCompleted += HandleActionCompleted;
            _dashboardClientService.UpdateSiteCompleted += HandleActionCompleted;
            _dashboardClientService.SetSiteOrderCompleted += HandleActionCompleted;
            _dashboardClientService.GetServersCompleted += HandleActionCompleted;
            _dashboardClientService.UpdateServerCompleted += HandleActionCompleted;
            _dashboardClientService.SetServerToSiteCompleted += HandleActionCompleted;
            _dashboardClientService.DeleteServerCompleted += HandleActionCompleted;
            _dashboardClientService.SetServerOrderCompleted += HandleActionCompleted;
            _dashboardClientService.GetAllLicensesCompleted += HandleActionCompleted;
            _dashboardClientService.AddLicenseCompleted += HandleActionCompleted;
            _dashboardClientService.DeleteLicenseCompleted += HandleActionCompleted;
            _dashboardClientService.ReplaceLicenseCompleted += HandleActionCompleted;
            _dashboardClientService.AddUserCompleted += HandleActionCompleted;
            _dashboardClientService.UpdateUserCompleted += HandleActionCompleted;
            _dashboardClientService.DeleteUserCompleted += HandleActionCompleted;
            _dashboardClientService.GetAllUsersCompleted += HandleActionCompleted;
            _dashboardClientService.ChangePasswordCompleted += HandleActionCompleted;
            _dashboardClientService.CheckPasswordCompleted += HandleActionCompleted;
            _dashboardClientService.GetUsersPermissionsGroupCompleted += HandleActionCompleted;
            _dashboardClientService.GetUserCompleted += HandleActionCompleted;
            _dashboardClientService.GetCurrentUserCompleted += HandleActionCompleted;
            _dashboardClientService.GetGraphDataTypesCompleted += HandleActionCompleted;
            _dashboardClientService.SetUserGraphsCompleted += HandleActionCompleted;
            _dashboardClientService.RemoveUserGraphsCompleted += HandleActionCompleted;
            _dashboardClientService.GetUserGraphsCompleted += HandleActionCompleted;
            _dashboardClientService.GetDataCompleted += HandleActionCompleted;
            _dashboardClientService.GetAllTemplatesCompleted += HandleActionCompleted;
            _dashboardClientService.DeleteTemplateCompleted += HandleActionCompleted;
            _dashboardClientService.AddTemplateCompleted += HandleActionCompleted;
            _dashboardClientService.GetAlarmsByStatusCompleted += HandleActionCompleted;
            _dashboardClientService.DeleteAlarmCompleted += HandleActionCompleted;
            _dashboardClientService.CloseAlarmCompleted += HandleActionCompleted;
            _dashboardClientService.GetAlarmsCompleted += HandleActionCompleted;
            _dataService.GetTileUriCompleted += HandleActionCompleted;
            _dataService.UploadFileCompleted += HandleActionCompleted;
            _dataService.ConfirmUploadFileCompleted += HandleActionCompleted;
            _dataService.RestoreMapsCompleted += HandleActionCompleted;
            _dataService.SetCompanyIconCompleted += HandleActionCompleted;
            _dataService.ClearCompanyIconCompleted += HandleActionCompleted;

            HelperMethods.Instance.LoadCulture();
            // The caller's handler goes only to the login check and does not wait for the
            // preloads, which LoadingCompleted tracks.
            IsLoggedIn(handler);
            LicenseController.Instance.GetAllLicenses(PreloadedActionCompleted);
            ConfigController.LoadConfiguration(PreloadedActionCompleted);
            GraphController.Instance.LoadDataTypes(PreloadedActionCompleted);
            ChangesController.Instance.InitChangesThread();
            // Permission groups and users are requested with a null callback, so they do not count
            // toward LoadingCompleted.
            PermissionManager.Instance.GetPermGroups(null);
            UsersController.Instance.GetAllUsers(null);
        }


        public DashboardClientServiceClient DashboardClientService
        {
            get
            {
                return _dashboardClientService;
            }
        }


        public RadMapDataServiceClient DataService
        {
            get
            {
                return _dataService;
            }
        }

    }
}
