/*
 * Abstract view-model bases that keep a data model in step with published change events. Each
 * wraps its model in a DataModelSubscriptionWrapper and re-raises the wrapper's property changes
 * as its own. When an event arrives through OnChangeCallBack, it looks the named property up in
 * the wrapper's property-info table and writes the value with ReflectionHelper.SetValue. The
 * second class works the same way but acts only on events whose Filter equals its own. Disposal
 * detaches the relay and disposes the wrapper.
 */
using Belrador.MVVM.Events;
using Belrador.MVVM.Models;
using Belrador.MVVM.Models.Base;
using Belrador.MVVM.Utils.Reflection;
using Prism.Events;
using System;
using System.ComponentModel;
using System.Diagnostics;

namespace Belrador.MVVM.ViewModels.Base
{
    /// <summary>
    /// TEventArgs supplies PropertyName and Value, so one event type can carry changes for any
    /// property of TDataModel.
    /// </summary>
    public abstract class DataModelSubscriber<TDataModel, TEvent, TEventArgs, TValue> : SubViewModelBase<TEvent, TEventArgs>, IDisposable
        where TDataModel : class, IFileModel<TDataModel>, INotifyPropertyChanged, new()
        where TEvent : PubSubEvent<TEventArgs>, new()
        where TEventArgs : GenericChangedEventArgs<TValue>, new()
    {

        #region Fields

        private DataModelSubscriptionWrapper<TDataModel> _DataModelWrapper;

        #endregion 

        #region Constructors

        /// <summary>
        /// Chains with no aggregator and no auto-subscription, so a new TDataModel is wrapped. This
        /// body runs afterwards and fills that model's defaults.
        /// </summary>
        public DataModelSubscriber()
            :   this(null, false)
        {
            var model = this.DataModel;

            model.SetDefaultValues();
        }

        public DataModelSubscriber(EventAggregator eventAggregator, bool isAutoSubscribe = true)
            :   this(eventAggregator, new TDataModel(), isAutoSubscribe)
        {
           
        }

        /// <summary>
        /// SubscribeToEventAggregator runs only after the wrapper exists and the relay is attached,
        /// because OnChangeCallBack reads the wrapper.
        /// </summary>
        public DataModelSubscriber(EventAggregator eventAggregator, TDataModel initialModel, bool isAutoSubscribe = true)
            : base(eventAggregator, false)
        {
            _DataModelWrapper = new DataModelSubscriptionWrapper<TDataModel>(initialModel);

            this.SubscribeToDataModelPropertyChanged();

            if (isAutoSubscribe)
            {
                this.SubscribeToEventAggregator();
            }
            
        }

        #endregion

        #region Properties

        protected TDataModel DataModel
        {
            get { return _DataModelWrapper.DataModel; }
            private set
            {
                _DataModelWrapper.SetDataModel(value);
            }
        }

        #endregion 

        #region Public Methods

        /// <summary>
        /// Returns the model's own ShallowClone of the current model; being virtual, derived
        /// classes may replace it.
        /// </summary>
        public virtual TDataModel ShallowCloneOfUnderLyingModel()
        {
            var model = this.DataModel;
            return model.ShallowClone();
        }

        #endregion

        #region Protected Methods
        
        /// <summary>
        /// Events are dropped when there is no model. An unknown property name or a failed
        /// conversion is caught and only traced, so it does not propagate out of this callback. For
        /// example, PropertyName "Missing" leaves the model unchanged.
        /// </summary>
        protected override void OnChangeCallBack(TEventArgs e)
        {
            if (this.DataModel == null)
            {
                return;
            }

            try
            {
                if (!_DataModelWrapper.DataModelPropertyInfoByName.ContainsKey(e.PropertyName))
                {
                    var model = this.DataModel;

                    var typeOfModel = model.GetType();

                    throw new Exception(string.Format(
                        "The property name {0} does not exist in the property info dictionary of the data model {1} of type {2}",
                         e.PropertyName, typeOfModel.Name, typeOfModel.ToString()));
                }

                var propInfo = _DataModelWrapper.DataModelPropertyInfoByName[e.PropertyName];
                ReflectionHelper.SetValue(propInfo, this.DataModel, e.Value);
            }
            catch (Exception ex)
            {
                Trace.WriteLine(ex.Message);
                Trace.WriteLine(ex.StackTrace);
            }

        }

        #endregion 

        #region Data Model Related

        /// <summary>
        /// Relays the wrapper's change under the same name, so bindings on this view model see
        /// changes to the model.
        /// </summary>
        private void DataModel_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            OnPropertyChanged(e.PropertyName);
        }

        private void SubscribeToDataModelPropertyChanged()
        {
            if (_DataModelWrapper != null)
            {
                _DataModelWrapper.PropertyChanged += DataModel_PropertyChanged;
            }

        }

        private void UnsubscribeFromDataModelPropertyChanged()
        {
            if (_DataModelWrapper != null)
            {
                _DataModelWrapper.PropertyChanged -= DataModel_PropertyChanged;
            }

        }

        #endregion 

        #region IDisposable

        private bool _Disposed = false;

        /// <summary>
        /// The relay is unsubscribed before the wrapper is disposed. The wrapper reference is
        /// cleared even when disposing is false, and base.Dispose runs on every call, repeats
        /// included.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (!_Disposed)
            {
                if (disposing)
                {
                    this.UnsubscribeFromDataModelPropertyChanged();
                    _DataModelWrapper.Dispose();
                }

                _DataModelWrapper = null;
                _Disposed = true;
            }

            base.Dispose(disposing);
        }

        #endregion 
    }

    /// <summary>
    /// Filtered variant: events carry a TFilter, and only those equal to this instance's Filter are
    /// applied.
    /// </summary>
    public abstract class DataModelSubscriber<TDataModel, TEvent, TEventArgs, TValue, TFilter> : SubViewModelBase<TEvent, TEventArgs>, IDisposable
        where TDataModel : class, IFileModel<TDataModel>, INotifyPropertyChanged, new()
        where TEvent : PubSubEvent<TEventArgs>, new()
        where TEventArgs : GenericChangedEventArgs<TValue, TFilter>, new()
    {

        #region Fields
        
        private DataModelSubscriptionWrapper<TDataModel> _DataModelWrapper;
        #endregion 

        #region Constructors

        /// <summary>
        /// Uses default(TFilter) as the filter and fills the new model's defaults after the chained
        /// constructors finish.
        /// </summary>
        public DataModelSubscriber()
            :   this(null, default(TFilter), false)
        {
            var model = this.DataModel;

            model.SetDefaultValues();
        }

        public DataModelSubscriber(EventAggregator eventAggregator, TFilter filter, bool isAutoSubscribe = true)
            :   this(eventAggregator, filter, new TDataModel(), isAutoSubscribe)
        {
           
        }

        /// <summary>
        /// The filter is stored before subscribing, so every event handled afterwards is compared
        /// against it.
        /// </summary>
        public DataModelSubscriber(EventAggregator eventAggregator, TFilter filter, TDataModel initialModel, bool isAutoSubscribe = true)
            : base(eventAggregator, false)
        {
            _DataModelWrapper = new DataModelSubscriptionWrapper<TDataModel>(initialModel);

            Filter = filter;

            this.SubscribeToDataModelPropertyChanged();

            if (isAutoSubscribe)
            {
                this.SubscribeToEventAggregator();
            }
            
        }

        #endregion

        #region Properties

        protected TDataModel DataModel
        {
            get { return  _DataModelWrapper.DataModel; }
            private set
            {
                _DataModelWrapper.SetDataModel(value);
            }
        }

        /// <summary>
        /// Set once by the constructor and compared with each event's Filter through Equals. A
        /// subscriber with filter 2 applies events carrying 2 and ignores those carrying 3.
        /// </summary>
        protected TFilter Filter { get; private set; }

        #endregion 

        #region Public Methods

        /// <summary>
        /// Same as in the unfiltered class, but not virtual.
        /// </summary>
        public TDataModel ShallowCloneOfUnderLyingModel()
        {
            var model = this.DataModel;
            return model.ShallowClone();
        }

        #endregion

        #region Protected Methods
        
        protected override void OnChangeCallBack(TEventArgs e)
        {
            if (this.DataModel == null)
            {
                return;
            }

            // The filter test comes before the try block, so only events for this filter reach the
            // property lookup and the write.
            if (!Filter.Equals(e.Filter))
            {
                return;
            }

            try
            {
                if (!_DataModelWrapper.DataModelPropertyInfoByName.ContainsKey(e.PropertyName))
                {
                    var model = this.DataModel;

                    var typeOfModel = model.GetType();
                    
                    throw new Exception(string.Format(
                        "The property name {0} does not exist in the property info dictionary of the data model {1} of type {2}",
                         e.PropertyName, typeOfModel.Name, typeOfModel.ToString()));
                }

                var propInfo = _DataModelWrapper.DataModelPropertyInfoByName[e.PropertyName];
                ReflectionHelper.SetValue(propInfo, this.DataModel, e.Value);
            }
            catch (Exception ex)
            {
                Trace.WriteLine(ex.Message);
                Trace.WriteLine(ex.StackTrace);
            }

        }

        #endregion 

        #region Data Model Related

        private void DataModel_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            OnPropertyChanged(e.PropertyName);
        }

        private void SubscribeToDataModelPropertyChanged()
        {

            if (_DataModelWrapper != null)
            {
                _DataModelWrapper.PropertyChanged += DataModel_PropertyChanged;            
            }
        }

        private void UnsubscribeFromDataModelPropertyChanged()
        {

            if (_DataModelWrapper != null)
            {
                _DataModelWrapper.PropertyChanged -= DataModel_PropertyChanged;
            }
        }

        #endregion

        #region IDisposable

        private bool _Disposed = false;

        /// <summary>
        /// Same order as the unfiltered class: unsubscribe, dispose the wrapper, clear it, then
        /// call the base.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (!_Disposed)
            {
                if (disposing)
                {
                    this.UnsubscribeFromDataModelPropertyChanged();
                    _DataModelWrapper.Dispose();
                }

                _DataModelWrapper = null;
                _Disposed = true;
            }

            base.Dispose(disposing);
        }

        #endregion 
    }
}
