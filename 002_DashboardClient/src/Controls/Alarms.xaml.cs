/*
 * A user control that shows new and closed alarms in two grids on separate tabs, binding both
 * grids from AlarmController once the alarm data is available. The toolbar handlers act on the
 * grid of the selected tab: saving it to a file, or deleting its checked rows after a confirmation
 * dialog. The close button works only on the new-alarms grid.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using System.Windows.Threading;
using CommonControlLib;
using DashboardClient.DashboardClientService;
using DashboardClient.UserObjects;
using PropertiesHelper.Resources.Messages;

namespace DashboardClient.Controls
{
    public partial class Alarms : UserControl
    {
        #region members

        private DispatcherTimer _timer;

        #endregion

        #region Constructor
        public Alarms()
        {
            InitializeComponent();

            _timer = new DispatcherTimer();

            // Inside the delegate passed to LoadAlarms, the grids are bound right away only if
            // ServerController already lists at least one server. Otherwise binding is deferred to
            // the CompanyLoaded event.
            AlarmController.Instance.LoadAlarms(delegate()
            {
                if (ServerController.ServerCollection.Count() > 0)
                {
                    grdAlarmsNew._alarmsGrid.ItemsSource = AlarmController.Instance.NewAlarms;
                    grdAlarmsClose._alarmsGrid.ItemsSource = AlarmController.Instance.ClosedAlarms;
                }
                else
                    CompanyController.Instance.CompanyLoaded += new EventHandler(Instance_CompanyLoaded);
            });
        }

        /// <summary>
        /// Gives the same two bindings as the constructor's delegate, for the case where no server
        /// was known when that delegate ran.
        /// </summary>
        void Instance_CompanyLoaded(object sender, EventArgs e)
        {
            grdAlarmsNew._alarmsGrid.ItemsSource = AlarmController.Instance.NewAlarms;
            grdAlarmsClose._alarmsGrid.ItemsSource = AlarmController.Instance.ClosedAlarms;
        }

        #endregion

        private void btnSaveToFile_Click(object sender, RoutedEventArgs e)
        {
            // Tab index 0 is the new-alarms grid, and any other index means the closed-alarms
            // grid. The same rule is used for deleting.
            if (this._TabControl.SelectedIndex == 0)
                this.grdAlarmsNew.SaveToFile();
            else
                this.grdAlarmsClose.SaveToFile();
        }

        private void btnDeleteClosed_Click(object sender, RoutedEventArgs e)
        {
            ObservableCollection<DashboardAlarm> selectedItems = null;
            if (this._TabControl.SelectedIndex == 0)
                selectedItems = this.grdAlarmsNew._alarmsGrid.ItemsSource as ObservableCollection<DashboardAlarm>;
            else
                selectedItems = this.grdAlarmsClose._alarmsGrid.ItemsSource as ObservableCollection<DashboardAlarm>;

            // Only checked rows count. With none checked, or no rows bound yet, an information
            // message is shown and no confirmation is asked.
            if (selectedItems == null || selectedItems.Count(a => a.IsChecked) == 0)
            {
                MessageBoxWindow warningMessage = new MessageBoxWindow(String.Format(MessageResources.DashboardAdministration_NoItemSelected, MessageBoxIconType.Information));
                warningMessage.Show();
                return;
            }

            MessageBoxWindow msg = new MessageBoxWindow(String.Format(MessageResources.Alarms_Delete, MessageBoxIconType.Question));
            // The deletion itself happens in msg_Closed, and only if the user confirms.
            msg.Closed += new EventHandler(msg_Closed);
            msg.Show();
        }

        void msg_Closed(object sender, EventArgs e)
        {
            MessageBoxWindow msg = sender as MessageBoxWindow;
            if (msg.MessageBoxWindowResult == MessageBoxResult.OK)
            {
                // The tab index is read again here rather than kept from the click. The grid
                // deleted from is the one selected when the dialog closes.
                if (this._TabControl.SelectedIndex == 0)
                    this.grdAlarmsNew.Delete();
                else
                    this.grdAlarmsClose.Delete();
            }
        }

        /// <summary>
        /// Acts on the new-alarms grid whichever tab is selected.
        /// </summary>
        private void btnClose_Click(object sender, RoutedEventArgs e)
        {
            this.grdAlarmsNew.Close();
        }
    }
}
