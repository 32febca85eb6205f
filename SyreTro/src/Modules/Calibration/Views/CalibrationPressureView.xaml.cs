using System.Windows;
using System.Windows.Controls;

namespace SyreTro.Modules.Calibration.Views
{
    /// <summary>
    ///     Interaction logic for CalibrationPressureView.xaml
    /// </summary>
    public partial class CalibrationPressureView : UserControl
    {
        #region Public Constructors

        public CalibrationPressureView()
        {
            InitializeComponent();

            Loaded += CalibrationPressureView_Loaded;
        }

        #endregion Public Constructors

        #region Private Methods

        /// <summary>
        /// Loaded can fire each time the view is added to the visual tree again, so the unsaved
        /// flag is cleared on every show, not just the first.
        /// </summary>
        private void CalibrationPressureView_Loaded(object sender, RoutedEventArgs e)
        {
            //Clear Unsaved Flags //Things are good outside of the Calibration View, start fresh
            if (DataContext != null)
                (DataContext as ViewModels.InstrumentCalibrationViewModel).CalibrationFileViewModel.RequireSave = false;
        }

        #endregion Private Methods
    }
}
