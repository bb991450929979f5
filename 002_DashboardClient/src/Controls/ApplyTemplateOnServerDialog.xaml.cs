/*
 * Dialog that fills a combo box with the servers in ServerController.ServerCollection once loaded,
 * and closes with a true or false DialogResult from OK or Cancel.
 */
using System;
using System.Windows.Controls;
using System.Windows;
using DashboardClient.UserObjects;
using CommonControlLib;
using PropertiesHelper.Resources.Messages;

namespace DashboardClient.Controls
{
    public partial class ApplyTemplateOnServerDialog : ChildWindow
    {
        public ApplyTemplateOnServerDialog()
        {
            InitializeComponent();

            this.Loaded += new RoutedEventHandler(ApplyTemplateOnServerDialog_Loaded);
        }

        void ApplyTemplateOnServerDialog_Loaded(object sender, RoutedEventArgs e)
        {
            // Items are appended on every Loaded with no clearing, and the combo is enabled only
            // after it is filled.
            for (int i = 0; i < ServerController.ServerCollection.Count(); i++)
            {
                this.serversCombo.Items.Add(ServerController.ServerCollection[i]);
            }

            this.serversCombo.IsEnabled = true;
        }

        private void OKButton_Click(object sender, RoutedEventArgs e)
        {
            this.DialogResult = true;
        }

        private void CancelButton_Click(object sender, RoutedEventArgs e)
        {
            this.DialogResult = false;
        }
    }
}
