using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using Prism.Mvvm;
using System.Windows.Data;

namespace Belrador.MVVM.Models.Base
{

  /// <summary>
  /// Provides a base collection model class
  /// </summary>
  /// <typeparam name="TCollection">Type of collection of items in the model</typeparam>
  /// <typeparam name="TItem">Generic type of item</typeparam>
  [Serializable]
  public abstract class CollectionModelBase<TCollection, TItem> : BindableBase
     where TCollection : CollectionBase<TItem>, new()
     where TItem : CollectionItemBase, new()
  {
    #region Fields

    /// <summary>
    /// Backing field for the Collection Property
    /// </summary>
    private TCollection _Collection;

    /// <summary>
    /// Backing field for the CollectionView Property
    /// </summary>
    private ICollectionView _CollectionView;

    /// <summary>
    /// Backing for the Disposed Property
    /// </summary>
    private bool _Disposed;

    #endregion

    #region Constructors

    /// <summary>
    /// Initializes a new instance of the CollectionModelBase class
    /// </summary>
    public CollectionModelBase()
    {
      Collection = new TCollection();
      // The default view is taken once; because Collection has a private setter, the view stays
      // tied to this same instance.
      _CollectionView = CollectionViewSource.GetDefaultView( _Collection );
    }
    #endregion

    #region Properties

    /// <summary>
    /// Gets or sets the TCollection backing the page
    /// </summary>
    public TCollection Collection
    {
      get { return _Collection; }
      private set { SetProperty( ref _Collection, value ); }
    }

    /// <summary>
    /// Gets or sets the collection view for the collection backing the page
    /// </summary>
    public ICollectionView CollectionView
    {
      get { return _CollectionView; }
    }

    #endregion

    #region Methods

    /// <summary>
    /// Will return a shollow clone of this instance. Because the view model is a singleton,
    /// and the collection within it is shared use the shallow clone for this instance
    /// </summary>
    protected CollectionModelBase<TCollection, TItem> InternalShallowClone()
    {
      // MemberwiseClone shares the same Collection and view with the original, so changes made
      // through either one are seen by both.
      return (CollectionModelBase<TCollection, TItem>)MemberwiseClone();
    }

    /// <summary>
    /// Will return a deeper clone of this instance. Recretes the collection within this instance
    /// by cloning off each element
    /// </summary>
    protected CollectionModelBase<TCollection, TItem> InternalDeepClone( )
    {
      // Requires the runtime type to have a public parameterless constructor; dynamic lets the
      // derived Collection be reached without knowing its concrete type.
      dynamic clone = Activator.CreateInstance( GetType() );
      //
      // Create a copy of the current select collection item
      //
      var Collection = new ReadOnlyObservableCollection<TItem>( this.Collection );

      foreach ( var element in Collection )
      {
        // Each element is copied through ShallowClone, so the items are new but whatever they
        // reference is still shared.
        clone.Collection.Add( (TItem)((CollectionItemBase)element).ShallowClone() );
      };

      return clone;
    }

    #endregion

    #region IDisposable Members
    /// <summary>
    /// Will perform a deterministic finalization of this instance 
    /// </summary>
    public void Dispose()
    {
      Dispose( true );
      GC.SuppressFinalize( this );
    }

    /// <summary>
    /// Deconstructor for the instance
    /// </summary>
    ~CollectionModelBase()
    {
      Dispose( false );
    }

    /// <summary>
    /// Will perform dispose on the managed and unmanged resources within this instance
    /// </summary>
    protected virtual void Dispose( bool disposing )
    {
      if ( _Disposed == true )
      {
        return;
      }

      // Dispose detaches the handlers first; Clear then empties the list, and the field is nulled
      // so a second call cannot repeat this.
      if ( disposing == true && _Collection != null )
      {
        _Collection.Dispose();
        _Collection.Clear();
        _Collection = null;
      }
      // Indicate that the instance has been disposed.
      _Disposed = true;
    }
    #endregion
  }
}
