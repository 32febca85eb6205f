/*
 * Code-behind for the record flow rate tab; the constructor only loads the XAML layout through
 * InitializeComponent.
 */
using System.Windows.Controls;

namespace SyreTro.Modules.RecordFlowRate.Views
{
    /// <summary>
    /// Interaction logic for TabRecordFlowRateView.xaml
    /// </summary>
    public partial class TabRecordFlowRateView : UserControl
    {
        public TabRecordFlowRateView()
        {
            InitializeComponent();
        }
    }
}
