/*
 * Mirrors one step line for a view. It listens on a background thread for step-line change events,
 * drops any event for another device or another line Id, and copies the event value into its own
 * property of the same name, found by reflection. Both properties raise only ordinary
 * property-change notifications and publish nothing back.
 */
using BraveVel.Controls.Indicators;
using Belrador.MVVM.Models.Base;
using Belrador.MVVM.ViewModels.Base;
using WelvoVel.Events.StepStatus;
using WelvoVel.Modules.StepStatus.Models;
using Prism.Events;
using System;
using System.Reflection;

namespace WelvoVel.Modules.StepStatus.ViewModels
{
    public sealed class StepStatusLineViewModel : SubViewModelBase<StepStatusLineChangedEvent, StepStatusLineChangedEventArgs>, IStepStatusLine
    {
        #region Constructors

        /// <summary>
        /// Design-time instance with no aggregator and no subscription; the device and line Id stay
        /// 0.
        /// </summary>
        public StepStatusLineViewModel() : base(null, true)
        {
            _SubModelType = this.GetType();
        }

        public StepStatusLineViewModel(EventAggregator eventAggregator, byte deviceId, int id) : base(eventAggregator, false)
        {
            _DeviceId = deviceId;
            _Id = id;
            _SubModelType = this.GetType();
            // Callbacks arrive on a background thread, so the property setters run there rather
            // than on the UI thread.
            SubscribeToEventAggregator(ThreadOption.BackgroundThread);
        }

        #endregion Constructors

        #region Fields

        private string _Description;
        private readonly byte _DeviceId;
        private readonly int _Id;
        private StatusIcons _StatusIcon;
        private readonly Type _SubModelType;

        #endregion Fields

        #region Properties

        public string Description
        {
            get { return _Description; }
            private set { SetProperty(ref _Description, value); }
        }

        public StatusIcons StatusIcon
        {
            get { return _StatusIcon; }
            private set { SetProperty(ref _StatusIcon, value); }
        }
        #endregion Properties

        #region Methods

        protected override void OnChangeCallBack(StepStatusLineChangedEventArgs e)
        {
            if (e.Filter != _DeviceId)
            {
                return;
            }
            if (_Id != e.Id)
            {
                return;
            }

            try
            {
                // The lookup uses the event's property name, so only names matching this class's
                // properties, such as Description or StatusIcon, have any effect; CanWrite is true
                // for their private setters, which SetValue can still invoke.
                PropertyInfo typeProperty = _SubModelType.GetProperty(e.PropertyName);
                if (typeProperty != null && typeProperty.CanWrite)
                {
                    // A null name or a value of the wrong type throws, and the catch below drops
                    // that update silently.
                    typeProperty.SetValue(this, e.Value);
                }
            }
            catch (Exception)
            {
            }
        }

        #endregion Methods
    }
}
