/*
 * Code-behind for the leak-check view: the constructor only loads the XAML layout, so any
 * behaviour lives in the markup or its data context.
 */
using System.Windows.Controls;

namespace SyreTro.Modules.DiagnosticLeakCheck.Views
{
    /// <summary>
    /// Interaction logic for DiagnosticLeakCheckView.xaml
    /// </summary>
    public partial class DiagnosticLeakCheckView : UserControl
    {
        #region Public Constructors

        public DiagnosticLeakCheckView()
        {
            InitializeComponent();
        }

        #endregion Public Constructors
    }
}
