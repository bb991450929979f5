/*
 * Handles client-wide culture and session tasks through one lazily created instance. It finds the
 * languages packed into the application package, applies the chosen culture and remembers it in a
 * browser cookie, and restarts the application on logout. EnumSupportedLanguages downloads the
 * package, reads its manifest, fills SupportedCultures and raises CulturesLoaded. LoadCulture uses
 * the culture cookie when there is one and otherwise asks the service for a default language. The
 * class also holds helpers for comparing arrays, searching the visual tree and re-applying
 * bindings.
 */
#region Using

using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Windows;
using System.Windows.Browser;

using System.Xml;
using System.Windows.Resources;
using CommonControlLib.UserControls;
using CommonControlLib.Brands;
using CommonControlLib;
using DashboardClient.DashboardClientService;
using System.Windows.Media;
using System.Windows.Controls;
#endregion

namespace DashboardClient.Utility
{
    public class HelperMethods : INotifyPropertyChanged
    {

        CultureInfo _currentCulture;
        /// <summary>
        /// Filled by wc_OpenReadCompleted, which adds to this collection in place so bindings on it
        /// see each culture as it is added.
        /// </summary>
        ObservableCollection<CultureInfo> _supportedCultures = new ObservableCollection<CultureInfo>();

        /**
         * Events
         */
        public event EventHandler CulturesLoaded;
        

        private HelperMethods()
        {
        }

        private static HelperMethods _instance = null;

        public static HelperMethods Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new HelperMethods();
                }
                return HelperMethods._instance;
            }
        }

        public CultureInfo CurrentCulture
        {
            get { return _currentCulture; }
            set
            {
                _currentCulture = value;
                OnPropertyChanged("CurrentCulture");
            }
        }

        public ObservableCollection<CultureInfo> SupportedCultures
        {
            get { return _supportedCultures; }
            set
            {
                _supportedCultures = value;
                OnPropertyChanged("SupportedCultures");
            }
        }

        /// <summary>
        /// Only starts the download; the results are handled in wc_OpenReadCompleted.
        /// </summary>
        public void EnumSupportedLanguages()
        {
            WebClient wc = new WebClient();

            wc.OpenReadCompleted += new OpenReadCompletedEventHandler(wc_OpenReadCompleted);
            wc.OpenReadAsync(new Uri("DashboardClient.xap", UriKind.Relative));
        }

       
        /// <summary>
        /// The LoggedOut handler is attached before Logout is called, so it is already in place
        /// when the event is raised.
        /// </summary>
        public static void Logout()
        {
            try
            {
                Application.Current.Host.NavigationState = "";
            }
            catch (Exception ex)
            {
                Application.Current.Host.NavigationState = "";

            }
            
            ServerProxy.Instance.LoggedOut += new EventHandler(Instance_LoggedOut);

            ServerProxy.Instance.Logout(null);
        }

        /// <summary>
        /// Detaches itself first so it runs once per logout, then evaluates script in the host page
        /// that creates the dashboard application again.
        /// </summary>
        static void Instance_LoggedOut(object sender, EventArgs e)
        {
            ServerProxy.Instance.LoggedOut -= new EventHandler(Instance_LoggedOut);
            HtmlPage.Window.Eval(String.Format("CreateDashboard(document.getElementById('silverlightControlHost'), 'ClientBin/DashboardClient.xap');"));
        }

        void wc_OpenReadCompleted(object sender, OpenReadCompletedEventArgs e)
        {
            try
            {
                // The downloaded package is opened as a resource stream so that AppManifest.xaml
                // can be read from inside it.
                StreamResourceInfo streamInfo = new StreamResourceInfo(e.Result, null);
                Uri uri = new Uri("AppManifest.xaml", UriKind.Relative);
                StreamResourceInfo resourceInfo = Application.GetResourceStream(streamInfo, uri);
                XmlReader rdr = XmlReader.Create(resourceInfo.Stream);
                AssemblyPartCollection parts = new AssemblyPartCollection();
                if (rdr.Read())
                {
                    // Steps into the root element, then finds Deployment.Parts and collects the
                    // Source attribute of every AssemblyPart that follows.
                    rdr.ReadStartElement();
                    if (rdr.ReadToNextSibling("Deployment.Parts"))
                    {
                        while (rdr.ReadToFollowing("AssemblyPart"))
                        {
                            parts.Add(new AssemblyPart() { Source = rdr.GetAttribute("Source") });
                        }
                    }
                }


                // English is added before any part is read, so it is always in the list.
                _supportedCultures.Add(new CultureInfo("en"));
                foreach (AssemblyPart part in parts)
                {
                    // A part path such as de/DashboardClient.resources.dll gives the culture de
                    // from its first path segment. A culture that is already listed is skipped.
                    if (part.Source.ToLower().Contains("resources.dll"))
                    {
                        string cult = part.Source.Split(new char[] { '/' },StringSplitOptions.RemoveEmptyEntries)[0];
                        CultureInfo ci = new CultureInfo(cult);
                        if (!_supportedCultures.Contains(ci))
                        {
                            _supportedCultures.Add(ci);
                        }
                    }
                }

                // For one brand, identified by the brand configuration's SystemName, Turkish is
                // moved to the front of the list when it is present.
                if (BrandConfManager.Instance.Read("SystemName").Equals("ValteTec"))
                {
                    CultureInfo tr = new CultureInfo("tr");
                    if (_supportedCultures.Contains(tr))
                    {
                        _supportedCultures.Remove(tr);
                        _supportedCultures.Insert(0, tr);
                    }
                }

                // Any exception above leaves the list partly built; CulturesLoaded is raised for
                // it all the same.
                if (CulturesLoaded != null)
                {
                    CulturesLoaded(null,null);
                }
            }
            catch (Exception ex)
            {
                // A failure still raises CulturesLoaded, so listeners are not left waiting.
                if (CulturesLoaded != null)
                {
                    CulturesLoaded(null, null);
                }
            }
            
        }

        /// <summary>
        /// A stored culture is applied and the cookie is written again, which moves its expiry 30
        /// days forward; any exception while doing this ends the method. With no cookie, the
        /// service's default language is applied and stored when the asynchronous reply arrives.
        /// </summary>
        public void LoadCulture()
        {
            var ci = GetCookie("culture");
            if (ci != null)
            {
                try
                {
                    LocalizedStrings.Instance.ChangeCulture(new CultureInfo(ci));
                    SetCookie("culture", ci);
                }
                catch
                {
                    return;
                }
            }
            else
            {//default culture
                ServerProxy.Instance.DashboardClientService.GetDefualtLanguageAsync(
                   new PbAction<Action<string>>(
                       (Action<string>)
                        (lang =>
                    {
                        DefaultCulture = lang;
                        LocalizedStrings.Instance.ChangeCulture(new CultureInfo(DefaultCulture));
                        SetCookie("culture", DefaultCulture);
                    })
                )
                );
            }
            
        }

        /// <summary>
        /// Building a CultureInfo normalises the name, for example en-us becomes en-US, and that
        /// form is kept in DefaultCulture. An unknown name throws.
        /// </summary>
        public void SetCultureCookie(string culture)
        {
            CultureInfo ci = new CultureInfo(culture);
            DefaultCulture = ci.Name;
            SetCultureCookie(ci);
        }

        public void SetCultureCookie(CultureInfo ci)
        {
            SetCookie("culture", ci.Name);
        }

        /// <summary>
        /// Writes key=value with an expiry 30 days ahead in RFC 1123 form. CurrentCulture is then
        /// refreshed from the thread's UI culture, not from value, which also raises
        /// PropertyChanged.
        /// </summary>
        void SetCookie(string key, string value)
        {
            DateTime dt = DateTime.Now + TimeSpan.FromDays(30);
            string culture = key + "=" + value + ";expires=" + dt.ToString("R");
            HtmlDocument doc = HtmlPage.Document;
            doc.SetProperty("cookie", culture);
            CurrentCulture = System.Threading.Thread.CurrentThread.CurrentUICulture;
        }

        /// <summary>
        /// Returns the first pair whose trimmed name equals key, with the value left untrimmed.
        /// Pieces that do not split into exactly two parts on '=' are skipped, so a value that
        /// contains '=' is never found. Returns null when no pair matches.
        /// </summary>
        string GetCookie(string key)
        { 
            var cookies = HtmlPage.Document.Cookies.Split(';');

            foreach (var cookie in cookies) 
            {
                var crumbs = cookie.Split('=');
                if (crumbs.Length == 2 && crumbs[0].ToString().Trim() == key)
                return crumbs[1];
            }
            return null;
            
        }

        /// <summary>
        /// Set by LoadCulture from the service reply and by SetCultureCookie(string).
        /// </summary>
        public string DefaultCulture { get; set; }

        void OnPropertyChanged(string name)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(name));
            }
        }



        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// The same array, or two nulls, gives true; a single null gives false. Otherwise the
        /// arrays need equal length and equal elements at every index under the default comparer,
        /// so {1,2} and {1,2} are equal but {1,2} and {2,1} are not.
        /// </summary>
        public static bool ArraysEqual<T>(T[] a1, T[] a2)
        {
            if (ReferenceEquals(a1, a2))
                return true;

            if (a1 == null || a2 == null)
                return false;

            if (a1.Length != a2.Length)
                return false;

            EqualityComparer<T> comparer = EqualityComparer<T>.Default;
            for (int i = 0; i < a1.Length; i++)
            {
                if (!comparer.Equals(a1[i], a2[i])) return false;
            }
            return true;
        }

        /// <summary>
        /// Returns obj itself if it is a T, then the first direct child that is a T, and only then
        /// searches each child's subtree in turn. It returns null when nothing matches.
        /// </summary>
        public T FindDescendant<T>(DependencyObject obj) where T : DependencyObject
        {

            // Check if this object is the specified type

            if (obj is T)
                return obj as T;



            // Check for children

            int childrenCount = VisualTreeHelper.GetChildrenCount(obj);
            if (childrenCount < 1)
                return null;



            // First check all the children

            for (int i = 0; i < childrenCount; i++)
            {

                DependencyObject child = VisualTreeHelper.GetChild(obj, i);

                if (child is T)
                    return child as T; ;

            }



            // Then check the childrens children

            for (int i = 0; i < childrenCount; i++)
            {

                DependencyObject child = FindDescendant<T>(VisualTreeHelper.GetChild(obj, i));

                if (child != null && child is T)
                    return child as T;

            }

            return null;

        }

        /// <summary>
        /// Setting the same binding again builds a new expression, so the text is read from its
        /// source anew. The TextBlock must already have a Text binding.
        /// </summary>
        internal static void UpdateTextBinding(TextBlock text)
        {
            if (text != null)
            {
                var bindingExpression = text.GetBindingExpression(TextBlock.TextProperty);
                var binding = bindingExpression.ParentBinding;

                // Update the UI
                text.SetBinding(TextBlock.TextProperty, binding);
            }
        }

        /// <summary>
        /// ItemsSource is rebound first and SelectedItem second, each with its existing binding.
        /// The ComboBox must already have both bindings.
        /// </summary>
        internal static void UpdateComboBoxBinding(ComboBox cmb)
        {
            var bindingExpression = cmb.GetBindingExpression(ComboBox.ItemsSourceProperty);
            var binding = bindingExpression.ParentBinding;

            // Update the UI
            cmb.SetBinding(ComboBox.ItemsSourceProperty, binding);

            bindingExpression = cmb.GetBindingExpression(ComboBox.SelectedItemProperty);
            binding = bindingExpression.ParentBinding;

            // Update the UI
            cmb.SetBinding(ComboBox.SelectedItemProperty, binding);
        }
    }
}
