/*
 * Code-behind for a tab view that adds no logic beyond loading its XAML components in the
 * constructor.
 */
using System.Windows.Controls;

namespace SyreTro.Modules.Calibration.Views
{
    /// <summary>
    /// Interaction logic for TabCalibrationView.xaml
    /// </summary>
    public partial class TabCalibrationView : UserControl
    {
        #region Public Constructors

        public TabCalibrationView()
        {
            InitializeComponent();
        }

        #endregion Public Constructors
    }
}
