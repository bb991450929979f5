/*
 * Left side of the graph configurator: it lists the available graph data types, keeps the chosen
 * one in SelectedGraphData, hands it to the options panel as DataContext, and shows its name. The
 * options panel calls SetGraphName after each change. A language change refreshes the text of
 * every list item.
 */
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Telerik.Windows.Controls;
using Telerik.Windows.Controls.GridView;
using Telerik.Windows;
using DashboardClient.DashboardClientService;
using DashboardClient.UserObjects;
using Telerik.Windows.Controls.Charting;
using PropertiesHelper.Resources.Properties;
using PropertiesHelper.Resources.Captions;
using DashboardClient.Utility;
using PropertiesHelper;
using CommonControlLib.UserControls;

namespace DashboardClient.Controls
{
   public partial class NewGraphArea : UserControl
   {
      public NewGraphArea()
      {
         InitializeComponent();

         LoadData();

         LocalizedStrings.Instance.PropertyChanged += new PropertyChangedEventHandler(LocalizedStrings_PropertyChanged);
      }

      void LocalizedStrings_PropertyChanged(object sender, PropertyChangedEventArgs e)
      {
         if (e.PropertyName != "PropertyResources")
            return;

         for (int i = 0; i < _templateTypeList.Items.Count; i++)
         {
            // The first TextBlock in each item container has its text binding refreshed, so the
            // item shows the new language.
            ListBoxItem lbi = _templateTypeList.ItemContainerGenerator.ContainerFromIndex(i) as ListBoxItem;
            TextBlock headerTextBlock = Utility.HelperMethods.Instance.FindDescendant<TextBlock>(lbi);
            HelperMethods.UpdateTextBinding(headerTextBlock);
         }
      }

      public void LoadData()
      {
         _templateTypeList.ItemsSource = GraphController.Instance.GraphDataTypes;
      }

      private void _templateTypeList_SelectionChanged(object sender, SelectionChangedEventArgs e)
      {
         // The previously chosen type is cleared before the new selection replaces it.
         if (SelectedGraphData != null)
            SelectedGraphData.Clear();

         SelectedGraphData = _templateTypeList.SelectedItem as GraphDataType;

         if (SelectedGraphData != null)
         {
            _graphCategories.DataContext = _templateTypeList.SelectedItem;
            // The graph list is emptied, so the options panel starts with no graphs until a value
            // is ticked.
            _graphCategories._graphTypesList.ItemsSource = null;
         }
         SetGraphName();
      }

      public void SetGraphName()
      {
         if (SelectedGraphData != null)
         {
            _graphName.Text = SelectedGraphData.Name;
         }
         else
         {
            _graphName.Text = "";
         }
      }

      /// <summary>
      /// Public field holding the current selection; it is null until a list item is chosen or
      /// after the selection is removed.
      /// </summary>
      public GraphDataType SelectedGraphData;
   }
}
