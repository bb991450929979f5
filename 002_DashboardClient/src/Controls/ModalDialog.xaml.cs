/*
 * Dialog shell that hosts user controls added at run time in its placeholder panel.
 */
using System.Windows;
using System.Windows.Controls;
using Telerik.Windows.Controls;

namespace DashboardClient.Controls
{
    public partial class ModalDialog
    {
        /// <summary>
        /// Конструктор
        /// </summary>
        public ModalDialog()
        {
            InitializeComponent();

            // Tab moves focus into the dialog once and then on out of it.
            this.TabNavigation = System.Windows.Input.KeyboardNavigationMode.Once;
        }
        /// <summary>
        /// Each call appends, and earlier controls stay in the panel.
        /// </summary>
        public void AddControl<T>(T userControl) where T:UserControl
        {
            UserControlPlaceHolder.Children.Add(userControl);
        }
    }
}
