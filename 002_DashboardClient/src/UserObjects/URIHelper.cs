/*
 * Returns the address of the browser page that hosts the Silverlight application.
 */
using System;

namespace DashboardClient.UserObjects
{
    using System.Windows.Browser;

    public static class URIHelper
    {
        public static Uri CurrentApplicationURL
        {
            get
            {
                return HtmlPage.Document.DocumentUri;
            }
        }

    }
}
