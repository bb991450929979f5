/*
 * Shows dashboard alarms in a grid with a checkbox on each row and a select-all checkbox in the
 * header. Every bulk action works on the alarms whose IsChecked is set: export to CSV, delete, or
 * close through AlarmController. Row checkboxes are wired once as rows load, and unchecking one
 * clears the header box. When the property or alarm resources change language, each alarm's text
 * is rebuilt and the visible type and message cells are re-bound.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.IO;
using System.Windows.Media.Animation;
using System.Text;
using CommonControlLib.UserControls;
using DashboardClient.DashboardClientService;
using DashboardClient.UserObjects;
using CommonControlLib.Resources;
using DashboardClient.Utility;
using System.ComponentModel;
using PropertiesHelper.Resources.Captions;
using PropertiesHelper.Resources.Buttons;

namespace DashboardClient.Controls
{
    public partial class AlarmsTable : UserControl
    {
        /// <summary>
        /// Indexes into _alarmsGrid.Columns; they must follow the order of the grid's columns.
        /// </summary>
        private const int SELECTED_COL = 0;
        private const int DATE_COL = 1;
        private const int TYPE_COL = 2;
        private const int SERVER_NAME_COL = 3;
        private const int MESSAGE_COL = 4;

        /// <summary>
        /// The header select-all checkbox, captured on its first click; until then it is null, and
        /// new rows start unchecked.
        /// </summary>
        CheckBox _chkSelect;

        public AlarmsTable()
        {
            InitializeComponent();
            LocalizedStrings.Instance.PropertyChanged += new PropertyChangedEventHandler(LocalizedStrings_PropertyChanged);
        }


        /// <summary>
        /// Other localized resource sets do not affect alarm text, so their changes are ignored.
        /// </summary>
        void LocalizedStrings_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName != "PropertyResources" &&
                e.PropertyName != "AlarmsResources")
            {
                return;
            }
            
            if (_alarmsGrid.ItemsSource != null)
            {
                foreach (DashboardAlarm alarm in _alarmsGrid.ItemsSource)
                {
                    alarm.GetText();
                    // GetCellContent returns null for rows that are not currently displayed; those
                    // get the new text when they are next shown.
                    if (_alarmsGrid.Columns[TYPE_COL].GetCellContent(alarm) != null)
                    {
                        TextBlock typeText = _alarmsGrid.Columns[TYPE_COL].GetCellContent(alarm) as TextBlock;
                        HelperMethods.UpdateTextBinding(typeText);

                        TextBlock eventText = _alarmsGrid.Columns[MESSAGE_COL].GetCellContent(alarm) as TextBlock;
                        HelperMethods.UpdateTextBinding(eventText);

                    }
                }
            }
        }
        /// <summary>
        /// Rows are reused as the grid scrolls, so LoadingRow can fire again for the same checkbox.
        /// Setting Tag marks it as already wired, which stops a second Click handler from being
        /// added.
        /// </summary>
        private void _alarmsGrid_LoadingRow(object sender, DataGridRowEventArgs e)
        {
            CheckBox chkSelect =
                _alarmsGrid.Columns[SELECTED_COL].GetCellContent(e.Row) as CheckBox;
            if (null != chkSelect && null == chkSelect.Tag)
            {
                chkSelect.Click += new RoutedEventHandler(chkBox_Click);
                (e.Row.DataContext as DashboardAlarm).IsChecked = null != _chkSelect ? _chkSelect.IsChecked.Value : false;
                chkSelect.Tag = true;
            }
        }

        /// <summary>
        /// Only unchecking a row clears the header; checking every row by hand does not check it.
        /// </summary>
        void chkBox_Click(object sender, RoutedEventArgs e)
        {
            CheckBox chk = sender as CheckBox;
            Boolean isSelect = chk.IsChecked.Value;

            if (null != _chkSelect && !isSelect)
            {
                _chkSelect.IsChecked = false;
            }            
        }
        private void _chkSelectAll_Click(object sender, RoutedEventArgs e)
        {
            _chkSelect = sender as CheckBox;
            Boolean isSelect = _chkSelect.IsChecked.Value;
            SelectAll(isSelect);          
        }
        void SelectAll(bool isSelect)
        {
            foreach (DashboardAlarm alarm in _alarmsGrid.ItemsSource)
            {
                if (null != alarm)
                    alarm.IsChecked = isSelect;
            }
        }

        /// <summary>
        /// Writes a header of localized captions and then one line per checked alarm: date and
        /// short time, type, server name and text, each followed by a comma.
        /// </summary>
        public void SaveToFile()
        {
            SaveFileDialog saveFileDialog = new SaveFileDialog();
            saveFileDialog.Filter = "CSV Files (*.csv)|*.csv";
            if (saveFileDialog.ShowDialog() == true)
            {
                Stream stream;
                if ((stream = saveFileDialog.OpenFile()) != null)
                {

                    var resourceManager = new System.Resources.ResourceManager("PropertiesHelper.Resources.Properties.PropertyResources", typeof(PropertiesHelper.Resources.Properties.PropertyResources).Assembly);
                    

                    StreamWriter writer = new StreamWriter(stream, System.Text.Encoding.UTF8);

                    writer.WriteLine(string.Format("{0}, {1}, {2}, {3}",
                        CaptionsResources.DATE,
                        CaptionsResources.TYPE,
                        CaptionsResources.SERVERNAME,
                        CaptionsResources.MESSAGE));
                    writer.Flush();

                    foreach (DashboardAlarm alarm in _alarmsGrid.ItemsSource)
                    {
                        try
                        {
                            // Only checked alarms are exported. A null ServerName is written empty;
                            // a row that throws is dropped and the export continues.
                            if (alarm.IsChecked)
                            {
                                StringBuilder rowData = new StringBuilder();
                                rowData.Append(alarm.Createdate.ToShortDateString() + " " + alarm.Createdate.ToShortTimeString() + ",");
                                rowData.Append(alarm.Type.ToString() + ",");
                                rowData.Append(alarm.ServerName + ",");
                                rowData.Append(alarm.Text + ",");
                                writer.WriteLine(rowData.ToString());
                            }
                        }
                        catch (Exception)
                        {

                        }
                    }
                    writer.Flush();
                    // Closing the writer also closes the stream beneath it.
                    writer.Close();
                    stream.Close();
                }
            }
        }
        /// <summary>
        /// Loops from the end, so an item removed from the collection during the loop does not
        /// shift the indexes still to be visited. After deleting, the header checkbox is cleared.
        /// </summary>
        internal void Delete()
        {
            ObservableCollection<DashboardAlarm> alarms = _alarmsGrid.ItemsSource as ObservableCollection<DashboardAlarm>;
            for (int i = alarms.Count - 1; i >= 0; i--)
			{
			    DashboardAlarm alarm = alarms[i] as DashboardAlarm;
                if (null != alarm && alarm.IsChecked)
                {
                    AlarmController.Instance.DeleteAlarm(alarm);
                }
		    }
            if (null != _chkSelect)
            _chkSelect.IsChecked = false;
        }

        /// <summary>
        /// Works on AlarmController's NewAlarms collection rather than on the grid's items, closing
        /// each checked alarm. The loop runs from the end for the same index reason as Delete.
        /// </summary>
        internal void Close()
        {
            for (int i = AlarmController.Instance.NewAlarms.Count - 1; i >= 0; i--)
			{
			    DashboardAlarm alarm = AlarmController.Instance.NewAlarms[i] as DashboardAlarm;
                if (null != alarm && alarm.IsChecked)
                {
                    AlarmController.Instance.CloseAlarm(alarm);
                }
		    }

            if (null != _chkSelect)
            _chkSelect.IsChecked = false;
        }

    }
}
