/*
 * Combines five sub-view-models, all built on the same EventAggregator, into one bindable object.
 * It exposes status text, error text, elapsed time, the busy flag, the start time and the run
 * time. The EventAggregator constructor creates the sub-view-models, caches two property names and
 * then subscribes to each one's PropertyChanged. Subscribed_PropertyChanged rebroadcasts every
 * change under the same name and adds notifications for the derived properties. Outside design
 * time the getters read through to the sub-view-models; inside it they return fixed placeholders.
 * Dispose detaches the handlers before disposing the sub-view-models.
 */
using Belrador.MVVM.Process;
using Belrador.MVVM.ViewModels.Base;
using Prism.Events;
using Prism.Mvvm;
using System;
using System.Linq.Expressions;
using EventAggregator = Prism.Events.EventAggregator;
using System.ComponentModel;

namespace Belrador.MVVM.Modules.ApplicationStatus.ViewModels
{
    /// <summary>
    /// Sets the application status viewmodel, takes a <see cref="EventAggregator"/> to subscribe to to provide
    /// the ability for any object to change the public properties of this class.
    /// </summary>
    public class ApplicationStatusViewModel
        : BelradorViewModelBase, IDisposable, IProcessStatus
    {
        #region Fields.

        /// <summary>
        /// Assigned only by the EventAggregator constructor outside design time and left null
        /// otherwise, which is why every subscribe, unsubscribe and dispose step checks each of
        /// these for null.
        /// </summary>
        private StatusViewModel _StatusViewModel;
        private ErrorViewModel _ErrorViewModel;
        private ElapsedViewModel _ElapsedViewModel;
        private IsBusyViewModel _IsBusyViewModel;
        private ApplicationStartViewModel _ApplicationStartViewModel;
        /// <summary>
        /// Cached once in the constructor because Subscribed_PropertyChanged compares against and
        /// raises these names on every sub-view-model change.
        /// </summary>
        private readonly string _ElapsedName;
        private readonly string _ApplicationRunTimeName;
        /// <summary>
        /// Makes the cleanup in Dispose run at most once.
        /// </summary>
        private bool _Disposed = false;

        #endregion Fields.

        #region Constructors.

        /// <summary>
        /// Creates no sub-view-models and subscribes to nothing; only the EventAggregator
        /// constructor wires them up.
        /// </summary>
        public ApplicationStatusViewModel()
            : base()
        {
            if (this.IsDesignTime)
                return;
        }

        public ApplicationStatusViewModel(EventAggregator eventAggregator)
            : base (eventAggregator)
        {
            // In the designer no sub-view-model is created, so each property getter falls back to
            // its design-time value.
            if (this.IsDesignTime)
                return;

            // All five sub-view-models receive the base class's EventAggregator, so they share one
            // aggregator.
            _ElapsedViewModel = new ElapsedViewModel(this.EventAggregator);
            _ErrorViewModel = new ErrorViewModel(this.EventAggregator);
            _StatusViewModel = new StatusViewModel(EventAggregator);
            _IsBusyViewModel = new IsBusyViewModel(this.EventAggregator);
            _ApplicationStartViewModel = new ApplicationStartViewModel(this.EventAggregator);

            _ElapsedName = PropertySupport.ExtractPropertyName(() => Elapsed);
            _ApplicationRunTimeName = PropertySupport.ExtractPropertyName(() => ApplicationRunTime);

            // Runs last so that every field it checks has already been assigned.
            SubscribeToEvents();
        }

        #endregion Constructors.

        #region Methods.

        private void SubscribeToEvents()
        {
            if (_ElapsedViewModel != null)
                _ElapsedViewModel.PropertyChanged += Subscribed_PropertyChanged;

            if (_ErrorViewModel != null)
                _ErrorViewModel.PropertyChanged += Subscribed_PropertyChanged;

            if (_StatusViewModel != null)
                _StatusViewModel.PropertyChanged += Subscribed_PropertyChanged;

            if (_IsBusyViewModel != null)
                _IsBusyViewModel.PropertyChanged += Subscribed_PropertyChanged;

            if (_ApplicationStartViewModel != null)
                _ApplicationStartViewModel.PropertyChanged += Subscribed_PropertyChanged;
        }

        private void UnsubscribeToEvents()
        {
            if (_ElapsedViewModel != null)
                _ElapsedViewModel.PropertyChanged -= Subscribed_PropertyChanged;

            if (_ErrorViewModel != null)
                _ErrorViewModel.PropertyChanged -= Subscribed_PropertyChanged;

            if (_StatusViewModel != null)
                _StatusViewModel.PropertyChanged -= Subscribed_PropertyChanged;

            if (_IsBusyViewModel != null)
                _IsBusyViewModel.PropertyChanged -= Subscribed_PropertyChanged;

            if (_ApplicationStartViewModel != null)
                _ApplicationStartViewModel.PropertyChanged -= Subscribed_PropertyChanged;
        }

        /// <summary>
        /// Rebroadcasts each sub-view-model change under its own name, so a Status change on the
        /// StatusViewModel raises Status here. Derived properties get extra notifications. For
        /// example, when Elapsed is raised, ApplicationRunTime is raised first and then Elapsed.
        /// </summary>
        private void Subscribed_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // The name is compared without checking the sender. ApplicationRunTime is read from
            // the clock, so bindings only re-read it when Elapsed changes or the start time
            // changes.
            if (e.PropertyName == _ElapsedName)
                OnPropertyChanged(_ApplicationRunTimeName);

            // A start time change is shown through ApplicationStart and ApplicationRunTime.
            if (sender == _ApplicationStartViewModel)
            {
                OnPropertyChanged(PropertySupport.ExtractPropertyName(() => ApplicationStart));
                OnPropertyChanged(_ApplicationRunTimeName);
            }

            OnPropertyChanged(e.PropertyName);
        }

        #endregion Methods.

        #region Properties.

        /// <summary>
        /// Outside design time the getter reads through to the sub-view-model; in design time it
        /// returns a placeholder because no sub-view-model exists then.
        /// </summary>
        public virtual string Status
        {
            get
            {
                if (!this.IsDesignTime)
                    return _StatusViewModel.Status;

                return "Design Time";
            }
        }

        public virtual string Error
        {
            get
            {
                if (!this.IsDesignTime)
                    return _ErrorViewModel.Error;

                return "Design Time";
            }
        }

        public virtual TimeSpan Elapsed
        {
            get
            {
                if (!this.IsDesignTime)
                    return _ElapsedViewModel.Elapsed;

                return default(TimeSpan);
            }
        }

        public virtual bool IsBusy
        {
            get
            {
                if (!this.IsDesignTime)
                    return _IsBusyViewModel.IsBusy;

                return false;
            }
        }

        public virtual DateTime ApplicationStart
        {
            get
            {
                if (!this.IsDesignTime)
                    return _ApplicationStartViewModel.StartTime;

                return default(DateTime);
            }
        }

        /// <summary>
        /// Computed on every read as Now minus the start time. For example, a start at 10:00:00
        /// read at 10:02:30 gives 00:02:30. It raises no notification of its own and depends on the
        /// Elapsed and start-time rebroadcasts to refresh bindings.
        /// </summary>
        public virtual TimeSpan ApplicationRunTime
        {
            get
            {
                if (!this.IsDesignTime)
                    return DateTime.Now.Subtract(_ApplicationStartViewModel.StartTime);

                return default(TimeSpan);
            }
        }

        #endregion Properties.

        #region IDisposable Support.

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        ~ApplicationStatusViewModel()
        {
            Dispose(false);
        }

        /// <summary>
        /// Detaches the handlers before disposing the sub-view-models so that none of them still
        /// holds a delegate to this object. On the finalizer path only the flag is set, because the
        /// managed sub-view-models may already have been finalized.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (_Disposed)
                return;

            if (disposing)
            {
                this.UnsubscribeToEvents();

                if (_ElapsedViewModel != null)
                    _ElapsedViewModel.Dispose();

                if (_ErrorViewModel != null)
                    _ErrorViewModel.Dispose();

                if (_StatusViewModel != null)
                    _StatusViewModel.Dispose();

                if (_IsBusyViewModel != null)
                    _IsBusyViewModel.Dispose();

                if (_ApplicationStartViewModel != null)
                    _ApplicationStartViewModel.Dispose();
            }

            _Disposed = true;
        }

        #endregion IDisposable Support.
    }
}
