/*
 * Shows the latest value of a server's first data series on a gauge, with a scale maximum rounded
 * up to a fixed step and coloured ranges split at an optional threshold. Data arrives through the
 * DataSource setter, which queues the update onto the UI thread and then re-applies the threshold
 * and the no-data overlay. The base size handler drives the scale font, and this class's own
 * handler sizes the meter itself.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using DashboardClient.DashboardClientService;
using Telerik.Windows.Controls.Gauge;
using System.Windows.Browser;
using DashboardClient.UserObjects;

namespace DashboardClient.Controls
{
    public partial class MeterControl : GraphControl
    {
        #region Fields (2) 

        private List<int> _ranges = new List<int> { 100, 500, 1000, 2500, 5000, 10000, 100000 };
        private const double MAX_SCALE=100000;

        #endregion Fields 

        #region Constructors (1) 

        /// <summary>
        /// In design mode the constructor stops after InitializeComponent, so no server is set and
        /// no size handler is attached; otherwise the no-data overlay starts visible until data
        /// arrives.
        /// </summary>
        public MeterControl(int serverId)
        {
            InitializeComponent();
            if (DesignerProperties.GetIsInDesignMode(this))
            {
                return;
            }
            SizeChanged += new SizeChangedEventHandler(MeterControl_SizeChanged);

            ServerId = serverId;
            _noDataControl.icon.Style = NoDataStyle();
            _noDataControl.Visibility = SetNoDataVisibility(null);
        }

        

        void MeterControl_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            // The meter is 10 less than the control height and a third of its width less 20, never
            // narrower than 40: a width of 300 gives 80 and a width of 150 gives 40.
            if (e.NewSize.Height > 10)
                _meter.Height = e.NewSize.Height - 10;
            if (e.NewSize.Width / 3 - 20 > 40)
                _meter.Width = e.NewSize.Width / 3 - 20;
            else
                _meter.Width = 40;
        }
        #endregion Constructors 

        #region Properties (2) 

        /// <summary>
        /// Only the setter is overridden, so the base size handler's font changes go to the two
        /// scales instead of the stored value, and no PropertyChanged is raised.
        /// </summary>
        public override int ChartFontSize
        {
            set
            {
                _scale1.FontSize = value;
                _scale2.FontSize = value;
            }
        }

        public override CollectionSeries DataSource
        {
            set
            {
                // All element updates are queued to the UI thread through the Dispatcher, so they
                // happen after the setter returns; any exception thrown inside is swallowed,
                // leaving the gauge as far as it got.
                Dispatcher.BeginInvoke(delegate
                {
                    try
                    {
                        if (value != null)
                        {
                            SingleSeries singleSeries = value.DataSeries.FirstOrDefault();
                            if (singleSeries != null)
                            {
                                // The marker shows the last point of the first series, and the
                                // filled range runs from zero up to it.
                                _marker.Value = singleSeries.Data.LastOrDefault().Value;
                                _scale1.Max = GetMaxScale(_marker.Value);
                                _scale2.Max = GetMaxScale(_marker.Value);
                                _valueRange.Min = 0;
                                _valueRange.Max = _marker.Value;
                                _barIndicator.Value = singleSeries.Data.FirstOrDefault().Value;

                                SetThreshold(value.Threshold);
                            }
                        }
                        _noDataControl.icon.Style = NoDataStyle();
                        _noDataControl.Visibility = SetNoDataVisibility(value);
                    }
                    catch (Exception)
                    {
                    }


                });
            }
        }

        #endregion Properties 

        #region Methods (3) 

        /// <summary>
        /// Returns the first step whose range 0..step-1 holds the truncated value: 750 gives 1000,
        /// and exactly 100 gives 500. Values at or above 100000 and negative ones match no step;
        /// anything above 100000 is returned as is, and the rest get 100000.
        /// </summary>
        double GetMaxScale(double value)
        {
            foreach (var range in _ranges)
            {
                if (Enumerable.Range(0, range).Contains((int)value))
                    return range;
            }
            if (value > MAX_SCALE)
                return value;
            else
                return MAX_SCALE;
        }

        public override void SetThreshold(int threshold)
        {
            // Reads the marker and _scale1.Max, so it reflects what the DataSource setter last
            // set. With a positive threshold the bar sits at the threshold and the ranges split at
            // marker, threshold and scale maximum; otherwise the bar follows the marker and the
            // threshold range collapses to zero width.
            if (threshold > 0)
            {
                _barIndicator.Value = threshold;
                _middleRange.Min = _marker.Value;
                _middleRange.Max = threshold;
                _thresholdRange.Min = threshold;
                _thresholdRange.Max = _scale1.Max;
            }
            else
            {
                _barIndicator.Value = _marker.Value;
                _middleRange.Min = _marker.Value;
                _middleRange.Max = _scale1.Max;
                _thresholdRange.Min = 0;
                _thresholdRange.Max = 0;
            }
        }
        #endregion Methods 

        public override void Clear()
        {
            // Base Clear first sets DataSource to null, which here queues a UI update that shows
            // the no-data overlay.
            base.Clear();
            SizeChanged -= new SizeChangedEventHandler(MeterControl_SizeChanged);
        }

        protected override NoDataControl NoDataControl
        {
            get
            {
                return _noDataControl;
            }
        }
    }
}
