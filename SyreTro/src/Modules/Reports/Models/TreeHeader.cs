/*
 * Groups report tree items under a date header and reports the ids of the checked items. It hooks
 * PropertyChanged on every item as it enters the collection and unhooks it as it leaves. Any item
 * property change is then re-raised from the header under a composite name.
 */
using Prism.Mvvm;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;

namespace SyreTro.Modules.Reports.Models
{
    public class TreeHeader : BindableBase
    {
        private ObservableCollection<TreeItem> _Collection;
        private string _Date;

        public TreeHeader()
        {
            _Collection = new ObservableCollection<TreeItem>();

            // Only items added after this subscription get hooked; the collection starts empty, so
            // that covers every item.
            Collection.CollectionChanged +=
                Collection_CollectionChanged;
        }

        public ObservableCollection<TreeItem> Collection
        {
            get { return _Collection; }
        }

        public string Date
        {
            get { return _Date; }
            set { SetProperty(ref _Date, value); }
        }

        public List<int> SeletectedItems
        {
            get
            {
                // Built fresh on each read from the current IsSelected flags, in collection order;
                // an empty collection gives an empty list.
                return
                    Collection.Where(t => t.IsSelected)
                    .Select(i => i.Id).ToList();
            }
        }

        private void Collection_CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {

            if (e.OldItems != null)
            {
                foreach (INotifyPropertyChanged item in e.OldItems)
                {
                    item.PropertyChanged -= item_PropertyChanged;
                }
            }

            if (e.NewItems != null)
            {
                foreach (INotifyPropertyChanged item in e.NewItems)
                {
                    item.PropertyChanged += item_PropertyChanged;
                }
            }
        }

        private void item_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Raises a composite name of item text, property and selection state; for an item with
            // Id 7 being checked this is "7,IsSelected,True".
            OnPropertyChanged(string.Format("{0},{1},{2}", sender.ToString(), e.PropertyName, (sender as TreeItem).IsSelected));
        }

        public override string ToString()
        {
            // Always returns "-1", which sets a header apart from items whose ToString is their
            // Id.
            return "-1";
        }
    }
}
