/*
 * Code-behind for the calibration tab; the constructor only loads the XAML-defined layout through
 * InitializeComponent.
 */
using System.Windows.Controls;

namespace SyreTro.Modules.CS1200Calibration.Views
{
    public partial class TabCS1200CalibrationView : UserControl
    {
        #region Constructor(s)

        public TabCS1200CalibrationView()
        {
            InitializeComponent();
        }

        #endregion Constructor(s)
    }
}
