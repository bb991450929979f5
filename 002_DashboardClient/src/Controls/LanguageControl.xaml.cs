/*
 * Provides a language picker whose combo box is bound to the supported cultures and current
 * culture held by HelperMethods.Instance. If the culture list is still empty when the control is
 * built, binding waits for the list to change. Picking a culture switches the shared localized
 * strings and stores the choice through SetCultureCookie.
 */
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using System.Windows.Shapes;
using System.Windows.Interop;
using System.Windows.Data;
using System.Threading;
using System.Collections.Specialized;
using DashboardClient.Utility;

namespace DashboardClient.Controls
{
    public partial class LanguageControl : UserControl
    {
        public LanguageControl()
        {
            InitializeComponent();
            
            // In the designer no bindings or handlers are set up, so the shared helper is never
            // touched.
            if (System.ComponentModel.DesignerProperties.GetIsInDesignMode(this))
            {
                return;
            }

            if (HelperMethods.Instance.SupportedCultures.Count == 0)
            {
                // The handler stays attached, so every later change to the collection runs
                // SetCultures again and re-creates both bindings.
                HelperMethods.Instance.SupportedCultures.CollectionChanged += new NotifyCollectionChangedEventHandler(SupportedCultures_CollectionChanged);
            }
            else
            {
                SetCultures();
            }
        }

        private void SetCultures()
        {
            // The path given to the constructor is replaced on the following lines, so the bound
            // source property is SupportedCultures on the helper.
            Binding supportedCulturesBinding = new Binding("ItemsSource");
            supportedCulturesBinding.Source = HelperMethods.Instance;
            supportedCulturesBinding.Path = new PropertyPath("SupportedCultures");
            BindingOperations.SetBinding(_cmbLanguages, ComboBox.ItemsSourceProperty, supportedCulturesBinding);

            Binding currentCultureBinding = new Binding("SelectedItem");
            currentCultureBinding.Source = HelperMethods.Instance;
            currentCultureBinding.Path = new PropertyPath("CurrentCulture");
            BindingOperations.SetBinding(_cmbLanguages, ComboBox.SelectedItemProperty, currentCultureBinding);
        }

        void SupportedCultures_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            SetCultures();
        }

        private void _cmbLanguages_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // A selected item that is not a CultureInfo yields null, and that null is passed on to
            // both calls below.
            CultureInfo newCulture = ((ComboBox)sender).SelectedItem as CultureInfo;
            CultureInfo currentCulture = Thread.CurrentThread.CurrentCulture;
            CommonControlLib.UserControls.LocalizedStrings.Instance.ChangeCulture(newCulture);
            HelperMethods.Instance.SetCultureCookie(newCulture);
        }
    }
}
