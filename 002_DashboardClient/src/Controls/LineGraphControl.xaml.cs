/*
 * Draws time series for one server on a Telerik line chart. Assigning DataSource rebuilds the
 * chart on the UI dispatcher: it sets the X axis label format, redraws the threshold line, adds a
 * hidden placeholder series when data is short or flat, and then maps each series to a line with
 * its own legend label and tooltip. When the value is null or the build throws, a no-data notice
 * shows instead. Clear drops all series and detaches the resize handler.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Ink;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Collections.ObjectModel;
using DashboardClient.DashboardClientService;
using Telerik.Windows.Controls.Charting;
using DashboardClient.UserObjects;

namespace DashboardClient.Controls
{
	public partial class LineGraphControl : GraphControl
	{
		private List<int> _ranges = new List<int>() { 5, 10, 15, 20, 25, 30 };

		public LineGraphControl(int serverId)
		{
			InitializeComponent();
			// The resize handler hides the legend while the control is under 80 pixels tall; Clear
			// detaches it again.
			this.SizeChanged += LineGraphControl_SizeChanged;
			ServerId = serverId;
			_noDataControl.icon.Style = NoDataStyle();
			_noDataControl.Visibility = SetNoDataVisibility(null);
		}

		void LineGraphControl_SizeChanged(object sender, SizeChangedEventArgs e)
		{
			if (ActualHeight < 80)
			{
				_lineChart.DefaultView.ChartLegend.Visibility = System.Windows.Visibility.Collapsed;
			}
			else
			{
				_lineChart.DefaultView.ChartLegend.Visibility = System.Windows.Visibility.Visible;
			}
		}

		public override int ChartFontSize
		{
			set
			{
				_lineChart.DefaultView.ChartArea.FontSize = value;
				_lineChart.DefaultView.ChartLegend.FontSize = value;
			}
		}

		public override CollectionSeries DataSource
		{
			set
			{
				// The work is queued on the dispatcher, so the setter returns before the chart
				// changes and the chart is only touched on the UI thread.
				Dispatcher.BeginInvoke(new Action(() =>
					{
						try
						{
							// Old mappings go first, so each assignment replaces the chart's
							// series instead of adding to them; with null the chart is left empty.
							_lineChart.SeriesMappings.Clear();
							if (value != null)
							{
								//Date format by history type
								_lineChart.DefaultView.ChartArea.AxisX.DefaultLabelFormat = LabelFormat(value.HistoryType);
								_lineChart.DefaultView.ChartArea.AxisX.LabelStep = SetLabelStep(value.HistoryType);
                                _lineChart.DefaultView.ChartArea.AxisX.AutoRange = true;
								// When the first series has no points, the placeholder starts at
								// the current time; otherwise it starts at that series' earliest
								// time stamp.
								DateTime firstDate = DateTime.Now;
								if (value.DataSeries.FirstOrDefault() != null && value.DataSeries.FirstOrDefault().Data.Count > 0)
								{
									firstDate = value.DataSeries.FirstOrDefault().Data.Min(d => d.TimeStamp);
								}

								SetThreshold(value.Threshold);

								// Set only when every series reads zero throughout.
								bool allZeros = true;
								// An empty series counts as all zero because All is true on an
								// empty sequence, and with no series at all the flag stays true.
								foreach (SingleSeries s in value.DataSeries)
								{
									if (!s.Data.All(d => d.Value == 0))
									{
										allZeros = false;
									}
								}
								// This reads as A || ((B && C) || allZeros): the placeholder is
								// added when there are no series, when the first series has fewer
								// points than the tick count (for Day, fewer than 24), or when
								// every value is zero.
								if (value.DataSeries.Count == 0 || (value.DataSeries.FirstOrDefault() != null && value.DataSeries.FirstOrDefault().Data.Count < GetNumOfTicks(value.HistoryType) || allZeros))
								{
									AddFixedValues(value.HistoryType, firstDate);
								}

								GraphDataType graphDataType = GraphController.Instance.GraphDataTypes.FirstOrDefault(g => g.DataType == value.TemplateType);
								// Real series start at collection index 1, since index 0 is taken
								// by the hidden placeholder series from AddFixedValues.
								int seriesIndex = 1;
								foreach (SingleSeries item in value.DataSeries)
								{
									SeriesMapping mapping = new SeriesMapping();
									mapping.ItemMappings.Add(new ItemMapping("TimeStamp", DataPointMember.XValue));
									mapping.ItemMappings.Add(new ItemMapping("Value", DataPointMember.YValue));

									LineSeriesDefinition defenition = new LineSeriesDefinition();
									mapping.SeriesDefinition = defenition;
									mapping.CollectionIndex = seriesIndex++;
									mapping.ItemsSource = item.Data;

									// The legend label is the display name of the series' value,
									// looked up through the graph data type matching the template
									// type; the same label, followed by the point value, forms the
									// tooltip.
									string legendLabel = (PropertiesHelper.Helper.GetEnumValueName(UserGraphValue.GetGraphValue(graphDataType.ValuesType, item.Name)));
									mapping.LegendLabel = legendLabel;
									mapping.SeriesDefinition.ShowItemLabels = false;
									mapping.SeriesDefinition.ShowItemToolTips = true;
									mapping.SeriesDefinition.ItemToolTipFormat = string.Format("{0} - #Value", legendLabel);
									(mapping.SeriesDefinition as LineSeriesDefinition).ShowPointMarks = false;

									_lineChart.SeriesMappings.Add(mapping);
								}
							}

							_noDataControl.icon.Style = NoDataStyle();
							// The notice is hidden for any non-null value with a non-null series
							// list, even if that list is empty.
							if (value != null && value.DataSeries != null)
							{
								_noDataControl.Visibility = System.Windows.Visibility.Collapsed;
							}
							else
							{
								_noDataControl.Visibility = System.Windows.Visibility.Visible;
							}
						}
						catch (Exception)
						{
							// A chart that could not be built shows the no-data notice.
							_noDataControl.Visibility = System.Windows.Visibility.Visible;
						}
					}));
			}
		}

		/// <summary>
		/// Hour shows hours and minutes, Day whole hours, and Week, Month and any other type show
		/// day and month.
		/// </summary>
		private string LabelFormat(HistoryType historyType)
		{
			switch (historyType)
			{
				case HistoryType.Hour:
					return "HH:mm";
				case HistoryType.Day:
					return "HH:00";
				case HistoryType.Week:
					return "dd/MM";
				case HistoryType.Month:
					return "dd/MM";
				default:
					return "dd/MM";
			}
		}

		/// <summary>
		/// Every history type gets a label step of 4, so the X axis is labelled at one tick in
		/// four.
		/// </summary>
		private int SetLabelStep(HistoryType historyType)
		{
			switch (historyType)
			{
				case HistoryType.Hour:
					return 4;
				case HistoryType.Day:
					return 4;
				case HistoryType.Week:
					return 4;
				case HistoryType.Month:
					return 4;
				default:
					return 4;
			}
		}

		/// <summary>
		/// Builds a hidden series with points spread over a full period. The loop adds numOfTicks -
		/// 1 entries with values 1, 2, 3 and so on: for Day, 23 points one hour apart starting at
		/// firstUpdated and ending 22 hours later; for Hour, 29 points two minutes apart.
		/// </summary>
		private void AddFixedValues(HistoryType historyType, DateTime firstUpdated)
		{
			ObservableCollection<DataEntry> fixedItems = new ObservableCollection<DataEntry>();

			int numOfTicks = GetNumOfTicks(historyType);
			int x = 1;
			DateTime dt = firstUpdated;
			while (x < numOfTicks)
			{
				DataEntry entry = new DataEntry();
				entry.Value = x;
				entry.TimeStamp = dt;
				fixedItems.Add(entry);
				x = x + 1;
				switch (historyType)
				{
					case HistoryType.Hour:
						dt = dt.AddMinutes(2);
						break;
					case HistoryType.Day:
						dt = dt.AddHours(1);
						break;
					case HistoryType.Week:
						dt = dt.AddHours(6);
						break;
					case HistoryType.Month:
						dt = dt.AddDays(1);
						break;
					default:
						dt = dt.AddMinutes(2);
						break;
				}
			}

			SeriesMapping mapping = new SeriesMapping();
			mapping.ItemMappings.Add(new ItemMapping("TimeStamp", DataPointMember.XValue));
			mapping.ItemMappings.Add(new ItemMapping("Value", DataPointMember.YValue));
			LineSeriesDefinition defenition = new LineSeriesDefinition();
			mapping.SeriesDefinition = defenition;
			mapping.CollectionIndex = 0;
			mapping.ItemsSource = fixedItems.OrderBy(d=>d.TimeStamp);
			mapping.SeriesDefinition.ShowItemLabels = false;
			// The placeholder is hidden and kept out of the legend, so it draws no line and gets
			// no legend entry.
			mapping.SeriesDefinition.LegendDisplayMode = LegendDisplayMode.None;
			mapping.SeriesDefinition.Visibility = SeriesVisibility.Hidden;
			_lineChart.SeriesMappings.Add(mapping);
		}

		public override void SetThreshold(int threshold)
		{
			// The threshold is drawn as a red horizontal line at that Y value, in place of the
			// line drawn for the previous one.
			_lineChart.DefaultView.ChartArea.Annotations.Clear();
			CustomGridLine YcustomLine = new CustomGridLine();
			YcustomLine.YIntercept = threshold;
			YcustomLine.Stroke = new SolidColorBrush(Colors.Red);
			YcustomLine.StrokeThickness = 1.5;
			_lineChart.DefaultView.ChartArea.Annotations.Add(YcustomLine);
		}

		/// <summary>
		/// Gives 30 ticks for Hour, Month and any other type, 24 for Day and 28 for Week; the count
		/// decides both whether a placeholder is needed and how many points it gets.
		/// </summary>
		private int GetNumOfTicks(HistoryType historyType)
		{
			int numOfTicks = 0;
			switch (historyType)
			{
				case HistoryType.Hour:
					numOfTicks = 30;
					break;
				case HistoryType.Day:
					numOfTicks = 24;
					break;
				case HistoryType.Week:
					numOfTicks = 28;
					break;
				case HistoryType.Month:
					numOfTicks = 30;
					break;
				default:
					numOfTicks = 30;
					break;
			}
			return numOfTicks;
		}

		/// <summary>
		/// With the resize handler detached, the legend no longer follows size changes after Clear.
		/// </summary>
		public override void Clear()
		{
			base.Clear();
			_lineChart.SeriesMappings.Clear();
			this.SizeChanged -= LineGraphControl_SizeChanged;
		}

		protected override NoDataControl NoDataControl
		{
			get { return _noDataControl; }
		}

	}
}
