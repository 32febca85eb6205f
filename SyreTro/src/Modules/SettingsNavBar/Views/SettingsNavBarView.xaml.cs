/*
 * Code-behind for the settings navigation bar view; only loads its XAML.
 */
using SyreTro.Modules.SettingsNavBar.ViewModels;
using System.Windows.Controls;

namespace SyreTro.Modules.SettingsNavBar.Views
{
    public partial class SettingsNavBarView : UserControl
    {
        public SettingsNavBarView()
        {
            InitializeComponent();
        }
    }
}
