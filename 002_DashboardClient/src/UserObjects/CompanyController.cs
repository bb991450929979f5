/*
 * Holds the dashboard's company in one shared instance and starts everything once it is loaded.
 * LoadCompany requests the company from the service; its callback stores it, makes its icon URIs
 * absolute, hands its sites to SiteController, starts monitoring on the company and on each site,
 * server and graph, and starts server data collection. It then selects the first site and server,
 * runs the caller's action and raises CompanyLoaded, in that order. The name and icon properties
 * read and write only the first company in the collection.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using DashboardClient.Controls;
using PropertiesHelper;
using CommonControlLib;
using DashboardClient.DashboardClientService;

namespace DashboardClient.UserObjects
{
    public class CompanyController
    {
        /// <summary>
        /// Created on first access through Instance.
        /// </summary>
        private static CompanyController _instance;
        private ObservableCollection<Company> _company = new ObservableCollection<Company>();

        public ObservableCollection<Company> Company
        {
            get { return _company; }
            set { _company = value; }
        }

        private CompanyController()
        {
        }

        public static CompanyController Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new CompanyController();
                }
                return _instance;
            }
        }

        public string CompanyName
        {
            get
            {
                // With no company loaded, the getter returns null and the setter does nothing.
                if (Company != null && Company.Count > 0 && Company[0] != null)
                {
                    return Company[0].Name;
                }
                return null;
            }
            set
            {
                if (Company != null && Company.Count > 0 && Company[0] != null)
                {
                    Company[0].Name = value;
                }
            }
        }

        public Dictionary<Company.IconMode, Uri> ComapnyIcons
        {
            get
            {
                if (Company != null && Company.Count > 0 && Company[0] != null)
                {
                    return Company[0].IconsUri;
                }
                return null;
            }
            set
            {
                if (Company != null && Company.Count > 0 && Company[0] != null)
                {
                    Company[0].IconsUri = value;
                }
            }
        }

        public event EventHandler CompanyLoaded;

        public void LoadCompany(Action action)
        {
            // All of the loading work is in the callback handed to GetCompanyAsync.
            ServerProxy.Instance.DashboardClientService.GetCompanyAsync(
               new PbAction<Action<Company>>(
                    delegate(Company company)
                    {
                        // If a company is already held, the received one is not added, and the
                        // rest of the callback works on the held first entry instead.
                        if (_company.Count == 0)
                            _company.Add(company);
                        // Each description of the IconMode enum is parsed back to its enum value,
                        // and that mode's stored icon URI is replaced by the absolute form from
                        // Map.ConvertToAbsoluteUri.
                        foreach (string description in Helper.GetEnumDescriptions(DashboardClientService.Company.IconMode.Normal))
                        {
                            Company.IconMode iconMode =
                                (Company.IconMode)Helper.ParseEnum(typeof(Company.IconMode), description);
                            ComapnyIcons[iconMode] =
                                Map.ConvertToAbsoluteUri(ComapnyIcons[iconMode]);
                        }

                        // SiteController is pointed at the first company's Sites before anything
                        // is selected, because SelectFirst reads the sites from there.
                        SiteController.Instance.SitesCollection = _company[0].Sites;
                        _company[0].StartMonitoring();
                        ServerController.Instance.StartCollectData();
                        foreach (Site site in _company[0].Sites)
                        {
                            site.IsExpanded = true;
                            site.StartMonitoring();
                            foreach (var server in site.Servers)
                            {
                                server.StartMonitoring();
                                foreach (UserGraph graph in server.Graphs)
                                {
                                    graph.StartMonitoring();
                                    // Each graph keeps in RestoreCopy a PropertyUserGraph built
                                    // from its loaded state.
                                    graph.RestoreCopy = new PropertyUserGraph(graph);
                                }
                            }
                        }
                        // Raised once after the loop, so bindings on SitesCollection refresh after
                        // every site has been expanded and started.
                        SiteController.Instance.OnPropertyChanged("SitesCollection");
                        SelectFirst();
                        // The caller's action runs before CompanyLoaded subscribers are told.
                        if(action!=null)
                            action();
                        OnCompanyLoaded();
                    }));
        }

        private void OnCompanyLoaded()
        {
            if (CompanyLoaded != null)
            {
                CompanyLoaded(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Expands the first company, selects its first site if there is one and clears the
        /// selected dashboard; when ServerController has servers, the first becomes current and the
        /// dashboard then held in SelectedDashboard is marked selected.
        /// </summary>
        public void SelectFirst()
        {
            if (_company.Count == 0)
                return;
            _company[0].IsExpanded = true;
            SiteController.Instance.SelectedSite = SiteController.Instance.SitesCollection.FirstOrDefault();
            ServerController.Instance.SelectedDashboard = null;
            if (SiteController.Instance.SelectedSite != null)
                SiteController.Instance.SelectedSite.IsSelected = true;
            if (ServerController.ServerCollection.Count() > 0)
            {
                ServerController.Instance.ChangeCurrent(ServerController.ServerCollection.FirstOrDefault());
                ServerController.Instance.SelectedDashboard.IsSelected = true;
            }
        }
    }
}
