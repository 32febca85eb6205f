/*
 * Code-behind for two diagnostics views, pressure and device. Each constructor only calls
 * InitializeComponent, so these classes add no logic of their own.
 */
using System.Windows.Controls;

namespace SyreTro.Modules.Diagnostics.Views
{
    /// <summary>
    /// Interaction logic for DiagnosticsPressureView.xaml
    /// </summary>
    public partial class DiagnosticsPressureView : UserControl
    {
        #region Public Constructors

        public DiagnosticsPressureView()
        {
            InitializeComponent();
        }

        #endregion Public Constructors
    }

    /// <summary>
    /// Interaction logic for DiagnosticsDeviceView.xaml
    /// </summary>
    public partial class DiagnosticsDeviceView : UserControl
    {
        #region Public Constructors

        /// <summary>
        /// Device view; it follows the same pattern as the pressure view above, with nothing beyond
        /// loading its markup.
        /// </summary>
        public DiagnosticsDeviceView()
        {
            InitializeComponent();
        }

        #endregion Public Constructors
    }
}
