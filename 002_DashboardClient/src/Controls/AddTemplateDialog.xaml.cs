/*
 * Dialog that moves keyboard focus to the name box the first time the window gets focus, then
 * reports OK or Cancel through DialogResult.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;

namespace DashboardClient.Controls
{
   public partial class AddTemplateDialog : ChildWindow
   {
      bool _firstTime = true;

      public AddTemplateDialog()
      {
         InitializeComponent();
         GotFocus += new RoutedEventHandler(AddSiteDialog_GotFocus);
      }

      private void AddSiteDialog_GotFocus(object sender, RoutedEventArgs e)
      {
         // GotFocus also bubbles up when child controls gain focus, so the flag stops later focus
         // moves from being pulled back to the name box.
         if (_firstTime)
         {
            _txtName.Focus();
            _firstTime = false;
         }
      }

      private void OKButton_Click(object sender, RoutedEventArgs e)
      {
         DialogResult = true;
      }

      private void CancelButton_Click(object sender, RoutedEventArgs e)
      {
         DialogResult = false;
      }
   }
}
