/*
 * Converts an offline flag to a visibility: true or null hides the element and false shows it.
 * ConvertBack returns false for null or Visible and true for any other visibility.
 */
using System;
using System.Windows;
using System.Windows.Data;

namespace DashboardClient.Converters
{
        public class OfflineVisibilityConverter : IValueConverter
    {
        #region IValueConverter Members

        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (value == null)
                return Visibility.Collapsed;
            else 
            {
                // A non-null value must be a bool, because any other type throws on this cast.
                var issoffline = (bool)value;
                if (issoffline)
                    return Visibility.Collapsed;
                return Visibility.Visible;
            } 
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (value == null)
                return false;
            else
            {
                var visibility = (Visibility)value;
                if (visibility == Visibility.Visible)
                    return false;
                return true;
            }
        }

        #endregion
    }
}
