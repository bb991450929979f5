/*
 * A modal child window that offers the templates returned for the current dashboard grid and
 * closes with true on OK or false on Cancel; the combo box is filled when the window loads.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using DashboardClient.DashboardClientService;
using DashboardClient.UserObjects;

namespace DashboardClient.Controls
{
	public partial class ApplyTemplateDialog : ChildWindow
	{
		List<Template> _templates;
		public ApplyTemplateDialog()
		{
			InitializeComponent();
		}

		private void OKButton_Click(object sender, RoutedEventArgs e)
		{
			this.DialogResult = true;
		}

		private void CancelButton_Click(object sender, RoutedEventArgs e)
		{
			this.DialogResult = false;
		}

		private void ChildWindow_Loaded(object sender, RoutedEventArgs e)
		{
			// The configured row and column counts are passed to the template lookup, which
			// decides the offered list.
			List<Template> templates = TemplateController.Instance.GetTemplates(ConfigController.Config.NumOfRows, ConfigController.Config.NumOfCols);
			_templates = templates;
			templatesCombo.ItemsSource = _templates;
			templatesCombo.IsEnabled = true;
		}
	}
}
