/*
 * Code-behind for a report chart tree control. It loads the XAML and exposes a bindable dependency
 * property for the selected item. Nothing in this class writes that property itself, so its value
 * only comes from bindings or outside callers.
 */
using System.Windows;
using System.Windows.Controls;


namespace SyreTro.Modules.Reports.Views
{
    /// <summary>
    /// Interaction logic for TreeChartView.xaml
    /// </summary>
    public partial class TreeChartView : UserControl
    {
     #region private data
        #endregion (private data)
		
        #region public interface
        #region dependency properties
        /// <summary>
        /// The default is one plain object, created once at registration and shared by every
        /// instance. The property therefore reads as non-null until something sets it.
        /// </summary>
        public static readonly DependencyProperty SelectedItemTreeChartViewProperty = DependencyProperty.Register("SelectedItemTreeChartView", typeof(object), typeof(SyreTro.Modules.Reports.Views.TreeChartView), new PropertyMetadata(new object()));

        public object SelectedItemTreeChartView
        {
            get { return (object)GetValue(SelectedItemTreeChartViewProperty); }
            set { SetValue(SelectedItemTreeChartViewProperty, value); }
        }
        #endregion dependency properties
        #endregion (public interface)

        #region internal implementation
        public TreeChartView()
        {
            InitializeComponent();
        }
        #endregion (internal implementation)
    }
}
