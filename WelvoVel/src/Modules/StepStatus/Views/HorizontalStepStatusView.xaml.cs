/*
 * Code-behind for a WPF user control whose constructor only loads its XAML through
 * InitializeComponent.
 */
using System.Windows.Controls;

namespace WelvoVel.Modules.StepStatus.Views
{
    public partial class HorizontalStepStatusView : UserControl
    {
        #region Constructors

        public HorizontalStepStatusView()
        {
            InitializeComponent();
        }

        #endregion Constructors
    }
}
