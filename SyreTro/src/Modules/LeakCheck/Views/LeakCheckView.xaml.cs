using System.Windows.Controls;

namespace SyreTro.Modules.LeakCheck.Views
{
    /// <summary>
    /// Interaction logic for LeakCheckView.xaml
    /// </summary>
    public partial class LeakCheckView : UserControl
    {
        /// <summary>
        /// Code-behind only loads the XAML; layout and bindings live in the markup.
        /// </summary>
        public LeakCheckView()
        {
            InitializeComponent();
        }
    }
}
