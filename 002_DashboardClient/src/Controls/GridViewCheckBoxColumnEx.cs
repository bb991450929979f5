/*
 * Replaces the cell editor of a Telerik check box column with a plain 15-by-15 CheckBox. Its
 * IsChecked is bound two-way to the column's DataMemberBinding path, relative to the editor's
 * DataContext.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using Telerik.Windows.Controls;
using Telerik.Windows.Controls.GridView;

namespace DashboardClient.Controls
{
public class GridViewCheckBoxColumnEx : GridViewCheckBoxColumn
{
    public GridViewCheckBoxColumnEx()
    {            
    }

    public override FrameworkElement CreateCellEditElement(GridViewCell cell, object dataItem)
    {
        CheckBox checkBox = new CheckBox();
        // Turning off IsTabStop keeps keyboard focus from stopping on the editor.
        checkBox.IsTabStop = false;
        checkBox.Width = 15;
        checkBox.Height = 15;
        Binding binding = new Binding();
        binding.Mode = BindingMode.TwoWay;
        // Only the path is copied, so any converter or other setting on DataMemberBinding is not
        // applied to the editor.
        binding.Path = DataMemberBinding.Path;
        checkBox.SetBinding(CheckBox.IsCheckedProperty, binding);  
        return (checkBox as FrameworkElement);
    }
}
}
