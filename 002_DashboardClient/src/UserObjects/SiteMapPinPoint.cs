/*
 * Shows a site on the Telerik map as a pin placed at its latitude and longitude and labelled with
 * its name, and draws the pin to reflect the site's state. That state comes from the site's
 * servers: HasErrors asks AlarmController whether any server has new alarms, and EmptySite is true
 * when no server is online. Modified compares the pin's map position and text with the values
 * stored on the site. SetImage prefers an icon from Map.GetIconImage and otherwise draws a
 * coloured ellipse, striped while the pin is modified or being dragged. SaveSitePosition copies a
 * moved position back to the site and calls its Update.
 */
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Shapes;
using Telerik.Windows.Controls.Map;
using DashboardClient.DashboardClientService;
using DashboardClient.Controls;

namespace DashboardClient.UserObjects
{
    /// <summary>
    /// Pinpoint class that contains reference to the site that it represents on the map
    /// </summary>
    class SiteMapPinPoint : MapPinPoint
    {
        private Site _refSite;

        public Site ReferencedSite
        {
            get { return _refSite; }
        }

        /// <summary>
        /// SetImage reads _refSite and the pin's location, so it runs only after both have been
        /// set.
        /// </summary>
        public SiteMapPinPoint(Site site) : base()
        {
            _refSite = site;
            Telerik.Windows.Controls.Map.MapLayer.SetLocation(this, new Telerik.Windows.Controls.Map.Location(site.Latitude, site.Longitude));

            this.Text = site.Name;

            SetImage();
        }
        public int ID
        {
            get
            {
                return _refSite.Id;
            }
        }

        /// <summary>
        /// True when the pin's location or text no longer matches the site, for example after a
        /// drag. Latitude and longitude are compared for exact equality.
        /// </summary>
        public bool Modified
        {
            get
            {
                Location oldloc = Telerik.Windows.Controls.Map.MapLayer.GetLocation(this);
                return !(oldloc.Latitude == _refSite.Latitude && oldloc.Longitude == _refSite.Longitude && this.Text == _refSite.Name);
            }
        }

        /// <summary>
        /// Stops at the first server with new alarms. It is false when the site or its server list
        /// is null.
        /// </summary>
        public bool HasErrors
        {
            get
            {
                if ((_refSite != null) && (_refSite.Servers != null))
                {
                    bool hasErrors = false;
                    foreach (var server in _refSite.Servers)
                    {
                        if (true == AlarmController.Instance.HasNewAlarms(server.Id)) //if server has unread alarms during this session
                        {
                            hasErrors = true;
                            break;
                        }
                    }
                    return hasErrors;
                }
                return false;
            }
        }

        /// <summary>
        /// True when there is no site, no server list, or no server whose Online is true; a site
        /// with three servers that are all offline counts as empty.
        /// </summary>
        public bool EmptySite
        {
            get
            {
                if (_refSite == null || _refSite.Servers == null)
                    return true;
                //If site has no servers online return true(empty)
                return (from s in _refSite.Servers
                        where s.Online == true
                        select s).ToList().Count == 0;
            }
        }
        /// <summary>
        /// Returns without calling Update when the position is unchanged. Otherwise it writes the
        /// map location into the site and calls Update(null, null).
        /// </summary>
        internal void SaveSitePosition()
        {
            Location newloc = Telerik.Windows.Controls.Map.MapLayer.GetLocation(this);
            Location oldloc = new Location(_refSite.Latitude, _refSite.Longitude);
            if (newloc.Latitude == _refSite.Latitude && newloc.Longitude == _refSite.Longitude)
            {
                return;
            }

            _refSite.Longitude = newloc.Longitude;
            _refSite.Latitude = newloc.Latitude;
            _refSite.Update(null, null);
        }

        internal void SetImage(bool isDragging = false)
        {

            #region IconWithShadow
            // Once the icon path succeeds, the ellipse below is never drawn.
            if (SetIconImage(isDragging))
                return;
            #endregion

            Color stateColor = Colors.Green; //Normal:NO ERROR AND SITE NOT EMPTy
            if (EmptySite)
            {
                stateColor = Colors.Black;
            }
            // Red is checked last so it wins: a site that is both empty and has errors is drawn
            // red.
            if (HasErrors)
            {
                stateColor = Colors.Red;
            }

            Brush gradientBrush;
            // The stops alternate the state colour and light gray along the diagonal from top-left
            // to bottom-right. Gray sits at 0.15, 0.35, 0.55, 0.75 and 0.95, which gives five gray
            // bands.
            if (Modified || isDragging)
            {
                Color notStateColor = Colors.LightGray;


                LinearGradientBrush linearGradientBrush = new LinearGradientBrush();
                linearGradientBrush.StartPoint = new Point(0, 0);
                linearGradientBrush.EndPoint = new Point(1, 1);

                linearGradientBrush.GradientStops.Add(new GradientStop() { Color = stateColor, Offset = 0 });
                linearGradientBrush.GradientStops.Add(new GradientStop() { Color = notStateColor, Offset = 0.15 });
                linearGradientBrush.GradientStops.Add(new GradientStop() { Color = stateColor, Offset = 0.2 });
                linearGradientBrush.GradientStops.Add(new GradientStop() { Color = notStateColor, Offset = 0.35 });
                linearGradientBrush.GradientStops.Add(new GradientStop() { Color = stateColor, Offset = 0.4 });
                linearGradientBrush.GradientStops.Add(new GradientStop() { Color = notStateColor, Offset = 0.55 });
                linearGradientBrush.GradientStops.Add(new GradientStop() { Color = stateColor, Offset = 0.6 });
                linearGradientBrush.GradientStops.Add(new GradientStop() { Color = notStateColor, Offset = 0.75 });
                linearGradientBrush.GradientStops.Add(new GradientStop() { Color = stateColor, Offset = 0.8 });
                linearGradientBrush.GradientStops.Add(new GradientStop() { Color = notStateColor, Offset = 0.95 });
                linearGradientBrush.GradientStops.Add(new GradientStop() { Color = stateColor, Offset = 1 });

                gradientBrush = linearGradientBrush;
            }
            else
            {
                gradientBrush = new SolidColorBrush(stateColor);
            }
            // The ellipse is 10 pixels, or 20 once the visible map's zoom level is above 5; it
            // stays at 10 when no map is visible.
            int imgSize = 10;
            Map map = Map.GetVisibleMapControl();
            if (map != null && map.ZoomLevel > 5)
            {
                imgSize = 20;
            }

            // We will use a custom image to represent our pins
            // The image is contained in the classic silverlight Ellipse element
            Canvas myCanvas = new Canvas();
            // The ellipse sits at the canvas origin, and WriteableBitmap renders the canvas into
            // the bitmap used as the pin's image.
            Ellipse ellipse = new Ellipse();
            ellipse.Width = imgSize;
            ellipse.Height = imgSize;
            ellipse.Fill = gradientBrush;

            // A Canvas is never a bad choice, because we can always position the Ellipse(child) element inside it with margins
            Canvas.SetLeft(ellipse, 0);
            Canvas.SetTop(ellipse, 0);
            myCanvas.Children.Add(ellipse);

            // Assign the pin point image.
            this.ImageSource = new WriteableBitmap(myCanvas, null);
        }

        /// <summary>
        /// Returns false when Map.GetIconImage gives no icon, which leaves SetImage to draw the
        /// ellipse. Here the grayscale check comes last, so an empty site with errors gets the
        /// grayscale icon; on the ellipse path red wins instead.
        /// </summary>
        private bool SetIconImage(bool isDragging)
        {
            Image icon = Map.GetIconImage(DashboardClient.DashboardClientService.Company.IconMode.Normal);
            if (HasErrors)
            {
                icon = Map.GetIconImage(DashboardClient.DashboardClientService.Company.IconMode.OverlayErrorSign);
            }
            if (EmptySite)
            {
                icon = Map.GetIconImage(DashboardClient.DashboardClientService.Company.IconMode.Grayscale);
            }
            if (icon == null)
            {
                return false;
            }

            // A new Image shares the icon's source, so the size set here applies only to this
            // rendering: 20 pixels, or 40 above zoom level 5.
            Image icon2 = new Image();

            icon2.Source = icon.Source;
            Map map2 = Map.GetVisibleMapControl();
            int imgSize2 = (map2 != null && map2.ZoomLevel > 5) ? 40 : 20;
            icon2.Width = imgSize2;
            icon2.Height = imgSize2;

            this.ImageSource = new WriteableBitmap(icon2, null);
            return true;
        }
    }
}
