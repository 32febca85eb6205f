/*
 * Runs one timed step as a blocking call. DoWork calls the Start hook and starts the inherited
 * timer, whose ticks call Tick on a timer thread. It then polls the step's flags on the calling
 * thread until the step is stopped, skipped, timed out or errored. Finally it turns that outcome
 * into a bool through the OnTimeOut, Skip and Finish hooks. Status and Error raise change
 * notifications only through their protected setters.
 */
using System.Threading;
using System.Timers;

namespace Belrador.MVVM.Timers
{
    public abstract class TimerBase : AbstractTimer
    {
        public TimerBase(int interval = 500) : base(interval) { }
        private string _Error;
        private string _UniqueId;
        private bool _LostCommunication;
        private string _Name;
        private string _Status;
        private object _Tag;
        private string _GroupId;
        private string _Description;

        public virtual string Error
        {
            get { return _Error; }
            private set { SetProperty(ref _Error, value, "Error"); }
        }
        public virtual string UniqueId
        {
            get { return _UniqueId; }
            protected set { SetProperty(ref _UniqueId, value, "UniqueId"); }
        }
        
        public virtual string GroupId
        { 
            get { return _GroupId; }
            protected set { SetProperty(ref _GroupId, value, "GroupId"); } 
        }
        public virtual string Description
        { 
            get { return _Description; }
            protected set { SetProperty(ref _Description, value, "Description"); } 
        }
        public bool LostCommunication
        {
            get { return _LostCommunication; }
            protected set { SetProperty(ref _LostCommunication, value, "LostCommunication"); }
        }

        [System.Obsolete("Please Use Description.")]
        public virtual string Name
        {
            get { return _Name; }
            protected set { SetProperty(ref _Name, value, "Name"); }
        }
        public virtual string Status
        {
            get { return _Status; }
            private set { SetProperty(ref _Status, value, "Status"); }
        }
        public object Tag
        {
            get { return _Tag; }
            set { _Tag = value; }
        }

        /// <summary>
        /// Does the work.
        /// </summary>
        /// <returns></returns>
        public virtual bool DoWork()
        {
            // If Start returns false, the timer is never started and DoWork returns false at once,
            // without calling Finish.
            var result = Start();
            if (!result)
                return result;
            StartTimer();
            // The loop blocks the caller, checking the flags and then sleeping for Interval
            // milliseconds. A stop or skip can therefore take up to one interval (500 ms by
            // default) to be noticed. The loop also ends when the base timeout handler clears
            // IsTimerRunning.
            while (IsTimerRunning)
            {
                if (IsStopped || IsSkipped || IsTimedOut || IsErrored || !IsEnabled)
                    break;
                Thread.Sleep(Interval);
            }
            // The timer is stopped here so that no further Tick calls overlap with the hooks
            // below.
            StopTimer();
            // A timeout is checked before an error. A timed-out step runs only OnTimeOut and
            // returns false, and Finish is never called for it.
            if (IsTimedOut)
            {
                OnTimeOut();
                return false;
            }
            if (IsErrored)
                return false;
            // The value returned by Skip is ignored, so a skipped step still runs Finish and can
            // return true.
            if (IsSkipped)
                Skip();
            var doFinish = Finish();
            // A stopped step still runs Finish, but DoWork returns false whatever Finish returned.
            if (IsStopped)
                return false;
            return doFinish;
        }
        /// <summary>
        /// Returns a string that represents the current object.
        /// </summary>
        /// <returns>
        /// A string that represents the current object.
        /// </returns>
        public override string ToString()
        {
            if (string.IsNullOrEmpty(Description))
                return base.ToString();
            return Description;
        }

        /// <summary>
        /// Finishes this instance.
        /// </summary>
        /// <returns></returns>
        protected virtual bool Finish()
        {
            return true;
        }
        /// <summary>
        /// Called when [time out].
        /// </summary>
        protected virtual void OnTimeOut()
        {
            // Builds the message from UniqueId, so a UniqueId of "7" gives "7) Timed Out.", and
            // stores it through SetError.
            SetError(string.Format("{0}) Timed Out.", UniqueId));
        }

        /// <summary>
        /// Determines whether this instance is errored or skipped.
        /// </summary>
        /// <returns></returns>
        protected bool IsErroredOrSkipped()
        {
            if (IsErrored)
                return true;
            if (IsSkipped)
                return true;
            return false;
        }
        /// <summary>
        /// Sets the error.
        /// </summary>
        /// <param name="value">The value.</param>
        protected virtual bool SetError(string value)
        {
            // Writes the same field as the private Error setter. A change notification for "Error"
            // is raised only when the value differs, and that result is returned.
            return this.SetProperty(ref _Error, value, "Error");
        }
        /// <summary>
        /// Sets the status.
        /// </summary>
        /// <param name="value">The value.</param>
        protected virtual bool SetStatus(string value)
        {
            return SetProperty(ref _Status, value, "Status");
        }
        /// <summary>
        /// Skips this instance.
        /// </summary>
        protected virtual bool Skip()
        {
            return true;
        }
        /// <summary>
        /// Starts this instance.
        /// </summary>
        /// <returns></returns>
        protected virtual bool Start()
        {
            return true;
        }
        /// <summary>
        /// Starts the timer.
        /// </summary>
        protected override void StartTimer()
        {
            // Raises a change for Name when it is set, otherwise for Description, so that bound
            // labels refresh before ticking begins.
            if (!string.IsNullOrEmpty(Name))
                OnPropertyChanged(nameof(Name));
            else
                OnPropertyChanged(nameof(Description));
            base.StartTimer();
        }
    }
}
