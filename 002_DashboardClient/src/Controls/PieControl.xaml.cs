/*
 * Draws one pie slice per data series of a graph, sized by that series' latest value, and shows a
 * no-data notice when there is nothing to draw or the chart cannot be built. Setting DataSource
 * rebuilds the chart on the dispatcher. Each slice is labelled with the enum value name that the
 * graph type's value set gives the series name. The legend hides when the control is under 80
 * pixels high, and Clear empties the chart and stops that size tracking.
 */
using System;
using System.Linq;
using System.Windows.Controls;
using System.Windows;
using DashboardClient.UserObjects;
using Telerik.Windows.Controls.Charting;
using System.Collections.Generic;
using CommonControlLib;
using SL30PropertyGrid;
using PropertiesHelper.Resources.Messages;
using PropertiesHelper.Resources.Properties;
using DashboardClient.DashboardClientService;
using System.ComponentModel;
namespace DashboardClient.Controls
{
    public partial class PieControl : GraphControl
    {
        /// <summary>
        /// The no-data notice is styled and set from a null source before any data arrives.
        /// </summary>
        public PieControl(int serverId)
        {
            this.InitializeComponent();
            this._pieChart.FontSize = 10;
            this.SizeChanged += PieControl_SizeChanged;
            this.ServerId = serverId;

            this._noDataControl.icon.Style = this.NoDataStyle();
            this._noDataControl.Visibility = this.SetNoDataVisibility(null);
        }

        void PieControl_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            // At 79 pixels high the legend collapses; at 80 it shows.
            if (this.ActualHeight < 80)
                this._pieChart.DefaultView.ChartLegend.Visibility = Visibility.Collapsed;
            else
                this._pieChart.DefaultView.ChartLegend.Visibility = Visibility.Visible;
        }

        public override int ChartFontSize
        {
            set
            {
                // Only the legend's font follows this setting.
                this._pieChart.DefaultView.ChartLegend.FontSize = value;
            }
        }

        public override CollectionSeries DataSource
        {
            set
            {

                // The rebuild is queued on the dispatcher, so it runs on the UI thread after the
                // setter has returned.
                base.Dispatcher.BeginInvoke(() =>
                {

                    try
                    {

                        // Old mappings go first, so a null source, or one without series, leaves
                        // the chart empty.
                        this._pieChart.SeriesMappings.Clear();

                        List<ChartData> datas = new List<ChartData>();
                        if (value != null && value.DataSeries != null)
                        {
                            // If no graph data type matches the template type, g is null, and
                            // reading its ValuesType below throws into the catch, which shows the
                            // no-data notice.
                            GraphDataType g = GraphController.Instance.GraphDataTypes.FirstOrDefault(t => t.DataType == value.TemplateType);

                            bool lastEntriesIsNull = false;

                            // Each pass overwrites the flag, so only the last series decides it:
                            // if that series ends at 0, every series is charted whatever its own
                            // latest value. A series without points is passed over here and below.
                            foreach (SingleSeries s in value.DataSeries.Where(series => series.Data.Count > 0))
                            {
                                if (s.Data.LastOrDefault().Value == 0)
                                    lastEntriesIsNull = true;
                                else
                                    lastEntriesIsNull = false;
                            }

                            foreach (SingleSeries s in value.DataSeries.Where(series => series.Data.Count > 0))
                            {
                                // The latest value is truncated to int before the test, so 0.6
                                // becomes 0 and is left out, as is any negative value, unless the
                                // flag is set.
                                if ((int)s.Data[s.Data.Count - 1].Value > 0 || lastEntriesIsNull == true)
                                {
                                    string comboname = PropertiesHelper.Helper.GetEnumValueName(UserGraphValue.GetGraphValue(g.ValuesType, s.Name));
                                    datas.Add(new ChartData(comboname, (int)s.Data[s.Data.Count - 1].Value));
                                }
                            }

                            PieSeriesDefinition piedef = new PieSeriesDefinition();
                            // Drawing starts at 130 degrees, the radius factor is 1.5, and
                            // zero-valued slices carry no label.
                            piedef.StartAngle = 130;
                            piedef.RadiusFactor = 1.5;
                            piedef.LabelSettings = new RadialLabelSettings();
                            piedef.LabelSettings.ShowZeroValueLabels = false;

                            SeriesMapping mapping = new SeriesMapping();
                            mapping.SeriesDefinition = piedef;
                            // Maps the Category and Value members of each ChartData item to the
                            // legend label and the slice size.
                            mapping.ItemMappings.Add(new ItemMapping("Category", DataPointMember.LegendLabel));
                            mapping.ItemMappings.Add(new ItemMapping("Value", DataPointMember.YValue));
                            mapping.ItemsSource = datas.ToArray();
                            piedef.ShowItemLabels = true;

                            this._pieChart.SeriesMappings.Add(mapping);
                        }


                        this._noDataControl.icon.Style = this.NoDataStyle();
                        this._noDataControl.Visibility = this.SetNoDataVisibility(value);
                    }
                    catch (Exception)
                    {
                        // A pie that could not be built shows the no-data notice.
                        this._noDataControl.Visibility = Visibility.Visible;
                    }
                });
            }
        }

        public override void Clear()
        {
            // After clearing, the legend no longer reacts to resizes.
            base.Clear();
            this._pieChart.SeriesMappings.Clear();
            this.SizeChanged -= PieControl_SizeChanged;
        }

        /// <summary>
        /// Hands the base class this control's no-data element.
        /// </summary>
        protected override NoDataControl NoDataControl
        {
            get { return this._noDataControl; }
        }
    }
}
