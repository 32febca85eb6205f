using System.Windows.Controls;
namespace SyreTro.Modules.ReportsNavBar.Views
{
    public partial class ReportsNavBarView : UserControl
    {
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the ReportsNavBarView class.
        /// </summary>
        public ReportsNavBarView()
        {
            // Loads the markup; the bindings live there.
            InitializeComponent();
        }

        #endregion Constructors
    }
}
