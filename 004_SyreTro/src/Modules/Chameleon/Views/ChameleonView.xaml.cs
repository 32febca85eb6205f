namespace SyreTro.Modules.Chameleon.Views
{
    using System.Windows.Controls;

    public partial class ChameleonView : UserControl
    {
        /// <summary>
        /// Loads the XAML layout, which holds only an empty grid.
        /// </summary>
        public ChameleonView()
        {
            this.InitializeComponent();
        }
    }
}
