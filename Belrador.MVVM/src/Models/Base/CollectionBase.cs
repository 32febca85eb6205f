using System;
using System.Collections;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Data;
using System.Windows.Threading;
using System.Collections.Concurrent;

namespace Belrador.MVVM.Models.Base
{
  /// <summary>
  /// Provides a base collection class
  /// </summary>
  /// <typeparam name="T">Generic type of elements in the collection</typeparam>    
  [Serializable]
  public abstract class CollectionBase<T> : ObservableCollection<T> where T : new()
  {
    #region Fields

    private bool _Disposed;

    private object _Lock = new object();

    #endregion

    #region Events

    /// <summary>
    /// Occurs when notifies of property changes within the collection
    /// </summary>
    public event PropertyChangedEventHandler CollectionItemPropertyChanged;

    #endregion

    #region Constructors

    /// <summary>
    /// Initializes a new instance of the <see cref="CollectionBase{T}"/> class
    /// </summary>
    public CollectionBase()
    {
      CollectionChanged += CollectionBase_CollectionChanged;
      // Lets WPF bindings read the collection while other threads change it; Add and Clear write
      // under _Lock.
      BindingOperations.EnableCollectionSynchronization( this, _Lock );
    }

    #endregion

    #region Overriden Methods

    /// <summary>
    /// Adds a specified item to this collection
    /// </summary>
    /// <param name="item">Item to add to the collection</param>
    public new void Add( T item )
    {
      // Null and duplicate items are silently ignored, so the collection acts as a set by Equals.
      if ( item == null )
      {
        return;
      }
      try
      {
        lock ( _Lock )
        {
          if ( this.Contains( item ) == false )
          {
            base.Add( item );
          }
        }
      }
      catch ( NotSupportedException )
      {
        // A NotSupportedException, raised when changes come from a non-UI thread, leads to a retry
        // on the dispatcher; the Contains check is repeated there because the contents may have
        // changed meanwhile.
        Application.Current.Dispatcher.Invoke( () =>
        {
          if ( this.Contains( item ) == false )
          {
            base.Add( item );
          }
        } );
      }
    }

    /// <summary>
    /// Clears this collection
    /// </summary>           
    public new void Clear()
    {
      // Reset events carry no OldItems, so item handlers must be detached before clearing or they
      // would stay attached.
      UnsubscribeItemEvents();
      try
      {
        lock ( _Lock )
        {
          base.Clear();
        }
      }
      catch ( NotSupportedException )
      {
        Application.Current.Dispatcher.Invoke( () => base.Clear() );
      }
    }

    #endregion

    #region Event Handlers

    /// <summary>
    /// Occurs when a collection is changed within a collection
    /// </summary>
    /// <param name="sender">Object raising this event</param>
    /// <param name="e">NotifyCollectionChangedEventArgs for this event</param>       
    private void CollectionBase_CollectionChanged( Object sender, NotifyCollectionChangedEventArgs e )
    {
      if ( e.OldItems != null )
      {
        // The cast throws InvalidCastException if T does not implement INotifyPropertyChanged.
        foreach ( INotifyPropertyChanged item in e.OldItems )
        {
          item.PropertyChanged -= Item_PropertyChanged;
        }
      }
      if ( e.NewItems != null )
      {
        foreach ( INotifyPropertyChanged item in e.NewItems )
        {
          item.PropertyChanged += Item_PropertyChanged;
        }
      }
    }

    /// <summary>
    /// Occurs when a property changes within a collection item
    /// </summary>
    /// <param name="sender">Object raising this event</param>
    /// <param name="e">PropertyChangedEventArgs for this event</param>   
    private void Item_PropertyChanged( object sender, PropertyChangedEventArgs e )
    {
      // Re-raised with the item as sender so listeners can tell which element changed.
      NotifyCollectionItemPropertyChanged( sender, e );
    }

    /// <summary>
    /// Notifies of property changes within a collection item
    /// </summary>
    /// <param name="sender">Object raising the event</param>
    /// <param name="e">PropertyChangedEventArgs for this event</param>
    private void NotifyCollectionItemPropertyChanged( object sender, PropertyChangedEventArgs e )
    {
      if ( CollectionItemPropertyChanged != null )
      {
        CollectionItemPropertyChanged( sender, e );
      }
    }

    #endregion

    #region Private Methods

    /// <summary>
    /// Unsubscribes from a collection item events
    /// </summary>
    private void UnsubscribeItemEvents()
    {
      foreach ( INotifyPropertyChanged item in this )
      {
        item.PropertyChanged -= Item_PropertyChanged;
      }
    }
    #endregion

    #region IDisposable Members

    /// <summary>
    /// Finalizes this instance
    /// </summary>
    ~CollectionBase()
    {
      Dispose( false );
    }

    /// <summary>
    /// Disposes of managed & unmanaged resources
    /// </summary>
    public void Dispose()
    {
      Dispose( true );
      GC.SuppressFinalize( this );
    }

    /// <summary>
    /// Disposes of managed and unmanaged resources
    /// </summary>
    /// <param name="disposing">Value indicating whether or not we are disposing of resources</param>
    protected virtual void Dispose( bool disposing )
    {
      if ( _Disposed == true )
      {
        return;
      }

      if ( disposing == true )
      {
        // After Dispose, items added later are no longer hooked up for
        // CollectionItemPropertyChanged.
        CollectionChanged -= CollectionBase_CollectionChanged;
        UnsubscribeItemEvents();
      }
      // Indicate that the instance has been disposed.
      _Disposed = true;
    }
    #endregion
  }
}
