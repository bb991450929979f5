/*
 * Sets up the application object and applies a visual theme to the shared styles. The constructor
 * hooks the startup, exit and unhandled-exception events, loads App.xaml, then picks a theme and
 * calls ApplyTheme. ApplyTheme bases every style in the merged resource dictionaries on the theme
 * style with the same target type. It then hands child-window styles, a caption and a
 * busy-indicator style to static setters used app-wide. Startup shows a login page inside a new
 * root Grid. Outside a debugger, unhandled exceptions are marked handled and re-raised in the
 * browser as a script error.
 */
namespace DashboardClient {
    using System.Windows;
    using System.Windows.Controls;
    using System;
    using System.Windows.Resources;
    using System.Collections;
    using System.Diagnostics;
    using System.Windows.Browser;
    using DashboardClient.Utility;
    using PropertiesHelper.Resources.Captions;
    using System.Windows.Controls.Theming;
    using CommonControlLib.Brands;
    using CommonControlLib;
    using DashboardClient.Pages;
    using CommonControlLib.UserControls;
    
    
    public partial class App : Application {

        private bool _contentLoaded;
        
        public App() {
            this.Startup += this.Application_Startup;
            this.Exit += this.Application_Exit;
            this.UnhandledException += this.Application_UnhandledException;

            // App.xaml is loaded here, before the theme is applied, because ApplyTheme walks the
            // merged dictionaries that this load fills in.
            InitializeComponent();

            // AppTheme must be set before ApplyTheme runs, because ApplyTheme reads it back
            // through Application.Current and skips all style rebasing when it is null.
            AppTheme = new TwilightBlueTheme();
            ApplyTheme();
        }

        public Theme AppTheme { get; set; }

        public void ApplyTheme()
        {
          // Each style in each merged dictionary is compared with every style in the theme;
          // non-style resources on either side are ignored.
          foreach (ResourceDictionary dictionary in Application.Current.Resources.MergedDictionaries)
          {
            IDictionaryEnumerator enumerator = dictionary.GetEnumerator();
            while (enumerator.MoveNext())
            {
              object style = enumerator.Value;
              object key = enumerator.Key;
              if (style is Style)
              {
                var mergedDictionaryStyle = style as Style;
                var type = mergedDictionaryStyle.TargetType;

                var theme = (Application.Current as App).AppTheme;
                if (theme != null)
                {
                  var themeEnumerator = theme.ThemeResources.GetEnumerator();
                  while (themeEnumerator.MoveNext())
                  {
                    var v = themeEnumerator.Entry;
                    if (v.Value is Style)
                    {
                      var themeStyle = v.Value as Style;
                      if (themeStyle.TargetType == mergedDictionaryStyle.TargetType)
                      {
                        // A match is by exact TargetType only. If several theme styles share a
                        // target type, the last one enumerated becomes the BasedOn.
                        mergedDictionaryStyle.BasedOn = themeStyle;
                      }
                    }
                  }
                }
              }
            }
          }

          Style ChildWindowStyle = (Style)Application.Current.Resources["Pb_ChildWindowStyle_dashboardTheme"];
          Style ChildWindowTextStyle = (Style)Application.Current.Resources["Pb_ChildWindowTextStyle_dashboardTheme"];
          // The DASHBOARD_TITLE caption is a format string whose placeholder receives the
          // "SystemName" value read from the brand configuration.
          string appCaption = string.Format(CaptionsResources.DASHBOARD_TITLE, BrandConfManager.Instance.Read("SystemName"));
  
          // global message box parameters
          MessageBoxWindow.SetApplicationTheme(AppTheme, ChildWindowStyle, ChildWindowTextStyle, appCaption);

          var defaultBusyInicatorStyle = (Style)Application.Current.Resources["BusyIndicatorStyleDashboard"];
          BusyIndicator.SetApplicationStyle(defaultBusyInicatorStyle);
        }        

        private void Application_Startup(object sender, StartupEventArgs e) {

            HelperMethods.Instance.EnumSupportedLanguages();
  
            var rootGrid = new Grid();
  
            this.RootVisual = rootGrid;
  
            rootGrid.Children.Add(new LoginPage());
        }


        private void Application_Exit(object sender, EventArgs e) {
            Debug.WriteLine("Application_Exit");
        }

        private void Application_UnhandledException(object sender, ApplicationUnhandledExceptionEventArgs e) {
            // If the app is running outside of the debugger then report the exception using
            // the browser's exception mechanism. On IE this will display it a yellow alert 
            // icon in the status bar and Firefox will display a script error.
            if (!Debugger.IsAttached) {
                // NOTE: This will allow the application to continue running after an exception has been thrown
                // but not handled. 

                e.Handled = true;
                // Reporting is queued on the dispatcher, so it runs after this handler has
                // returned and marked the exception handled.
                Deployment.Current.Dispatcher.BeginInvoke(() => this.ReportErrorToDOM(e));
            }

        }


        private void ReportErrorToDOM(ApplicationUnhandledExceptionEventArgs e) {
            try {
                string errorMsg = e.ExceptionObject.Message + e.ExceptionObject.StackTrace;
                // Backslashes are doubled, double quotes become single quotes and CRLF becomes a
                // literal \n, so the text can sit inside the JavaScript string literal built
                // below; for example, C:\a "b" becomes C:\\a 'b'.
                errorMsg = errorMsg.Replace("\\", "\\\\").Replace('"', '\'').Replace("\r\n", @"\n");

                // The evaluated script throws a JavaScript Error so the browser shows it as a
                // script error. Any exception raised while building or evaluating it is swallowed
                // here.
                System.Windows.Browser.HtmlPage.Window.Eval("throw new Error(\"Unhandled Error in Silverlight Application " + errorMsg + "\");");
            }
            catch (Exception) {
            }
        }

        /// <summary>
        /// The _contentLoaded flag makes repeat calls return early, so App.xaml is loaded at most
        /// once per instance.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public void InitializeComponent() {
            if (_contentLoaded) {
                return;
            }
            _contentLoaded = true;
            System.Windows.Application.LoadComponent(this, new System.Uri("/DashboardClient;component/App.xaml", System.UriKind.Relative));
        }
    }
}
