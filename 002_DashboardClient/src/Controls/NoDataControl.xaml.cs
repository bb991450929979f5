/*
 * Code-behind for a user control that does nothing beyond loading its XAML-defined content.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;


namespace DashboardClient.Controls
{
    public partial class NoDataControl : UserControl
    {
        public NoDataControl()
        {
            InitializeComponent();
        }
    }
}
