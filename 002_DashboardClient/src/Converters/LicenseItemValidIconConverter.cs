/*
 * Picks a status icon for a license row: the OKIcon resource when License.IsValid is true and
 * ErrorIcon otherwise. A Server or any other value gets no icon, and ConvertBack throws, so only
 * one-way use works.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using DashboardClient.DashboardClientService;

namespace DashboardClient.Converters
{
    public class LicenseItemValidIconConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // The exact type is compared, so subclasses get no icon.
            if (value.GetType() == typeof(License))
            {
                if ((value as License).IsValid)
                {
                    // Both icons are fetched by key from the application resources each time a
                    // value is converted.
                    return Application.Current.Resources["OKIcon"];
                }
                else
                {
                    return Application.Current.Resources["ErrorIcon"];
                }
            }
            else if (value.GetType() == typeof(Server))
            {
                return null;
            }
            else
            {
                return null;
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
