using System.Windows.Controls;

namespace SyreTro.Modules.MethodNavBar.Views
{
    /// <summary>
    /// Interaction logic for MethodNavBarView.xaml
    /// </summary>
    public partial class MethodNavBarView : UserControl
    {
        /// <summary>
        /// Code-behind only loads the XAML; layout and bindings live in the markup.
        /// </summary>
        public MethodNavBarView()
        {
            InitializeComponent();
        }
    }
}
