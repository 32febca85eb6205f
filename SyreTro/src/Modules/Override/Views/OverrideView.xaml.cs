/*
 * Code-behind for the override view; it only loads its XAML.
 */
namespace SyreTro.Modules.Override.Views
{
	using System.Windows;
	using System.Windows.Controls;

	public partial class OverrideView : UserControl
	{
		public OverrideView()
		{
			InitializeComponent();
		}
	}
}
