/*
 * Publishes a data model's property changes onto a Prism event aggregator, one event per changed
 * property, carrying the value converted to TValue and no filter. DataModelSubscriptionWrapper
 * owns the current model. It caches the model type's public properties that are not marked
 * PublishIgnore, moves its subscription whenever the model is replaced, and re-raises each model
 * change as its own PropertyChanged. The publisher listens to the wrapper once for its whole life,
 * so StartPublishing and StopPublishing only swap the wrapped model. Disposing the publisher
 * unsubscribes from the wrapper and disposes it, then the base drops the event aggregator.
 */
using Belrador.MVVM.Attributes;
using Belrador.MVVM.Events;
using Belrador.MVVM.Utils.Reflection;
using Prism.Events;
using Prism.Mvvm;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Reflection;

namespace Belrador.MVVM.Models.Base
{
    public abstract class DataModelPublisher<TDataModel, TEvent, TEventArgs, TValue>
        : GenericPubBindableBase<TEvent, TEventArgs, TValue>, IDataModelPublisher<TDataModel>
        where TDataModel : class, System.ComponentModel.INotifyPropertyChanged, new()
        where TEvent : PubSubEvent<TEventArgs>, new()
        where TEventArgs : GenericChangedEventArgs<TValue>, new()
    {
        #region Fields

        /// <summary>
        /// When true, each model change is also raised as this publisher's own PropertyChanged
        /// under the same name, for bindings to the publisher; it is false by default.
        /// </summary>
        private bool _CanRebroadcast = false;
        private DataModelSubscriptionWrapper<TDataModel> _DataModelWrapper;
        private bool _Disposed = false;

        #endregion Fields

        #region Public Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="DataModelPublisher{TDataModel, TEvent,
        /// TEventArgs, TValue}"/> class.
        /// </summary>
        public DataModelPublisher()
            : this(null)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DataModelPublisher{TDataModel, TEvent,
        /// TEventArgs, TValue}"/> class.
        /// </summary>
        /// <param name="eventAggregator">The event aggregator.</param>
        public DataModelPublisher(EventAggregator eventAggregator)
            : this(eventAggregator, new TDataModel())
        { }

        /// <summary>
        /// Initializes a new instance of the <see cref="DataModelPublisher{TDataModel, TEvent,
        /// TEventArgs, TValue}"/> class.
        /// </summary>
        /// <param name="eventAggregator">The event aggregator.</param>
        /// <param name="initialModel">The initial model.</param>
        public DataModelPublisher(EventAggregator eventAggregator, TDataModel initialModel)
            : base(eventAggregator)
        {
            // Subscribing to the wrapper rather than to the model means this single subscription
            // survives every later model swap.
            _DataModelWrapper = new DataModelSubscriptionWrapper<TDataModel>(initialModel);
            SubscribeToDataModelWrapperPropertyChanged();
        }

        #endregion Public Constructors

        #region Protected Properties

        /// <summary>
        /// Reads through the wrapper; the private setter routes through SetDataModel so the
        /// wrapper's subscription follows the new model.
        /// </summary>
        protected TDataModel DataModel
        {
            get { return _DataModelWrapper.DataModel; }
            private set { _DataModelWrapper.SetDataModel(value); }
        }

        #endregion Protected Properties

        #region Public Methods

        public void DisableOnPropertyChangedRebroadcast()
        {
            _CanRebroadcast = false;
        }

        /// <summary>
        /// Enables the on property changed rebroadcast.
        /// </summary>
        public void EnableOnPropertyChangedRebroadcast()
        {
            _CanRebroadcast = true;
        }

        /// <summary>
        /// Republishes all.
        /// </summary>
        public virtual void RepublishAll()
        {
            if (DataModel == null)
                return;

            // Only cached names are visited, so anything CacheDataModelPropertyInfo left out is
            // never republished.
            foreach (string propertyName in _DataModelWrapper.DataModelPropertyInfoByName.Keys)
            {
                PublishPropertyChanged(propertyName);
            }
        }

        /// <summary>
        /// Sets the event aggregator.
        /// </summary>
        /// <param name="eventAggregator">The event aggregator.</param>
        public new void SetEventAggregator(EventAggregator eventAggregator)
        {
            base.SetEventAggregator(eventAggregator);
        }

        /// <summary>
        /// Starts the publishing.
        /// </summary>
        /// <param name="dataModel">The data model.</param>
        public virtual void StartPublishing(TDataModel dataModel)
        {
            // Null is ignored here; StopPublishing is the way to clear the model.
            if (dataModel == null)
                return;

            DataModel = dataModel;
        }

        /// <summary>
        /// Stops the publishing and clears the data model.
        /// </summary>
        public virtual void StopPublishing()
        {
            // Clearing the model detaches the wrapper from it, and RepublishAll then returns
            // immediately.
            DataModel = null;
        }


        #endregion Public Methods

        #region Private Methods

        private void DataModel_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // The aggregator event is sent before any rebroadcast.
            PublishPropertyChanged(e.PropertyName);

            if (_CanRebroadcast)
                OnPropertyChanged(e.PropertyName);
        }

        private bool IsNullableType(Type type)
        {
            return (type.IsGenericType && type.GetGenericTypeDefinition().Equals(typeof(Nullable<>)));
        }

        private void PublishPropertyChanged(string propertyName)
        {
            try
            {
                // Both guards let changes arrive before a model or aggregator is set without
                // throwing; such changes are dropped, not queued.
                if (DataModel == null)
                    return;

                if (EventAggregator == null)
                    return;

                // An ignored or unknown name, or a null name, misses the dictionary and throws;
                // the catch turns that into a trace line, and nothing is published.
                PropertyInfo propertyInfo = _DataModelWrapper.DataModelPropertyInfoByName[propertyName];
                object tryConvertValue = ReflectionHelper.TryChangeType(propertyInfo, DataModel, typeof(TValue));

                base.RaiseOnPropertyChanged((TValue)tryConvertValue, propertyName);
            }
            catch (Exception ex)
            {
                // Every failure, whether in lookup, conversion or cast, ends here and is only
                // traced.
                System.Diagnostics.Trace.WriteLine(ex.Message);
                System.Diagnostics.Trace.WriteLine(ex.StackTrace);
            }
        }

        private void SubscribeToDataModelWrapperPropertyChanged()
        {
            if (_DataModelWrapper != null)
                _DataModelWrapper.PropertyChanged += DataModel_PropertyChanged;
        }

        private void UnsubscribeFromDataModelPropertyChanged()
        {
            if (_DataModelWrapper != null)
                _DataModelWrapper.PropertyChanged -= DataModel_PropertyChanged;
        }

        #endregion Private Methods

        protected override void Dispose(bool disposing)
        {
            if (!_Disposed)
            {
                if (disposing)
                {
                    // Detaches first, so a change raised while the wrapper is being disposed does
                    // not reach this object.
                    UnsubscribeFromDataModelPropertyChanged();

                    if (_DataModelWrapper != null)
                        _DataModelWrapper.Dispose();
                }

                _DataModelWrapper = null;

                _Disposed = true;
            }

            base.Dispose(disposing);
        }
    }

    /// <summary>
    /// Holds the current model, re-raises its PropertyChanged as the wrapper's own, and caches the
    /// model type's publishable properties by name. As a separate object, it lets the publisher
    /// keep one subscription while models are swapped underneath.
    /// </summary>
    public sealed class DataModelSubscriptionWrapper<TDataModel>
        : BindableBase, IDisposable
        where TDataModel : class, System.ComponentModel.INotifyPropertyChanged
    {
        #region Fields

        private TDataModel _DataModel;
        /// <summary>
        /// Tracks whether a subscribe has run since the last unsubscribe; it is set even when the
        /// model is null, so the unsubscribe step checks the model for null separately.
        /// </summary>
        private bool _IsSubscribed = false;
        private bool _Disposed = false;

        #endregion Fields

        #region Public Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="DataModelSubscriptionWrapper{TDataModel}"/> class.
        /// </summary>
        public DataModelSubscriptionWrapper()
        {
            CacheDataModelPropertyInfo();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DataModelSubscriptionWrapper{TDataModel}"/> class.
        /// </summary>
        /// <param name="initialModel">The initial model.</param>
        public DataModelSubscriptionWrapper(TDataModel initialModel)
        {
            CacheDataModelPropertyInfo();
            // Assigning through the property subscribes to the initial model right away.
            DataModel = initialModel;
        }

        #endregion Public Constructors

        #region Properties

        internal TDataModel DataModel
        {
            get { return _DataModel; }
            private set
            {
                // The order matters, because unsubscribing must read the old model before it is
                // overwritten; otherwise the old model would keep a handler into this wrapper and
                // its changes would still be relayed.
                UnsubscribeFromDataModelPropertyChanged();
                _DataModel = value;
                SubscribeToDataModelPropertyChanged();
            }
        }

        /// <summary>
        /// Built once per wrapper from the TDataModel type, not from the instance, so it stays the
        /// same when the model is swapped.
        /// </summary>
        internal ReadOnlyDictionary<string, PropertyInfo> DataModelPropertyInfoByName
        {
            get;
            private set;
        }

        #endregion Properties

        #region Methods

        internal void SetDataModel(TDataModel dataModel)
        {
            DataModel = dataModel;
        }

        #endregion Methods

        #region Private Methods

        private void CacheDataModelPropertyInfo()
        {
            try
            {
                // GetProperties without arguments returns the public instance and static
                // properties; only these names can ever be cached.
                PropertyInfo[] propertyInfoArray = typeof(TDataModel).GetProperties();
                if (propertyInfoArray == null)
                    return;

                Dictionary<string, PropertyInfo> dataModelPropertyInfoByName = new Dictionary<string, PropertyInfo>();

                // Filter for any properties that have the PublishIgnore Attribute
                List<PropertyInfo> ignorePropertyInfoList = typeof(TDataModel).
                    GetRuntimeProperties().
                    Where(c => c.GetCustomAttributes(typeof(PublishIgnoreAttribute)).Any()).
                    ToList();

                // The ignore list is gathered with GetRuntimeProperties, which also sees
                // non-public properties, but only public properties from the array above are
                // added. For example, Name, Age and a [PublishIgnore] Secret give the keys Name
                // and Age.
                foreach (var propertyInfo in propertyInfoArray)
                {
                    // If the property is not decorated with the PublishIgnoreAttribute, add it to the caching dictionary
                    if (!ignorePropertyInfoList.Contains(propertyInfo))
                        dataModelPropertyInfoByName.Add(propertyInfo.Name, propertyInfo);
                }

                // Wrapping the dictionary as read-only lets consumers look names up without
                // changing the cache.
                DataModelPropertyInfoByName = new ReadOnlyDictionary<string, PropertyInfo>(dataModelPropertyInfoByName);
            }
            catch {}
        }

        private void DataModel_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // Re-raising under the same name is what the publisher's handler receives, whichever
            // model is current.
            OnPropertyChanged(e.PropertyName);
        }

        private void SubscribeToDataModelPropertyChanged()
        {
            // Clears any existing subscription first, so the handler is never attached twice and
            // each change is relayed once.
            if (_IsSubscribed)
                UnsubscribeFromDataModelPropertyChanged();

            if (DataModel != null)
                DataModel.PropertyChanged += DataModel_PropertyChanged;

            _IsSubscribed = true;
        }

        private void UnsubscribeFromDataModelPropertyChanged()
        {
            // Without a prior subscribe there is nothing to remove, so the flag alone decides.
            if (!_IsSubscribed)
                return;

            if (DataModel != null)
                DataModel.PropertyChanged -= DataModel_PropertyChanged;

            _IsSubscribed = false;
        }

        #endregion Private Methods

        #region Destructor

        // Use C# destructor syntax for finalization code.
        ~DataModelSubscriptionWrapper()
        {
            // The finalizer passes false, so the model's event is left alone and only the fields
            // are cleared.
            Dispose(false);
        }

        #endregion Destructor

        #region IDisposable

        public void Dispose()
        {
            Dispose(true);
            // Suppressing finalization stops a redundant Dispose(false) from running after
            // explicit disposal.
            GC.SuppressFinalize(this);
        }

        private void Dispose(bool disposing)
        {
            if (_Disposed) // Check to make sure we don't double dispose
                return;

            // Free any other managed objects here.
            if (disposing)
            {
                // The handler is removed from the model only on explicit disposal, so afterwards
                // the model no longer references this wrapper.
                UnsubscribeFromDataModelPropertyChanged();
            }

            // After this both DataModel and the property cache are null, so lookups through the
            // wrapper no longer work.
            DataModelPropertyInfoByName = null;
            _DataModel = null;

            // Indicate that the instance has been disposed.
            _Disposed = true;
        }

        #endregion IDisposable
    }
}
