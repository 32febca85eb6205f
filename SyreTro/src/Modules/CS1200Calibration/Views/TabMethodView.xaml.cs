using System.Windows.Controls;

namespace SyreTro.Modules.CS1200Calibration.Views {

    /// <summary>
    /// Interaction logic for TabMethodView.xaml
    /// </summary>
    public partial class TabMethodView : UserControl {

        /// <summary>
        /// CTOR.
        /// </summary>
        public TabMethodView() {
            // Only builds the XAML tree; this view has no code-behind logic.
            this.InitializeComponent();
        }
    }
}
