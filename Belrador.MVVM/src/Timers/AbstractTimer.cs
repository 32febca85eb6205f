using Prism.Mvvm;
using System;
using System.Timers;

namespace Belrador.MVVM.Timers
{
    /// <summary>
    /// Polls a System.Timers.Timer and calls Tick on each interval until the step is skipped,
    /// stopped or times out. Interval is in milliseconds.
    /// </summary>
    public abstract class AbstractTimer : BindableBase, IDisposable
    {
        public AbstractTimer(int interval = 500)
        {
            Interval = interval;
            Initialize();
        }

        /// <summary>
        /// Re-entrancy guard: System.Timers.Timer can raise Elapsed on several pool threads at
        /// once, and a tick arriving while one runs is dropped. This plain bool is not an atomic
        /// check.
        /// </summary>
        private bool _IsTickInProgress;
        private Timer _Tmr;

        public int Interval { get; private set; }
        /// <summary>
        /// Gets a value indicating whether this instance is enabled.
        /// </summary>
        public bool IsEnabled { get { return Tmr != null && Tmr.Enabled; } }
        /// <summary>
        /// Gets or sets a value indicating whether this instance is errored.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance is errored; otherwise, <c>false</c>.
        /// </value>
        public bool IsErrored { get; set; }
        /// <summary>
        /// Gets or sets a value indicating whether this instance is skipped.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance is skipped; otherwise, <c>false</c>.
        /// </value>
        public bool IsSkipped { get; set; }
        /// <summary>
        /// Gets or sets a value indicating whether this instance is stopped.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance is stopped; otherwise, <c>false</c>.
        /// </value>
        public bool IsStopped { get; set; }
        /// <summary>
        /// Gets a value indicating whether this instance is timed out.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance is timed out; otherwise, <c>false</c>.
        /// </value>
        public bool IsTimedOut { get; set; }
        /// <summary>
        /// Gets or sets a value indicating whether this instance is time out enabled.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance is time out enabled; otherwise, <c>false</c>.
        /// </value>
        public bool IsTimeOutEnabled { get; set; }
        /// <summary>
        /// Gets a value indicating whether this instance is timer running.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance is timer running; otherwise, <c>false</c>.
        /// </value>
        public bool IsTimerRunning { get; private set; }
        /// <summary>
        /// Gets or sets the time out minutes.
        /// </summary>
        /// <value>
        /// The time out minutes.
        /// </value>
        public double TimeOutMinutes { get; set; }
        /// <summary>
        /// Gets the timer start time.
        /// </summary>
        /// <value>
        /// The timer start time.
        /// </value>
        public DateTime TimerStartTime { get; private set; }
        private Timer Tmr
        {
            get { return _Tmr; }
            set
            {
                if (_Tmr != null)
                    _Tmr.Elapsed -= Tmr_Elapsed;
                _Tmr = value;
                if (_Tmr != null)
                    _Tmr.Elapsed += Tmr_Elapsed;
            }
        }
        /// <summary>
        /// Resets the timer start time.
        /// </summary>
        public void ResetTimerStartTime()
        {
            TimerStartTime = DateTime.Now;
        }
        /// <summary>
        /// Starts the timer.
        /// </summary>
        protected virtual void StartTimer()
        {
            IsTimerRunning = true;
            TimerStartTime = DateTime.Now;
            Tmr.Start();
        }
        /// <summary>
        /// Stops the timer.
        /// </summary>
        protected void StopTimer()
        {
            this.Tmr.Stop();
        }
        /// <summary>
        /// Initializes this instance.
        /// </summary>
        private void Initialize()
        {
            // Default timeout is 60 minutes, measured from TimerStartTime.
            TimeOutMinutes = 60.0d;
            IsSkipped = false;
            IsErrored = false;
            IsTimeOutEnabled = true;
            IsTimerRunning = false;
            IsTimedOut = false;
            Tmr = new Timer(Interval);
        }

        /// <summary>
        /// Called when [timer tick].
        /// </summary>
        protected abstract void Tick();

        public virtual TimeSpan Elapsed
        {
            // Before the timer first starts, TimerStartTime is DateTime.MinValue, so this returns
            // the whole time since year 1.
            get { return DateTime.Now.Subtract(TimerStartTime); }
            protected set { }
        }
        /// <summary>
        /// Handles the Elapsed event of the Tmr control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="ElapsedEventArgs"/> instance containing the event data.</param>
        private void Tmr_Elapsed(object sender, ElapsedEventArgs e)
        {
            if (_IsTickInProgress)
                return;
            _IsTickInProgress = true;
            IsTimerRunning = true;
            // Skip and stop are checked before Tick, so a flagged step ticks no more.
            if (IsSkipped || IsStopped)
            {
                Tmr.Stop();
                _IsTickInProgress = false;
                IsTimerRunning = false;
                return;
            }
            try
            {
                Tick();
            }
            catch
            {
                _IsTickInProgress = false;
                throw;
            }

            // An errored step never times out, so the waiting loop in DoWork must end through
            // IsErrored instead.
            if(IsTimeOutEnabled && !IsErrored)
            {
                // Tick time is counted toward the timeout. A slow Tick can push the timeout past
                // TimeOutMinutes by up to one interval plus the Tick duration.
                if (DateTime.Now.Subtract(TimerStartTime).TotalMinutes >= TimeOutMinutes)
                {
                    Tmr.Stop();
                    _IsTickInProgress = false;
                    IsTimerRunning = false;
                    IsTimedOut = true;
                    return;
                }
            }
            _IsTickInProgress = false;
        }

        /// <summary>
        /// Performs application-defined tasks associated with freeing, releasing, or resetting unmanaged resources.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        /// <summary>
        /// Finalizes an instance of the <see cref="AbstractTimer"/> class.
        /// </summary>
        ~AbstractTimer()
        {
            Dispose(false);
        }

        private bool _Disposed;

        protected virtual void Dispose(bool disposing)
        {
            if (_Disposed) return;
            // The finalizer path skips the timer, because it may already have been finalized.
            if (disposing)
            {
                if (_Tmr != null)
                {
                    _Tmr.Elapsed -= Tmr_Elapsed;
                    _Tmr.Stop();
                    _Tmr.Dispose();
                }
            }
            _Disposed = true;

        }

    }
}
