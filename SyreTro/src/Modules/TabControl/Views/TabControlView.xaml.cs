using System.Windows.Controls;

namespace SyreTro.Modules.TabControl.Views {

    /// <summary>
    /// Interaction logic for TabControlView.xaml
    /// </summary>
    public partial class TabControlView : UserControl {

        /// <summary>
        /// CTOR.
        /// </summary>
        public TabControlView() {
            // Only builds the XAML tree; this view has no code-behind logic.
            this.InitializeComponent();
        }
    }
}
