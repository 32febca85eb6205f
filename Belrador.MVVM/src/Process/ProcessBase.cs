using Belrador.MVVM.Models.Base;
using Belrador.MVVM.Commands;
using Belrador.MVVM.Process.Commands;
using Belrador.MVVM.Timers;
using Belrador.MVVM.Modules.ApplicationStatus.Events;
using Prism.Events;
using System;

namespace Belrador.MVVM.Process
{
    /// <summary>
    /// Base for a named job that runs its work as a chain of timed steps and relays each step's
    /// status, error and elapsed time through the event aggregator, tagged with Name.
    /// </summary>
    public abstract class ProcessBase : EventAggregatorBindableBase, IProcessStatus, IProcessCommands
    {
        public ProcessBase(EventAggregator eventAggregator, string name, string processGroup) : base(eventAggregator)
        {
            Name = name;
            ProcessGroup = processGroup;

            // Broadcast is switched on before any step is assigned, so the first step set through
            // Step is already hooked to Step_PropertyChanged.
            EnableStepPropertyChangedBroadcast();
            InitializeProcessCommands();
            // Subscribes to IsBusyChangedEvent, so every process sharing the same ProcessGroup
            // disables its start command while another one in the group is busy.
            InitializeProcessGroup();
        }
        private bool _IsStepPropertyChangedBroadcastEnabled;
        private ProcessCommands _ProcessCommands;
        private TimerBase _Step;
        private ProcessBase _SubProcess;

        /// <summary>
        /// Occurs when the process has completed.
        /// </summary>
        public event EventHandler Completed;
        /// <summary>
        /// With no current step, the status properties report neutral values (zero, empty string,
        /// false) instead of throwing.
        /// </summary>
        public TimeSpan Elapsed { get { if (Step == null) return default(TimeSpan); return Step.Elapsed; } }
        public string Error { get { if (Step == null) return string.Empty; return Step.Error; } }
        /// <summary>
        /// Gets a value indicating whether this instance is busy.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance is busy; otherwise, <c>false</c>.
        /// </value>
        public bool IsBusy { get { return _ProcessCommands.StartCommand.IsBusy; } }
        public bool IsStopped { get { if (Step == null) return false; return Step.IsStopped; } }
        public string Name { get; private set; }
        public string ProcessGroup { get; private set; }
        public BelradorCommand SkipCommand { get { return _ProcessCommands.SkipCommand; } }
        public BelradorCommand StartCommand { get { return _ProcessCommands.StartCommand; } }
        public string Status { get { if (Step == null) return string.Empty; return Step.Status; } }
        public BelradorCommand StopCommand { get { return _ProcessCommands.StopCommand; } }
        private TimerBase Step
        {
            get { return _Step; }
            // Unhooks the old step before replacing it, so a finished step can no longer push
            // status into this process. The flag is read only here, so toggling it affects the
            // next assigned step, not the current one.
            set
            {
                if (_Step != null)
                    _Step.PropertyChanged -= Step_PropertyChanged;
                _Step = value;
                if (_Step != null)
                    if (_IsStepPropertyChangedBroadcastEnabled)
                        _Step.PropertyChanged += Step_PropertyChanged;
            }
        }
        public void Disable()
        {
            _ProcessCommands.StartCommand.Disable();
        }
        public virtual void DisableAllCommands()
        {
            _ProcessCommands.DisableAllCommands();
        }
        public void DisableStepPropertyChangedBroadcast()
        {
            _IsStepPropertyChangedBroadcastEnabled = false;
        }
        public void Enable()
        {
            _ProcessCommands.StartCommand.Enable();
        }
        public virtual void EnableAllCommands()
        {
            _ProcessCommands.EnableAllCommands();
        }
        public void EnableStepPropertyChangedBroadcast()
        {
            _IsStepPropertyChangedBroadcastEnabled = true;
        }
        public override string ToString()
        {
            if (!string.IsNullOrEmpty(Name))
                return Name;
            return base.ToString();
        }
        /// <summary>
        /// Cleans up.
        /// </summary>
        protected virtual void CleanUp()
        {
            // Dropping the step also unhooks its PropertyChanged handler through the Step setter.
            Step = null;
        }
        /// <summary>
        /// Called when [is busy changed call back].
        /// </summary>
        /// <param name="e">The <see cref="IsBusyChangedEventArgs"/> instance containing the event data.</param>
        protected virtual void OnIsBusyChangedCallBack(IsBusyChangedEventArgs e)
        {
            // Only events from the same group count; an event from this process's own group,
            // including its own busy event, also toggles its start command.
            if (e.Value == true && ProcessGroup == e.ProcessGroup)
                Disable();
            if (e.Value == false && ProcessGroup == e.ProcessGroup)
                Enable();
        }
        protected abstract bool PerformProcess(object arg);
        /// <summary>
        /// Performs the work.
        /// </summary>
        /// <param name="step">The step.</param>
        /// <returns></returns>
        protected virtual bool PerformWork(TimerBase step)
        {
            // Once the current step has been stopped, every later PerformWork call returns false
            // without running, so a stop ends the remaining chain. The stopped step stays as Step
            // until another step replaces it.
            if (Step != null && Step.IsStopped)
                return false;
            Step = step;
            return Step.DoWork();
        }
        /// <summary>
        /// Performs the work.
        /// </summary>
        /// <param name="step">The step.</param>
        /// <param name="onCallBack">The on call back.</param>
        /// <returns></returns>
        protected bool PerformWork(TimerBase step, Action onCallBack)
        {
            if (Step != null && Step.IsStopped)
                return false;
            Step = step;
            var result = Step.DoWork();
            // The callback runs after DoWork returns, whatever the result, and before the result
            // is handed back.
            onCallBack();
            return result;
        }
        /// <summary>
        /// Performs the work.
        /// </summary>
        /// <param name="step">The step.</param>
        /// <param name="onCallBack">The on call back.</param>
        /// <returns></returns>
        protected bool PerformWork(TimerBase step, Action<dynamic> onCallBack)
        {
            if (Step != null && Step.IsStopped)
                return false;
            Step = step;
            var result = Step.DoWork();
            // The step itself is passed to the callback as dynamic, so members of the concrete
            // step type can be read without a cast.
            onCallBack(step);
            return result;
        }
        /// <summary>
        /// Performs the work.
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="step">The step.</param>
        /// <param name="obj">The object.</param>
        /// <param name="onCallBack">The on call back.</param>
        /// <returns></returns>
        protected bool PerformWork<T>(TimerBase step, T obj, Action<T> onCallBack)
        {
            if (Step != null && Step.IsStopped)
                return false;
            Step = step;
            var result = Step.DoWork();
            onCallBack(obj);
            return result;
        }
        protected void SetElapsed(TimeSpan ts)
        {
            if (EventAggregator != null)
                EventAggregator.GetEvent<ElapsedChangedEvent>().Publish(new ElapsedChangedEventArgs(ts, Name, null));
        }
        protected void SetError(string error)
        {
            if (EventAggregator != null)
                EventAggregator.GetEvent<ErrorChangedEvent>().Publish(new ErrorChangedEventArgs(error, Name, null));
        }

        /// <summary>
        /// Sets the start can execute function.
        /// </summary>
        /// <param name="startCanExecuteFunction">The start can execute function.</param>
        protected void SetStartCanExecuteFunction(Func<bool> startCanExecuteFunction)
        {
            if (_ProcessCommands != null)
                _ProcessCommands.SetStartCanExecuteFunction(startCanExecuteFunction);
        }
        protected void SetStatus(string status)
        {
            if (EventAggregator != null)
                EventAggregator.GetEvent<StatusChangedEvent>().Publish(new StatusChangedEventArgs(status, Name, null));
        }
        /// <summary>
        /// Runs another process's work inline on this thread. While it runs, Stop and Skip on this
        /// process are forwarded to it through _SubProcess.
        /// </summary>
        protected bool StartSubProcess(ProcessBase process, object args)
        {
            var toReturn = false;
            // Set Sub Process
            _SubProcess = process;
            // The sub-process gets its own start-time event with its own group and name, and a
            // null time afterwards clears it.
            RaiseProcessStartTime(DateTime.Now, process.ProcessGroup, process.Name);
            // Perform Sub Process
            toReturn = _SubProcess.PerformProcess(args);
            // End Set Sub Process
            RaiseProcessStartTime(null, process.ProcessGroup, process.Name);
            _SubProcess = null;
            return toReturn;
        }
        /// <summary>
        /// Initializes the process commands.
        /// </summary>
        private void InitializeProcessCommands()
        {
            // PerformProcess becomes the body of the start command; the handlers below bracket it
            // with the busy and start-time events.
            _ProcessCommands = new ProcessCommands(PerformProcess);
            _ProcessCommands.StopCommandExecuting += ProcessCommand_StopCommandExecuting;
            _ProcessCommands.SkipCommandExecuting += ProcessCommand_SkipCommandExecuting;
            _ProcessCommands.StartCommandExecuting += ProcessCommand_StartCommandExecuting;
            _ProcessCommands.Completed += ProcessCommand_Completed;
        }
        private void InitializeProcessGroup()
        {
            if (EventAggregator != null)
                EventAggregator.GetEvent<IsBusyChangedEvent>().Subscribe(OnIsBusyChangedCallBack);
        }
        /// <summary>
        /// Handles the Completed event of the ProcessCommand control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void ProcessCommand_Completed(object sender, EventArgs e)
        {
            if (Completed != null)
                Completed(this, e);
            // Completed fires first, then IsBusy is published. Subscribers to Completed may
            // therefore still see the group reported as busy.
            RaiseIsBusyEvent();
            // A null start time tells listeners that this process is no longer running.
            RaiseProcessStartTime(null, ProcessGroup, Name);
        }
        /// <summary>
        /// Handles the SkipCommandExecuting event of the ProcessCommand control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The event data.</param>
        private void ProcessCommand_SkipCommandExecuting(object sender, object e)
        {
            SkipStep();

        }
        /// <summary>
        /// Handles the StartCommandExecuting event of the ProcessCommand control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void ProcessCommand_StartCommandExecuting(object sender, EventArgs e)
        {
            RaiseProcessStartTime(DateTime.Now, ProcessGroup, Name);
            // IsBusy is read from the start command at this point, so the published value depends
            // on the command already being marked busy when this event fires.
            RaiseIsBusyEvent();
        }

        /// <summary>
        /// Handles the StopCommandExecuting event of the ProcessCommand control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The event data.</param>
        private void ProcessCommand_StopCommandExecuting(object sender, object e)
        {
            StopStep();

        }
        /// <summary>
        /// Raises the is busy event.
        /// </summary>
        private void RaiseIsBusyEvent()
        {
            if (EventAggregator != null)
                EventAggregator.GetEvent<IsBusyChangedEvent>().Publish(new IsBusyChangedEventArgs(IsBusy, ProcessGroup, Name, null));
            // Also raised locally, because IsBusy is a computed property with no setter that could
            // notify.
            OnPropertyChanged("IsBusy");
        }
        private void RaiseProcessStartTime(DateTime? dateTime, string processGroup, string processName)
        {
            if (EventAggregator != null)
                EventAggregator.GetEvent<ProcessStartTimeChangedEvent>().Publish(new ProcessStartTimeChangedEventArgs(dateTime, processGroup, processName, null));
        }
        /// <summary>
        /// Skips the step.
        /// </summary>
        private void SkipStep()
        {
            // Only flags are set here; the step's own loop polls them at its interval, so the skip
            // takes effect up to one interval later.
            if (Step != null)
                Step.IsSkipped = true;
            if (_SubProcess != null)
                _SubProcess.SkipStep();
        }
        /// <summary>
        /// Handles the PropertyChanged event of the Step control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="PropertyChangedEventArgs"/> instance containing the event data.</param>
        private void Step_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // Every step property is re-raised under the same name on this process, so bindings to
            // Status, Error, Elapsed and IsStopped follow the current step.
            OnPropertyChanged(e.PropertyName);
            switch (e.PropertyName)
            {
                case "Status":
                    // Reads the process-level getter, which forwards the current step's value,
                    // then publishes it app-wide under this process's Name.
                    SetStatus(Status);
                    break;
                case "Error":
                    SetError(Error);
                    break;
                case "Elapsed":
                    SetElapsed(Elapsed);
                    break;
            }
        }
        /// <summary>
        /// Stops the step.
        /// </summary>
        private void StopStep()
        {
            if (Step != null)
                Step.IsStopped = true;
            if (_SubProcess != null)
                _SubProcess.StopStep();
        }
    }
}
