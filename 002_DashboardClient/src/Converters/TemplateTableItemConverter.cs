/*
 * Binding converter that shows a Size as width-x-height text, so a 4 by 3 size becomes "4x3";
 * converting back returns null.
 */
using System;
using System.Windows.Data;
using DashboardClient.UserObjects;
using DashboardClient.Utility;
using System.Windows;

namespace DashboardClient.Converters
{
   public class TemplateTableItemConverter : IValueConverter
   {
      #region IValueConverter Members

      public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
      {
         // The value must be a boxed Size. Another type throws InvalidCastException, and null
         // throws NullReferenceException.
         Size dataSize = (Size)value;

         return string.Format("{0}x{1}", dataSize.Width, dataSize.Height);
      }

      public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
      {
         return null;
      }

      #endregion
   }
}
