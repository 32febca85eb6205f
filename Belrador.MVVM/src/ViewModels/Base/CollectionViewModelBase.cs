namespace Belrador.MVVM.ViewModels.Base {
    using Belrador.MVVM.Models.Base;
    using System.Collections.ObjectModel;
    using System.Collections.Specialized;
    using System.ComponentModel;

    /// <summary>
    /// Basic type using a CollectionModelBase<TCollection, TItem>.
    /// This type may, for example, be a CollectionBase<TCollectionItem>.
    /// It must be a concrete type even if it is Abstract in the CollectionModelBase.
    /// </summary>
    /// <typeparam name="TCollection">Concrete CollectionModelBase used by this base view model.</typeparam>
    /// <typeparam name="TItem">The CollectionItem type in the collection.</typeparam>
    /// <typeparam name="TModel">Concrete CollectionModelBase.</typeparam>
    public abstract class CollectionViewModelBase<TModel, TCollection, TItem> : IOViewModelBase<TModel>
            where TModel : CollectionModelBase<TCollection, TItem>, new()
            where TCollection : CollectionBase<TItem>, new()
            where TItem : CollectionItemBase, new() {
        #region Construction
        /// <summary>
        /// Makes sure a model exists from the start. It is assigned through the Model setter, so
        /// its handlers are hooked from the start.
        /// </summary>
        public CollectionViewModelBase()
            : base() {
            Model = new TModel();
        }
        #endregion Construction

        #region Collection Properties

        /// <summary>
        /// Gets the TCollection concrete type.
        /// </summary>
        public TCollection Collection {
            get {
                return Model.Collection;
            }
        }

        /// <summary>
        /// Gets the DataCollection's CollectionView.
        /// CollectionView is initialized during the SetCollection.
        /// </summary>
        public ICollectionView CollectionView {
            get {
                return Model.CollectionView;
            }
        }

        /// <summary>
        /// The TModel type object.
        /// </summary>
        protected override TModel Model {
            get {
                return _Model;
            }

            // The old model's handlers are removed and it is disposed before the new one is hooked
            // up. Without this, the old model would keep firing into this view model. A collection
            // replaced inside a model after assignment is not rehooked.
            set {
                #region Unhook the old Model

                if (_Model != null) {
                    if (_Model.Collection != null) {
                        _Model.Collection.CollectionChanged -= new NotifyCollectionChangedEventHandler(Collection_CollectionChanged);
                        _Model.Collection.CollectionItemPropertyChanged -= new PropertyChangedEventHandler(Collection_CollectionItemPropertyChanged);
                    }

                    _Model.PropertyChanged -= new PropertyChangedEventHandler(Model_PropertyChanged);
                    // The model being replaced is disposed here, so no caller should keep using
                    // the old instance after assigning a new one.
                    _Model.Dispose();
                    _Model = null;
                }
                #endregion Unhook the old Model

                // copy in the new.
                _Model = value;

                #region Hook the New Model
                if (_Model != null) {
                    if (_Model.Collection != null) {
                        _Model.Collection.CollectionItemPropertyChanged += new PropertyChangedEventHandler(Collection_CollectionItemPropertyChanged);
                        _Model.Collection.CollectionChanged += new NotifyCollectionChangedEventHandler(Collection_CollectionChanged);
                    }

                    _Model.PropertyChanged += new PropertyChangedEventHandler(Model_PropertyChanged);
                }
                #endregion Hook the New Model

            }
        }

        #endregion Collection Properties
        #region Private Fields

        private TModel _Model;
        #endregion Private Fields

        #region Bubble Events

        /// <summary>
        /// These handlers only forward to the abstract overrides, so derived screens get
        /// collection, item and model changes without subscribing themselves.
        /// </summary>
        private void Collection_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e) {
            OnCollectionChanged(sender, e);
        }

        private void Collection_CollectionItemPropertyChanged(object sender, PropertyChangedEventArgs e) {
            OnCollectionItemPropertyChanged(sender, e);
        }

        private void Model_PropertyChanged(object sender, PropertyChangedEventArgs e) {
            OnModelPropertyChanged(sender, e);
        }
        #endregion Bubble Events

        #region Abstract Methods

        /// <summary>
        /// Override to use the C/TModel collection changed.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected abstract void OnCollectionChanged(object sender, NotifyCollectionChangedEventArgs e);

        /// <summary>
        /// Override to use the TModel's Collection item's changed.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected abstract void OnCollectionItemPropertyChanged(object sender, PropertyChangedEventArgs e);

        /// <summary>
        /// Override to use the TModel's property changed. ego Filter, SortMemeberPath, SortDirection.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected abstract void OnModelPropertyChanged(object sender, PropertyChangedEventArgs e);
        #endregion Abstract Methods
    }
}
