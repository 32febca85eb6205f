using System.Windows.Controls;

namespace SyreTro.Modules.LeftNavMenu.Views {

    /// <summary>
    /// Interaction logic for LeftNavTileMenuView.xaml
    /// </summary>
    public partial class LeftNavTileMenuView : UserControl {

        /// <summary>
        /// CTOR.
        /// </summary>
        public LeftNavTileMenuView() {
            // Only builds the XAML tree; this view has no code-behind logic.
            this.InitializeComponent();
        }
    }
}
