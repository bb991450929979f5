/*
 * Sets up the about dialog: the constructor builds the XAML tree, applies brand settings, then
 * binds the window to the shared configuration. Branding looks up the logo control by a name read
 * from brand settings, so InitializeComponent must run first or FindName has nothing to search.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using PropertiesHelper.Resources.Captions;
using CommonControlLib.Brands;
using DashboardClient.UserObjects;

namespace DashboardClient.Controls
{
   public partial class AboutWindow : ChildWindow
   {
      public AboutWindow()
      {
         InitializeComponent();

         ApplyBranding();

         this.DataContext = ConfigController.Config;
      }

      private void OKButton_Click(object sender, RoutedEventArgs e)
      {
         // Setting DialogResult on a ChildWindow closes it and reports the result to the caller.
         DialogResult = true;
      }

      void ApplyBranding()
      {
         Title = string.Format(CaptionsResources.ABOUTSYSTEM, BrandConfManager.Instance.Read("SystemName"));

         // The brand setting holds the name of an element inside LayoutRoot, which must be a
         // SmartLogo for the following lines to work.
         SmartLogo smartLogo = LayoutRoot.FindName(BrandConfManager.Instance.Read("ChildWindowLogoPosition")) as SmartLogo;
         smartLogo.BrandName = BrandConfManager.Instance.Read("BrandName");
         // Both logo dimensions come from brand strings; Convert.ToInt32 throws FormatException on
         // non-numeric text.
         int height = Convert.ToInt32(BrandConfManager.Instance.Read("DashboardChildWindowLogoHeight"));
         int width = Convert.ToInt32(BrandConfManager.Instance.Read("DashboardChildWindowLogoWidth"));
         smartLogo.LogoSize = new Size(width, height);
         smartLogo.Visibility = System.Windows.Visibility.Visible;
      }
   }
}
