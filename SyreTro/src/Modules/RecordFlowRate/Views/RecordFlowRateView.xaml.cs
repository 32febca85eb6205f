/*
 * Code-behind for the record flow rate view; the constructor only loads its XAML layout.
 */
using System.Windows.Controls;

namespace SyreTro.Modules.RecordFlowRate.Views
{
    /// <summary>
    /// Interaction logic for RecordFlowRateView.xaml
    /// </summary>
    public partial class RecordFlowRateView : UserControl
    {
        public RecordFlowRateView()
        {
            InitializeComponent();
        }
    }
}
