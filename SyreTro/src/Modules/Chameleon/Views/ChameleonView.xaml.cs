namespace SyreTro.Modules.Chameleon.Views
{
    using System.Windows.Controls;

    public partial class ChameleonView : UserControl
    {
        /// <summary>
        /// Loads the XAML layout.
        /// </summary>
        public ChameleonView()
        {
            this.InitializeComponent();
        }
    }
}
