namespace DashboardClient.Utility
{
    using System.Windows.Controls.Primitives;
	using System.Windows;
    using DashboardClient.Controls;
    using DashboardClient.DashboardClientService;
    using DashboardClient.UserObjects;
    using DashboardClient.Utility;

    /// <summary>
    /// Class to control global Modal Window
    /// </summary>
    public static class ModalDlgController
    {
        /// <summary>
        /// Our Modal Popup window
        /// </summary>
        static Popup _popUp = new Popup();

        /// <summary>
        /// Control to set in Popup
        /// </summary>
        private static ModalDialog _dialog = new ModalDialog();

        /// <summary>
        /// show Modal window with Properties editor control
        /// </summary>
        /// <param name="obj">Instance of object to show</param>
        /// <param name="title">Dialog title</param>
        public static void ShowPropEditor(Site obj, string title)
        {
            // Each call replaces the stored dialog, so UpdateLayot always resizes the most
            // recently shown one.
            _dialog = new ModalDialog();
            _dialog._title.Text = title;
            _dialog._propertyGrid.SelectedObject = new PropertySite(obj);
            SetInnerControl(_dialog);
        }

        /// <summary>
        /// close Modal window
        /// </summary>
        public static void Close()
        {
            // Close the popup first, then detach the child so the element can be given a parent
            // again on the next show.
            _popUp.IsOpen = false;
            _popUp.Child = null;
        }

        /// <summary>
        /// Set content into ModalDialog
        /// </summary>
        /// <param name="innerControl">Content</param>
        private static void SetInnerControl(FrameworkElement innerControl)
        {

            _popUp.Child = innerControl;
            _popUp.IsOpen = true;
            //alignment for PopUp
            _popUp.VerticalAlignment = VerticalAlignment.Stretch;
            _popUp.HorizontalAlignment = HorizontalAlignment.Stretch;

            //alignment for inner control
            innerControl.Height = System.Windows.Application.Current.Host.Content.ActualHeight;
            // Size is read once from the plugin's content area and is not bound, so it goes stale
            // when the window is resized.
            innerControl.Width = System.Windows.Application.Current.Host.Content.ActualWidth;

            // Caps the inner content at the window height so it cannot grow past the visible area.
            if(_dialog != null)
                _dialog.UserControlPlaceHolder.MaxHeight = System.Windows.Application.Current.Host.Content.ActualHeight; 

            //alignment for modal window
            _popUp.Height = System.Windows.Application.Current.Host.Content.ActualHeight;
            _popUp.Width = System.Windows.Application.Current.Host.Content.ActualWidth;

            // Forces measure and arrange now so the new sizes apply immediately.
            _popUp.UpdateLayout();
        }

        /// <summary>
        /// Update visual aligning of modal dialog on resize app
        /// </summary>
        public static void UpdateLayot()
        {
            // Call this on host resize so the dialog keeps filling the window.
            if (_dialog != null)
            {
                _dialog.Height = System.Windows.Application.Current.Host.Content.ActualHeight;
                _dialog.Width = System.Windows.Application.Current.Host.Content.ActualWidth;
                _dialog.UserControlPlaceHolder.MaxHeight = System.Windows.Application.Current.Host.Content.ActualHeight;

                _dialog.UpdateLayout();
            }
        }
    }
}
