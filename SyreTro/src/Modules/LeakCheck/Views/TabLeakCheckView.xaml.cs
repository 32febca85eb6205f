using System.Windows.Controls;

namespace SyreTro.Modules.LeakCheck.Views
{
    /// <summary>
    /// Interaction logic for TabLeakCheckView.xaml
    /// </summary>
    public partial class TabLeakCheckView : UserControl
    {
        /// <summary>
        /// Code-behind only loads the XAML; layout and bindings live in the markup.
        /// </summary>
        public TabLeakCheckView()
        {
            InitializeComponent();
        }
    }
}
