/*
 * Context menu for map and alarm-grid clicks. GetContextMenuSubjectHelper turns the clicked pin
 * point, map or alarm row into a tree element and stores it as ContextMenuSubject.
 * SetMenuItemsVisiblity then reads each top-level item's Tag as a MenuCommands value. It keeps an
 * item visible only if the subject's element type, the edit mode and the current page all allow
 * it, with extra checks for delete and show-first. SetMenuItemsCommandHandlers maps the command
 * integers to the handler methods further down, which act on ContextMenuSubject. Menu item Tags
 * and the MenuCommands numbering must therefore stay in step.
 */
namespace DashboardClient.Controls {
    using System;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Documents;
    using System.Windows.Ink;
    using System.Windows.Input;
    using System.Windows.Media.Animation;
    using Telerik.Windows.Controls;
    using System.Collections.Generic;
    using Telerik.Windows.Controls.Map;
    using DashboardClient.UserObjects;
    using PropertiesHelper.Resources.Captions;
    using DashboardClient.Model.ITreeElements;
    using DashboardClient.Pages;
    
    
    public partial class MapContextMenu : BaseContextMenu {
        
        internal BaseContextMenu _menu;
        
        internal RadMenuItem _itemShow;
        
        internal RadMenuItem _itemGoTo;
        
        internal RadMenuItem _itemOpenServerLan;
        
        internal RadMenuItem _itemOpenServerWAN;
        
        internal RadMenuItem _itemShowFirst;
        
        internal RadMenuItem _itemNew;
        
        internal RadMenuItem _itemDelete;
        
        internal RadMenuItem _itemLocateInTree;
        
        private bool _contentLoaded;
        
        public MapContextMenu(BasePage page) : 
                base(page) {
            this.InitializeComponent();

            // Covers the top-level items and their direct children only. Every entry at both
            // levels is cast to RadMenuItem.
            foreach (RadMenuItem menuItem in this.Items)
            {
              foreach (RadMenuItem item in menuItem.Items)
              {
                // The true argument registers for handled events too, so the selection handler
                // still runs if the menu item marks the mouse-up as handled.
                item.AddHandler(MouseLeftButtonUpEvent, new MouseButtonEventHandler(this.ContextMenu_ItemSelected), true);
                item.MouseLeave += new MouseEventHandler(this.RadMenuItem_MouseLeave);
                item.MouseEnter += new MouseEventHandler(this.RadMenuItem_MouseEnter);
              }
              menuItem.AddHandler(MouseLeftButtonUpEvent, new MouseButtonEventHandler(this.ContextMenu_ItemSelected), true);
              menuItem.MouseLeave += new MouseEventHandler(this.RadMenuItem_MouseLeave);
              menuItem.MouseEnter += new MouseEventHandler(this.RadMenuItem_MouseEnter);
            }
        }

        // adds the menu items
        private List<RadMenuItem> AddMenuItems()
        {
          // Builds items by element type: a GeoSite gets show-first only outside edit mode and
          // when it has children; an Alarm gets show, go-to and the two server-open items outside
          // edit mode; Map and Server get none.
          List<RadMenuItem> result = new List<RadMenuItem>();
          switch (base.ContextMenuSubject.ElementType)
          {
            case TreeElementType.Map:
              break;

            case TreeElementType.GeoSite:
              if (BasePage.CurrentPage.CheckEdit() == false && base.ContextMenuSubject.BindingChildren.Count != 0)
              {
                result.Add(this.CreateAppropriateAddMenuItem(CaptionsResources.SHOWFIRST, MenuCommands.CMD_SHOW_FIRST));
              }
              break;

            case TreeElementType.Server:
              break;

            case TreeElementType.Alarm:
              if (BasePage.CurrentPage.CheckEdit() == false)
              {
                result.Add(this.CreateAppropriateAddMenuItem(CaptionsResources.SHOW, MenuCommands.CMD_SHOW));
                result.Add(this.CreateAppropriateAddMenuItem(CaptionsResources.GOTO, MenuCommands.CMD_GO_TO));
                result.Add(this.CreateAppropriateAddMenuItem(CaptionsResources.DASHBOARD_OPENSERVERLAN, MenuCommands.CMD_OPEN_SERVER_LAN));
                result.Add(this.CreateAppropriateAddMenuItem(CaptionsResources.DASHBOARD_OPENSERVERWAN, MenuCommands.CMD_OPEN_SERVER_WAN));
              }
              break;
          }
          return result;
        }

        // Adds  menu item
        private RadMenuItem CreateAppropriateAddMenuItem(string headerText, MenuCommands command)
        {
          RadMenuItem item = new RadMenuItem();
          item.Header = headerText;
          // The command is stored as an int, matching the Convert.ToInt32(Tag) reads in
          // SetMenuItemsVisiblity.
          item.Tag = (int)command;
          item.AddHandler(MouseLeftButtonUpEvent, new MouseButtonEventHandler(this.ContextMenu_ItemSelected), true);
          return item;
        }

        // get the element where mouse is located
        protected override bool GetContextMenuSubjectHelper()
        {
          RadMap map = base.GetClickedElement<RadMap>();
          if (map != null)
          {
            // Returning false when no map control is visible stops the grid check below from
            // running for this click.
            var currMap = Map.GetVisibleMapControl();
            if (currMap == null)
            {
              return false;
            }
            var clickedItem = this.FindElementInMapCoordinate(currMap);
            if (clickedItem != null)
            {
              // A pin point becomes the tree element of its referenced site, not of the pin
              // itself.
              if (clickedItem is SiteMapPinPoint)
              {
                var tmpSite = clickedItem as SiteMapPinPoint;
                RadITreeElement iProv = new RadITreeElement();
                base.ContextMenuSubject = iProv.FromObjectToItreeElement(tmpSite.ReferencedSite);
                return true;
              }
              if (clickedItem is Map)
              {
                var tmpMap = clickedItem as Map;
                RadITreeElement iProv = new RadITreeElement();
                base.ContextMenuSubject = iProv.FromObjectToItreeElement(tmpMap);
                return true;
              }
            }
          }
          // Reached when the click was not on a map, or was on a map but hit neither a pin point
          // nor a Map element.
          DataGrid grid = base.GetClickedElement<DataGrid>();
          if (grid != null)
          {
            AlarmsTable tblAlarms = null;
            // Tab index 0 selects the new-alarms grid; any other index selects the closed-alarms
            // grid.
            if ((BasePage.CurrentPage as DashboardPage)._tabControl.SelectedIndex == 0)
            {
              tblAlarms = (BasePage.CurrentPage as DashboardPage).tblAlarms.grdAlarmsNew;
            }
            else
            {
              tblAlarms = (BasePage.CurrentPage as DashboardPage).tblAlarms.grdAlarmsClose;
            }
            if (tblAlarms == null)
            {
              return false;
            }
            var clickedItem = this.FindElementInGrid(tblAlarms);
            if ((clickedItem != null) && (clickedItem is DashboardClientService.DashboardAlarm))
            {
              RadITreeElement iProv = new RadITreeElement();
              base.ContextMenuSubject = iProv.FromObjectToItreeElement(clickedItem);
              return true;
            }
          }
          return false;
        }

        // Finds element in grid
        private object FindElementInGrid(AlarmsTable tblAlarms)
        {
          DataGridRow row = GetClickedElement<DataGridRow>();
          if (row != null)
          {
            // Only a row whose DataContext is a DashboardAlarm yields a result; any other row
            // gives null and no subject is set.
            return row.DataContext as DashboardClientService.DashboardAlarm;
          }
          return null;
        }

        // Finds element in Map
        private object FindElementInMapCoordinate(Map currMap)
        {
          // Pin points are checked before the map, so a click on a pin that sits on the map
          // resolves to the site rather than the map.
          var elementFound = base.GetClickedElement<SiteMapPinPoint>();
          if (elementFound != null)
          {
            return elementFound;
          }
          var map = base.GetClickedElement<Map>();
          if (map != null)
          {
            return map;
          }
          return null;
        }
     
        // Determines is command is available for element
        private bool IsCommandAvailableForElement(MenuCommands command, TreeElementType treeElementType)
        {
          // Server elements and any type not listed match no command, so every item is hidden for
          // them.
          switch (treeElementType)
          {
            case TreeElementType.Alarm:
              if (command == MenuCommands.CMD_SHOW  ||
                command == MenuCommands.CMD_OPEN_SERVER_LAN ||
                command == MenuCommands.CMD_OPEN_SERVER_WAN ||
                command == MenuCommands.CMD_GO_TO)
              {
                return true;
              }
              break;

            case TreeElementType.GeoSite:
              if (command == MenuCommands.CMD_DELETE ||
                command == MenuCommands.CMD_SHOW_FIRST ||
                command == MenuCommands.CMD_LOCATE_IN_TREE)
              {
                return true;
              }
              break;

            case TreeElementType.Map:
              if (command == MenuCommands.CMD_ADD_SITE)
              {
                return true;
              }
              break;
          }
          return false;
        }

        // determines whether command is available in current mode
        private bool IsCommandAvailableForMode(MenuCommands command, bool isEditMode)
        {
          // Outside edit mode, adding and deleting sites are blocked; in edit mode every command
          // passes this check.
          if (isEditMode == false)
          {
            if (command == MenuCommands.CMD_ADD_SITE ||
              command == MenuCommands.CMD_DELETE)
            {
              return false;
            }
          }
          return true;
        }

        // determines whether command is available in current page
        private bool IsCommandAvailableForCurrentPage(MenuCommands command)
        {
          // The edit-settings page allows only site editing and tree location. The dashboard page
          // allows the viewing commands and tree location. Any other page allows nothing.
          if (BasePage.CurrentPage is EditSettingsPage)
          {
            if (command == MenuCommands.CMD_ADD_SITE ||
                command == MenuCommands.CMD_DELETE ||
                command == MenuCommands.CMD_LOCATE_IN_TREE)
            {
              return true;
            }
          }
          else if (BasePage.CurrentPage is DashboardPage)
          {
            if (command == MenuCommands.CMD_SHOW_FIRST ||
                command == MenuCommands.CMD_SHOW ||
                command == MenuCommands.CMD_GO_TO ||
                command == MenuCommands.CMD_OPEN_SERVER_LAN ||
                command == MenuCommands.CMD_OPEN_SERVER_WAN ||
                command == MenuCommands.CMD_LOCATE_IN_TREE)
            {
              return true;
            }
          }
          return false;
        }

        // gets the map coordinate at the chosen location in main map
        protected Telerik.Windows.Controls.Map.Location GetMouseLocation()
        {
          // Falls back to location (0, 0) when no map control is visible.
          var loc = new Telerik.Windows.Controls.Map.Location(0, 0);
          var currMap = Map.GetVisibleMapControl();
          if (currMap != null)
          {
            loc = currMap.CurrMouseLocation; 
          }
          return loc;
        }

        // Shows elements depends on availability        
        protected override void SetMenuItemsVisiblity(ref bool hasItems)
        {
            // While the busy indicator is shown, the method returns before touching hasItems or
            // any item, so the caller's value is kept.
            if (Dashboard.Current.IsBusyShown)
            {
                return;
            }

          if (base.ContextMenuSubject == null)
          {
            //Hide all menu if no element is selected
            return;
          }
          // hasItems is cleared here and set again only when some item ends up visible.
          hasItems = false;
          foreach (RadMenuItem subItem in this.Items)
          {
            // Example: a GeoSite on the dashboard page outside edit mode passes the element check
            // for delete, show-first and locate. The mode check drops delete, and the page check
            // keeps show-first and locate. Show-first then stays only if the site has children.
            if (IsCommandAvailableForElement((MenuCommands)Convert.ToInt32(subItem.Tag), base.ContextMenuSubject.ElementType) == false)
            {
              subItem.Visibility = Visibility.Collapsed;
              continue;
            }
     
            if (IsCommandAvailableForMode((MenuCommands)Convert.ToInt32(subItem.Tag), BasePage.CurrentPage.CheckEdit()) == false)
            {
              subItem.Visibility = Visibility.Collapsed;
              continue;
            }

            if (IsCommandAvailableForCurrentPage((MenuCommands)Convert.ToInt32(subItem.Tag)) == false)
            {
              subItem.Visibility = Visibility.Collapsed;
              continue;
            }

            if (Convert.ToInt32(subItem.Tag) == (int)MenuCommands.CMD_DELETE)
            {
              // The default site can never be offered for deletion.
              if (ContextMenuSubject.Id == SiteController.DEFAULT_SITE_ID)
              {
                subItem.Visibility = Visibility.Collapsed;
                continue;
              }
              subItem.Visibility = Visibility.Visible;
              hasItems = true;
              continue;
            }
            if (Convert.ToInt32(subItem.Tag) == (int)MenuCommands.CMD_SHOW_FIRST)
            {
              if (ContextMenuSubject.BindingChildren.Count == 0)
              {
                subItem.Visibility = Visibility.Collapsed;
                continue;
              }
              subItem.Visibility = Visibility.Visible;
              hasItems = true;
              continue;
            }

            subItem.Visibility = Visibility.Visible;
            hasItems = true;
          }
        }

        // Prepare the handlers dictionary
        protected override void SetMenuItemsCommandHandlers()
        {
          // Dictionary.Add throws on a key already present, so these registrations must run only
          // once per dictionary.
          if (_contextMenuItemClickedHandlers == null)
          {
            _contextMenuItemClickedHandlers = new Dictionary<int, ContextMenuItemClicked>();
          }
          _contextMenuItemClickedHandlers.Add(Convert.ToInt32(MenuCommands.CMD_SHOW_FIRST), ContextMenuItemClicked_CMD_SHOW_FIRST);
          _contextMenuItemClickedHandlers.Add(Convert.ToInt32(MenuCommands.CMD_ADD_SITE), ContextMenuItemClicked_CMD_ADD_SITE);
          _contextMenuItemClickedHandlers.Add(Convert.ToInt32(MenuCommands.CMD_DELETE), ContextMenuItemClicked_CMD_DELETE);
          _contextMenuItemClickedHandlers.Add(Convert.ToInt32(MenuCommands.CMD_LOCATE_IN_TREE), ContextMenuItemClicked_CMD_LOCATE_IN_TREE);
          _contextMenuItemClickedHandlers.Add(Convert.ToInt32(MenuCommands.CMD_SHOW), ContextMenuItemClicked_CMD_SHOW);
          _contextMenuItemClickedHandlers.Add(Convert.ToInt32(MenuCommands.CMD_OPEN_SERVER_LAN), ContextMenuItemClicked_CMD_OPEN_SERVER_LAN);
          _contextMenuItemClickedHandlers.Add(Convert.ToInt32(MenuCommands.CMD_OPEN_SERVER_WAN), ContextMenuItemClicked_CMD_OPEN_SERVER_WAN);
        }


        // Command availability in resource
        private enum MenuCommands
        {
            /// <summary>
            /// Members take the values 0 to 7 in declaration order. Menu item Tags are converted
            /// back to these values, so reordering members changes which item maps to which
            /// command.
            /// </summary>
            CMD_SHOW,
            CMD_GO_TO,
            CMD_OPEN_SERVER_LAN,
            CMD_OPEN_SERVER_WAN,
            CMD_SHOW_FIRST,
            CMD_ADD_SITE,
            CMD_DELETE,
            CMD_LOCATE_IN_TREE
        }



        public void ContextMenuItemClicked_CMD_SHOW(object sender, EventArgs e)
        {
          // Acts only on the dashboard page; elsewhere the click does nothing. The same holds for
          // show-first below.
          if (BasePage.CurrentPage is DashboardPage)
          {
            DashboardPage.Current.DashboardMonitor.Select(base.ContextMenuSubject);
          }
        }

        public void ContextMenuItemClicked_CMD_OPEN_SERVER_LAN(object sender, EventArgs e)
        {
          ServerController.Instance.OpenServerLanUrl(base.ContextMenuSubject);
        }

        public void ContextMenuItemClicked_CMD_OPEN_SERVER_WAN(object sender, EventArgs e)
        {
          ServerController.Instance.OpenServerWanUrl(base.ContextMenuSubject);
        }

        public void ContextMenuItemClicked_CMD_SHOW_FIRST(object sender, EventArgs e)
        {
          if (BasePage.CurrentPage is DashboardPage)
          {
            DashboardPage.Current.DashboardMonitor.SelectFirst(base.ContextMenuSubject);
          }
        }

        public void ContextMenuItemClicked_CMD_ADD_SITE(object sender, EventArgs e)
        {
          ContextMenuHelperMethods.CreateSite(GetMouseLocation());
        }

        public void ContextMenuItemClicked_CMD_DELETE(object sender, EventArgs e)
        {
          ContextMenuHelperMethods.Removesite(ContextMenuSubject);
        }

        public void ContextMenuItemClicked_CMD_LOCATE_IN_TREE(object sender, EventArgs e)
        {
          // Only GeoSite subjects are located; other element types return without action.
          if (base.ContextMenuSubject.ElementType != TreeElementType.GeoSite)
          {
            return;
          }
          // The tree is searched by the subject's name, element type and id.
          var search = new SearchControl.SearchInfo();
          search.Name = base.ContextMenuSubject.Name;
          search.Type = base.ContextMenuSubject.ElementType;
          search.ID = base.ContextMenuSubject.Id;
          MainPage.Current._companyTreePanel.OpenTreeToItem(search, false);
        }

        /// <summary>
        /// Loads the XAML once and binds the named menu items to the fields above; a name not found
        /// in the XAML leaves its field null.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public void InitializeComponent() {
            if (_contentLoaded) {
                return;
            }
            _contentLoaded = true;
            System.Windows.Application.LoadComponent(this, new System.Uri("/DashboardClient;component/Controls/MapContextMenu.xaml", System.UriKind.Relative));
            this._menu = ((BaseContextMenu)(this.FindName("_menu")));
            this._itemShow = ((RadMenuItem)(this.FindName("_itemShow")));
            this._itemGoTo = ((RadMenuItem)(this.FindName("_itemGoTo")));
            this._itemOpenServerLan = ((RadMenuItem)(this.FindName("_itemOpenServerLan")));
            this._itemOpenServerWAN = ((RadMenuItem)(this.FindName("_itemOpenServerWAN")));
            this._itemShowFirst = ((RadMenuItem)(this.FindName("_itemShowFirst")));
            this._itemNew = ((RadMenuItem)(this.FindName("_itemNew")));
            this._itemDelete = ((RadMenuItem)(this.FindName("_itemDelete")));
            this._itemLocateInTree = ((RadMenuItem)(this.FindName("_itemLocateInTree")));
        }
    }
}
