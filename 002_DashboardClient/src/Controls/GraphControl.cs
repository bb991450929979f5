/*
 * Base for dashboard charts tied to one server: it picks a chart font size from the control
 * height, sizes a subclass's no-data icon, and restyles that icon when the server-updated event
 * reports this control's server. Subclasses supply the real DataSource, SetThreshold and
 * NoDataControl; here they do nothing or return null. The constructor subscribes to the control's
 * own SizeChanged and to the ServerController singleton's ServerUpdated event, and until Clear
 * unsubscribes both, that event holds a reference to the control.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using DashboardClient.DashboardClientService;
using DashboardClient.UserObjects;

namespace DashboardClient.Controls
{
    public class GraphControl : UserControl
    {
        /// <summary>
        /// The values are the font sizes the SizeChanged handler assigns to ChartFontSize.
        /// </summary>
        public enum ChartSize
        {
            ExtraSmall = 6,
            Small = 8,
            Medium = 10,
            Large = 11,
            ExtraLarge = 12,
        }

        #region Fields (2) 

        private int _chartFontSize = 10;
        private List<int> _sizeRanges = new List<int> { 50, 100, 1000, 5000, 10000, 100000 };
        private int _serverId;

        #endregion Fields 

        #region Constructors (1) 

        public GraphControl()
        {
            SizeChanged += new SizeChangedEventHandler(GraphControl_SizeChanged);
            ServerController.Instance.ServerUpdated +=new System.EventHandler<ServerEventArgs>(Instance_ServerUpdated);
        }

        private void Instance_ServerUpdated(object sender, ServerEventArgs e)
        {
            // Only events for this control's server matter; the icon switches between the refresh
            // and offline styles as NoDataStyle decides.
            if (e.SelectedServer.Id == ServerId && NoDataControl != null)
            {
                NoDataControl.icon.Style = NoDataStyle();
            }
        }

        #endregion Constructors 

        #region Properties (3) 

        protected virtual NoDataControl NoDataControl
        {
            get { return null; }
        }

        public int ServerId
        {
            get { return _serverId; }
            set { _serverId = value; }
        }

        public virtual CollectionSeries DataSource
        {
            set { }
        }

        public virtual int ChartFontSize
        {
            get { return _chartFontSize; }
            set
            {
                _chartFontSize = value;
                OnPropertyChanged("ChartFontSize");
            }
        }

        #endregion Properties 

        #region Methods (4) 

        public virtual void SetThreshold(int threshold)
        {
            
        }

        /// <summary>
        /// Looks up this control's server in ServerController.ServerCollection; an online server
        /// gives the RefreshIcon style, while an offline or unknown server gives OfflineIcon.
        /// </summary>
        public Style NoDataStyle()
        {
            Server server = ServerController.ServerCollection.FirstOrDefault(s => s.Id == ServerId);
            if (server != null && server.Online)
            {
                return (Style)Application.Current.Resources["RefreshIcon"];
            }
            return (Style)Application.Current.Resources["OfflineIcon"];
        }

        /// <summary>
        /// Hides the no-data overlay only when the source has at least one series; a null source, a
        /// null series list or an empty one all show it.
        /// </summary>
        public Visibility SetNoDataVisibility(CollectionSeries dataSource)
        {
            if (dataSource != null && dataSource.DataSeries != null && dataSource.DataSeries.Count > 0)
            {
                return Visibility.Collapsed;
            }
            return Visibility.Visible;
        }

        #endregion Methods 
        #region INotifyPropertyChanged Members

        private void OnPropertyChanged(string name)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(name));
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        #endregion
        #region Event handlers

        private void GraphControl_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            // Heights under 130 get 6, up to 150 get 8, up to 200 get 10, up to 300 get 11 and
            // above 300 get 12; a height of exactly 130, 150, 200 or 300 matches no branch and
            // keeps the previous size.
            if (e.NewSize.Height < 130)
                ChartFontSize = (int)ChartSize.ExtraSmall;
            else if (e.NewSize.Height > 130 && e.NewSize.Height < 150)
                ChartFontSize = (int) ChartSize.Small;
            else if (e.NewSize.Height > 150 && e.NewSize.Height < 200)
                ChartFontSize = (int) ChartSize.Medium;
            else if (e.NewSize.Height > 200 && e.NewSize.Height < 300)
                ChartFontSize = (int)ChartSize.Large;
            else if (e.NewSize.Height > 300)
                ChartFontSize = (int) ChartSize.ExtraLarge;

            // The icon takes three fifths of the control height, e.g. 60 for a 100-high control.
            // The base NoDataControl is null, so a control without one has no icon to size.
            if (NoDataControl != null)
                NoDataControl.icon.Height = ActualHeight * 3 / 5;
        }

        #endregion

        /// <summary>
        /// Sets DataSource to null through the virtual setter, then detaches both handlers; removal
        /// works because a new delegate for the same method and instance compares equal to the one
        /// added.
        /// </summary>
        public virtual void Clear()
        {
            DataSource = null;
            SizeChanged -= new SizeChangedEventHandler(GraphControl_SizeChanged);
            ServerController.Instance.ServerUpdated -= new System.EventHandler<ServerEventArgs>(Instance_ServerUpdated);
        }
    }


}
