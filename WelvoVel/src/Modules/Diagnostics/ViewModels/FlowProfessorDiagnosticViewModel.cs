/*
 * Diagnostic view model for one FlowProfessor instrument. It exposes motor step entry,
 * open/close/kill/valve commands, gain and zero, and pressure and RX63N sub-view-models. Command
 * availability is re-checked in two cases: when the communication event for this device fires on a
 * background thread, and when the RX63N view model reports a change in IsMotorBusy. Gain and Zero
 * change notifications are relayed from the instrument's FPPressure.
 */
using System;
using System.ComponentModel;
using Belrador.MVVM.Commands;
using Belrador.MVVM.ViewModels.Base;
using WelvoVel.Events.Communication;
using WelvoVel.Instrument;
using WelvoVel.Modules.Pressure.ViewModels;
using Prism.Events;

namespace WelvoVel.Modules.Diagnostics.ViewModels
{
    /// <summary>
    /// The base class is typed to the RX63N communication event, whose handler is OnChangeCallBack.
    /// </summary>
    public class FlowProfessorDiagnosticViewModel : SubViewModelBase<RX63NCommunicationEvent, RX63NCommunicationEventArgs>
    {
        private int _MotorSteps;

        /// <summary>
        /// Parameterless path with a null aggregator: it creates only a default pressure view model
        /// and leaves FlowProfessor and every command unset.
        /// </summary>
        public FlowProfessorDiagnosticViewModel()
            : base(null, true)
        {
            this.FPPressure = new FPPressureViewModel();
        }

        /// <summary>
        /// FlowProfessor must be set before Initialize, which reads its DeviceId and FPPressure.
        /// The subscription uses a background thread, so OnChangeCallBack runs off the UI thread.
        /// </summary>
        public FlowProfessorDiagnosticViewModel(EventAggregator eventAggregator,
                                                FlowProfessorBase flowProfessor)
            : base(eventAggregator, false)
        {
            this.FlowProfessor = flowProfessor;
            this.Initialize();
            this.SubscribeToEventAggregator(Prism.Events.ThreadOption.BackgroundThread);
        }

        public BelradorCommand CloseCS1200Command { get; private set; }
        public FPPressureViewModel FPPressure { get; private set; }
        public int Gain
        {
            get
            {
                return FlowProfessor.Gain;
            }
        }

        public bool IsCommunicating
        {
            get
            {
                return FlowProfessor.IsCommunicating;
            }
        }

        public BelradorCommand KillMotorCommand { get; private set; }
        /// <summary>
        /// Clamped to the range 0 to 12000 before it is stored; for example, -5 is stored as 0 and
        /// 15000 as 12000.
        /// </summary>
        public int MotorSteps
        {
            get { return _MotorSteps; }
            set
            {
                if (value < 0)
                {
                    value = 0;
                }
                else if(value > 12000)
                {
                    value = 12000;
                }
                SetProperty(ref _MotorSteps, value);
            }
        }
        public BelradorCommand OpenCS1200Command { get; private set; }
        public RX63NDiagnosticViewModel RX63NDiagnosticViewModel { get; private set; }

        public BelradorCommand ValveToggleCommand { get; private set; }
        public int Zero
        {
            get
            {
                return FlowProfessor.Zero;
            }
        }
        protected FlowProfessorBase FlowProfessor { get; private set; }

        /// <summary>
        /// Ignores events for other devices, then reports IsCommunicating and asks each command to
        /// re-check whether it can run. The null checks cover events that arrive before the
        /// commands exist.
        /// </summary>
        protected override void OnChangeCallBack(RX63NCommunicationEventArgs e)
        {
            if(e.Filter != FlowProfessor.DeviceId)
            {
                return;
            }
            OnPropertyChanged("IsCommunicating");

            if (OpenCS1200Command != null)
            {
                OpenCS1200Command.RaiseCanExecuteChanged();
            }

            if (CloseCS1200Command != null)
            {
                CloseCS1200Command.RaiseCanExecuteChanged();
            }

            if (ValveToggleCommand != null)
            {
                ValveToggleCommand.RaiseCanExecuteChanged();
            }

            if(KillMotorCommand != null)
            {
                KillMotorCommand.RaiseCanExecuteChanged();
            }
        }
        /// <summary>
        /// Shared by the open, close and valve commands: each can run only while the instrument is
        /// communicating and the motor is idle.
        /// </summary>
        private bool CanExecute(object arg)
        {
            if (IsCommunicating
                && RX63NDiagnosticViewModel.IsMotorBusy == false)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Unlike the other commands, kill is allowed while the motor is busy; it needs only
        /// communication.
        /// </summary>
        private bool CanKillMotorExecute(object arg)
        {
            if (!IsCommunicating)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Close turns the motor clockwise by the current MotorSteps, which is always within 0 to
        /// 12000.
        /// </summary>
        private void CloseCS1200Execute(object arg)
        {
            FlowProfessor.MoveMotorClockwise(MotorSteps);
        }

        /// <summary>
        /// The commands are created before the handlers are attached, so a busy-change notification
        /// finds them non-null.
        /// </summary>
        private void Initialize()
        {
            OpenCS1200Command = new BelradorCommand(OpenCS1200Execute, CanExecute);
            CloseCS1200Command = new BelradorCommand(CloseCS1200Execute, CanExecute);
            KillMotorCommand = new BelradorCommand(KillMotorExecute, CanKillMotorExecute);
            ValveToggleCommand = new BelradorCommand(ValveToggleExecute, CanExecute);
            RX63NDiagnosticViewModel = new RX63NDiagnosticViewModel(EventAggregator, FlowProfessor.DeviceId);
            RX63NDiagnosticViewModel.PropertyChanged += RX63NDiagnosticViewModel_PropertyChanged;
            FlowProfessor.FPPressure.PropertyChanged += FlowProfessorPressure_PropertyChanged;
            FPPressure = new FPPressureViewModel(EventAggregator, FlowProfessor.DeviceId);
        }

        private void FlowProfessorPressure_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Gain and Zero are read from the device's FPPressure.
            if (e.PropertyName == "Gain" || e.PropertyName == "Zero")
            {
                // Raising the same name on this view model refreshes bindings to its Gain and Zero
                // pass-through properties.
                OnPropertyChanged(e.PropertyName);
            }
        }

        private void KillMotorExecute(object arg)
        {
            FlowProfessor.KillMotor();
        }

        /// <summary>
        /// Open turns the motor counter-clockwise by MotorSteps, the reverse of close.
        /// </summary>
        private void OpenCS1200Execute(object arg)
        {
            FlowProfessor.MoveMotorCounterClockwise(MotorSteps);
        }

        /// <summary>
        /// Only IsMotorBusy affects command availability, so all other property names are ignored.
        /// </summary>
        private void RX63NDiagnosticViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "IsMotorBusy")
            {
                if (OpenCS1200Command != null)
                {
                    OpenCS1200Command.RaiseCanExecuteChanged();
                }

                if (CloseCS1200Command != null)
                {
                    CloseCS1200Command.RaiseCanExecuteChanged();
                }

                if (ValveToggleCommand != null)
                {
                    ValveToggleCommand.RaiseCanExecuteChanged();
                }

                if (KillMotorCommand != null)
                {
                    KillMotorCommand.RaiseCanExecuteChanged();
                }
            }
        }

        /// <summary>
        /// A null argument does nothing. Otherwise the argument goes through Convert.ToBoolean, so
        /// true or "True" opens the valve and false closes it. Any exception from the conversion
        /// (for example, from "yes") or from the valve call is caught and dropped.
        /// </summary>
        private void ValveToggleExecute(object arg)
        {
            if (arg == null)
            {
                return;
            }

            try
            {
                bool isOpen = Convert.ToBoolean(arg);
                if (isOpen)
                {
                    FlowProfessor.OpenValve();
                }
                else
                {
                    FlowProfessor.CloseValve();
                }
            }
            catch
            {

            }
        }
    }
}
