/*
 * Holds the title, status and error text shown for one device's step, plus four status-line view
 * models. The runtime constructor creates lines numbered 1 to 4 for the device and subscribes to
 * status and error events itself. Title changes come through the OnChangeCallBack override for the
 * base class's StepTitleChangedEvent. Every callback ignores events whose Filter differs from this
 * device's id. The parameterless constructor sets placeholder values for the designer and makes no
 * subscriptions of its own.
 */
using Belrador.MVVM.ViewModels.Base;
using WelvoVel.Modules.StepStatus.Models;
using WelvoVel.Events.StepStatus;
using Prism.Events;
using System;

namespace WelvoVel.Modules.StepStatus.ViewModels
{
    public sealed class StepViewModel : SubViewModelBase<StepTitleChangedEvent, StepTitleChangedEventArgs>, IStepStatusController
    {
        #region Fields

        /// <summary>
        /// Compared with each event's Filter to keep only this device's updates.
        /// </summary>
        private byte _DeviceId;        
        private string _Error;        
        private string _Status;        
        private string _Title;            
        
        #endregion
        
        #region Constructors

        public StepViewModel()
            : base(null, true)
        {
            this.Title = "This is Design Time";
            this.StepStatusLine1 = new StepStatusLineViewModel();
            this.StepStatusLine2 = new StepStatusLineViewModel();
            this.StepStatusLine3 = new StepStatusLineViewModel();
            this.StepStatusLine4 = new StepStatusLineViewModel();
        }        

        public StepViewModel(EventAggregator eventAggregator, byte deviceId)
            : base(eventAggregator, false)
        {
            this._DeviceId = deviceId;

            this.StepStatusLine1 = new StepStatusLineViewModel(eventAggregator, deviceId, 1);
            this.StepStatusLine2 = new StepStatusLineViewModel(eventAggregator, deviceId, 2);
            this.StepStatusLine3 = new StepStatusLineViewModel(eventAggregator, deviceId, 3);
            this.StepStatusLine4 = new StepStatusLineViewModel(eventAggregator, deviceId, 4);

            // Status and error subscriptions use Prism's default publisher-thread option, while
            // the base subscription for titles is requested with ThreadOption.BackgroundThread.
            SubscribeToEvents(); 
           
            base.SubscribeToEventAggregator(ThreadOption.BackgroundThread);       
        }

        #endregion

        #region Properties        

        public string Error
        {
            get { return this._Error; }
            // Setters are private; values change only through the event callbacks or the
            // constructors.
            private set { base.SetProperty(ref _Error, value); }
        }

        public string Status
        {
            get { return this._Status; }
            private set { base.SetProperty(ref _Status, value); }
        }

        public IStepStatusLine StepStatusLine1 { get; private set; }

        public IStepStatusLine StepStatusLine2 { get; private set; }

        public IStepStatusLine StepStatusLine3 { get; private set; }

        public IStepStatusLine StepStatusLine4 { get; private set; }

        public string Title
        {
            get { return this._Title; }
            private set { base.SetProperty(ref _Title, value); }
        }
        #endregion

        #region Methods
        
        protected override void OnChangeCallBack(StepTitleChangedEventArgs e)
        {
            if (e.Filter != this._DeviceId) return;

            this.Title = e.Value;
        }
        
        private void OnStepErrorChangedCallBack(StepErrorChangedEventArgs e)
        {
            if (e.Filter != this._DeviceId) return;

            this.Error = e.Value;
        }

        private void OnStepStatusChangedCallBack(StepStatusChangedEventArgs e)
        {
            if (e.Filter != this._DeviceId) return;

            this.Status = e.Value;
        }
      
        private void SubscribeToEvents()
        {            
            SubscribeToStepStatusChanged();
            SubscribeToStepErrorChanged();
        }
        
        private void SubscribeToStepErrorChanged()
        {
            // Without an aggregator no subscription is made and Error keeps its current value.
            if (base.EventAggregator == null)
                return;

            base.EventAggregator.GetEvent<StepErrorChangedEvent>().Subscribe(OnStepErrorChangedCallBack);
        }

        private void SubscribeToStepStatusChanged()
        {
            if (base.EventAggregator == null)
                return;          

            base.EventAggregator.GetEvent<StepStatusChangedEvent>()
                .Subscribe(OnStepStatusChangedCallBack);
        }
        #endregion
    }
}
