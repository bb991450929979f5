/*
 * A Telerik context menu base whose subclasses supply the subject, which items show and what each
 * item does. When it opens, it clears the subject, asks the subclass to find one, and closes
 * itself if there is no subject or no visible item. Each item's integer Tag is the key into a
 * dictionary of click handlers that subclasses fill while the constructor runs. A 20 ms timer
 * closes the menu once the pointer has left an item and not entered another.
 */
using System;
using System.Windows;
using System.Windows.Input;
using Telerik.Windows.Controls;
using DashboardClient.UserObjects;
using DashboardClient.Model.ITreeElements;
using System.Windows.Threading;
using System.Collections.Generic;

namespace DashboardClient.Controls
{
    public abstract class BaseContextMenu : RadContextMenu
    {
        protected BasePage _basePage;

        public static readonly DependencyProperty ContextMenuSubjectProperty =
            DependencyProperty.Register("ContextMenuSubject", typeof(ITreeElement), typeof(BaseContextMenu),
            new PropertyMetadata(new PropertyChangedCallback(ContextMenuSubjectPropertyChanged)));

        DispatcherTimer _closeMenuTimer = new DispatcherTimer();
        RadMenuItem _currHoveredMenuItem;

        protected Dictionary<int, ContextMenuItemClicked> _contextMenuItemClickedHandlers;

        /// <summary>
        /// The returned bool is ignored; success is judged only by whether the override assigns
        /// ContextMenuSubject.
        /// </summary>
        protected abstract bool GetContextMenuSubjectHelper();
        /// <summary>
        /// hasItems arrives false; overrides must set it true when at least one item stays visible,
        /// or the menu closes.
        /// </summary>
        protected abstract void SetMenuItemsVisiblity(ref bool hasItems);
        protected abstract void SetMenuItemsCommandHandlers();

        public BaseContextMenu()
        {
            this.Opened += new RoutedEventHandler(ContextMenu_Opened);
            _contextMenuItemClickedHandlers = new Dictionary<int, ContextMenuItemClicked>();
            // This runs inside the base constructor, before any derived constructor body and
            // before _basePage is assigned by the other constructor, so overrides can rely only on
            // the dictionary created just above.
            SetMenuItemsCommandHandlers();

            _closeMenuTimer.Interval = new TimeSpan(0, 0, 0, 0, 20);
            _closeMenuTimer.Tick += new EventHandler(_closeMenuTimer_Tick);
        }

        public BaseContextMenu(BasePage basePage)
            : this()
        {
            this._basePage = basePage;
        }

        public delegate void ContextMenuItemClicked(object sender, EventArgs e);

        public ITreeElement ContextMenuSubject
        {
            get { return (ITreeElement)base.GetValue(ContextMenuSubjectProperty); }
            set { base.SetValue(ContextMenuSubjectProperty, value); }
        }

        /// <summary>
        /// Setting the subject also makes it the menu's DataContext, so item bindings follow
        /// whatever element the menu was opened on.
        /// </summary>
        private static void ContextMenuSubjectPropertyChanged(DependencyObject obj, DependencyPropertyChangedEventArgs args)
        {
            ((BaseContextMenu)obj).DataContext = args.NewValue;
        }



        protected bool GetContextMenuSubject()
        {
            // Clearing first stops a subject left over from an earlier opening from counting as
            // found.
            ContextMenuSubject = null;
            GetContextMenuSubjectHelper();
            return (ContextMenuSubject != null);
        }

        protected void ContextMenu_Opened(object sender, RoutedEventArgs er)
        {
            if (!GetContextMenuSubject())
            {
                this.IsOpen = false;
                return;
            }

            //hide items invisible for user permission
            bool hasItems = false;
            SetMenuItemsVisiblity(ref hasItems);
            if (!hasItems)
            {
                this.IsOpen = false;
                return;
            }
            // Shifts the menu 5 pixels left and up from where it would otherwise appear.
            this.HorizontalOffset = -5;
            this.VerticalOffset = -5;

        }

        ////////////////////////// Mouse move & click Event Handlers ////////////////////////////
        protected void RadMenuItem_MouseEnter(object sender, MouseEventArgs e)
        {
            RadMenuItem item = sender as RadMenuItem;
            RadContextMenu menu = item.Menu;
            _currHoveredMenuItem = sender as RadMenuItem;
            // Moving from one item to the next within 20 ms stops the timer before it ticks, so
            // the menu stays open.
            _closeMenuTimer.Stop();
        }

        protected void RadMenuItem_MouseLeave(object sender, MouseEventArgs e)
        {
            _currHoveredMenuItem = null;
            _closeMenuTimer.Start();
        }

        private void _closeMenuTimer_Tick(object sender, EventArgs e)
        {
            // Re-checks the hover state, since MouseEnter may have set an item after the timer
            // started.
            if (_currHoveredMenuItem == null)
            {
                this.ReleaseMouseCapture();
                this.IsOpen = false;
                _closeMenuTimer.Stop();
            }
        }

        protected void ContextMenu_ItemSelected(object sender, MouseButtonEventArgs e)
        {
            RadMenuItem item = sender as RadMenuItem;
            // Convert.ToInt32 gives 0 for a null Tag. Nothing runs without a subject or when no
            // handler is registered under that tag.
            int tag = Convert.ToInt32(item.Tag);
            if (this.ContextMenuSubject != null)
            {
                if (_contextMenuItemClickedHandlers.ContainsKey(tag))
                {
                    ContextMenuItemClicked handler = _contextMenuItemClickedHandlers[tag];
                    
                    if (handler != null)
                    {
                        handler(sender, new EventArgs());
                    }
                }
            }
        }
    }
}
