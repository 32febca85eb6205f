/*
 * Code-behind for the configuration tab view; the constructor only loads its XAML markup.
 */
namespace SyreTro.Modules.Configuration.Views
{
	using System.Windows;
	using System.Windows.Controls;

	public partial class TabConfigurationView : UserControl
	{
		public TabConfigurationView()
		{
			InitializeComponent();
		}
	}
}
