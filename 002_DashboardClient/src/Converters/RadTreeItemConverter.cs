/*
 * Converts a bool to a font weight name, "Bold" for true and "Normal" for false, returning an
 * empty string for null; the conversion only goes one way.
 */
using System;
using System.Windows.Data;

namespace DashboardClient.Converters
{
    public class RadTreeItemConverter: IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (value == null)
            {
                return "";
            }
            // Any value that is not a bool fails this cast with InvalidCastException.
            bool b = (bool)value;
            if (b)
            {
                return "Bold";
            }
            return "Normal";
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return null;
        }
    }
}
