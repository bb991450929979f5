/*
 * Builds the right-click menu for the company tree. It turns the clicked tree node's bound item
 * into a tree element and shows only the commands that suit that element's type, the edit mode and
 * the current page. A click is then routed to the handler registered under the item's Tag. Menu
 * items are tied to commands only by number: each item's Tag is converted to an integer and cast
 * to MenuCommands, and the same integers key the handler dictionary. Visibility is computed from
 * ContextMenuSubject, so GetContextMenuSubjectHelper must set the subject before
 * SetMenuItemsVisiblity runs.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Input;
using System.Windows.Media.Animation;
using Telerik.Windows.Controls.Map;
using Telerik.Windows;
using Telerik.Windows.Controls;
using DashboardClient.UserObjects;
using DashboardClient.Model.ITreeElements;
using DashboardClient.Pages;
using CommonControlLib;
using PropertiesHelper.Resources.Strings;
using DashboardClient.Model;
using DashboardClient.DashboardClientService;

namespace DashboardClient.Controls
{
    public partial class CompanyTreeContextMenu : BaseContextMenu
    {
        public CompanyTreeContextMenu(BasePage page)
            : base(page)
        {
            InitializeComponent();

            // Only two levels are wired: the top-level items and their direct children. A third
            // level of nested items would get no click or hover handlers.
            foreach (RadMenuItem item in this.Items)
            {
                foreach (RadMenuItem subItem in item.Items)
                {
                    // Passing true registers the handler for handled events too, so the click
                    // still reaches ContextMenu_ItemSelected when the menu item itself marks the
                    // mouse-up as handled.
                    subItem.AddHandler(RadMenuItem.MouseLeftButtonUpEvent,
                            new MouseButtonEventHandler(this.ContextMenu_ItemSelected), true);
                    subItem.MouseEnter += new MouseEventHandler(this.RadMenuItem_MouseEnter);
                    subItem.MouseLeave += new MouseEventHandler(this.RadMenuItem_MouseLeave);
                }
                item.AddHandler(RadMenuItem.MouseLeftButtonUpEvent,
                            new MouseButtonEventHandler(this.ContextMenu_ItemSelected), true);
                item.MouseEnter += new MouseEventHandler(this.RadMenuItem_MouseEnter);
                item.MouseLeave += new MouseEventHandler(this.RadMenuItem_MouseLeave);
            }
        }

        /// <summary>
        /// Returns false when the right-click did not land on a tree item, and ContextMenuSubject
        /// is then left as it was. Otherwise the item's bound data object is wrapped as a tree
        /// element and becomes the subject for the visibility checks and the command handlers.
        /// </summary>
        protected override bool GetContextMenuSubjectHelper()
        {
            RadTreeViewItem _clickedItem = this.GetClickedElement<RadTreeViewItem>();
            if (_clickedItem != null)
            {
                this.ContextMenuSubject = new Model.ITreeElements.RadITreeElement().FromObjectToItreeElement(_clickedItem.Item);
                return true;
            }
            return false;
        }

        /// <summary>
        /// The implicit values 0 to 7 follow declaration order and must match the integer Tags set
        /// on the menu items. SetItems casts each Tag to this enum and also compares some Tags as
        /// raw numbers: 0 and 1 are the show-left/right pair, 2 is CMD_SHOW_FIRST and 4 is
        /// CMD_DELETE. Reordering these members changes which item each Tag means.
        /// </summary>
        private enum MenuCommands
        {
            CMD_SHOW_ON_LEFT,
            CMD_SHOW_ON_RIGHT,
            CMD_SHOW_FIRST,
            CMD_ADD_SITE,
            CMD_DELETE,
            CMD_GO_TO,
            CMD_OPEN_SERVER_LAN,
            CMD_OPEN_SERVER_WAN
        };

        /// <summary>
        /// Works as a whitelist per tree element type: any command not listed for a type is
        /// unavailable, and so is every command for a type not handled here. For example, a Company
        /// node only offers CMD_ADD_SITE, and a GeoSite only offers CMD_DELETE and CMD_SHOW_FIRST.
        /// </summary>
        private bool IsCommandAvailableForElement(MenuCommands command, TreeElementType treeElementType)
        {
            switch (treeElementType)
            {
                case TreeElementType.Alarm:
                    {
                        if (command == MenuCommands.CMD_GO_TO ||
                            command == MenuCommands.CMD_OPEN_SERVER_LAN ||
                            command == MenuCommands.CMD_OPEN_SERVER_WAN)
                            return true;
                        break;
                    }
                case TreeElementType.Company:
                    {
                        if (command == MenuCommands.CMD_ADD_SITE)
                            return true;
                        break;
                    }
                case TreeElementType.GeoSite:
                    {
                        if (command == MenuCommands.CMD_DELETE ||
                            command == MenuCommands.CMD_SHOW_FIRST)
                            return true;
                        break;
                    }
                case TreeElementType.Graph:
                    {
                        if (command == MenuCommands.CMD_SHOW_ON_LEFT ||
                            command == MenuCommands.CMD_SHOW_ON_RIGHT)
                            return true;
                        break;
                    }
                case TreeElementType.Server:
                    {
                        if (command == MenuCommands.CMD_SHOW_ON_LEFT ||
                            command == MenuCommands.CMD_SHOW_ON_RIGHT ||
                            command == MenuCommands.CMD_GO_TO ||
                            command == MenuCommands.CMD_OPEN_SERVER_LAN ||
                            command == MenuCommands.CMD_OPEN_SERVER_WAN)
                            return true;
                        break;
                    }
            }
            return false;
        }

        /// <summary>
        /// Only adding and deleting sites depend on edit mode; every other command passes this
        /// check in either mode.
        /// </summary>
        private bool IsCommandAvailableForMode(MenuCommands command, bool isEditMode)
        {
            if (!isEditMode)
            {
                if (command == MenuCommands.CMD_ADD_SITE ||
                    command == MenuCommands.CMD_DELETE)
                    return false;
            }

            return true;
        }

        /// <summary>
        /// The dashboard allows the viewing and navigation commands, the settings page allows the
        /// editing and navigation commands, and any other page allows none. Combined with the other
        /// checks, a GeoSite on the dashboard shows CMD_SHOW_FIRST but not CMD_DELETE, while on the
        /// settings page in edit mode the reverse holds.
        /// </summary>
        private bool IsCommandAvailableForCurrentPage(MenuCommands command)
        {
            if (BasePage.CurrentPage is DashboardPage)
            {
                if (command == MenuCommands.CMD_SHOW_FIRST ||
                    command == MenuCommands.CMD_SHOW_ON_LEFT ||
                    command == MenuCommands.CMD_SHOW_ON_RIGHT ||
                    command == MenuCommands.CMD_GO_TO ||
                    command == MenuCommands.CMD_OPEN_SERVER_LAN ||
                    command == MenuCommands.CMD_OPEN_SERVER_WAN)
                    return true;
            }
            else if (BasePage.CurrentPage is EditSettingsPage)
            {
                if (command == MenuCommands.CMD_ADD_SITE ||
                    command == MenuCommands.CMD_DELETE ||
                    command == MenuCommands.CMD_GO_TO ||
                    command == MenuCommands.CMD_OPEN_SERVER_LAN ||
                    command == MenuCommands.CMD_OPEN_SERVER_WAN)
                {
                    return true;
                }
            }
            return false;
        }

        protected override void SetMenuItemsVisiblity(ref bool HasItems)
        {
            // While the busy indicator is up, no item is changed and HasItems keeps the value the
            // caller passed in.
            if (Dashboard.Current.IsBusyShown)
            {
                return;
            }

            // Reset before evaluation, so only an item actually made visible below turns it back
            // to true.
            HasItems = false;
            // With no subject the menu reports no items and leaves every item's visibility
            // untouched.
            if (this.ContextMenuSubject == null) 
                return;
            SetItems(this.Items, ref HasItems);
        }

        /// <summary>
        /// Recurses into each item's children before deciding the item itself, so submenu entries
        /// follow the same rules. A parent's visibility depends only on its own Tag, not on whether
        /// any child stayed visible. An item whose Tag is null converts to 0 and is treated as
        /// CMD_SHOW_ON_LEFT.
        /// </summary>
        private void SetItems(ItemCollection items, ref bool hasItems)
        {
            foreach (RadMenuItem item in items)
            {
                SetItems(item.Items, ref hasItems);
                
                // The three general checks run first, in the order element type, edit mode, page.
                // Only an item that passes all three reaches the command-specific rules below.
                if (!IsCommandAvailableForElement((MenuCommands)Convert.ToInt32(item.Tag),
                        ContextMenuSubject.ElementType))
                {
                    item.Visibility = Visibility.Collapsed;
                }
                else if (!IsCommandAvailableForMode((MenuCommands)Convert.ToInt32(item.Tag), BasePage.CurrentPage.CheckEdit()))
                {
                    item.Visibility = Visibility.Collapsed;
                }
                else if (!IsCommandAvailableForCurrentPage((MenuCommands)Convert.ToInt32(item.Tag)))
                {
                    item.Visibility = Visibility.Collapsed;
                }
                else if (Convert.ToInt32(item.Tag) == 4)
                {
                    // Tag 4 is CMD_DELETE, and the item is hidden when the subject is the default
                    // site.
                    if (this.ContextMenuSubject.Id == SiteController.DEFAULT_SITE_ID)
                        item.Visibility = Visibility.Collapsed;
                    else
                    {
                        hasItems = true;
                        item.Visibility = Visibility.Visible;
                    }
                }
                    
                else if (Convert.ToInt32(item.Tag) == 2)
                {
                    // Tag 2 is CMD_SHOW_FIRST, which is offered only when the element has child
                    // elements.
                    if (this.ContextMenuSubject.BindingChildren.Count == 0)
                    {
                        item.Visibility = Visibility.Collapsed;
                    }
                    else
                    {
                        item.Visibility = Visibility.Visible;
                        hasItems = true;
                    }
                }
                else if (Convert.ToInt32(item.Tag) == 0 || Convert.ToInt32(item.Tag) == 1)
                {
                    // Tags 0 and 1 are the show-left/right commands, hidden while the dashboard
                    // monitor is in Alarms mode. DashboardPage.Current is read here only after the
                    // page check, which admits these tags solely on the dashboard page.
                    if ((DashboardCurrentMode)DashboardPage.Current.DashboardMonitor.CurrentMode == DashboardCurrentMode.Alarms)
                        item.Visibility = Visibility.Collapsed;
                    else
                    {
                        hasItems = true;
                        item.Visibility = Visibility.Visible;
                    }
                }
                    
                else
                {
                    // Every other command that passed the three checks is shown unconditionally.
                    item.Visibility = Visibility.Visible;
                    hasItems = true;
                }
            }
        }

        protected override void SetMenuItemsCommandHandlers()
        {
            if (this._contextMenuItemClickedHandlers == null)
            {
                this._contextMenuItemClickedHandlers = new Dictionary<int, ContextMenuItemClicked>();
            }
            // Keys are the enum's integer values, the same numbers the menu items carry in Tag.
            // Dictionary.Add throws on a key already present, so these registrations must run only
            // once for a given dictionary.
            this._contextMenuItemClickedHandlers.Add(Convert.ToInt32(MenuCommands.CMD_SHOW_ON_LEFT), this.ContextMenuItemClicked_CMD_SHOW_ON_LEFT);
            this._contextMenuItemClickedHandlers.Add(Convert.ToInt32(MenuCommands.CMD_SHOW_ON_RIGHT), this.ContextMenuItemClicked_CMD_SHOW_ON_RIGHT);
            this._contextMenuItemClickedHandlers.Add(Convert.ToInt32(MenuCommands.CMD_SHOW_FIRST ), this.ContextMenuItemClicked_CMD_SHOW_FIRST);
            this._contextMenuItemClickedHandlers.Add(Convert.ToInt32(MenuCommands.CMD_ADD_SITE ), this.ContextMenuItemClicked_CMD_ADD_SITE);
            this._contextMenuItemClickedHandlers.Add(Convert.ToInt32(MenuCommands.CMD_DELETE ), this.ContextMenuItemClicked_CMD_DELETE);
            this._contextMenuItemClickedHandlers.Add(Convert.ToInt32(MenuCommands.CMD_OPEN_SERVER_LAN), this.ContextMenuItemClicked_CMD_OPEN_SERVER_LAN);
            this._contextMenuItemClickedHandlers.Add(Convert.ToInt32(MenuCommands.CMD_OPEN_SERVER_WAN), this.ContextMenuItemClicked_CMD_OPEN_SERVER_WAN);
        }

        /// <summary>
        /// The show commands act only on the dashboard page, whose monitor receives the subject; on
        /// any other page the click does nothing.
        /// </summary>
        public void ContextMenuItemClicked_CMD_SHOW_ON_LEFT(object sender, EventArgs e)
        {
            if (BasePage.CurrentPage is DashboardPage)
            {
                DashboardPage.Current.DashboardMonitor.SelectOnLeft(this.ContextMenuSubject);
            }
        }

        public void ContextMenuItemClicked_CMD_SHOW_ON_RIGHT(object sender, EventArgs e)
        {
            if (BasePage.CurrentPage is DashboardPage)
            {
                DashboardPage.Current.DashboardMonitor.SelectOnRight(this.ContextMenuSubject);
            }
        }

        public void ContextMenuItemClicked_CMD_SHOW_FIRST(object sender, EventArgs e)
        {
            if (BasePage.CurrentPage is DashboardPage)
            {
                DashboardPage.Current.DashboardMonitor.SelectFirst(this.ContextMenuSubject);
            }
        }

        /// <summary>
        /// The new site is placed at the centre of the visible map, or at latitude 0, longitude 0
        /// when no map is visible.
        /// </summary>
        public void ContextMenuItemClicked_CMD_ADD_SITE(object sender, EventArgs e)
        {
            ContextMenuHelperMethods.CreateSite(GetMapCenter());
        }

        /// <summary>
        /// The right-clicked element is passed as the site to remove; SetItems never shows this
        /// item for the default site.
        /// </summary>
        public void ContextMenuItemClicked_CMD_DELETE(object sender, EventArgs e)
        {
            ContextMenuHelperMethods.Removesite(this.ContextMenuSubject);
        }

        /// <summary>
        /// Both open commands hand the right-clicked element to ServerController, this one for the
        /// LAN variant and the next for the WAN variant.
        /// </summary>
        public void ContextMenuItemClicked_CMD_OPEN_SERVER_LAN(object sender, EventArgs e)
        {
            ServerController.Instance.OpenServerLanUrl(this.ContextMenuSubject);
        }

        public void ContextMenuItemClicked_CMD_OPEN_SERVER_WAN(object sender, EventArgs e)
        {
            ServerController.Instance.OpenServerWanUrl(this.ContextMenuSubject);
        }

        /// <summary>
        /// Starts from 0,0 as a fallback and copies the visible map's centre coordinates only when
        /// a map control is found.
        /// </summary>
        private Location GetMapCenter()
        {
            Location center = new Location(0, 0);

            Map map = Map.GetVisibleMapControl();
            if (map != null)
            {
                center.Latitude = map.Center.Latitude;
                center.Longitude = map.Center.Longitude;
            }

            return center;
        }
    }
}
