/*
 * A tab control whose arrange pass catches any exception from the base layout and then returns the
 * offered size.
 */
using System.Windows.Controls;
using System.Windows;

namespace DashboardClient.Controls
{
  public class CustomTabControl : TabControl
  {
    protected override Size ArrangeOverride(Size finalSize)
    {
      try
      {
        return base.ArrangeOverride(finalSize);
      }
      catch (System.Exception)
      {

      }
      return finalSize;
    }
  }
}
