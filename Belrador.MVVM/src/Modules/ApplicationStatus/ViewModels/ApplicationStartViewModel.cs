/*
 * View model exposing the application start time. The time starts at the moment of construction
 * and is then replaced by the value of each ApplicationStartChangedEvent, which it receives on a
 * background thread.
 */
using Belrador.MVVM.Modules.ApplicationStatus.Events;
using Belrador.MVVM.ViewModels.Base;
using Prism.Events;
using Prism.Mvvm;
using System;

namespace Belrador.MVVM.Modules.ApplicationStatus.ViewModels
{
    public class ApplicationStartViewModel : SubViewModelBase<ApplicationStartChangedEvent, ApplicationStartChangedEventArgs>
    {
        #region Declaration Section

        #region Declaration Section - Private

        private DateTime _StartTime;

        #endregion Declaration Section - Private

        #endregion Declaration Section

        #region Constructors

        public ApplicationStartViewModel(EventAggregator eventAggregator)
            : base(eventAggregator, isAutoSubscribe: true)
        {
            this.StartTime = DateTime.Now;
        }

        #endregion Constructors

        #region Properties

        public DateTime StartTime
        {
            get
            {
                // In the designer the getter returns DateTime.MinValue instead of the stored time.
                if (this.IsDesignTime)
                {
                    return default(DateTime);
                }
                return _StartTime;
            }
            private set
            {
                this.SetProperty(ref _StartTime, value);
            }
        }

        #endregion Properties

        #region Methods

        #region Methods - Protected Overrides

        protected override void OnChangeCallBack(ApplicationStartChangedEventArgs e)
        {
            // Runs on the background thread the base chose, so the PropertyChanged raised by
            // SetProperty fires on that thread too.
            this.StartTime = e.Value;
        }

        #endregion Methods - Protected Overrides

        #endregion Methods
    }
}
