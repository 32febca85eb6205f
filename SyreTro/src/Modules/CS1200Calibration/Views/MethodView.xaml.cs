using System.Windows;
using System.Windows.Controls;

using WelvoVel.Modules.Methods.ViewModels;

namespace SyreTro.Modules.CS1200Calibration.Views
{
    /// <summary>
    /// Interaction logic for MethodView.xaml
    /// </summary>
    public partial class MethodView : UserControl
    {
        /// <summary>
        /// CTOR.
        /// </summary>
        public MethodView()
        {
            this.InitializeComponent();

            this.Loaded += MethodView_Loaded;
        }

        #region Methods
        /// <summary>
        /// Load Default File of MethodViewModel 
        /// </summary>
        /// <param name="sender">object sender</param>
        /// <param name="e">RoutedEventArgs e</param>
        void MethodView_Loaded(object sender, RoutedEventArgs e)
        {
            MethodViewModel vm = this.DataContext as MethodViewModel;
            // Without a MethodViewModel as DataContext the handler stays attached, so the next
            // Loaded event tries again.
            if (vm == null)
            {
                return;
            }

            vm.LoadDefaultFile();

            // Unhooked only after a successful load, so showing the view again never reloads the
            // default file.
            this.Loaded -= MethodView_Loaded;
        }
        #endregion
    }
}
