/*
 * Holds the left nav bar buttons in an observable collection together with the WPF default view of
 * that collection. Sorting applied to the view leaves the collection's own order unchanged.
 */
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Windows.Data;
using Prism.Mvvm;

namespace BraveVel.Modules.LeftNavBar.Models
{
    public class LeftNavBarData : BindableBase, ILeftNavBarData
    {
        #region Construction and Destruction

        public LeftNavBarData()
        {
            _Collection = new ObservableCollection<LeftNavBarItem>();

            // Bindings made directly to the collection use this same default view, so they see any
            // sort set on it.
            _CollectionView = _CollectionView = CollectionViewSource.GetDefaultView(_Collection);
        }
        #endregion

        #region Variables

        private ObservableCollection<LeftNavBarItem> _Collection;
        private ICollectionView _CollectionView;

        #endregion

        #region Properties
        public ObservableCollection<LeftNavBarItem> Collection
        {
            get { return _Collection; }
        }
        public ICollectionView CollectionView
        {
            get { return _CollectionView; }
        }
        #endregion
    }
}
