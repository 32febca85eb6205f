/*
 * Code-behind for the diagnostics tab view; it only loads the XAML, and all content comes from the
 * markup.
 */
using System.Windows.Controls;

namespace SyreTro.Modules.Diagnostics.Views
{
    /// <summary>
    /// Interaction logic for TabDiagnosticsView.xaml
    /// </summary>
    public partial class TabDiagnosticsView : UserControl
    {
        #region Public Constructors

        public TabDiagnosticsView()
        {
            InitializeComponent();
        }

        #endregion Public Constructors
    }
}
