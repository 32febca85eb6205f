using System.Windows.Controls;

namespace SyreTro.Modules.FlowProfile.Views
{
    public partial class RecordFlowProfileView : UserControl
    {
        /// <summary>
        /// Loads the markup for this control.
        /// </summary>
        public RecordFlowProfileView()
        {
            InitializeComponent();
        }
    }
}
