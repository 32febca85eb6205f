/*
 * Republishes a bound data model's property changes onto a Prism event aggregator, attaching the
 * filter given at construction to every event. A DataModelSubscriptionWrapper holds the current
 * model and relays its PropertyChanged. This publisher subscribes to the wrapper once, in the
 * constructor, so swapping models through StartPublishing or StopPublishing needs no
 * resubscription here. Each relayed change looks up the cached PropertyInfo, reads the value and
 * converts it to TValue, then hands it to the base RaiseOnPropertyChanged, which builds the event
 * args and publishes them. Rebroadcast is off by default; when on, it also raises this object's
 * own PropertyChanged with the same name.
 */
using Belrador.MVVM.Events;
using Belrador.MVVM.Utils.Reflection;
using Prism.Events;
using System;
using System.Reflection;

namespace Belrador.MVVM.Models.Base
{
    public abstract class DataModelPublisher<TDataModel, TEvent, TEventArgs, TValue, TFilter>
        : GenericPubBindableBase<TEvent, TEventArgs, TValue, TFilter>, IDataModelPublisher<TDataModel>
        where TDataModel : class, System.ComponentModel.INotifyPropertyChanged, new()
        where TEvent : PubSubEvent<TEventArgs>, new()
        where TEventArgs : GenericChangedEventArgs<TValue, TFilter>, new()
    {
        #region Fields

        /// <summary>
        /// Decides whether DataModel_PropertyChanged also raises this object's PropertyChanged; it
        /// starts false, so only the aggregator event fires.
        /// </summary>
        private bool _CanRebroadcast = false;
        private DataModelSubscriptionWrapper<TDataModel> _DataModelWrapper;
        private bool _Disposed = false;

        #endregion Fields

        #region Public Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="DataModelPublisher{TDataModel, TEvent,
        /// TEventArgs, TValue, TFilter}"/> class.
        /// </summary>
        public DataModelPublisher()
            : this(null, default(TFilter))
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DataModelPublisher{TDataModel, TEvent,
        /// TEventArgs, TValue, TFilter}"/> class.
        /// </summary>
        /// <param name="eventAggregator">The event aggregator.</param>
        /// <param name="filter">The filter.</param>
        public DataModelPublisher(EventAggregator eventAggregator, TFilter filter)
            : this(eventAggregator, filter, new TDataModel())
        { }

        /// <summary>
        /// Initializes a new instance of the <see cref="DataModelPublisher{TDataModel, TEvent,
        /// TEventArgs, TValue, TFilter}"/> class.
        /// </summary>
        /// <param name="eventAggregator">The event aggregator.</param>
        /// <param name="filter">The filter.</param>
        /// <param name="initialModel">The initial model.</param>
        public DataModelPublisher(EventAggregator eventAggregator, TFilter filter, TDataModel initialModel)
            : base(eventAggregator, filter)
        {
            // The wrapper is created with the initial model before the subscription, so changes
            // raised by that model from here on reach DataModel_PropertyChanged; the constructors
            // without a model argument supply a fresh new TDataModel() here.
            _DataModelWrapper = new DataModelSubscriptionWrapper<TDataModel>(initialModel);
            SubscribeToDataModelWrapperPropertyChanged();
        }

        #endregion Public Constructors

        #region Protected Properties

        /// <summary>
        /// Delegates to the wrapper, whose setter moves its PropertyChanged subscription from the
        /// old model to the new one; the private setter keeps model swaps going through
        /// StartPublishing and StopPublishing.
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

            // Iterates only the names cached by the wrapper, so properties marked PublishIgnore
            // are never republished; a model with Name, Age and an ignored Secret yields two
            // events.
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
            // Exposes the base's protected setter publicly; until a non-null aggregator is set,
            // PublishPropertyChanged returns without publishing.
            base.SetEventAggregator(eventAggregator);
        }

        /// <summary>
        /// Starts the publishing.
        /// </summary>
        /// <param name="dataModel">The data model.</param>
        public void StartPublishing(TDataModel dataModel)
        {
            // A null argument is ignored and the current model stays; StopPublishing is what
            // clears it.
            if (dataModel == null)
                return;

            DataModel = dataModel;
        }

        /// <summary>
        /// Stops the publishing and clears the data model.
        /// </summary>
        public void StopPublishing()
        {
            // Setting null detaches the wrapper from the old model, so later changes on it publish
            // nothing, and RepublishAll becomes a no-op.
            DataModel = null;
        }


        #endregion Public Methods

        #region Private Methods

        private void DataModel_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // The aggregator event is sent first, whatever the rebroadcast flag says.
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
                if (DataModel == null)
                    return;

                if (EventAggregator == null)
                    return;

                // The indexer throws KeyNotFoundException for a name not in the cache, such as an
                // ignored property or a null or empty name; the catch below absorbs it, so that
                // change is simply not published.
                PropertyInfo propertyInfo = _DataModelWrapper.DataModelPropertyInfoByName[propertyName];
                object tryConvertValue = ReflectionHelper.TryChangeType(propertyInfo, DataModel, typeof(TValue));

                // If the conversion result is not a TValue, this cast throws, and that exception
                // is also absorbed below.
                base.RaiseOnPropertyChanged((TValue)tryConvertValue, propertyName);
            }
            catch (Exception ex)
            {
                // Failures are only written to trace output; callers get neither an exception nor
                // an event.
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
                    // Unsubscribes before disposing the wrapper, so no further relayed change
                    // reaches this object.
                    UnsubscribeFromDataModelPropertyChanged();

                    if (_DataModelWrapper != null)
                        _DataModelWrapper.Dispose();
                }

                _DataModelWrapper = null;

                _Disposed = true;
            }

            // The base dispose clears the event aggregator, so any later publish attempt returns
            // early.
            base.Dispose(disposing);
        }
    }
}
