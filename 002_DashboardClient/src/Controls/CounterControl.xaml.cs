/*
 * Shows each series of a data source as a counter label in a panel, with the latest value of each
 * series. The DataSource setter queues its work on the dispatcher. There it collapses all labels,
 * then fills one label per series in order with its name, last value, threshold and the font size
 * stored by ChartFontSize, and finally updates the no-data overlay. Size changes set every label's
 * height to a ninth of the control and split half its width across the digit positions; Clear
 * detaches that handler.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using DashboardClient.DashboardClientService;
using DashboardClient.UserObjects;

namespace DashboardClient.Controls
{
  public partial class CounterControl : GraphControl
  {
    #region Fields

    /// <summary>
    /// Last size given to ChartFontSize, reapplied to each label the DataSource setter fills.
    /// </summary>
    private int _fontSize;

    #endregion

    #region Constructor

    public CounterControl(int serverId)
    {
      InitializeComponent();
      SizeChanged += CounterControl_SizeChanged;
      ServerId = serverId;
      _noDataControl.icon.Style = NoDataStyle();
      _noDataControl.Visibility = SetNoDataVisibility(null);
    }

    #endregion

    #region Private methods
    private void CounterControl_SizeChanged(object sender, SizeChangedEventArgs e)
    {
      double width = e.NewSize.Width / 2;
      double height = e.NewSize.Height / 9;
      foreach (var counterLabel in _countersPanel.Children)
      {
        if(counterLabel is CounterLabel)
        {
          CounterLabel counter = counterLabel as CounterLabel;
          counter._border.Height = height;
          counter._value.Height = height;

          // With a new width of 200, width is 100, so a value with 4 positions gets 25 each, and
          // the loop below makes each 24.
          double numberWidth = width / counter._value.Positions.Count;
          // A zero control width would give zero-wide positions, so 5 is used instead.
          if (numberWidth == 0)
            numberWidth = 5;
          for (int i = 0; i < counter._value.Positions.Count; i++)
          {
            // One unit is taken off each position wider than 1; positions of 1 or less keep their
            // width.
            counter._value.Positions[i].Width = numberWidth > 1 ? numberWidth - 1 : numberWidth;
          }
        }
      }
    }

    #endregion

    #region Public methods

    public override int ChartFontSize
    {
      set
      {
        _fontSize = value;
        foreach (var counterLabel in _countersPanel.Children)
        {
          CounterLabel counter = counterLabel as CounterLabel;
          if (counter != null)
            counter.SetFontSize(value);
        }
      }
    }

    public override CollectionSeries DataSource
    {
      set
      {
        try
        {
          // The update runs later on the UI thread, after the setter has returned.
          Dispatcher.BeginInvoke(() =>
            {
              foreach (var counterLabel in _countersPanel.Children)
              {
                CounterLabel counter = counterLabel as CounterLabel;
                counter.Visibility = Visibility.Collapsed;
              }
              if (value != null)
              {
                if (value.DataSeries != null)
                {
                  _noDataControl.Visibility = Visibility.Collapsed;
                  var graphDataType =
                    GraphController.Instance.GraphDataTypes.FirstOrDefault(g => g.DataType == value.TemplateType);
                  // The nth series is paired with the nth child of the panel, so the panel needs
                  // at least as many children as there are series.
                  int dataIndex = 0;
                  foreach (var dataSerie in value.DataSeries)
                  {
                    CounterLabel counterLabel =
                      _countersPanel.Children[dataIndex] as CounterLabel;
                    var valueName =
                      PropertiesHelper.Helper.GetEnumValueName(
                        UserGraphValue.GetGraphValue(graphDataType.ValuesType, dataSerie.Name));
                    // Only the last data point of the series is shown.
                    counterLabel.SetData(valueName, dataSerie.Data.LastOrDefault().Value);
                    SetThreshold(value.Threshold);
                    counterLabel.SetFontSize(_fontSize);
                    counterLabel.Visibility = Visibility.Visible;
                    dataIndex++;
                  }
                }
                else
                {
                  _noDataControl.Visibility = Visibility.Visible;
                }
              }
              _noDataControl.icon.Style = NoDataStyle();
              // SetNoDataVisibility has the final say and replaces the visibility set above.
              _noDataControl.Visibility = SetNoDataVisibility(value);
            });
        }

        catch (Exception)
        {
        }
      }
    }

    public override void SetThreshold(int threshold)
    {
      foreach (var counterLabel in _countersPanel.Children)
      {
        CounterLabel counter = counterLabel as CounterLabel;
        if (counter != null)
          counter.SetThreshold(threshold);
      }
    }
    public override void Clear()
    {
      base.Clear();
      // Detached so the control no longer resizes its labels after being cleared.
      SizeChanged -= CounterControl_SizeChanged;
    }

    #endregion

    protected override NoDataControl NoDataControl
    {
      get { return _noDataControl; }
    }
  }
}
