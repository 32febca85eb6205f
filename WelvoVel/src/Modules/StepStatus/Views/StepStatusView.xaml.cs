/*
 * Code-behind for the step status WPF user control; the constructor just loads its XAML.
 */
using System.Windows.Controls;

namespace WelvoVel.Modules.StepStatus.Views
{
    public partial class StepStatusView : UserControl
    {
        #region Constructors

        public StepStatusView()
        {
            InitializeComponent();
        }

        #endregion Constructors
    }
}
