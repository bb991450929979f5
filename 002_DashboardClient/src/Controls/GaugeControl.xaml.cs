/*
 * Gauge view for one server. Setting DataSource moves the needle and the numeric readout to the
 * newest value of the first series, widens the scale to the smallest fixed step that holds that
 * value, and redraws the threshold band. The update runs on the UI thread through the Dispatcher.
 * SetThreshold reads the scale maximum, so it must run after the scale has been changed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Telerik.Windows.Controls.Gauge;
using DashboardClient.DashboardClientService;

namespace DashboardClient.Controls
{
   public partial class GaugeControl : GraphControl
   {
      /// <summary>
      /// Candidate scale maxima in ascending order; the first step above the value is used.
      /// </summary>
      List<int> _ranges = new List<int> { 100, 500, 1000, 2500, 5000, 10000, 100000 };
      const double MAX_SCALE = 100000;

      public GaugeControl(int serverId)
      {
         InitializeComponent();

         ServerId = serverId;

         _noDataControl.icon.Style = NoDataStyle();
         _noDataControl.Visibility = SetNoDataVisibility(null);
      }

      public override int ChartFontSize
      {
         set
         {
            _scale.FontSize = value;
         }
      }

      protected override NoDataControl NoDataControl
      {
         get { return _noDataControl; }
      }

      public override CollectionSeries DataSource
      {
         set
         {
            Action action = () =>
               {
                  if (value != null)
                  {
                     _scale.LabelRotationMode = RotationMode.LabelFacesOutwards;

                     SingleSeries firstSeries = value.DataSeries.FirstOrDefault();
                     if (firstSeries != null && firstSeries.Data.Count > 0)
                     {
                        _needle.Value = firstSeries.Data.LastOrDefault().Value;
                        // The scale maximum is set before SetThreshold below, which copies it as
                        // the top of the threshold band.
                        _scale.Max = GetMaxScale(_needle.Value);

                        _numericIndicator.Value = _needle.Value;
                     }

                     SetThreshold(value.Threshold);
                  }

                  _noDataControl.icon.Style = NoDataStyle();
                  _noDataControl.Visibility = SetNoDataVisibility(value);
               };
            try
            {
               Dispatcher.BeginInvoke(action);
            }
            catch (Exception)
            {
            }
         }
      }

      public override void SetThreshold(int threshold)
      {
         // A positive threshold colours the range from the threshold to the scale top; zero or a
         // negative value makes the band an empty 0..0 range.
         if (threshold > 0)
         {
            _thresholdRange.Min = threshold;
            _thresholdRange.Max = _scale.Max;
         }
         else
         {
            _thresholdRange.Min = 0;
            _thresholdRange.Max = 0;
         }
      }

      double GetMaxScale(double value)
      {
         foreach (int range in _ranges)
         {
            // Enumerable.Range(0, range) covers 0 to range-1, and the value is truncated to int
            // first. So 99.9 gives 100, 100 gives 500, 250 gives 500, and a negative value matches
            // no step.
            if (Enumerable.Range(0, range).Contains((int)value))
               return range;
         }

         // Values of 100000 or more, and negative values, reach this point: a value above 100000
         // becomes the scale maximum itself, and any other value gets 100000.
         if (value > MAX_SCALE)
            return value;
         else
            return MAX_SCALE;
      }
   }
}
