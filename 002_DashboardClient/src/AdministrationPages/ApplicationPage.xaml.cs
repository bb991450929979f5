/*
 * Edits the dashboard's application settings: company name, startup toggling mode, toggling time,
 * grid layout and language, checked against one DashboardConfiguration cached in a static field.
 * When the page loads, it tags the layout radio buttons with their sizes and then fills the
 * controls from the cached or controller configuration. Every edit handler recomputes IsNeedSave,
 * which compares each control with the cached configuration and sets the save icon. Save writes
 * the controls back into that object and sends it through ConfigController. If the new layout has
 * fewer rows or columns than before, it first asks for confirmation and then moves server graphs
 * that no longer fit.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using DashboardClient.DashboardClientService;
using System.Collections.Generic;
using System.Linq;
using DashboardClient.UserObjects;
using System.Windows.Controls.Data.DataForm.Toolkit;
using CommonControlLib;
using CommonControlLib.BusinessObjects;
using CommonControlLib.Resources;
using CommonControlLib.UserControls;
using System.Globalization;
using PropertiesHelper.Resources.Messages;
using DashboardClient.Utility;
using PropertiesHelper.Resources.Buttons;

namespace DashboardClient.AdministrationPages
{
    public partial class ApplicationPage : BasePage, ISaveChanges
    {
        private const string LAYOUT_GROUPNAME = "View";
        private const string STARTUP_MODE_GROUPNAME = "StartupMode";

        /// <summary>
        /// Static, so the loaded configuration is shared by every instance of the page and kept
        /// across navigations; Loaded fetches it while it is still null and fills each new page's
        /// controls from it.
        /// </summary>
        private static DashboardConfiguration _configuration;

        /// <summary>
        /// Handlers are wired here and not in XAML so that Unloaded can remove the ConfigUpdated
        /// subscription that Loaded adds.
        /// </summary>
        public ApplicationPage()
        {
            InitializeComponent();

            this.Loaded += new RoutedEventHandler(ApplicationPage_Loaded);
            this.Unloaded += new RoutedEventHandler(ApplicationPage_Unloaded);
        }

        #region Methods

        /// <summary>
        /// Discards unsaved edits whenever the controller reports a configuration update.
        /// </summary>
        private void ConfigUpdated(object sender, BooleanEventArgs e)
        {
            Restore();
        }
        private void SetStartupMode(bool isTransitionEnabled)
        {
            _btnEnableToggle.IsChecked = isTransitionEnabled;
            _btnDisableToggle.IsChecked = !isTransitionEnabled;
        }
        /// <summary>
        /// Tag holds Size(cols, rows), so width is columns and height is rows; for example 2 rows
        /// and 3 cols matches _btnLayout3X2, tagged Size(3, 2). Tags must already be set, or the
        /// unboxing cast throws.
        /// </summary>
        private void SetLayoutMode(int rows, int cols)
        {
            List<RadioButton> radioButtonList = new List<RadioButton>();
            GetRadioButtons(LAYOUT_GROUPNAME, radioButtonList);

            foreach (var radioButton in radioButtonList)
            {
                if ((Size)radioButton.Tag == new Size(cols, rows))
                {
                    radioButton.IsChecked = true;
                    return;
                }
            }

            // No button matches the stored layout, so the checked one is cleared and no layout
            // shows as selected.
            RadioButton cb = GetCheckedRadioButton(LAYOUT_GROUPNAME);
            if (null != cb)
                cb.IsChecked = false;
        }

        private RadioButton GetCheckedRadioButton(string group)
        {
            List<RadioButton> radioButtonList = new List<RadioButton>();
            GetRadioButtons(group, radioButtonList);

            RadioButton checkedRadioButton = null;
            foreach (var checkBox in radioButtonList)
            {
                if (checkBox.IsChecked.Value)
                {
                    checkedRadioButton = checkBox;
                    break;
                }
            }

            return checkedRadioButton;
        }

        /// <summary>
        /// Fills the caller's list with the fixed buttons of the named group; an unknown group name
        /// adds nothing.
        /// </summary>
        private void GetRadioButtons(string group, List<RadioButton> radioButtonList)
        {
            if (group == LAYOUT_GROUPNAME)
            {
                radioButtonList.Add(_btnLayout2X2);
                radioButtonList.Add(_btnLayout3X2);
                radioButtonList.Add(_btnLayout3X3);
                radioButtonList.Add(_btnLayout4X3);
            }
            else if (group == STARTUP_MODE_GROUPNAME)
            {
                radioButtonList.Add(_btnEnableToggle);
                radioButtonList.Add(_btnDisableToggle);
            }
        }

        /// <summary>
        /// On a null configuration the controls keep their values and only the permission state is
        /// applied. The language combo selects HelperMethods' default culture rather than the
        /// configuration's DefaultLanguage.
        /// </summary>
        private void GetConfigurationCallback(DashboardConfiguration configuration)
        {
            if (configuration != null)
            {
                _configuration = configuration;

                this.DataContext = _configuration;
                _dataFormDashboard.DataContext = _configuration;
                _txtCompanyName.Text = _configuration.CompanyName;
                _udTogglingTime.Value = Convert.ToDouble(_configuration.TogglingTimeInSec);
                _cmbLanguage.ItemsSource = HelperMethods.Instance.SupportedCultures;
                _cmbLanguage.SelectedItem = HelperMethods.Instance.SupportedCultures.FirstOrDefault(c => c.Name == HelperMethods.Instance.DefaultCulture);

                SetStartupMode(_configuration.IsTransitionEnabled);
                SetLayoutMode(_configuration.NumOfRows, _configuration.NumOfCols);                
            }

            EnablePageByPermission();
        }

        /// <summary>
        /// Runs after the server accepts the configuration. The controls now match _configuration,
        /// so the icon turns to its no-changes state, and the new company name is passed to
        /// CompanyController.
        /// </summary>
        private void SetConfigurationCallback()
        {
            _cmdSave.SetIcon(IsNeedSave);
            CompanyController.Instance.CompanyName = _configuration.CompanyName;
            _cmdSave.StopAnimation();
        }
        #endregion

        #region Events
        private void ApplicationPage_Loaded(object sender, RoutedEventArgs e)
        {
            // Must run before the configuration is applied, because SetLayoutMode and IsNeedSave
            // cast each layout button's Tag to Size.
            SetLayoutRadioButtonsTag();

            // A configuration cached by an earlier page instance is preferred over the
            // controller's copy.
            GetConfigurationCallback(_configuration ?? ConfigController.Config);

            _cmdSave.SetIcon(IsNeedSave);
            // While the page is shown, any configuration update reloads its controls from
            // _configuration.
            ConfigController.Instance.ConfigUpdated += new EventHandler<BooleanEventArgs>(ConfigUpdated);
        }

        private void ApplicationPage_Unloaded(object sender, RoutedEventArgs e)
        {
            // A new delegate for the same method and target compares equal, so this removes the
            // handler that Loaded added.
            ConfigController.Instance.ConfigUpdated -= new EventHandler<BooleanEventArgs>(ConfigUpdated);
        }
        private void SetLayoutRadioButtonsTag()
        {
            List<RadioButton> radioButtonList = new List<RadioButton>();
            GetRadioButtons(LAYOUT_GROUPNAME, radioButtonList);

            foreach (var radioButton in radioButtonList)
            {
                if (radioButton == _btnLayout2X2)
                    radioButton.Tag = new Size(2, 2);
                else if (radioButton == _btnLayout3X2)
                    radioButton.Tag = new Size(3, 2);
                else if (radioButton == _btnLayout3X3)
                    radioButton.Tag = new Size(3, 3);
                else if (radioButton == _btnLayout4X3)
                    radioButton.Tag = new Size(4, 3);
            }
        }
        /// <summary>
        /// Offers to save the page's unsaved changes, as the main page does when leaving a page.
        /// </summary>
        private void CheckSaveChanges()
        {
            MainPage.Current.CheckSaveChanges(this, null);
        }

        /// <summary>
        /// Gives the user a chance to save edits before leaving, then refreshes the icon from what
        /// remains.
        /// </summary>
        protected override void OnNavigatingFrom(System.Windows.Navigation.NavigatingCancelEventArgs e)
        {
            CheckSaveChanges();
            _cmdSave.SetIcon(IsNeedSave);
            base.OnNavigatingFrom(e);
        }
        private void _cmdSave_Click(object sender, RoutedEventArgs e)
        {
            Save();
        }
        /// <summary>
        /// _cmdSave may still be null if this handler runs before that field is assigned.
        /// </summary>
        private void _btnLayout_Checked(object sender, RoutedEventArgs e)
        {
            DisplayLayoutPreview((Size)(sender as RadioButton).Tag);

            if (null != _cmdSave)
                _cmdSave.SetIcon(IsNeedSave);
        }
        /// <summary>
        /// Builds the preview grid's name from the size; Size(3, 2) looks up "_preview3x2". If no
        /// grid has that name, the current preview stays shown.
        /// </summary>
        private void DisplayLayoutPreview(Size s)
        {
            string layoutPreviewName = string.Format("_preview{0}x{1}", s.Width, s.Height);
            Grid previewGrid = LayoutRoot.FindName(layoutPreviewName) as Grid;

            if (previewGrid == null)
                return;

            _preview2x2.Visibility = Visibility.Collapsed;
            _preview3x2.Visibility = Visibility.Collapsed;
            _preview3x3.Visibility = Visibility.Collapsed;
            _preview4x3.Visibility = Visibility.Collapsed;
            previewGrid.Visibility = Visibility.Visible;
        }
        private void _cbTransitionEnabled_Checked(object sender, RoutedEventArgs e)
        {
            if (null != _cmdSave)
                _cmdSave.SetIcon(IsNeedSave);
        }
        private void _udTogglingTime_ValueChanged(object sender, Telerik.Windows.Controls.RadRangeBaseValueChangedEventArgs e)
        {
            if (null != _cmdSave)
                _cmdSave.SetIcon(IsNeedSave);
        }
        private void _txtCompanyName_TextChanged(object sender, RoutedEventArgs e)
        {
            if (null != _cmdSave)
                _cmdSave.SetIcon(IsNeedSave);
        }

        /// <summary>
        /// Returns true at the first control that differs from _configuration. Before any
        /// configuration has loaded there is nothing to compare, so it reports no changes. Groups
        /// with no checked button are skipped.
        /// </summary>
        public bool IsNeedSave
        {
            get
            {
                if (_configuration == null)
                    return false;

                if (_configuration.CompanyName != _txtCompanyName.Text)
                    return true;

                RadioButton rbStartupMode = GetCheckedRadioButton(STARTUP_MODE_GROUPNAME);
                if (rbStartupMode != null)
                {
                    if (rbStartupMode == _btnEnableToggle && !_configuration.IsTransitionEnabled)
                        return true;

                    if (rbStartupMode == _btnDisableToggle && _configuration.IsTransitionEnabled)
                        return true;
                }

                RadioButton rbLayout = GetCheckedRadioButton(LAYOUT_GROUPNAME);
                if (rbLayout != null)
                {
                    Size s = (Size)rbLayout.Tag;
                    if (s.Height != _configuration.NumOfRows || s.Width != _configuration.NumOfCols)
                        return true;
                }

                if (_configuration.TogglingTimeInSec != _udTogglingTime.Value)
                    return true;

                if (_cmbLanguage.SelectedValue != null && _configuration.DefaultLanguage != (_cmbLanguage.SelectedValue as CultureInfo).Name)
                    return true;

                return false;
            }
        }
        /// <summary>
        /// Expects a layout button to be checked. Shrinking either dimension, for example 3x3 down
        /// to 3x2 (rows 3 to 2), shows a warning first, and the save runs only when that dialog
        /// closes.
        /// </summary>
        public void Save()
        {
            RadioButton rbLayout = GetCheckedRadioButton(LAYOUT_GROUPNAME);
            Size s = (Size)rbLayout.Tag;
            if (_configuration.NumOfRows > (int)s.Height || _configuration.NumOfCols > (int)s.Width) //ask if layout dimentions was decreased
            {
                var confirmation = new MessageBoxWindow(string.Format(MessageResources.DashboardAdministration_ChangeLayoutDimentions, MessageBoxIconType.Warning));
                confirmation.Closed += (sender1, e1) =>
                {
                    MessageBoxWindow messageBoxWindow = sender1 as MessageBoxWindow;
                    // Closing without a true result restores the stored layout, but the other
                    // edited fields are still saved below.
                    if (!messageBoxWindow.DialogResult.GetValueOrDefault() || !messageBoxWindow.DialogResult.HasValue) //if user doesn't confirm then restore prior mode
                    {
                        SetLayoutMode(_configuration.NumOfRows, _configuration.NumOfCols);
                    }

                    SaveConfiguration();
                    
                    // Graphs are moved only after a confirmed shrink, once the smaller dimensions
                    // are in _configuration.
                    if (messageBoxWindow.DialogResult.GetValueOrDefault() && messageBoxWindow.DialogResult.HasValue) //if user confirm then update servers layout.
                    {
                        UpdateServersLayout();
                    }
                };
                confirmation.Show();
            }
            else
            {
                SaveConfiguration();
            }
        }

        /// <summary>
        /// Any graph whose slot number exceeds rows times cols is hidden, moved to slot 1 and
        /// updated on the server. With 2x2 there are 4 slots, so a graph at slot 5 is affected.
        /// </summary>
        private void UpdateServersLayout()
        {
            for (int i = 0; i < ServerController.ServerCollection.Count(null); i++)
            {
                foreach (var userGraph in ServerController.ServerCollection[i].UserGraphs)
                {
                    if (userGraph.LocationNum > _configuration.NumOfRows * _configuration.NumOfCols)
                    {
                        userGraph.Visible = false;
                        userGraph.LocationNum = 1;
                        userGraph.Update(null);
                    }
                }
            }
        }

        /// <summary>
        /// The animation runs until SetConfigurationCallback stops it once the server replies. This
        /// copies each control into the shared cached object, so other pages see the values before
        /// the save completes.
        /// </summary>
        private void SaveConfiguration()
        {
            _cmdSave.StartAnimation();

            RadioButton rbLayout = GetCheckedRadioButton(LAYOUT_GROUPNAME);
            Size s = (Size)rbLayout.Tag;
            RadioButton rbStartupMode = GetCheckedRadioButton(STARTUP_MODE_GROUPNAME);

            _configuration.CompanyName = _txtCompanyName.Text;
            _configuration.IsTransitionEnabled = rbStartupMode == _btnEnableToggle;
            _configuration.NumOfRows = (int)s.Height;
            _configuration.NumOfCols = (int)s.Width;
            _configuration.TogglingTimeInSec = Convert.ToInt32(_udTogglingTime.Value);
            _configuration.DefaultLanguage = _cmbLanguage.SelectedValue.ToString();

            ConfigController.SetConfiguration(_configuration, SetConfigurationCallback, null);
        }

        /// <summary>
        /// Refills the controls from the cached object, which discards edits not yet saved, then
        /// clears the save icon and any running animation.
        /// </summary>
        public void Restore()
        {
            GetConfigurationCallback(_configuration);

            _cmdSave.SetIcon(false);
            _cmdSave.StopAnimation();
        }

        /// <summary>
        /// Only administrators can edit fields or save; for other users every input on the page is
        /// read-only.
        /// </summary>
        internal override void EnablePageByPermission()
        {
            bool isAdmin = PermissionManager.Instance.CurrentUser.IsAdministrator;
            _txtCompanyName.IsEnabled = isAdmin;           
            _btnEnableToggle.IsEnabled = isAdmin;
            _btnDisableToggle.IsEnabled = isAdmin;
            _udTogglingTime.IsEnabled = isAdmin;
            _btnLayout2X2.IsEnabled = isAdmin;
            _btnLayout3X2.IsEnabled = isAdmin;
            _btnLayout3X3.IsEnabled = isAdmin;
            _btnLayout4X3.IsEnabled = isAdmin;
            _cmbLanguage.IsEnabled = isAdmin;
            _cmdSave.IsEnabled = isAdmin;
        }


        #endregion

        private void _btnStartupMode_Checked(object sender, RoutedEventArgs e)
        {
            if (null != _cmdSave)
                _cmdSave.SetIcon(IsNeedSave);
        }

        private void _cmbLanguage_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (null != _cmdSave)
                _cmdSave.SetIcon(IsNeedSave);
        }
        


    }
}
