using System.Windows.Controls;

namespace SyreTro.Modules.Reports.Views
{
    /// <summary>
    /// Interaction logic for ChartView.xaml
    /// </summary>
    public partial class ChartView : UserControl
    {
        #region Public Constructors

        /// <summary>
        /// Chart view; no code-behind logic.
        /// </summary>
        public ChartView()
        {
            InitializeComponent();
        }

        #endregion Public Constructors
    }
}
