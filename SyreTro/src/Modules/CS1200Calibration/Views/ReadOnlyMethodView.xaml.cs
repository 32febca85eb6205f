using System.Windows;
using System.Windows.Controls;

namespace SyreTro.Modules.CS1200Calibration.Views
{
    /// <summary>
    /// Interaction logic for ReadOnlyMethodView.xaml
    /// </summary>
    public partial class ReadOnlyMethodView : UserControl
    {
        /// <summary>
        /// IsRunInProgress.  A run is currently in progress.
        /// </summary>
        public static readonly DependencyProperty IsRunInProgressProperty = DependencyProperty.Register("IsRunInProgress", typeof(bool), typeof(ReadOnlyMethodView), new PropertyMetadata(false));

        /// <summary>
        /// CTOR.
        /// </summary>
        public ReadOnlyMethodView()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// IsRunInProgress.  A run is currently in progress.
        /// </summary>
        public bool IsRunInProgress
        {
            // Backed by a dependency property that defaults to false, so it can be set by binding
            // or style. WPF bindings bypass this wrapper, so it must only call GetValue and
            // SetValue.
            get { return (bool)GetValue(IsRunInProgressProperty); }
            set { SetValue(IsRunInProgressProperty, value); }
        }
    }
}
