/*
 * Code-behind for the configuration view that adds nothing beyond loading its XAML components in
 * the constructor.
 */
using System.Windows.Controls;

namespace SyreTro.Modules.Configuration.Views
{
    /// <summary>
    /// Interaction logic for ConfigurationView.xaml
    /// </summary>
    public partial class ConfigurationView : UserControl
    {
        #region Public Constructors

        public ConfigurationView()
        {
            InitializeComponent();
        }

        #endregion Public Constructors
    }
}
