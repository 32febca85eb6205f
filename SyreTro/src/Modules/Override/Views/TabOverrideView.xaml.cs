/*
 * Code-behind for the override tab view; it only loads its XAML.
 */
namespace SyreTro.Modules.Override.Views
{
	using System.Windows;
	using System.Windows.Controls;

	public partial class TabOverrideView : UserControl
	{
		public TabOverrideView()
		{
			InitializeComponent();
		}
	}
}
