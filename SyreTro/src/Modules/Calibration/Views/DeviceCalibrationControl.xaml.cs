/*
 * Code-behind for a user control whose only addition is a bindable Title dependency property with
 * a fixed default string.
 */
using System.Windows;
using System.Windows.Controls;

namespace SyreTro.Modules.Calibration.Views
{
    /// <summary>
    /// Interaction logic for DeviceCalibrationControl.xaml
    /// </summary>
    public partial class DeviceCalibrationControl : UserControl
    {
        #region Public Constructors

        public DeviceCalibrationControl()
        {
            InitializeComponent();
        }

        #endregion Public Constructors

        public string Title
        {
            get { return (string)GetValue(TitleProperty); }
            set { SetValue(TitleProperty, value); }
        }
        /// <summary>
        /// Registered on this control type so bindings and styles can set Title; an instance where
        /// it is unset shows the metadata default.
        /// </summary>
        public static readonly DependencyProperty TitleProperty =
DependencyProperty.Register("Title", typeof(string), typeof(DeviceCalibrationControl), new PropertyMetadata("Flow Professor"));
    }
}
