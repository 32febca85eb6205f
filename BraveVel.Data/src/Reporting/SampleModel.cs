/*
 * Holds the grouped sample collections a tree view shows, together with the current single
 * selection and the selected group. Each of these raises PropertyChanged through SetProperty when
 * it is replaced. Clear resets all three so the model can be reused for a new load.
 */
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace BraveVel.Data.Reporting
{
    public class SampleModel : INotifyPropertyChanged
    {
        private SampleItemModel _SelectedItem;
        private ObservableCollection<SampleCollection> _GroupedItems;
        private SampleCollection _SelectedItems;

        public SampleItemModel SelectedItem
        {
            get { return _SelectedItem; }
            set { SetProperty(ref _SelectedItem, value, "SelectedItem"); }
        }

        public SampleCollection SelectedItems
        {
            get { return _SelectedItems; }
            set { SetProperty(ref _SelectedItems, value, "SelectedItems"); }
        }

        public ObservableCollection<SampleCollection> GroupedItems
        {
            get { return _GroupedItems; }
            set { SetProperty(ref _GroupedItems, value, "GroupedItems"); }
        }

        public void Clear()
        {
            if (SelectedItem != null)
            {
                SelectedItem = null;
            }
            if (SelectedItems != null)
            {
                if (SelectedItems.Samples != null)
                {
                    // Empties the group's collection before dropping it, so any view bound to that
                    // ObservableCollection sees the items removed rather than keeping a stale
                    // list.
                    SelectedItems.Samples.Clear();
                }
                SelectedItems.Date = null;
                SelectedItems.Samples  = null;
                SelectedItems = null;
            }
            if (GroupedItems != null)
            {
                // Clearing first notifies bindings on the old collection; setting null afterwards
                // raises a GroupedItems change for bindings on the property.
                GroupedItems.Clear();
                GroupedItems = null;
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual bool SetProperty<T>(ref T storage, T value, [CallerMemberName] string propertyName = null)
        {
            // Equal values raise nothing. For reference types without an Equals override this
            // compares references, so reassigning the same instance raises no notification.
            if (object.Equals(storage, value))
            {
                return false;
            }

            storage = value;
            this.OnPropertyChanged(propertyName);
            return true;
        }

        protected void OnPropertyChanged(string propertyName)
        {
            PropertyChangedEventHandler eventHandler = this.PropertyChanged;
            if (eventHandler != null)
            {
                eventHandler(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
