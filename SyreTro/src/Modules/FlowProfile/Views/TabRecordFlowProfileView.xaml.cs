/*
 * Code-behind for the record flow profile tab; the constructor only loads the XAML-defined layout
 * through InitializeComponent.
 */
using System.Windows.Controls;

namespace SyreTro.Modules.FlowProfile.Views
{
    /// <summary>
    /// Interaction logic for TabRecordFlowProfileView.xaml
    /// </summary>
    public partial class TabRecordFlowProfileView : UserControl
    {
        public TabRecordFlowProfileView()
        {
            InitializeComponent();
        }
    }
}
