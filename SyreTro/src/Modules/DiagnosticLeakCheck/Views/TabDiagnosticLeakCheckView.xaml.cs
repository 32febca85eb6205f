/*
 * Code-behind for the leak check tab; it only loads the XAML-defined layout through
 * InitializeComponent.
 */
using System.Windows.Controls;

namespace SyreTro.Modules.DiagnosticLeakCheck.Views
{
    public partial class TabDiagnosticLeakCheckView : UserControl
    {
        #region Constructors

        public TabDiagnosticLeakCheckView()
        {
            InitializeComponent();
        }

        #endregion Constructors
    }
}
