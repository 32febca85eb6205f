using System.Windows.Controls;

namespace SyreTro.Modules.LeftNavMenu.Views {

    /// <summary>
    /// Interaction logic for LeftNavMenuControlView.xaml
    /// </summary>
    public partial class LeftNavMenuControlView : UserControl {

        /// <summary>
        /// CTOR.
        /// </summary>
        public LeftNavMenuControlView() {
            // Only builds the XAML tree; this view has no code-behind logic.
            this.InitializeComponent();
        }
    }
}
