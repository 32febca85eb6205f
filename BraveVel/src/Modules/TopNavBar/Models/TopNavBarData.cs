/*
 * Owns the observable list of top bar items together with the default WPF collection view over
 * that same list. Sorting or filtering applied to CollectionView changes what bound controls show
 * without reordering Collection.
 */
using BraveVel.Modules.TopNavBar.Interfaces;
using Prism.Mvvm;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Windows.Data;

namespace BraveVel.Modules.TopNavBar.Models
{
    public class TopNavBarData : BindableBase, ITopNavBarData
    {
        public TopNavBarData()
        {
            _Collection = new ObservableCollection<TopNavBarItem>();
            _CollectionView = _CollectionView = CollectionViewSource.GetDefaultView(_Collection);
        }

        ObservableCollection<TopNavBarItem> _Collection;

        public ObservableCollection<TopNavBarItem> Collection
        {
            get { return _Collection; }
        }

        ICollectionView _CollectionView;

        public ICollectionView CollectionView
        {
            get { return _CollectionView; }
        }
    }
}
