/*
 * Serves as a startup page that leads to the main page once a user is known. On load it subscribes
 * to PermissionManager's completion event and initializes ServerProxy. It then requests the
 * current user at once, or shows a LoginWindow and requests the user only when that window closes
 * with a true result. When the user arrives, it unsubscribes and swaps itself for a new MainPage.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using System.Windows.Navigation;
using System.Windows.Browser;
using CommonControlLib.UserControls;
using DashboardClient.Windows;
using DashboardClient.UserObjects;

namespace DashboardClient.Pages
{
    public partial class LoginPage : Page
    {
        public LoginPage()
        {
            InitializeComponent();
            this.Loaded += new RoutedEventHandler(LoginPage_Loaded);
        }

        void LoginPage_Loaded(object sender, RoutedEventArgs e)
        {
            // The subscription is made before any GetCurrentUser call, so the completion cannot
            // fire unobserved.
            PermissionManager.Instance.GetCurrentUserCompleted += new EventHandler(Current_GetCurrentUserCompleted);
            ServerProxy.Instance.Initialize(delegate()
            {
                if (!ServerProxy.Instance.IsAuthenticated)
                {
                    LoginWindow loginWindow = new LoginWindow();
                    loginWindow.Closed += new EventHandler(loginWindow_Closed);
                    loginWindow.Show();
                    // Puts browser focus on the Silverlight plug-in so the login window can take
                    // keyboard input.
                    HtmlPage.Plugin.Focus();
                }
                else
                {
                    PermissionManager.Instance.GetCurrentUser();
                }
            });
        }

        void loginWindow_Closed(object sender, EventArgs e)
        {
            // A false or null DialogResult leaves this page showing, and no user request is made.
            if (((LoginWindow)(sender)).DialogResult == true)
            {
                PermissionManager.Instance.GetCurrentUser();
            }
        }

        void Current_GetCurrentUserCompleted(object sender, EventArgs e)
        {
            // Removing a new delegate still detaches the handler, because delegates compare by
            // target and method, so the swap below happens once.
            PermissionManager.Instance.GetCurrentUserCompleted -= new EventHandler(Current_GetCurrentUserCompleted);

            // The first child of the root Grid is taken to be the current page and is replaced by
            // MainPage.
            Grid rootPanel = Application.Current.RootVisual as Grid;
            (rootPanel).Children.RemoveAt(0);
            (rootPanel).Children.Add(new MainPage());
        }

        protected override void OnNavigatedTo(NavigationEventArgs e)
        {
            base.OnNavigatedTo(e);
        }
    }
}
