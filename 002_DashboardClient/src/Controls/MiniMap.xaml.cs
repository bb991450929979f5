/*
 * Code-behind for a user control that only loads its XAML-defined content.
 */
using System.Windows;
using System.Windows.Controls;

namespace DashboardClient.Controls
{
  public partial class MiniMap : UserControl
  {
    public MiniMap()
    {
      InitializeComponent();
    }
  }
}
