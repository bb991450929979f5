/*
 * A list box whose item containers take their grid cell and enabled state from each data item.
 * With a Grid as the items panel, each item lands at its own X column and Y row.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;

namespace DashboardClient.Controls
{
    public class GridListBox : ListBox
    {
        protected override void PrepareContainerForItemOverride(DependencyObject element, object item)
        {
            base.PrepareContainerForItemOverride(element, item);
            FrameworkElement vElement = element as FrameworkElement;
            if (vElement != null)
            {
                // The "IsEnabled" path is replaced two lines down, so the container's IsEnabled
                // follows the item's Visible property.
                Binding vVisibleBinding = new Binding("IsEnabled");
                vVisibleBinding.Source = item;
                vVisibleBinding.Path = new PropertyPath("Visible");
                vElement.SetBinding(Control.IsEnabledProperty, vVisibleBinding);
                vElement.SetBinding(Grid.RowProperty, new Binding { Source = item, Path = new PropertyPath("Y") });
                vElement.SetBinding(Grid.ColumnProperty, new Binding { Source = item, Path = new PropertyPath("X") });
            }
        }
    }
}
