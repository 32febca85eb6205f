using System.Windows.Controls;

namespace SyreTro.Modules.LeftNavMenu.Views {

    /// <summary>
    /// Interaction logic for LeftNavMainMenuView.xaml
    /// </summary>
    public partial class LeftNavMainMenuView : UserControl {

        /// <summary>
        /// CTOR.
        /// </summary>
        public LeftNavMainMenuView() {
            // Only builds the XAML tree; this view has no code-behind logic.
            this.InitializeComponent();
        }
    }
}
