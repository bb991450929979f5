/*
 * Collects a new site from a dialog: the constructor copies a map location's coordinates into a
 * fresh Site, the Loaded handler binds the latitude and longitude boxes to it, and reading Site
 * afterwards adds the typed name. OK and Cancel only set DialogResult, which closes the
 * ChildWindow, so the caller reads Site after the dialog closes with a true result.
 */
using System.Windows;
using System.Windows.Controls;
using Telerik.Windows.Controls;
using Telerik.Windows.Controls.Map;
using DashboardClient.DashboardClientService;

namespace DashboardClient.Controls
{
    public partial class AddSiteDialog : ChildWindow
    {
        #region Fields (2) 

        /// <summary>
        /// Cleared after the first GotFocus, so later focus events do not keep pulling focus back
        /// to the name box.
        /// </summary>
        private bool _firstTime = true;
        private Site _site;

        #endregion Fields 

        #region Constructors (1) 

        public AddSiteDialog(Location loc)
        {
            _site = new Site();
            _site.Latitude = loc.Latitude;
            _site.Longitude = loc.Longitude;
            InitializeComponent();

            Loaded += new RoutedEventHandler(AddSiteDialog_Loaded);
            GotFocus += new RoutedEventHandler(AddSiteDialog_GotFocus);

        }

        void AddSiteDialog_Loaded(object sender, RoutedEventArgs e)
        {
            this._txtLatitude.DataContext = _site;
            this._txtLongitude.DataContext = _site;
        }

        void AddSiteDialog_GotFocus(object sender, RoutedEventArgs e)
        {
            if (_firstTime)
            {
                this._txtSiteName.Focus();
                _firstTime = false;
            }
        }
        #endregion Constructors 

        /// <summary>
        /// The site to add: the coordinates as bound and the name as typed.
        /// </summary>
        internal Site Site
        {
            get
            {
                // Name is not bound, so each read copies in the current text box value.
                _site.Name = _txtSiteName.Text;
                return _site;
            }
        }

        #region Methods (2) 

        // Private Methods (2) 

        private void OKButton_Click(object sender, RoutedEventArgs e)
        {
            DialogResult = true;
        }

        private void CancelButton_Click(object sender, RoutedEventArgs e)
        {
            DialogResult = false;
        }

        #endregion Methods 
    }
}
