/*
 * Instrument base that joins an RX63N communication model and an FPPressure model behind one
 * object. Device details, communication state and motor and valve actions forward to the RX63N
 * model, and gain, zero and pressure data forward to FPPressure. When built from parameters with a
 * non-zero Comport, it subscribes to event-aggregator events. Those events pause or resume
 * communication as its COM port disappears or returns, and they pass processed RX63N data for its
 * DeviceId into FPPressure.
 */
using Belrador.MVVM.Models;
using Belrador.MVVM.Models.Base;
using WelvoVel.Events.Communication;
using WelvoVel.Events.RX63N;
using WelvoVel.Modules.Pressure.Models;
using WelvoVel.Modules.RX63N;
using Prism.Events;
using System;
using WelvoVel.Enums;

namespace WelvoVel.Instrument
{
    /// <summary>
    /// The virtual motor, valve and Refresh methods let subclasses change behaviour while keeping
    /// the shared models.
    /// </summary>
    public abstract class FlowProfessorBase : EventAggregatorBindableBase, IRX63N, IFPPressure, IFlowProfessor, IRefreshable
    {
        /// <summary>
        /// Copied from the parameters; when true, StartCommunication does nothing.
        /// </summary>
        private bool _IsAutoConnectEnabled;
        private RX63NModel _RX63NModel;

        /// <summary>
        /// The base constructor stores the event aggregator first, so Initialize can pass it to
        /// FPPressure and use it for subscriptions.
        /// </summary>
        public FlowProfessorBase(FlowProfessorParameters parameters)
            :base(parameters.EventAggregator)
        {
            Initialize(parameters);
        }

        /// <summary>
        /// Builds default models with no event aggregator and no event subscriptions, so port and
        /// data events never reach this instance.
        /// </summary>
        public FlowProfessorBase()
        {
            _RX63NModel = new RX63NModel();
            FPPressure = new FPPressure();
        }

        public int CommunicationIntervalMS
        {
            get
            {
                return _RX63NModel.CommunicationIntervalMS;
            }
        }

        public byte Comport
        {
            get
            {
                return _RX63NModel.Comport;
            }
        }

        public byte DeviceId
        {
            get
            {
                return _RX63NModel.DeviceId;
            }
        }

        public string DeviceName
        {
            get
            {
                return _RX63NModel.DeviceName;
            }
        }

        public byte FirmwareVersion
        {
            get
            {
                return _RX63NModel.FirmwareVersion;
            }
        }

        /// <summary>
        /// Replaced during Initialize; the private setter keeps outside code from swapping it.
        /// </summary>
        public FPPressure FPPressure { get; private set; }
        public int Gain
        {
            get
            {
                return FPPressure.Gain;
            }
        }

        public bool IsCommunicating
        {
            get
            {
                return _RX63NModel.IsCommunicating;
            }
        }

        public bool IsMotorBusy
        {
            get
            {
                return _RX63NModel.IsMotorBusy;
            }
        }

        public int Zero
        {
            get
            {
                return FPPressure.Zero;
            }
        }

        /// <summary>
        /// Gain and zero are stored only in FPPressure, which the Gain and Zero properties then
        /// read.
        /// </summary>
        public void ApplyCalibrationSettings(int gain, int zero)
        {
            FPPressure.ApplyCalibrationSettings(gain, zero);
        }

        public virtual void CloseValve()
        {
            _RX63NModel.CloseValve();
        }

        public virtual void KillMotor()
        {
            _RX63NModel.KillMotor();
        }

        /// <summary>
        /// Open turns the motor counter-clockwise and Close turns it clockwise; any other direction
        /// value does nothing.
        /// </summary>
        public void MoveMotor(CS1200SpinDirections direction, int stepsToMove)
        {
            switch (direction)
            {
                case CS1200SpinDirections.Open:
                    MoveMotorCounterClockwise(stepsToMove);
                    break;
                case CS1200SpinDirections.Close:
                    MoveMotorClockwise(stepsToMove);
                    break;
            }
        }

        public virtual void MoveMotorClockwise(int steps)
        {
            _RX63NModel.MoveMotorClockwise(steps);
        }

        public virtual void MoveMotorCounterClockwise(int steps)
        {
            _RX63NModel.MoveMotorCounterClockwise(steps);
        }

        public virtual void OpenValve()
        {
            _RX63NModel.OpenValve();
        }

        /// <summary>
        /// Refreshes the communication model before the pressure model.
        /// </summary>
        public virtual void Refresh()
        {
            _RX63NModel.Refresh();
            FPPressure.Refresh();
        }

        /// <summary>
        /// With auto-connect enabled, this call does nothing.
        /// </summary>
        public void StartCommunication()
        {
            if (!_IsAutoConnectEnabled)
            {
                _RX63NModel.StartCommunication();
            }
        }

        /// <summary>
        /// The RX63N model must be created first, because the DeviceId property that FPPressure
        /// receives reads from it. A Comport of 0 returns early, before any event subscriptions are
        /// made.
        /// </summary>
        private void Initialize(FlowProfessorParameters parameters)
        {
            _RX63NModel = new RX63NModel(parameters);
            FPPressure = new FPPressure(EventAggregator, DeviceId, parameters.CommunicationIntervalMS);
            _IsAutoConnectEnabled = parameters.IsAutoConnectEnabled;

            if (parameters.Comport == 0)
            {
                return;
            }

            SubscribeToEvents();
        }

        /// <summary>
        /// Resumes communication only when the link is not communicating and has been stopped. Port
        /// names have every "COM" removed and are parsed as a byte; for example, "COM5" matches
        /// Comport 5, while "COM300" or "USB1" fail to parse and are skipped. The loop stops at the
        /// first match.
        /// </summary>
        private void OnComportsAdded(ComportsAddedEventArgs e)
        {
            if (IsCommunicating)
            {
                return;
            }

            if (!_RX63NModel.IsCommunicationStopped)
            {
                return;
            }

            foreach (string comport in e.Value)
            {
                var nPort = comport.Replace("COM", "");
                byte results = 0;
                if (byte.TryParse(nPort, out results))
                {
                    if (results == Comport)
                    {
                        _RX63NModel.RestartCommunication();
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// The mirror of OnComportsAdded: it stops communication only when the link is not
        /// communicating and has not already been stopped, and the removed port name parses to this
        /// Comport.
        /// </summary>
        private void OnComportsRemoved(ComportsRemovedEventArgs e)
        {
            if (IsCommunicating)
            {
                return;
            }

            if (_RX63NModel.IsCommunicationStopped)
            {
                return;
            }

            foreach (string comport in e.Value)
            {
                var nPort = comport.Replace("COM", "");
                byte results = 0;
                if(byte.TryParse(nPort, out results))
                {
                    if(results == Comport)
                    {
                        _RX63NModel.StopCommunication();
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Every instance receives this event, so the Filter check keeps only data meant for this
        /// DeviceId.
        /// </summary>
        private void OnRX63NDataProcessedCallBack(RX63NDataProcessedEventArgs e)
        {
            if (e.Filter != DeviceId)
            {
                return;
            }

            UpdatePressureDAC(e.Value);
        }

        /// <summary>
        /// Each subscription is skipped when no event aggregator is present.
        /// </summary>
        private void SubscribeToComportsAdded()
        {
            if (EventAggregator != null)
            {
                EventAggregator.GetEvent<ComportsAddedEvent>().Subscribe(OnComportsAdded);
            }
        }

        private void SubscribeToComportsRemoved()
        {
            if (EventAggregator != null)
            {
                EventAggregator.GetEvent<ComportsRemovedEvent>().Subscribe(OnComportsRemoved);
            }
        }

        private void SubscribeToEvents()
        {
            SubscribeToRX63NDataProcessed();
            SubscribeToComportsAdded();
            SubscribeToComportsRemoved();
        }

        private void SubscribeToRX63NDataProcessed()
        {
            if (EventAggregator != null)
            {
                EventAggregator.GetEvent<RX63NDataProcessedEvent>().Subscribe(OnRX63NDataProcessedCallBack);
            }
        }

        /// <summary>
        /// The null check covers the case where FPPressure has not been set.
        /// </summary>
        private void UpdatePressureDAC(int value)
        {
            if (FPPressure != null)
            {
                FPPressure.UpdatePressureDAC(value);
            }
        }
    }
}
