/*
 * Shows up to three entity editors in accordion panels, one each for a site, a server and a user
 * graph, and coordinates saving or discarding the site and server edits. ShowItem puts a wrapped
 * object into a panel, and RefreshItems rewraps whatever the panels already show. Value changes in
 * the site and server grids are reported through SitePropertiesChanged and PropertiesModified.
 * Under ISaveChanges, the IsNeedSave getter captures the modified site and server objects that
 * Save and Restore then act on, so it has to be read first. Save keeps shallow copies that
 * RestorePropertyObjects can later put back into the grids.
 */
using System.Windows;
using System;
using System.Windows.Controls;
using PropertiesHelper;
using DashboardClient.UserObjects;
using DashboardClient.DashboardClientService;
using PropertiesHelper.Resources.Messages;
using CommonControlLib;
using PropertiesHelper.Resources.Properties;
using SL30PropertyGrid;

namespace DashboardClient.Controls
{
    public partial class AccordControl : UserControl, System.ComponentModel.INotifyPropertyChanged, ISaveChanges
    {
        /// <summary>
        /// Names the target panel for ShowItem; numbering starts at 1, so Server is 2 and UserGraph
        /// 3.
        /// </summary>
        public enum PanelID
        {
            Site = 1,
            Server,
            UserGraph,
        }

        /// <summary>
        /// Raised with the edited site, flagged true, on each site grid change, and by Restore with
        /// a flag telling whether the discarded site is still the one displayed.
        /// </summary>
        public event EventHandler<SitePropertiesChangedEventArgs> SitePropertiesChanged;
        /// <summary>
        /// Raised after a value change in the site or server grid, and from the callbacks handed to
        /// each Save.
        /// </summary>
        public event EventHandler PropertiesModified;
        /// <summary>
        /// Shallow copies of the site and server wrappers taken just before the last Save;
        /// RestorePropertyObjects rebuilds the grid contents from them.
        /// </summary>
        private object _backupEntityObject1 = null;
        private object _backupEntityObject2 = null;

        MessageBoxWindow _msgBoxWindow;

        /// <summary>
        /// Set only by IsNeedSave when something is modified, read by Save and Restore, and cleared
        /// by both.
        /// </summary>
        PropertyObject _prop1 = null;
        PropertyObject _prop2 = null;

        public AccordControl()
        {
            this.InitializeComponent();
            this.Loaded += new RoutedEventHandler(AccordControl_Loaded);
            // Handlers are attached here, after InitializeComponent has created the grids from
            // XAML; the user graph grid gets none, so its edits raise no events.
            this.SetPropertyGridEventHandlers(true);
        }

        /// <summary>
        /// Replaces each panel's wrapper with a fresh one around the same entity and uses the
        /// entity's current name as the header; a panel that shows nothing or another type is left
        /// alone. An exception stops the remaining panels and is swallowed.
        /// </summary>
        internal void RefreshItems()
        {
            try
            {
                if (this.prop_1.SelectedObject is PropertySite)
                {
                    Site s = (this.prop_1.SelectedObject as PropertySite).ReferencedObject as Site;
                    this.ShowItem(new PropertySite(s), s.Name, PanelID.Site);
                }

                if (this.prop_2.SelectedObject is PropertyServer)
                {
                    Server s = (this.prop_2.SelectedObject as PropertyServer).ReferencedObject as Server;
                    this.ShowItem(new PropertyServer(s), s.Name, PanelID.Server);
                }

                if (this.prop_3.SelectedObject is PropertyUserGraph)
                {
                    UserGraph g = (this.prop_3.SelectedObject as PropertyUserGraph).ReferencedObject as UserGraph;
                    this.ShowItem(new PropertyUserGraph(g), g.Name, PanelID.UserGraph);
                }
            }
            catch (Exception) { }
        }

        /// <summary>
        /// Example: a PropertySite with header "Main" gives the looked-up resource text for
        /// PropertySite followed by " - Main". A null object leaves the header unchanged, clears
        /// the grid and collapses the panel.
        /// </summary>
        internal void ShowItem(PropertyObject obj, string header, PanelID panel)
        {
            if (obj != null)
                header = string.Format("{0} - {1}", PropertyResources.ResourceManager.GetString(obj.GetType().Name), header);

            try
            {
                // The default branch throws into the catch below, so an unknown panel value
                // changes nothing.
                switch (panel)
                {
                    case PanelID.Site:
                        this.Acco_1.Header = header;
                        this.prop_1.SelectedObject = obj != null ? obj : null;
                        this.Acco_1.IsExpanded = (obj != null);
                        break;
                    case PanelID.Server:
                        this.Acco_2.Header = header;
                        this.prop_2.SelectedObject = obj != null ? obj : null;
                        this.Acco_2.IsExpanded = (obj != null);
                        break;
                    case PanelID.UserGraph:
                        this.Acco_3.Header = header;
                        this.prop_3.SelectedObject = obj != null ? obj : null;
                        this.Acco_3.IsExpanded = (obj != null);
                        break;
                    default:
                        throw new Exception("can't open in required panel!");
                }

            }
            catch (Exception) { }
        }

        /// <summary>
        /// Puts the Restore results of the backups taken by the last Save back into the site and
        /// server grids; a panel without a backup keeps its content.
        /// </summary>
        internal void RestorePropertyObjects()
        {
            if (_backupEntityObject1 != null)
            {
                PropertyObject p1 = (_backupEntityObject1 as PropertyObject).Restore();
                this.prop_1.SelectedObject = p1;
            }

            if (_backupEntityObject2 != null)
            {
                PropertyObject p2 = (_backupEntityObject2 as PropertyObject).Restore();
                this.prop_2.SelectedObject = p2;
            }
        }

        /// <summary>
        /// Called on load with the result of BasePage.CurrentPage.CheckEdit(), which locks all
        /// three grids when it is false.
        /// </summary>
        private void EnableControl(bool enable)
        {
            this.prop_1.IsEnabled = enable;
            this.prop_2.IsEnabled = enable;
            this.prop_3.IsEnabled = enable;
        }

        /// <summary>
        /// The error handlers are detached while the error message box is open, so further errors
        /// cannot stack more boxes. Removing works with a new delegate because delegates with the
        /// same target and method are equal. The value handlers are removed before they are added,
        /// so each grid keeps one of them however often this runs.
        /// </summary>
        private void SetPropertyGridEventHandlers(bool mode)
        {
            this.prop_1.PropertyValueChanged -= new EventHandler<PropertyValueChangedEventArgs>(propertyGrid1_PropertyValueChanged);
            this.prop_2.PropertyValueChanged -= new EventHandler<PropertyValueChangedEventArgs>(propertyGrid2_PropertyValueChanged);
            this.prop_1.PropertyValueChanged += new EventHandler<PropertyValueChangedEventArgs>(propertyGrid1_PropertyValueChanged);
            this.prop_2.PropertyValueChanged += new EventHandler<PropertyValueChangedEventArgs>(propertyGrid2_PropertyValueChanged);

            if (mode)
            {
                this.prop_1.PropertyValueError += new EventHandler<ExceptionEventArgs>(propertyGrid_PropertyValueError);
                this.prop_2.PropertyValueError += new EventHandler<ExceptionEventArgs>(propertyGrid_PropertyValueError);
            }
            else
            {
                this.prop_1.PropertyValueError -= new EventHandler<ExceptionEventArgs>(propertyGrid_PropertyValueError);
                this.prop_2.PropertyValueError -= new EventHandler<ExceptionEventArgs>(propertyGrid_PropertyValueError);
            }
        }

        /// <summary>
        /// Returns focus to the editor's inner text box, combo box or date picker; other inner
        /// control types get no focus. The sender must be a ValueEditorBase.
        /// </summary>
        private void SetFocusInPropertyGrid(object sender)
        {
            ValueEditorBase veb = sender as ValueEditorBase;
            if (veb.InternalControl != null)
            {
                if (veb.InternalControl is TextBox)
                    (veb.InternalControl as TextBox).Focus();
                else if (veb.InternalControl is ComboBox)
                    (veb.InternalControl as ComboBox).Focus();
                else if (veb.InternalControl is DatePicker)
                    (veb.InternalControl as DatePicker).Focus();
            }
        }

        private void AccordControl_Loaded(object sender, RoutedEventArgs e)
        {
            this.RefreshItems();
            this.EnableControl(BasePage.CurrentPage.CheckEdit());
        }

        private void propertyGrid1_PropertyValueChanged(object sender, PropertyValueChangedEventArgs args)
        {
            // Any exception from the handler or its subscribers is swallowed here.
            try
            {
                this.HandlePropertyValueChanged(this.prop_1.SelectedObject as PropertySite, args);
            }
            catch (Exception) { }
        }

        private void propertyGrid2_PropertyValueChanged(object sender, PropertyValueChangedEventArgs args)
        {
            try
            {
                this.HandlePropertyValueChanged(this.prop_2.SelectedObject as PropertyServer, args);
            }
            catch (Exception) { }
        }

        /// <summary>
        /// Runs with the error handlers detached and leaves them detached until the box closes; the
        /// sender is kept in Tag so that focus can go back to the failing editor.
        /// </summary>
        private void propertyGrid_PropertyValueError(object sender, ExceptionEventArgs e)
        {
            this.SetPropertyGridEventHandlers(false);

            this._msgBoxWindow = new MessageBoxWindow(
                string.Format(MessageResources.PropertyGrid_PropertyValueError, MessageBoxIconType.Asterisk));

            this._msgBoxWindow.Tag = sender;
            this._msgBoxWindow.Closed += new EventHandler(_msgBoxWindow_Closed);
            this._msgBoxWindow.Show();
        }

        /// <summary>
        /// Refocuses the editor that failed, then reattaches the error handlers; the value handlers
        /// are reattached too, still once each.
        /// </summary>
        private void _msgBoxWindow_Closed(object sender, EventArgs e)
        {
            this._msgBoxWindow = sender as MessageBoxWindow;

            if (this._msgBoxWindow.Tag != null)
            {
                this.SetFocusInPropertyGrid(this._msgBoxWindow.Tag);
            }

            this.SetPropertyGridEventHandlers(true);
        }

        /// <summary>
        /// For a site, subscribers to SitePropertiesChanged are told first; if one of them throws,
        /// PropertiesModified is skipped for this change. Server changes go straight to
        /// PropertiesModified.
        /// </summary>
        private void HandlePropertyValueChanged(PropertyObject propObj, PropertyValueChangedEventArgs args)
        {
            if (this.SitePropertiesChanged != null)
            {
                if (propObj is PropertySite)
                {
                    try
                    {
                        this.SitePropertiesChanged(this, new SitePropertiesChangedEventArgs(propObj as PropertySite, true));
                    }
                    catch (Exception) { return; }
                }
            }

            if (this.PropertiesModified != null)
                this.PropertiesModified(this, EventArgs.Empty);
        }

        /// <summary>
        /// With isSave false nothing is written: only the site change notice is raised, and only
        /// when a site was captured. With isSave true, each non-empty grid's captured wrapper is
        /// backed up, copied into its entity by SetProperties and saved.
        /// </summary>
        private void SaveSelectedObjects(bool isSave, PropertyObject prop1, PropertyObject prop2)
        {
            if (!isSave)
            {
                if (prop1 == null)
                    return;

                if (this.SitePropertiesChanged != null)
                    try
                    {
                        bool isSame = false;
                        // True when the discarded site and the one now in the grid share an Id;
                        // any failed cast or null here skips the notice.
                        isSame = (_prop1.ReferencedObject as Site).Id == ((this.prop_1.SelectedObject as PropertyObject).ReferencedObject as Site).Id;
                        this.SitePropertiesChanged(this, new SitePropertiesChangedEventArgs(_prop1 as PropertySite, isSame));
                    }
                    catch (Exception) { }

                return;
            }

            // Backups from an earlier save are dropped first, so a panel that is empty now has no
            // backup for RestorePropertyObjects.
            _backupEntityObject1 = null;
            _backupEntityObject2 = null;

            if (this.prop_1.SelectedObject != null)
            {
                _backupEntityObject1 = prop1.CreateShallowCopy();

                prop1.SetProperties();
                prop1.Save(() =>
                    {
                        if (this.PropertiesModified != null)
                            this.PropertiesModified(this, EventArgs.Empty);
                    });
            }
            if (this.prop_2.SelectedObject != null)
            {
                _backupEntityObject2 = prop2.CreateShallowCopy();

                prop2.SetProperties();
                prop2.Save(() =>
                    {
                        if (this.PropertiesModified != null)
                            this.PropertiesModified(this, EventArgs.Empty);
                    });
            }
        }

        #region ISaveChanges Members

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        private void OnPropertyChanged(string name)
        {
            if (null != PropertyChanged)
                PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(name));
        }

        public bool IsNeedSave
        {
            get
            {
                // The non-short-circuit | runs IsModified on both grids even when the first is
                // already modified.
                bool need = (this.prop_1.SelectedObject != null && (this.prop_1.SelectedObject as PropertyObject).IsModified())
                    | (this.prop_2.SelectedObject != null && (this.prop_2.SelectedObject as PropertyObject).IsModified());

                if (need)
                {
                    _prop1 = this.prop_1.SelectedObject as PropertyObject;
                    _prop2 = this.prop_2.SelectedObject as PropertyObject;
                }

                return need;
            }
        }

        public void Save()
        {
            // Relies on IsNeedSave having captured the wrappers, which are cleared once saving has
            // been started.
            SaveSelectedObjects(true, _prop1, _prop2);

            _prop1 = null;
            _prop2 = null;
        }

        public void Restore()
        {
            // Changes nothing in the grids itself; it only raises the site notice for the captured
            // site and clears the captures.
            SaveSelectedObjects(false, _prop1, _prop2);

            _prop1 = null;
            _prop2 = null;
        }

        #endregion
    }
}
