/*
 * Turns a License or a Server into a caption showing online servers against a limit, and returns
 * null for any other value or when converting back.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using DashboardClient.DashboardClientService;
using PropertiesHelper.Resources.Captions;

namespace DashboardClient.Converters
{
    public class LicenseItemCaptionConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // The exact type is compared, so a subclass of License or Server falls through to
            // null.
            if (value.GetType() == typeof(License))
            {
                int aliveServers = 0;
                if ((value as License).Servers != null)
                {
                    foreach (Server server in (value as License).Servers)
                    {
                        if (server.Online) aliveServers++;    
                    }    
                }
                
                // Servers that are null count as zero online. For example, three servers with two
                // online and a limit of five give "2/5 " followed by the MAX caption.
                return string.Format("{0}/{1} {2}", aliveServers, (value as License).ServersLimit.ToString(), CaptionsResources.MAX);
            }
            else if (value.GetType() == typeof(Server))
            {
                // A single server reads "1/1" when it is online and "0/1" otherwise.
                return string.Format("{0}/1", (value as Server).Online ? "1" : "0");
            }
            else
            {
                return null;
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return null;
        }
    }
}
