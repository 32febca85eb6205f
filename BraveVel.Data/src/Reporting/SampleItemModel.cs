/*
 * Holds one sample's header id, optional query time and name. The auto-properties raise no
 * notification themselves. The protected SetProperty helper assigns a value and raises
 * PropertyChanged only when it differs by object.Equals, returning whether it changed.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace BraveVel.Data.Reporting
{
    public class SampleItemModel : INotifyPropertyChanged
    {
        public long HeaderId { get; set; }
        public DateTime? QueriedTime { get; set; }
        public string Name { get; set; }

        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual bool SetProperty<T>(ref T storage, T value, [CallerMemberName] string propertyName = null)
        {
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
            // The local copy keeps the null check and the invocation on the same handler.
            PropertyChangedEventHandler eventHandler = this.PropertyChanged;
            if (eventHandler != null)
            {
                eventHandler(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
