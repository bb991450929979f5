/*
 * Bar chart for one server's graph. Setting DataSource rebuilds the chart's single bar series from
 * the newest value of each data series, on the UI thread through the Dispatcher. Each series
 * becomes one bar labelled by the display name of its value. The no-data overlay is refreshed
 * after each rebuild, and Clear empties the series before running the base Clear.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using DashboardClient.DashboardClientService;
using Telerik.Windows.Controls.Charting;
using DashboardClient.UserObjects;
using PropertiesHelper;

namespace DashboardClient.Controls
{
   public partial class BarControl : GraphControl
   {
      /// <summary>
      /// The constructor assigns this collection to the chart, so clearing it here or in Clear
      /// removes the bars from the chart.
      /// </summary>
      SeriesMappingCollection _chartSeriesMappings = new SeriesMappingCollection();

      public BarControl(int serverId)
      {
         InitializeComponent();

         _barChart.SeriesMappings = _chartSeriesMappings;
         _barChart.DefaultView.ChartArea.FontSize = 10;
         ServerId = serverId;

         _noDataControl.icon.Style = NoDataStyle();
         // The overlay visibility is first computed from null, before any data has been set.
         _noDataControl.Visibility = SetNoDataVisibility(null);
      }

      public override int ChartFontSize
      {
         set
         {
            _barChart.DefaultView.ChartArea.FontSize = value;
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
            // The work is queued through the Dispatcher so chart objects are changed on the UI
            // thread, whichever thread sets the property.
            Action action = () =>
                          {
                             // Old mappings go first, so a null value or null DataSeries leaves an
                             // empty chart.
                             _chartSeriesMappings.Clear();

                             List<ChartData> chartData = new List<ChartData>();

                             if (value != null && value.DataSeries != null)
                             {
                                SeriesMapping seriesMapping1 = new SeriesMapping();
                                seriesMapping1.SeriesDefinition = new BarSeriesDefinition();
                                seriesMapping1.SeriesDefinition.ShowItemToolTips = false;
                                // These strings name properties read from each ChartData item:
                                // Category gives both the X category and the legend label, and
                                // Value gives the bar height.
                                seriesMapping1.ItemMappings.Add(new ItemMapping("Category", DataPointMember.XCategory));
                                seriesMapping1.ItemMappings.Add(new ItemMapping("Value", DataPointMember.YValue));
                                seriesMapping1.ItemMappings.Add(new ItemMapping("Category", DataPointMember.LegendLabel));

                                // The graph type matching the template supplies the ValuesType
                                // used below to turn series names into display names.
                                GraphDataType graphType = GraphController.Instance.GraphDataTypes.
                                    FirstOrDefault(g => g.DataType == value.TemplateType);

                                // Only the last series counts here: the flag is true when that
                                // series' newest value is 0. A series without points is passed
                                // over here and below.
                                bool noDataValue = false;
                                foreach (SingleSeries series in value.DataSeries.Where(s => s.Data.Count > 0))
                                {
                                   if (series.Data.LastOrDefault().Value == 0)
                                      noDataValue = true;
                                   else
                                      noDataValue = false;
                                }

                                foreach (SingleSeries series in value.DataSeries.Where(s => s.Data.Count > 0))
                                {
                                   string name = UserGraphValue.GetGraphValue(graphType.ValuesType, series.Name).GetEnumValueName();
                                   // A zero bar is kept only when the last non-empty series ended
                                   // at zero. Example: A=5, B=0, C=0 sets the flag true, so all
                                   // three bars are added; A=0, B=5 leaves it false, so only B is
                                   // added.
                                   if ((int)series.Data[series.Data.Count - 1].Value != 0 || noDataValue)
                                   {
                                      chartData.Add(new ChartData(name, (int)series.Data[series.Data.Count - 1].Value));
                                   }
                                }

                                seriesMapping1.ItemsSource = chartData;

                                _barChart.SeriesMappings.Add(seriesMapping1);
                             }

                             _noDataControl.icon.Style = NoDataStyle();
                             _noDataControl.Visibility = SetNoDataVisibility(value);
                          };

            try
            {
               // Only exceptions from posting the action are swallowed; an exception inside the
               // action happens later on the UI thread and is not caught here.
               Dispatcher.BeginInvoke(action);
            }
            catch (Exception)
            {
            }
         }
      }

      public override void Clear()
      {
         _chartSeriesMappings.Clear();
         base.Clear();
      }
   }
}
