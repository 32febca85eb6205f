namespace SyreTro.Modules.Chameleon.Views
{
    using System.Windows.Controls;

    public partial class TabChameleonView : UserControl
    {
        /// <summary>
        /// Loads the XAML layout.
        /// </summary>
        public TabChameleonView()
        {
            this.InitializeComponent();
        }
    }
}
