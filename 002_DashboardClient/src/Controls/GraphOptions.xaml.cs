/*
 * Option panel for the graph type chosen in the configurator. Its DataContext is a GraphDataType.
 * Checkbox and radio clicks write the chosen values and categories back into that object, fill the
 * graph type list, and ask the configurator page's new graph area to refresh the graph name. It
 * also rebinds its lists when the language changes, so item templates pick up the new resource
 * strings. Clicks depend on DashboardConfiguratorPage.Current being set.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using DashboardClient.DashboardClientService;
using DashboardClient.Utility;
using DashboardClient.Pages;
using System.Collections.ObjectModel;
using System.Windows.Data;
using PropertiesHelper;
using PropertiesHelper.Resources.Captions;
using PropertiesHelper.Resources.Properties;
using PropertiesHelper.Resources.Messages;
using CommonControlLib.UserControls;
using System.ComponentModel;

namespace DashboardClient.Controls
{
   public partial class GraphOptions : UserControl
   {
      public GraphOptions()
      {
         InitializeComponent();

         // Subscribing to the singleton's event keeps this control referenced by LocalizedStrings
         // for as long as that instance lives.
         LocalizedStrings.Instance.PropertyChanged += new PropertyChangedEventHandler(LocalizedStrings_PropertyChanged);
      }

      void LocalizedStrings_PropertyChanged(object sender, PropertyChangedEventArgs e)
      {
         // Only a change of the property resources affects these lists; other resource changes are
         // ignored.
         if (e.PropertyName != "PropertyResources")
            return;

         ObservableCollection<GraphType> graphs = _graphTypesList.ItemsSource != null ? _graphTypesList.ItemsSource as ObservableCollection<GraphType> : null;
         
         // Setting ItemsSource to null and then back forces the list to regenerate its items, so
         // the templates read the localized text again.
         _graphTypesList.ItemsSource = null;

         _graphTypesList.ItemsSource = graphs;

         List<ItemsControl> itemsControls = new List<ItemsControl> { _itemsCat1, _itemsCat2, _itemsCat3 };

         // Reapplying each existing binding makes the category lists re-evaluate and recreate
         // their items. Each control must already have an ItemsSource binding, or the binding
         // expression is null.
         foreach (ItemsControl ic in itemsControls)
         {
            BindingExpression be = ic.GetBindingExpression(ItemsControl.ItemsSourceProperty);
            Binding binding = be.ParentBinding;
            ic.SetBinding(ItemsControl.ItemsSourceProperty, binding);
         }
      }

      private void GraphsValuesCheckBox_Click(object sender, RoutedEventArgs e)
      {
         GraphDataType graphDataType = this.DataContext as GraphDataType;
         if (graphDataType == null)
            return;

         CheckBox cb = sender as CheckBox;
         string content = cb.Content.ToString();

         UserGraphValue graphValue = new UserGraphValue(graphDataType.ValuesType,  (cb.DataContext as SelectedValue).Value);

         ObservableCollection<GraphType> graphs = graphDataType.Graphs;

         // The checkbox is matched by its displayed text. When that text is contained in the
         // localized All caption, every value of this data type takes the box's checked state.
         if (PropertyResources.All.Contains(content))
         {
            SelectAll(cb.IsChecked.Value, graphDataType.SelectedValues);
         }
         else
         {
            // For any other value, the list shows that value's graphs when GetGraphsList finds
            // them, and otherwise all graphs of the data type.
            GraphValues theGraphs = graphDataType.GetGraphsList(content);
            if (theGraphs != null)
               graphs = theGraphs.ValueGraphs;

            // Unticking a single value also unticks the All entry, so All no longer appears
            // checked.
            if (cb.IsChecked.Value == false)
            {
               if (graphDataType.SelectedValues.FirstOrDefault(v => v.Value == PropertyResources.All) != null)
                  graphDataType.SelectedValues.FirstOrDefault(v => v.Value == PropertyResources.All).IsSelected = false;
            }
         }
         // This runs in both branches, so ticking or unticking All shows the full graph list of
         // the data type.
         _graphTypesList.ItemsSource = graphs;

         DashboardConfiguratorPage.Current._newGraphArea.SetGraphName();
      }

      private void Category1RadioButton_Click(object sender, RoutedEventArgs e)
      {
         GraphDataType graphDataType = this.DataContext as GraphDataType;
         if (graphDataType == null)
            return;

         RadioButton cb = sender as RadioButton;
         string content = cb.Content.ToString();

         // The chosen category is built from the data type's first category set and the radio
         // button's data item, then stored as the selected first category.
         Category category = new Category(graphDataType.Category1, cb.DataContext.ToString());

         graphDataType.SelectedCategory1 = category.GetCategory();

         DashboardConfiguratorPage.Current._newGraphArea.SetGraphName();
      }

      private void Category2RadioButton_Click(object sender, RoutedEventArgs e)
      {
         GraphDataType graphDataType = this.DataContext as GraphDataType;
         if (graphDataType == null)
            return;

         RadioButton cb = sender as RadioButton;
         string content = cb.Content.ToString();

         Category category = new Category(graphDataType.Category2, cb.DataContext.ToString());

         graphDataType.SelectedCategory2 = category.GetCategory();

         //Refresh binding for Cat 3
         if (graphDataType.DataType == TemplateType.Panel)
         {
            BindingExpression be = _itemsCat3.GetBindingExpression(ItemsControl.ItemsSourceProperty);
            Binding binding = be.ParentBinding;
            _itemsCat3.SetBinding(ItemsControl.ItemsSourceProperty, binding);
         }

         DashboardConfiguratorPage.Current._newGraphArea.SetGraphName();
      }

      /// <summary>
      /// The same state is applied to every value, including the All entry itself.
      /// </summary>
      void SelectAll(bool isSelect, List<SelectedValue> values)
      {
         foreach (SelectedValue v in values)
         {
            v.IsSelected = isSelect;
         }
      }
   }
}
