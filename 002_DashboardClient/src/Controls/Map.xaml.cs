/*
 * Wraps a Telerik RadMap (_mapRad) that shows one SiteMapPinPoint per site in _informationLayer.
 * PlacePinPoints rebuilds the pins from SiteController, and SetImage repaints them when alarms
 * update or zooming finishes. When the current page allows editing, a pin can be dragged: panning
 * is switched off, the pin follows the cursor within the latitude and longitude limits, and
 * SaveSitePosition runs on release. FitMap frames all pins with GetBestView. Company icons sit in
 * a static cache shared by every Map instance, and each finished icon download rebuilds the pins.
 * SetMapProviders picks the tile source from config, sets the matching maximum zoom and refits.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Browser;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Media.Imaging;
using DashboardClient.DashboardClientService;
using DashboardClient.Pages;
using DashboardClient.UserObjects;
using PropertiesHelper;
using Telerik.Windows.Controls;
using Telerik.Windows.Controls.Map;
using System;

namespace DashboardClient.Controls
{
    /// <summary>
    /// The core class of DashMap.
    /// </summary>
    public partial class Map : UserControl
    {
        #region Static Constants

        /// <summary>
        /// These four limits clamp a dragged pin in pinPoint_MouseMove. Latitude stops at ±85
        /// rather than ±90.
        /// </summary>
        public const int MIN_LONGITUDE = -180;

        public const int MAX_LONGITUDE = 180;

        public const int MIN_LATITUDE = -85;

        public const int MAX_LATITUDE = 85;

        /// <summary>
        /// This becomes MaxZoomLevel when only offline tiles are used. The online value below
        /// applies whenever OpenStreetMap is among the providers.
        /// </summary>
        public const int MAX_OFFLINE_ZOOM_LEVEL = 8;

        public const int MAX_ONLINE_ZOOM_LEVEL = 20;

        #endregion

        #region Fields (5)
        /// <summary>
        /// One flag is shared by all pins. It is true from a left-button press on a pin until its
        /// release, and pinPoint_MouseMove ignores moves while it is false.
        /// </summary>
        bool isDragging;
        /// <summary>
        /// This is refreshed on every mouse move over the map with the geographic coordinate under
        /// the cursor, and it keeps its default value until the first move.
        /// </summary>
        private Location _currMouseLocation;

        #endregion Fields

        #region Properties (4)

        public Location CurrMouseLocation
        {
            get { return _currMouseLocation; }
        }

        public Location Center
        {
            get { return _mapRad.Center; }
            set { _mapRad.Center = value; }
        }

        public int ZoomLevel
        {
            // The cast truncates Telerik's fractional zoom, so 7.6 reads as 7. The zoom buttons
            // therefore step from the truncated value, for example 7.6 becomes 8.
            get { return (int)_mapRad.ZoomLevel; }
            set { _mapRad.ZoomLevel = value; }
        }

        public Size Size
        {
            get { return new Size(_mapRad.Width, _mapRad.Height); }
            set
            {
                _mapRad.Width = value.Width;
                _mapRad.Height = value.Height;
            }
        }

        #endregion Properties

        #region Constructors (1)

        public Map()
        {
            InitializeComponent();
            // Passing false loads only the icon slots still empty in the static cache, so a second
            // Map reuses icons the first one loaded.
            LoadCompanyIcons(false);
            _mapRad.MouseMove += _mapRad_MouseMove;
            _mapRad.ZoomingFinished += new RoutedEventHandler(_mapRad_ZoomingFinished);
            // Unloaded removes the alarm handler that Map_Loaded adds, so a map taken out of the
            // tree stops reacting to alarm updates.
            Unloaded += new RoutedEventHandler(Map_Unloaded);

            DesignerProperties.GetIsInDesignMode(this);
        }

        #endregion Constructors

        #region Delegates and Events (1)
        /// <summary>
        /// This runs on every AlarmsUpdated while the map is loaded. The foreach cast assumes every
        /// layer item is a SiteMapPinPoint.
        /// </summary>
        private void AlarmsList_Updated(object sender, EventArgs e)
        {
            foreach (SiteMapPinPoint item in _informationLayer.Items)
            {
                item.SetImage();
            }
        }
        /// <summary>
        /// Pins are repainted after each zoom change, not during it.
        /// </summary>
        private void _mapRad_ZoomingFinished(object sender, RoutedEventArgs e)
        {
            foreach (SiteMapPinPoint item in _informationLayer.Items)
            {
                item.SetImage();
            }
        }

        #endregion Delegates and Events

        /// <summary>
        /// It returns the dashboard's map, or the map of a SitesPage shown inside EditSettingsPage.
        /// For any other page it returns null.
        /// </summary>
        public static Map GetVisibleMapControl()
        {
            Map rez = null;
            if (BasePage.CurrentPage is DashboardPage)
                rez = (BasePage.CurrentPage as DashboardPage)._map;

            if (BasePage.CurrentPage is EditSettingsPage && (BasePage.CurrentPage as EditSettingsPage).SelectedPage is SitesPage)
                rez = ((BasePage.CurrentPage as EditSettingsPage).SelectedPage as SitesPage)._map;
            return rez;
        }

        #region Methods (7)

        #region Event Handling Methods
        private void _mapRad_MouseMove(object sender, MouseEventArgs e)
        {
            _currMouseLocation = Location.GetCoordinates(_mapRad, e.GetPosition(_mapRad));
        }

        private void radMap_InitializeCompleted(object sender, System.EventArgs e)
        {
            // Once the map has initialized, panning is limited to the bounds its spatial reference
            // supports.
            _mapRad.GeoBounds = new LocationRect(
                                            new Location(_mapRad.SpatialReference.MinLatitude, _mapRad.SpatialReference.MinLongitude),
                                            new Location(_mapRad.SpatialReference.MaxLatitude, _mapRad.SpatialReference.MaxLongitude));
        }

        /// <summary>
        /// This event gets called after the InformationLayer is appended in the visual tree.
        /// This is the right place to ask for the information for our pins.
        /// </summary>
        private void Map_Loaded(object sender, RoutedEventArgs e)
        {
            // Alarms refresh the pins while the map is shown.
            AlarmController.Instance.AlarmsUpdated += AlarmsList_Updated;
            PlacePinPoints();
        }

        private void Map_Unloaded(object sender, RoutedEventArgs e)
        {
            AlarmController.Instance.AlarmsUpdated -= AlarmsList_Updated;
        }

        #endregion Event Handling Methods
       
        /// <summary>
        /// Add pin point for all sites.
        /// </summary>
        public void PlacePinPoints()
        {
            // Clearing first makes each call a full rebuild, so repeated calls (on load, after
            // each icon download, after clearing icons) do not duplicate pins.
            _informationLayer.Items.Clear();

            var items = SiteController.Instance.GetSitesLocation();
            foreach (var pin in items)
            {
                pin.SetImage();
                _informationLayer.Items.Add(pin);

                // Drag handlers are attached only when the current page permits editing. Otherwise
                // the pins are display-only.
                if (BasePage.CurrentPage.CheckEdit())
                    AttachMouseEvents(pin);
            }
            _informationLayer.Visibility = Visibility.Visible;
        }

        #region MapPoints pinpoints control

        private void AttachMouseEvents(MapPinPoint pinPoint)
        {
            pinPoint.MouseLeftButtonDown += pinPoint_MouseLeftButtonDown;
            pinPoint.MouseLeftButtonUp += pinPoint_MouseLeftButtonUp;
            pinPoint.MouseMove += pinPoint_MouseMove;
        }

        /// <summary>
        /// Capturing the mouse keeps move and up events coming to this pin even when the cursor
        /// outruns it. Disabling map drag makes the gesture move the pin instead of panning the
        /// map.
        /// </summary>
        private void pinPoint_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            (sender as MapPinPoint).CaptureMouse();
            _mapRad.MouseDragMode = MouseDragBehavior.None;
            isDragging = true;
            (sender as SiteMapPinPoint).SetImage(isDragging);
        }


        /// <summary>
        /// SaveSitePosition persists the location the drag left on the pin, and then panning is
        /// restored.
        /// </summary>
        private void pinPoint_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            var drag = sender as SiteMapPinPoint;
            drag.ReleaseMouseCapture();
            drag.SaveSitePosition();
            //Enable dragging
            _mapRad.MouseDragMode = MouseDragBehavior.Pan;
            isDragging = false;
            (sender as SiteMapPinPoint).SetImage(isDragging);
        }

        private void pinPoint_MouseMove(object sender, MouseEventArgs e)
        {
            if (!isDragging)
                return;

            var pin = sender as MapPinPoint;

            var location = MapLayer.GetLocation(pin);

            //Keep pin in the visible map's range
            Location coord = Location.GetCoordinates(_mapRad, e.GetPosition(_mapRad));
            // The cursor location is clamped before it is applied. For example, latitude 88.2
            // becomes 85 and longitude -190 becomes -180.
            coord.Latitude = Math.Min(MAX_LATITUDE, coord.Latitude);
            coord.Latitude = Math.Max(MIN_LATITUDE, coord.Latitude);

            coord.Longitude = Math.Min(MAX_LONGITUDE, coord.Longitude);
            coord.Longitude = Math.Max(MIN_LONGITUDE, coord.Longitude);

            MapLayer.SetLocation(sender as DependencyObject, coord);
        }

        #endregion

        #region Map providers Buttons
        private void BtntoggleZoomin_Click(object sender, RoutedEventArgs e)
        {
            ZoomLevel++;
        }

        private void BtntoggleZoomout_Click(object sender, RoutedEventArgs e)
        {
            ZoomLevel--;
        }

        private void BtntoggleResize_Click(object sender, RoutedEventArgs e)
        {
            FitMap();
        }
        #endregion

        /// <summary>
        /// The first fit happens once the pin layer is in the visual tree.
        /// </summary>
        private void _informationLayer_Loaded(object sender, RoutedEventArgs e)
        {
            FitMap();
        }

        public void FitMap()
        {
            LocationRect lr = GetBestView(GetPinPoints());
            _mapRad.SetView(lr);
            _mapRad.SetView(lr);
            // The zoom is capped at the provider-dependent MaxZoomLevel, 8 offline or 20 online,
            // and truncated to a whole level.
            ZoomLevel = (int)Math.Min(_mapRad.MaxZoomLevel, _mapRad.ZoomLevel);
        }

        /// <summary>
        /// Calculate the most suitable Location Rect.
        /// 
        /// </summary>
        /// <returns></returns>
        private LocationRect GetBestView(IEnumerable<SiteMapPinPoint> itemsList)
        {
            // If no pin has a location, this default LocationRect is returned unchanged.
            var lr = new LocationRect();

            Location pointMin = Location.Empty;
            Location pointMax = Location.Empty;
            // pointMin collects the north-west corner (largest latitude, smallest longitude) and
            // pointMax the south-east corner. Pins at (10,20) and (30,5) give pointMin (30,5) and
            // pointMax (10,20).
            foreach (SiteMapPinPoint pin in itemsList)
            {
                Location loc = MapLayer.GetLocation(pin);

                if (pointMin.IsEmpty)
                {
                    pointMin = loc;
                }
                else if (!loc.IsEmpty)
                {
                    pointMin.Latitude = Math.Max(pointMin.Latitude, loc.Latitude);
                    pointMin.Longitude = Math.Min(pointMin.Longitude, loc.Longitude);
                }

                if (pointMax.IsEmpty)
                {
                    pointMax = loc;
                }
                else if (!loc.IsEmpty)
                {
                    pointMax.Latitude = Math.Min(pointMax.Latitude, loc.Latitude);
                    pointMax.Longitude = Math.Max(pointMax.Longitude, loc.Longitude);
                }
            }

            if (!pointMin.IsEmpty && !pointMax.IsEmpty)
            {
                // When all pins share a latitude, the box is widened by one degree each way, and
                // the longitude check does the same. A single pin at (10,20) gives (11,19) to
                // (9,21).
                if (pointMin.Latitude == pointMax.Latitude)
                {
                    pointMin.Latitude = pointMin.Latitude + 1;
                    pointMax.Latitude = pointMax.Latitude - 1;
                }
                if (pointMin.Longitude == pointMax.Longitude)
                {
                    pointMin.Longitude = pointMin.Longitude - 1;
                    pointMax.Longitude = pointMax.Longitude + 1;
                }

                lr = new LocationRect(pointMin, pointMax);

                // Padding is the span capped at 2 degrees, split half to each side. The box
                // (11,19) to (9,21) spans 2 both ways and grows to (12,18) to (8,22).
                Size padding = new Size(Math.Min(2, lr.East - lr.West), Math.Min(2, lr.North - lr.South));

                lr = new LocationRect(
                    new Location(lr.North + padding.Height / 2.0, lr.West - padding.Width / 2.0),
                    new Location(lr.South - padding.Height / 2.0, lr.East + padding.Width / 2.0));
            }
                
            return lr;
        }

        /// <summary>
        /// Return all the custom pin-points in an array.
        /// </summary>
        /// <returns></returns>
        internal List<SiteMapPinPoint> GetPinPoints()
        {
            // This assumes every layer item is a SiteMapPinPoint, since Cast throws on any other
            // type.
            return _informationLayer.Items.Cast<SiteMapPinPoint>().ToList();
        }

        /// <summary>
        /// It moves and renames the first pin whose ID matches the site and optionally centers the
        /// map on it. If no pin matches, nothing changes.
        /// </summary>
        internal void UpdatePinPoint(Site modifiedSite, bool setFocus = false)
        {
            foreach (SiteMapPinPoint item in _informationLayer.Items)
            {
                if (item.ID == modifiedSite.Id)
                {
                    MapLayer.SetLocation(item, new Location() { Latitude = modifiedSite.Latitude, Longitude = modifiedSite.Longitude });
                    item.Text = modifiedSite.Name;
                    if (setFocus)
                        _mapRad.Center = MapLayer.GetLocation(item);
                    item.SetImage();
                    break;
                }
            }
        }

        #region Icons

        static internal Image GetIconImage(Company.IconMode mode)
        {
            // Returns null until that mode's slot has been filled by LoadIcon.
            if (_iconImages != null && _iconImages[(int)mode] != null)
                return _iconImages[(int)mode];

            return null;
        }

        /// <summary>
        /// True reloads every mode and false fills only empty slots. Pins are placed immediately
        /// only when slots 0 to 2 are all filled. Otherwise each icon's ImageOpened triggers the
        /// rebuild.
        /// </summary>
        internal void LoadCompanyIcons(bool overrideIcons = true)
        {
            foreach (var name in Helper.GetEnumDescriptions(Company.IconMode.Normal))
            {
                Company.IconMode mode = ((Company.IconMode)Helper.ParseEnum(typeof(Company.IconMode), name));
                if (overrideIcons || _iconImages[(int)mode] == null)
                    LoadIcon(mode);
            }

            if (_iconImages[0] != null && _iconImages[1] != null && _iconImages[2] != null)
                PlacePinPoints();
        }

        internal  void ClearCompanyIcons()
        {
            // This empties the cache for every Map instance, not just this one, before rebuilding
            // the pins.
            Array.Clear(_iconImages, 0, _iconImages.Length);
            PlacePinPoints();
        }

        /// <summary>
        /// The cache is static, so it is shared by all Map instances. It is indexed by the integer
        /// value of Company.IconMode and has three slots.
        /// </summary>
        static Image[] _iconImages = new Image[3];

        private void LoadIcon(Company.IconMode mode)
        {
            // Without a URI for this mode, the slot keeps its previous content.
            if (CompanyController.Instance.ComapnyIcons == null || CompanyController.Instance.ComapnyIcons[mode]==null)
                return;

            // Control usually loads the image.
            BitmapImage logoSource = new BitmapImage();
            // The handler is attached before UriSource is set, so the rebuild still runs after the
            // bitmap finishes downloading.
            logoSource.ImageOpened += ((sender, e) => PlacePinPoints());
            logoSource.UriSource = CompanyController.Instance.ComapnyIcons[mode];
            _iconImages[(int)mode] = new Image();
            _iconImages[(int)mode].Name = Guid.NewGuid().ToString("N");
            _iconImages[(int)mode].Source = logoSource;
            _iconImages[(int)mode].VerticalAlignment = VerticalAlignment.Center;
            _iconImages[(int)mode].HorizontalAlignment = HorizontalAlignment.Center;
        }

        #endregion

        #region Map Providers
        /// <summary>
        /// Sets the provider.
        /// </summary>
        public void SetMapProviders(OfflineTileMapSource.TileNotFoundEventHandler tileNotFoundEventHandler)
        {
            // ClearEvent is called with the handler on every offline provider already present
            // before new providers are created.
            for (int i = 0; i < _mapRad.Providers.Count; i++)
                if (_mapRad.Providers[i] is OfflineMapProvider)
                    (_mapRad.Providers[i] as OfflineMapProvider).ClearEvent(tileNotFoundEventHandler);


            switch (ConfigController.Config.MapProviderMode)
            {
                case MapProvider.Local:
                    _mapRad.Provider = new OfflineMapProvider();
                    (_mapRad.Provider as OfflineMapProvider).SetEvent(tileNotFoundEventHandler);
                    _mapRad.MaxZoomLevel = MAX_OFFLINE_ZOOM_LEVEL;

                    break;
                case MapProvider.LocalWithOnlineAsBackup:
                    // In this mode both providers are kept, offline first and OpenStreetMap
                    // second, and the online zoom limit applies.
                    _mapRad.Providers.RemoveAll();
                    _mapRad.Providers.Add(new OfflineMapProvider());
                    (_mapRad.Providers[0] as OfflineMapProvider).SetEvent(tileNotFoundEventHandler);
                    _mapRad.Providers.Add(new OpenStreetMapProvider());
                    _mapRad.MaxZoomLevel = MAX_ONLINE_ZOOM_LEVEL;
                    break;
                case MapProvider.OnlineOpenStreet:
                    _mapRad.Provider = new OpenStreetMapProvider();
                    _mapRad.MaxZoomLevel = MAX_ONLINE_ZOOM_LEVEL;
                    break;
            }


            // MaxZoomLevel may have changed, so the view is refitted.
            FitMap();
        }

        private void OpenStreetMapButton_Click(object sender, RoutedEventArgs e)
        {
            HtmlPage.Window.Navigate(new System.Uri("http://www.openstreetmap.org/copyright"), "_blank");
        }



        #endregion
        #endregion
        /// <summary>
        /// The host URL is cut at /ClientBin, and the part of origUri after "DashboardServer/" is
        /// appended. For example, a URI ending in DashboardServer/icons/a.png becomes the
        /// application root followed by icons/a.png.
        /// </summary>
        internal static Uri ConvertToAbsoluteUri(Uri origUri)
        {
            if (origUri == null)
                return null;
            // Combine with our ClientBin folder the end of the silverlight app URL
            string baseUri = Application.Current.Host.Source.AbsoluteUri;

            int index = baseUri.IndexOf("/ClientBin");
            baseUri = baseUri.Remove(index);

            string uri = origUri.ToString();
            index = uri.IndexOf("DashboardServer");
            if (index >= 0)
            {
                index += "DashboardServer".Length;
            }

            // If "DashboardServer" is absent, index is -1, so Substring(0) keeps the whole
            // original string.
            uri = uri.Substring(index + 1, uri.Length - index - 1);

            return new Uri(string.Format("{0}/{1}", baseUri, uri), UriKind.Absolute);
        }

    }
}
