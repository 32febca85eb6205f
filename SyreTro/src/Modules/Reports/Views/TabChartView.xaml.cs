/*
 * Code-behind for the chart tab view; its constructor only loads the XAML layout.
 */
using System.Windows.Controls;

namespace SyreTro.Modules.Reports.Views
{
    /// <summary>
    /// Interaction logic for TabChartView.xaml
    /// </summary>
    public partial class TabChartView : UserControl
    {
        #region Public Constructors

        public TabChartView()
        {
            InitializeComponent();
        }

        #endregion Public Constructors
    }
}
