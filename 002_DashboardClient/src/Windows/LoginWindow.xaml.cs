/*
 * A login dialog that focuses the user name once and brands its logo from configuration. On OK or
 * Enter it sends the hashed password to ServerProxy.Login, and it closes with a true DialogResult
 * only on success.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Input;
using System.Windows.Media.Animation;
using CommonControlLib;
using CommonControlLib.Brands;
using DashboardClient.DashboardClientService;
using PropertiesHelper;

namespace DashboardClient.Windows
{
    public partial class LoginWindow : ChildWindow
    {
        public LoginWindow()
        {
            // Starts as false so the dialog reports failure unless a successful login sets it to
            // true.
            DialogResult = false;
            InitializeComponent();
            ApplyBranding();
            GotFocus += new RoutedEventHandler(LoginWindow_GotFocus);
        }

        /// <summary>
        /// Makes the first focus move the caret to the user name; later focus events leave focus
        /// where the user put it.
        /// </summary>
        private bool _firstTime = true;
        void LoginWindow_GotFocus(object sender, RoutedEventArgs e)
        {
            if (_firstTime)
            {
                _txtUserName.Focus();
                _firstTime = false;
            }
        }

        private void ApplyBranding()
        {
            // The configured position must be the name of a SmartLogo inside LayoutRoot; otherwise
            // vLogo is null and the next line throws.
            SmartLogo vLogo = LayoutRoot.FindName(BrandConfManager.Instance.Read("ChildWindowLogoPosition")) as SmartLogo;
            vLogo.BrandName = BrandConfManager.Instance.Read("BrandName");

            // A null value converts to 0, and a non-numeric one makes Convert.ToInt32 throw.
            int vHeight = Convert.ToInt32(BrandConfManager.Instance.Read("DashboardChildWindowLogoHeight"));
            int vWidth = Convert.ToInt32(BrandConfManager.Instance.Read("DashboardChildWindowLogoWidth"));
            vLogo.LogoSize = new Size(vWidth, vHeight);

            vLogo.Visibility = Visibility.Visible;
        }

        private void OKButton_Click(object sender, RoutedEventArgs e)
        {
            Login();
        }

        private void ChildWindow_KeyUp(object sender, KeyEventArgs e)
        {
           if(e.Key == Key.Enter)
           {
               Login();
           }
        }

        private void Login()
        {
            // If either field is empty, the error is shown and nothing is sent to the server.
            if (_txtUserName.Text == "" || _txtPassword.Password == "")
            {
                _lblErrorMessage.Visibility = Visibility.Visible;
                return;
            }

            ServerProxy vServerProxy = ServerProxy.Instance;
            string vUserName = _txtUserName.Text;
            string vPassword = UserData.HashPassword(_txtPassword.Password, false);
            bool vIsPersist = true;

            Action<bool> vResultHandler = result =>
            {
                if (result)
                {
                    _lblErrorMessage.Visibility = Visibility.Collapsed;
                    DialogResult = true;

                }
                else
                {
                    _lblErrorMessage.Visibility = Visibility.Visible;
                    // Selecting the rejected password lets the user type over it directly.
                    _txtPassword.SelectAll();

                }

            };

            vServerProxy.Login(vUserName, vPassword, vIsPersist, vResultHandler);
        }
    }
}
