/*
 * Base class for the dashboard's pages. Each derived page supplies EnablePageByPermission, which
 * runs when the page loads and again when navigation reaches it. A static reference tracks the
 * page most recently built or navigated to, and CheckEdit asks the permission manager about that
 * page. The title combines a localized caption with the brand's system name and is rebuilt when
 * caption resources change while the page is loaded.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using System.Windows.Navigation;
using DashboardClient.Controls;
using DashboardClient.DashboardClientService;
using DashboardClient.UserObjects;
using CommonControlLib.UserControls;
using System.Windows.Threading;
using System.Windows.Interop;
using System.ComponentModel;
using CommonControlLib.Brands;

namespace DashboardClient
{
    public abstract class BasePage : Page
    {
        #region Members

        /// <summary>
        /// Shared by all pages: every constructor and OnNavigatedTo set it, and OnNavigatedFrom
        /// sets it to null, so it can be null between pages or point to a page that has been built
        /// but not yet shown.
        /// </summary>
        private static BasePage _currentPage;
        protected bool _isNavigationAllowed = true;

        public BaseContextMenu _contextMenu; // external access for determination of visibility
        protected bool _isEditingAllowed = false;

        #endregion

                
        #region Properties
        public static BasePage CurrentPage
        {
            get
            {
                return BasePage._currentPage;
            }
        }

        #endregion


        #region CTOR

        public BasePage()
        {
            _currentPage = this;
            
            // The caption resource is a format string whose placeholder receives the SystemName
            // value from the brand configuration.
            Title = string.Format(PropertiesHelper.Resources.Captions.CaptionsResources.DASHBOARD_TITLE, BrandConfManager.Instance.Read("SystemName"));
            Loaded += new RoutedEventHandler(BasePage_Loaded);
            Unloaded += new RoutedEventHandler(BasePage_Unloaded);
        }

        void BasePage_Loaded(object sender, RoutedEventArgs e)
        {
            EnablePageByPermission();
            // Subscribed on every Loaded and removed on Unloaded, so a page holds one handler
            // while it is shown.
            LocalizedStrings.Instance.PropertyChanged += new PropertyChangedEventHandler(LocalizedStrings_PropertyChanged);
        }

        void BasePage_Unloaded(object sender, RoutedEventArgs e)
        {
            LocalizedStrings.Instance.PropertyChanged -= new PropertyChangedEventHandler(LocalizedStrings_PropertyChanged);
        }

        void LocalizedStrings_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Changes to other localized groups leave the title as it is.
            if (e.PropertyName != "CaptionsResources")
                return;
            Title = string.Format(PropertiesHelper.Resources.Captions.CaptionsResources.DASHBOARD_TITLE, BrandConfManager.Instance.Read("SystemName"));
        }

        #endregion

        #region Base Methods

    internal abstract void EnablePageByPermission();

    protected override void OnNavigatedTo(NavigationEventArgs e)
    {
        _currentPage = this;

        // Permissions are applied again on every navigation, not only on the first load, before
        // the company tree panel updates its tab visibility.
        EnablePageByPermission();

        MainPage.Current._companyTreePanel.SetTabsVisiblity();
    }

    protected override void OnNavigatedFrom(NavigationEventArgs e)
    {
        _currentPage = null;
    }

        #endregion

        #region Utils

        /// <summary>
        /// Asks about the static current page rather than this instance, and overwrites
        /// _isEditingAllowed with each answer.
        /// </summary>
        internal bool CheckEdit()
        {
            if (PermissionManager.Instance.IsUserEditAllowed(_currentPage))
            {
                _isEditingAllowed = true;
            }
            else
            {
                _isEditingAllowed = false;
            }
            return _isEditingAllowed;
        }
        #endregion
    }

}
