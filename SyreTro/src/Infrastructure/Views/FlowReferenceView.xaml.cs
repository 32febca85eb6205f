using System.Windows.Controls;

namespace SyreTro.Infrastructure.Views
{
    /// <summary>
    /// Interaction logic for FlowReferenceView.xaml
    /// </summary>
    public partial class FlowReferenceView : UserControl
    {
        /// <summary>
        /// The markup defines the view; there is no code behind.
        /// </summary>
        public FlowReferenceView()
        {
            InitializeComponent();
        }
    }
}
