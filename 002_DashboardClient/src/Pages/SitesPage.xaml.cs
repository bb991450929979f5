/*
 * Administrative map page. It shows site pins on a map and lets a user choose the map tile source,
 * upload a zip of map tiles, upload or clear a company icon, and restore the default maps. The
 * constructor connects controller events, grid resizing and language changes to pin and layout
 * refreshes, and Page_Loaded subscribes to the company tree and applies the current configuration.
 * Browse checks a picked file and stores it in a static FileInfo; a Set click then reads it and
 * calls the data service asynchronously, with an UploadExceptionHandler installed on ServerProxy
 * so a failure resets the button and path. The map-source combo backs ISaveChanges: IsNeedSave
 * compares the combo with the stored configuration, and Save writes it back.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using System.Linq;
using DashboardClient.DashboardClientService;
using DashboardClient.Controls;
using DashboardClient.DataService;
using DashboardClient.UserObjects;
using PropertiesHelper;
using Telerik.Windows.Controls.Map;
using System.ComponentModel;
using CommonControlLib;
using CommonControlLib.UserControls;
using System.Collections.Generic;
using Telerik.Windows.Controls;
using System.ServiceModel;
using System.IO;
using System.Windows.Threading;
using PropertiesHelper.Resources.Messages;
using Microsoft.Win32;
using System.Collections.ObjectModel;

namespace DashboardClient.Pages
{
    public partial class SitesPage : BasePage, ISaveChanges
    {
        /// <summary>
        /// Raised with the combo as sender when the provider switches, and with the page as sender
        /// from SetConfigurationCallback; it is invoked only when handlers are attached.
        /// </summary>
        public event EventHandler SitesModified;

        #region Map

        /// <summary>
        /// Map archive chosen by Browse. It is static, so it outlives a page instance, and it is
        /// set to null after the confirm step, on an upload error or on rejection, which makes
        /// _cmdSet_Click return at once.
        /// </summary>
        static FileInfo lastFileOpened = null;
        /// <summary>
        /// Checked in Browse and again on the bytes read in _cmdSet_Click; a 12,000,000-byte zip
        /// fails both checks.
        /// </summary>
        const int MAX_FILE_SIZE_IN_BYTES = 10000000;
        /// <summary>
        /// Archive names must start with this prefix, so "TILES_europe.zip" passes and "europe.zip"
        /// is rejected.
        /// </summary>
        const string COMPRESSED_FILE_NAME_PREFIX = "TILES_";
        
        /// <summary>
        /// Points to the most recently constructed page, because each constructor call overwrites
        /// _instance.
        /// </summary>
        public static SitesPage Current
        {
            get { return _instance; }
        } static private SitesPage _instance; 

        /// <summary>
        /// Icon file chosen by Browse; it is cleared by UploadIcon_Reset, by a rejected pick or
        /// after a successful icon upload.
        /// </summary>
        static FileInfo lastIconFileOpened = null;
        /// <summary>
        /// Icon cap of 256,000 bytes, checked in Browse and again after reading; icons have no
        /// name-prefix rule.
        /// </summary>
        static int MAX_ICON_FILE_SIZE_IN_BYTES = 256000;
        
        /// <summary>
        /// Provider names bound to _cmbMapSource; the collection is refilled in place on a language
        /// change, so the binding keeps the same object.
        /// </summary>
        ObservableCollection<string> _list = new ObservableCollection<string>();

        /// <summary>
        /// Tracks the chosen provider so the right name can be reselected after the list is
        /// rebuilt.
        /// </summary>
        MapProvider _currentProvider;
        /// <summary>
        /// Clears the tile-not-found message 3 seconds after the most recent missing tile.
        /// </summary>
        DispatcherTimer _clearLblTimer;

        public SitesPage()
        {
            InitializeComponent();
            _instance = this;

           // Registers the missing-tile callback; Page_Loaded and SetConfigurationCallback repeat
           // this call.
           _map.SetMapProviders(provider_TileNotFoundInServer);

            // Each description is parsed back to a MapProvider and stored as its value name; these
            // strings are what GetConfigurationCallback selects and what IsNeedSave and Save
            // parse.
            foreach (string value in PropertiesHelper.Helper.GetEnumDescriptions(MapProvider.OnlineOpenStreet))
            {
                MapProvider provider = (MapProvider)Helper.ParseEnum(typeof(MapProvider), value);
                _list.Add(Helper.GetEnumValueName(provider));
            }

            _cmbMapSource.ItemsSource = _list;

            // The controller singletons keep these handlers; this class never removes them.
            SiteController.Instance.SiteUpdated   += new EventHandler<SiteEventArgs>(Instance_SiteUpdated);
            ServerController.Instance.ServerUpdated += new EventHandler<ServerEventArgs>(Instance_ServerUpdated);

            // Adding or deleting a site re-places every pin, not just one.
            SiteController.Instance.SiteDeleted   += new EventHandler<SiteEventArgs>(Instance_SiteCollectionChanged);
            SiteController.Instance.SiteAdded     += new EventHandler<SiteEventArgs>(Instance_SiteCollectionChanged);

            _mapGrid.SizeChanged += new SizeChangedEventHandler(_mapGrid_SizeChanged);

            LocalizedStrings.Instance.PropertyChanged += new PropertyChangedEventHandler(LocalizedStrings_PropertyChanged);

            // The menu receives this page and is attached to the whole page.
            this._contextMenu = new MapContextMenu(this);
            RadContextMenu.SetContextMenu(this, this._contextMenu);
           
            // Interval and Tick are set later, in provider_TileNotFoundInServer.
            this._clearLblTimer = new DispatcherTimer();
            
        }

        /// <summary>
        /// Only a PropertyResources change rebuilds the list. Clearing it drops the combo
        /// selection, so the current provider's name is selected again; both selection changes
        /// leave one of the added or removed lists empty, so _cmbMapSource_SelectionChanged raises
        /// nothing.
        /// </summary>
        private void LocalizedStrings_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName != "PropertyResources")
            {
                return;
            }

            _list.Clear();
            foreach (string value in PropertiesHelper.Helper.GetEnumDescriptions(MapProvider.OnlineOpenStreet))
            {
                MapProvider provider = (MapProvider)Helper.ParseEnum(typeof(MapProvider), value);
                _list.Add(Helper.GetEnumValueName(provider));
            }
            _cmbMapSource.SelectedItem = Helper.GetEnumValueName(_currentProvider);
        }

        /// <summary>
        /// Refreshes the pin of the affected site and of the selected server's site; when both are
        /// the same site, it is updated twice.
        /// </summary>
        void Instance_ServerUpdated(object sender, ServerEventArgs e)
        {
            foreach (DashboardClient.DashboardClientService.Site site in SiteController.Instance.SitesCollection)
            {
                if (site.Id == e.AffectedSite)
                {
                    _map.UpdatePinPoint(site, false);
                }
                if (e.SelectedServer != null && site.Id == e.SelectedServer.SiteID)
                {
                    _map.UpdatePinPoint(site, false);
                }
            }
        }
        
        void Instance_SiteCollectionChanged(object sender, SiteEventArgs e)
        {
            // need to update all pins
            _map.PlacePinPoints();
        }

        /// <summary>
        /// Resizes and refits the map, then forces a layout pass so the new size takes effect at
        /// once.
        /// </summary>
        void _mapGrid_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            _map.Size = e.NewSize;
            _map.FitMap();
            UpdateLayout();
        }

        /// <summary>
        /// Refreshes the site's pin and puts its name in the map caption.
        /// </summary>
        void Instance_SiteUpdated(object sender, SiteEventArgs e)
        {
            _map.UpdatePinPoint(e.ReferredSite, false);

            _map.txtCaption.Text = e.ReferredSite.Name;
            UpdateLayout();
        }

        /// <summary>
        /// Subscribes to tree selection on every load, matching the removal in Unloaded. It then
        /// applies the current tree selection and configuration directly, so the map does not wait
        /// for the first change.
        /// </summary>
        private void Page_Loaded(object sender, RoutedEventArgs e)
        {
            MainPage.Current.Tree.TreeItemChanged += new EventHandler(OnCompanyTreeItemChanged);

            _lblResult.Text = String.Empty;
            _map.SetMapProviders(provider_TileNotFoundInServer);
            

            MainPage.Current.Tree._tree.IsDragDropEnabled = true;
            

            

            OnCompanyTreeItemChanged(MainPage.Current.Tree, new EventArgs());

            GetConfigurationCallback(ConfigController.Config);
        }


        #endregion

        /// <summary>
        /// Static, so it is shared by all instances; IsNeedSave returns false while it is null.
        /// </summary>
        static DashboardConfiguration _configuration;

        /// <summary>
        /// Binds the page to the configuration and selects the stored provider in the combo;
        /// Restore reuses it to discard an unsaved choice.
        /// </summary>
        private void GetConfigurationCallback(DashboardConfiguration configuration)
        {
            _configuration = configuration;
            this.DataContext = _configuration;

            _cmbMapSource.SelectedItem = Helper.GetEnumValueName(_configuration.MapProviderMode);
            this._currentProvider = _configuration.MapProviderMode;
        }

        /// <summary>
        /// Callback handed to ConfigController.SetConfiguration by Save; it re-registers the map
        /// providers and then notifies SitesModified listeners.
        /// </summary>
        private void SetConfigurationCallback()
        {
            _map.SetMapProviders(provider_TileNotFoundInServer);

            if (SitesModified != null)
                SitesModified(this, EventArgs.Empty);
        }

        #region IPage Members
        /// <summary>
        /// A new delegate for the same method and target compares equal, so this removes the
        /// subscription added in Page_Loaded.
        /// </summary>
        private void DashboardConfiguratorPage_Unloaded(object sender, RoutedEventArgs e)
        {
            MainPage.Current.Tree.TreeItemChanged -= new EventHandler(OnCompanyTreeItemChanged);
        }
        #endregion

        /// <summary>
        /// Shows the zoom level of the missing tile. Stopping and restarting the timer means each
        /// further missing tile pushes the clearing back by another 3 seconds.
        /// </summary>
        private void provider_TileNotFoundInServer(object sender, TileNotFoundEventArgs e)
        {
            this._clearLblTimer.Stop();

            this._lblResult.Text = string.Format(MessageResources.Administration_TileNotFound, e.ZoomLevel);

            this._clearLblTimer.Interval = new TimeSpan(0, 0, 0, 3, 0);
            // Removed before it is added, so the timer keeps one handler however many tiles are
            // missing; the tick stops the timer, so the label is cleared once per run.
            this._clearLblTimer.Tick -= new EventHandler(clearLblTimer_Tick);
            this._clearLblTimer.Tick += new EventHandler(clearLblTimer_Tick);
            this._clearLblTimer.Start();
        }

        /// <summary>
        /// Stopping here makes the timer fire once per Start.
        /// </summary>
        void clearLblTimer_Tick(object sender, EventArgs e)
        {
            this._lblResult.Text = string.Empty;
            (sender as DispatcherTimer).Stop();
        }

        #region Map

        /// <summary>
        /// Upload error callback: stops the busy animation and forgets the archive, so the user
        /// must browse again.
        /// </summary>
        void UploadMap_Reset(string message)
        {
            _cmdSet.StopAnimation();
            this._txtFilePath.Text = "";
            lastFileOpened = null;
        }

        /// <summary>
        /// Icon counterpart of UploadMap_Reset.
        /// </summary>
        void UploadIcon_Reset(string message)
        {
            _cmdSetIcon.StopAnimation();
            this._txtIconPath.Text = "";
            lastIconFileOpened = null;
        }

        #endregion

        #region Tree / map - related functions

        /// <summary>
        /// Centers the map on, and captions it with, the site behind the selected tree node. A Site
        /// node is used directly, a Server through its parent container and a UserGraph through its
        /// grandparent. A Company or any other node leaves the map unchanged. The casts rely on the
        /// tree nesting Site, then Server, then UserGraph.
        /// </summary>
        void OnCompanyTreeItemChanged(object sender, EventArgs e)
        {
            CompanyTree ct = sender as CompanyTree;
            if (ct == null)
                return;

            RadTreeViewItem currentContainer = ct._tree.SelectedContainer;
            object currentItem = ct._tree.SelectedItem;
            if (currentItem == null)
                return;
            if ((currentContainer == null) && (currentItem == null))
                return;

            if (currentItem is Company)
            {

            }
            else
                if (currentItem is Site)
                {
                    _map.Center = new Location(((Site)(currentContainer.Item)).Latitude, ((Site)(currentContainer.Item)).Longitude);
                    _map.txtCaption.Text = ((Site)(currentContainer.Item)).Name;
                }
                else
                    if (currentItem is Server)
                    {
                        RadTreeViewItem siteContainer = currentContainer.ParentItem;

                        _map.Center = new Location(((Site)(siteContainer.Item)).Latitude, ((Site)(siteContainer.Item)).Longitude);
                        _map.txtCaption.Text = ((Site)(siteContainer.Item)).Name;
                    }
                    else
                        if (currentItem is UserGraph)
                        {
                            RadTreeViewItem serverContainer = currentContainer.ParentItem;
                            RadTreeViewItem siteContainer = serverContainer.ParentItem;

                            _map.Center = new Location(((Site)(siteContainer.Item)).Latitude, ((Site)(siteContainer.Item)).Longitude);
                            _map.txtCaption.Text = ((Site)(siteContainer.Item)).Name;
                        }
        }

        #endregion

        #region Button events

        /// <summary>
        /// Clicks are ignored while a restore is still animating.
        /// </summary>
        private void _cmdRestoreDefault_Click(object sender, RoutedEventArgs e)
        {
            if (_cmdRestoreDefault.IsProcessing())
            {
                return;
            }

            RestoreDefault();
        }

        /// <summary>
        /// Blocked during an upload so the stored archive is not replaced mid-upload.
        /// </summary>
        private void _cmdBrowse_Click(object sender, RoutedEventArgs e)
        {
            if (_cmdSet.IsProcessing())
            {
                return;
            }

            Browse(ref lastFileOpened, "Compressed Files(*.zip)|*.zip|All Files (*.*)|*.*", ref _txtFilePath, MAX_FILE_SIZE_IN_BYTES, COMPRESSED_FILE_NAME_PREFIX,
                string.Format(MessageResources.Dashboard_MapUploadRestrictions, Environment.NewLine));
        }

        /// <summary>
        /// Reads the whole archive into memory, checks it again, then uploads it. The callback
        /// opens a confirmation dialog whose Closed handler finishes or cancels the upload.
        /// </summary>
        private void _cmdSet_Click(object sender, RoutedEventArgs e)
        {
            if (lastFileOpened == null)
                return;

            // Installed before the call so that an exception runs UploadMap_Reset; the success
            // callback calls ResetExceptionHandler.
            ServerProxy.Instance.SetExceptionHandler(new UploadExceptionHandler(UploadMap_Reset));
            _cmdSet.StartAnimation();

            var info = new RemoteFileInfo();

            var file = lastFileOpened.OpenRead();
            var bufferSize = (int)file.Length;
            var buffer = new byte[bufferSize];
            file.Read(buffer, 0, bufferSize);
            file.Close();

            info.FileName = lastFileOpened.Name;
            info.BinaryBuffer = buffer;

            // Repeats the size and prefix checks of Browse on the bytes actually read.
            if (info.BinaryBuffer.LongCount() > MAX_FILE_SIZE_IN_BYTES || !info.FileName.StartsWith(COMPRESSED_FILE_NAME_PREFIX))
            {
                MessageBoxWindow wnd = new MessageBoxWindow(string.Format(MessageResources.Dashoard_BadFileFormat,
                    string.Format(MessageResources.Dashboard_MapUploadRestrictions, Environment.NewLine),
                    MessageBoxIconType.Error, Environment.NewLine));
                wnd.Show();

                _cmdSet.StopAnimation();
                return;
            }

            ServerProxy.Instance.DataService.UploadFileAsync(info, new PbAction<Action<string>>((strResult) =>
            {
                _cmdSet.StopAnimation();
                ServerProxy.Instance.ResetExceptionHandler();

                string msg = string.Format(MessageResources.Administration_ConfirmUpload, MessageBoxIconType.Question);
                // A non-empty result holds errors reported by the server; they are added to the
                // confirmation text.
                if (strResult.Length > 0)
                {
                    msg = string.Format(MessageResources.Administration_ConfirmUploadWithErrors,
                            MessageBoxIconType.Question, strResult, Environment.NewLine);
                }

                MessageBoxWindow wnd = new MessageBoxWindow(msg);

                wnd.Closed += new EventHandler(UploadConfirmWindow_Closed);
                wnd.Show();
            }));
        }

        /// <summary>
        /// OK confirms the upload and any other result sends false. In both cases the path and
        /// lastFileOpened are cleared when the service returns, and the success message appears
        /// only after a confirmation.
        /// </summary>
        private void UploadConfirmWindow_Closed(object sender, EventArgs e)
        {
            MessageBoxWindow box = sender as MessageBoxWindow;
            bool confirmed = (box.MessageBoxWindowResult == MessageBoxResult.OK ? true : false);

            ServerProxy.Instance.SetExceptionHandler(new UploadExceptionHandler(UploadMap_Reset));
            _cmdSet.StartAnimation();
            ServerProxy.Instance.DataService.ConfirmUploadFileAsync(lastFileOpened.Name, confirmed, new PbAction<Action>(() =>
            {
                if (confirmed)
                {
                    MessageBoxWindow wnd = new MessageBoxWindow(string.Format(MessageResources.Administration_MapsUploadOK, MessageBoxIconType.Info));
                    wnd.Show();
                }

                this._txtFilePath.Text = "";
                lastFileOpened = null;
                _cmdSet.StopAnimation();
                ServerProxy.Instance.ResetExceptionHandler();

            }));
        }

        /// <summary>
        /// Only OK starts the restore; any other result does nothing.
        /// </summary>
        private void RestoreConfirmWindow_Closed(object sender, EventArgs e)
        {
            MessageBoxWindow box = sender as MessageBoxWindow;
            if (box.MessageBoxWindowResult == MessageBoxResult.OK)
            {
                _cmdRestoreDefault.StartAnimation();
                ServerProxy.Instance.DataService.RestoreMapsAsync(new PbAction<Action>(() =>
                {
                    MessageBoxWindow wnd = new MessageBoxWindow(string.Format(MessageResources.Administration_MapsRestoreOK, MessageBoxIconType.Info));
                    wnd.Show();

                    _cmdRestoreDefault.StopAnimation();
                }));
            }
        }

        /// <summary>
        /// Asks first; RestoreConfirmWindow_Closed performs the restore.
        /// </summary>
        internal void RestoreDefault()
        {
            var wnd = new MessageBoxWindow(string.Format(MessageResources.Administration_MapsRestore, MessageBoxIconType.Question));
            wnd.Closed += new EventHandler(RestoreConfirmWindow_Closed);
            wnd.Show();
        }

        /// <summary>
        /// Works like _cmdSet_Click but has no prefix check and no confirmation step.
        /// </summary>
        private void _cmdSetIcon_Click(object sender, RoutedEventArgs e)
        {
            if (lastIconFileOpened == null)
                return;

            ServerProxy.Instance.SetExceptionHandler(new UploadExceptionHandler(UploadIcon_Reset));
            _cmdSetIcon.StartAnimation();

            var info = new RemoteFileInfo();

            var file = lastIconFileOpened.OpenRead();
            var bufferSize = (int)file.Length;
            var buffer = new byte[bufferSize];
            file.Read(buffer, 0, bufferSize);
            file.Close();

            info.FileName = lastIconFileOpened.Name;
            info.BinaryBuffer = buffer;

            if (info.BinaryBuffer.LongCount() > MAX_ICON_FILE_SIZE_IN_BYTES)
            {
                MessageBoxWindow wnd = new MessageBoxWindow(string.Format(MessageResources.Dashoard_BadFileFormat,
                    MessageResources.Dashboard_IconUploadRestrictions,
                    MessageBoxIconType.Error, Environment.NewLine));
                wnd.Show();

                _cmdSetIcon.StopAnimation();
                return;
            }

            // The service returns links keyed 0, 1 and 2, which become the Normal, Grayscale and
            // OverlayErrorSign icons; each is made absolute before the map reloads the icons.
            ServerProxy.Instance.DataService.SetCompanyIconAsync(info, new PbAction<Action<Dictionary<int, Uri>>>((links) =>
            {
                // clean old icons and already open controls

                if (CompanyController.Instance.ComapnyIcons == null)
                {
                    CompanyController.Instance.ComapnyIcons = new Dictionary<Company.IconMode, Uri>();
                }

                CompanyController.Instance.ComapnyIcons[Company.IconMode.Normal] = Map.ConvertToAbsoluteUri(links[0]);
                CompanyController.Instance.ComapnyIcons[Company.IconMode.Grayscale] = Map.ConvertToAbsoluteUri(links[1]);
                CompanyController.Instance.ComapnyIcons[Company.IconMode.OverlayErrorSign] = Map.ConvertToAbsoluteUri(links[2]);

                _map.LoadCompanyIcons(true);

                ServerProxy.Instance.ResetExceptionHandler();
                _cmdSetIcon.StopAnimation();

                this._txtIconPath.Text = "";
                lastIconFileOpened = null;
            }));
        }

        private void _cmdBrowseIcon_Click(object sender, RoutedEventArgs e)
        {
            if (_cmdSetIcon.IsProcessing())
            {
                return;
            }

            Browse(ref lastIconFileOpened, "Image Files(*.png)|*.png|All Files (*.*)|*.*", ref _txtIconPath, MAX_ICON_FILE_SIZE_IN_BYTES, null,
                MessageResources.Dashboard_IconUploadRestrictions);
        }

        /// <summary>
        /// Shared picker that writes the chosen file into fi and its name into tb. The name stays
        /// in tb even when the file is rejected; on rejection errorMsg is shown and fi is set to
        /// null, so the matching Set click does nothing.
        /// </summary>
        private void Browse(ref FileInfo fi, string fileFilter, ref TextBox tb, int sizeLimit, string prefixLimit, string errorMsg)
        {
            OpenFileDialog op = new OpenFileDialog();
            op.Filter = fileFilter;
            // FilterIndex is 1-based, so the zip or png filter is preselected.
            op.FilterIndex = 1;
            op.Multiselect = false;

            if (op.ShowDialog() == true)
            {
                fi = op.File;
                tb.Text = op.File.Name;

                // && binds tighter than ||, so the prefix test applies only when prefixLimit is
                // non-null.
                if ((fi.Length > sizeLimit) || (prefixLimit != null) && !(lastFileOpened.Name.StartsWith(prefixLimit)))
                {
                    MessageBoxWindow wnd = new MessageBoxWindow(string.Format(MessageResources.Dashoard_BadFileFormat, errorMsg,
                    MessageBoxIconType.Error, Environment.NewLine));
                    wnd.Show();

                    fi = null;
                }
            }
        }

        /// <summary>
        /// Clears the icons on the map immediately; when the server call completes, the cached icon
        /// URIs are dropped as well.
        /// </summary>
        private void _cmdClearIcon_Click(object sender, RoutedEventArgs e)
        {
            _map.ClearCompanyIcons();
            ServerProxy.Instance.DataService.ClearCompanyIconAsync(new PbAction<Action>(() =>
            {
                // clean old icons and already open controls
                CompanyController.Instance.ComapnyIcons = null;
            }));
        }

        #endregion

        internal void FitMap()
        {
            _map.FitMap();
        }

        /// <summary>
        /// Only administrators get the editing controls; other users can only view the map.
        /// </summary>
        internal override void EnablePageByPermission()
        {
            bool hasAccess = PermissionManager.Instance.CurrentUser.IsAdministrator;

            _cmdBrowse.IsEnabled = hasAccess;
            _cmdBrowseIcon.IsEnabled = hasAccess;
            _cmdClearIcon.IsEnabled = hasAccess;
            _cmdSet.IsEnabled = hasAccess;
            _cmdSetIcon.IsEnabled = hasAccess;
            _cmdRestoreDefault.IsEnabled = hasAccess;
            _cmbMapSource.IsEnabled = hasAccess;
        }

        public EventHandler timer_Tick
        {
            get;
            set;
        }

        /// <summary>
        /// Skips changes where nothing was added or nothing removed, such as the first selection or
        /// a cleared list. Only a switch between two providers updates _currentProvider and raises
        /// SitesModified.
        /// </summary>
        private void _cmbMapSource_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if ((e.AddedItems.Count == 0)||(e.RemovedItems.Count == 0))
                return;

            this._currentProvider = (MapProvider)Helper.ParseEnum(typeof(MapProvider), _cmbMapSource.SelectedItem.ToString());

            if (SitesModified != null)
                SitesModified(sender, EventArgs.Empty);
        }

        /// <summary>
        /// True when the combo's provider differs from the stored configuration.
        /// </summary>
        public bool IsNeedSave
        {
            get
            {
                if (_configuration == null)
                    return false;

                if (_configuration.MapProviderMode !=
                     (MapProvider)Helper.ParseEnum(typeof(MapProvider), _cmbMapSource.SelectedItem.ToString()))
                {
                    return true;
                }
                return false;
            }
        }

        /// <summary>
        /// Updates the shared configuration object before sending it, so the local copy holds the
        /// new provider even before the server replies.
        /// </summary>
        public void Save()
        {
             _configuration.MapProviderMode =
                (MapProvider)Helper.ParseEnum(typeof(MapProvider), _cmbMapSource.SelectedItem.ToString());


            ConfigController.SetConfiguration(_configuration, this.SetConfigurationCallback, null);
        }

        /// <summary>
        /// Reapplies the stored configuration to the combo, discarding an unsaved choice.
        /// </summary>
        public void Restore()
        {
            GetConfigurationCallback(_configuration);
        }

        /// <summary>
        /// ExceptionHandler that calls a reset delegate with the exception message and then runs
        /// the base handling.
        /// </summary>
        private class UploadExceptionHandler : ExceptionHandler
        {
            public delegate void DlgReset(string message);

            private DlgReset _reset;

            public UploadExceptionHandler(DlgReset reset)
            {
                _reset = reset;
            }

            public override void HandleException(Exception ex)
            {
                if (_reset != null)
                    _reset(ex.Message);

                base.HandleException(ex);
            }
        }
    }
}
