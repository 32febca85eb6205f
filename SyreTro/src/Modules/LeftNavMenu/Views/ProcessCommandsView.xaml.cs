/*
 * Code-behind for the process-commands view; the constructor only loads the XAML layout through
 * InitializeComponent.
 */
using SyreTro.Modules.LeftNavMenu.ViewModels;
using System.Windows.Controls;

namespace SyreTro.Modules.LeftNavMenu.Views
{
    /// <summary>
    /// Interaction logic for ProcessCommandsView.xaml
    /// </summary>
    public partial class ProcessCommandsView : UserControl
    {
        public ProcessCommandsView()
        {
            InitializeComponent();
        }
    }
}
