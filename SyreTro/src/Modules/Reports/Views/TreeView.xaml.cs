/*
 * Code-behind for a report tree control. It loads the XAML, then copies each selection change from
 * RadTreeView1 into the SelectedItemTreeView dependency property. Bindings on that property can
 * then follow the user's choice in the tree.
 */
using System.Windows;
using System.Windows.Controls;


namespace SyreTro.Modules.Reports.Views
{
    /// <summary>
    /// Interaction logic for TreeView.xaml
    /// </summary>
    public partial class TreeView : UserControl
    {
     #region private data
        #endregion (private data)
		
        #region public interface
        #region dependency properties
        /// <summary>
        /// The default is one plain object shared by every instance. Until the first selection
        /// change, readers get that placeholder, not null.
        /// </summary>
        public static readonly DependencyProperty SelectedItemTreeViewProperty = DependencyProperty.Register("SelectedItemTreeView", typeof(object), typeof(SyreTro.Modules.Reports.Views.TreeView), new PropertyMetadata(new object()));

        public object SelectedItemTreeView
        {
            get { return (object)GetValue(SelectedItemTreeViewProperty); }
            set { SetValue(SelectedItemTreeViewProperty, value); }
        }
        #endregion dependency properties
        #endregion (public interface)

        #region internal implementation
        /// <summary>
        /// The handler is attached after InitializeComponent, because RadTreeView1 is only assigned
        /// while the XAML loads.
        /// </summary>
        public TreeView()
        {
            InitializeComponent();
            // The tree's own SelectedItem cannot be bound to, so each selection is passed on here.
            RadTreeView1.SelectedItemChanged += (sender, e) => SelectedItemTreeView = e.NewValue;
        }
        #endregion (internal implementation)
    }
}
