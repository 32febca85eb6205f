/*
 * Keeps a 20-byte outgoing frame for one device and parses the 20-byte frames it receives, talking
 * to the rest of the program only through a Prism event aggregator. Command methods write a
 * command code, a step count or valve bits into the frame, and Output hands out that same array.
 * When a SerialWriteSuccessEvent names this device, CleanUp resets the command and steps, so the
 * next frame carries no action. Incoming frames are filtered by device ID and then checked for
 * length, terminator byte and board number. A frame that passes updates the response text, the
 * motor-busy state and the firmware version, and then publishes the pressure value; a frame that
 * fails marks the device as not communicating.
 */
using WelvoVel.Enums;
using WelvoVel.Events;
using WelvoVel.Events.Communication;
using WelvoVel.Events.RX63N;
using WelvoVel.Extensions;
using Prism.Events;
using System;
using System.Collections;
using System.ComponentModel.DataAnnotations;

namespace WelvoVel.Modules.RX63N
{
    public class RX63NData : Belrador.MVVM.Models.Base.GenericPubBindableBase<RX63NDiagnosticChangedEvent, RX63NDiagnosticChangedEventArgs, object, byte>, IRX63NData
    {
        /// <summary>
        /// Outgoing frame, which also stores identity: index 0 holds the device ID and index 1 the
        /// board number, index 2 the command, 4 the valve bits, 6 to 8 the steps, and 19 is fixed
        /// at 13.
        /// </summary>
        private byte[] _Array;
        private string _DeviceName;
        private string _DiagnosticMessage;
        private byte _FirmwareVersion;
        private bool _IsCommunicating;
        private bool _IsMotorBusy;
        /// <summary>
        /// Stays null until the first accepted frame, and UpdateDiagnosticMessage shows "Never"
        /// while it is null.
        /// </summary>
        private DateTime? _LastDeviceCommunication = null;
        /// <summary>
        /// Reentrancy guard: while it is set, ProcessData ignores any further frame instead of
        /// queuing it.
        /// </summary>
        private bool _ProcessDataWorking;
        private string _ResponseMessage;
        /// <summary>
        /// Eight valve flags, so BitArray packs them into exactly one byte; only index 0 is
        /// written, through _Valve1.
        /// </summary>
        private bool[] _ValvesField;

        /// <summary>
        /// With no aggregator, Initialize uses device ID 1 and board 0, and the subscribe helpers
        /// do nothing if EventAggregator is null.
        /// </summary>
        public RX63NData()
        {
            this.Initialize();
        }

        public RX63NData(EventAggregator eventAggregator, byte deviceID)
            : base(eventAggregator, deviceID)
        {
            this.Initialize(deviceID);
        }

        /// <summary>
        /// Only this constructor sets a board number other than 0, and incoming frames must match
        /// it at index 1.
        /// </summary>
        public RX63NData(EventAggregator eventAggregator, byte deviceID, byte boardNumber)
            : base(eventAggregator, deviceID)
        {
            this.Initialize(deviceID, boardNumber);
        }

        /// <summary>
        /// Read from frame byte 1 rather than a field, so only Initialize can set it.
        /// </summary>
        public byte BoardNumber
        {
            get
            {
                return this._Array[1];
            }
        }

        public byte DeviceID
        {
            get
            {
                return this._Array[0];
            }
        }

        public string DiagnosticMessage
        {
            get
            {
                return this._DiagnosticMessage;
            }
            set
            {
                // RaiseOnPropertyChanged is called only when SetProperty returns true, so
                // assigning the same text twice publishes once.
                if (this.SetProperty(ref this._DiagnosticMessage, value))
                {
                    this.RaiseOnPropertyChanged(value, "DiagnosticMessage");
                }
            }
        }

        public byte FirmwareVersion
        {
            get
            {
                return this._FirmwareVersion;
            }
            private set
            {
                if (this.SetProperty(ref this._FirmwareVersion, value))
                {
                    this.RaiseOnPropertyChanged(value, "FirmwareVersion");
                }
            }
        }

        public bool IsCommunicating
        {
            get
            {
                return this._IsCommunicating;
            }
            private set
            {
                // Runs only on a transition: a run of ten bad frames publishes one communication
                // event and writes one diagnostic message.
                if (this.SetProperty(ref this._IsCommunicating, value))
                {
                    this.RaiseRX63NCommunicationEvent(value);
                    this.UpdateDiagnosticMessage(value);
                }
            }
        }

        public bool IsMotorBusy
        {
            get
            {
                return this._IsMotorBusy;
            }
            private set
            {
                if (this.SetProperty(ref this._IsMotorBusy, value))
                {
                    RaiseStepperMotorIsBusyChanged(value);
                }
            }
        }

        private void RaiseStepperMotorIsBusyChanged(bool value)
        {
            if (EventAggregator != null)
            {
                EventAggregator.GetEvent<StepperMotorIsBusyChangedEvent>().Publish(new StepperMotorIsBusyChangedEventArgs(value, DeviceID));
            }
        }

        /// <summary>
        /// Returns the live frame rather than a copy, so callers see later command changes and can
        /// alter the bytes.
        /// </summary>
        public byte[] Output
        {
            get
            {
                return this._Array;
            }
        }

        public string ResponseMessage
        {
            get
            {
                return this._ResponseMessage;
            }
            private set
            {
                if (this.SetProperty(ref this._ResponseMessage, value))
                {
                    this.RaiseOnPropertyChanged(value, "ResponseMessage");
                }
            }
        }

        private bool _Valve1
        {
            get
            {
                return this._Valves[0];
            }
            // Repacks frame byte 4 only when the flag actually changes, so repeated OpenValve
            // calls leave the frame as it is.
            set
            {
                if (this.SetProperty(ref this._ValvesField[0], value))
                {
                    ConvertValvesToByte();
                }
            }
        }

        private bool[] _Valves
        {
            get
            {
                return this._ValvesField;
            }
            // Replacing the array here does not repack byte 4; only the _Valve1 setter does that.
            set
            {
                this.SetProperty(ref this._ValvesField, value);
            }
        }

        /// <summary>
        /// Clearing valve 0 clears bit 0 of frame byte 4 and leaves the other seven bits unchanged.
        /// </summary>
        public void CloseValve()
        {
            this._Valve1 = false;
            this.DiagnosticMessage = String.Format("{0} - Close Valve command sent to device", DateTime.Now.ToLongTimeString());
        }

        public void KillMotor()
        {
            this.SetCommand(RX63NCommand.KillMotor);
            this.DiagnosticMessage = String.Format("{0} - Kill command sent to device", DateTime.Now.ToLongTimeString());
        }

        /// <summary>
        /// The command and steps stay in the frame until a write success for this device triggers
        /// CleanUp.
        /// </summary>
        public void MoveMotorClockwise(Int32 steps)
        {
            this.SetCommand(RX63NCommand.MoveClockwise);
            this.SetSteps(steps);
            this.DiagnosticMessage = String.Format("{0} - Close command sent to device", DateTime.Now.ToLongTimeString());
        }

        public void MoveMotorCounterClockwise(Int32 steps)
        {
            this.SetCommand(RX63NCommand.MoveCounterClockwise);
            this.SetSteps(steps);
            this.DiagnosticMessage = String.Format("{0} - Open command sent to device", DateTime.Now.ToLongTimeString());
        }

        public void OpenValve()
        {
            this._Valve1 = true;
            this.DiagnosticMessage = String.Format("{0} - Open Valve command sent to device", DateTime.Now.ToLongTimeString());
        }

        /// <summary>
        /// Re-raises four properties without changing them; IsCommunicating is not included.
        /// </summary>
        public void Refresh()
        {
            this.RaiseOnPropertyChanged(this.IsMotorBusy, "IsMotorBusy");
            this.RaiseOnPropertyChanged(this.ResponseMessage, "ResponseMessage");
            this.RaiseOnPropertyChanged(this.DiagnosticMessage, "DiagnosticMessage");
            this.RaiseOnPropertyChanged(this.FirmwareVersion, "FirmwareVersion");
        }

        public override String ToString()
        {
            return String.Format("RX63N Device ID: {0}, Board No: {1}", this.DeviceID.ToString(), this.BoardNumber.ToString());
        }

        public string ToString(string message)
        {
            return String.Format("{0} - RX63N Device ID: {1}, Board No: {2}, Message: {3}", DateTime.Now.ToLongTimeString(), DeviceID.ToString(), BoardNumber.ToString(), message);
        }

        /// <summary>
        /// Leaves valve byte 4 alone, so the valve state carries over into every later frame while
        /// the command and steps return to NoAction and 0.
        /// </summary>
        internal void CleanUp()
        {
            this.SetCommand(RX63NCommand.NoAction);
            this.SetSteps(0);
        }

        /// <summary>
        /// Ignores filter and sender; every diagnostic event carries this instance's DeviceID.
        /// </summary>
        protected override RX63NDiagnosticChangedEventArgs CreateEventArgs(object value, byte filter, string propertyName = null, object sender = null)
        {
            return new RX63NDiagnosticChangedEventArgs(value, this.DeviceID, propertyName);
        }

        /// <summary>
        /// BitArray.CopyTo puts element 0 in the least significant bit, so with only valve 0 open
        /// byte 4 becomes 0x01.
        /// </summary>
        private void ConvertValvesToByte()
        {
            BitArray array = new BitArray(this._Valves);
            byte[] bytes = new byte[1];
            try
            {
                array.CopyTo(bytes, 0);
            }
            catch (Exception)
            {
                throw;
            }
            this._Array[4] = bytes[0];
        }

        /// <summary>
        /// BitConverter follows machine byte order; on a little-endian machine the first element is
        /// the low byte, so low 0x2C and high 0x01 give 0x012C = 300, within 0 to 65535.
        /// </summary>
        private Int32 GetPressureDAC(byte pressureLow, byte presureHigh)
        {
            byte[] bytes = new byte[] { pressureLow, presureHigh };
            return Convert.ToInt32(BitConverter.ToUInt16(bytes, 0));
        }

        /// <summary>
        /// Any response value not listed here maps to "Error".
        /// </summary>
        private String GetResponseMessage(RX63NResponse response)
        {
            switch (response)
            {
                case RX63NResponse.KillCommandRcvd:
                    {
                        return "Kill command received";
                    }
                case RX63NResponse.MotorBusyCmdIgnored:
                    {
                        return "Motor is busy";
                    }
                case RX63NResponse.MoveClockwiseRcvd:
                    {
                        return "Move motor clockwise received";
                    }
                case RX63NResponse.MoveCounterClockwiseRcvd:
                    {
                        return "Move motor counter clockwise received";
                    }
                case RX63NResponse.Idle:
                    {
                        return "Idle";
                    }
                case RX63NResponse.UnrecognizedCmd:
                    {
                        return "Unrecognized command";
                    }
                default:
                    {
                        return "Error";
                    }
            }
        }

        /// <summary>
        /// Byte 19 is set to 13, the same value ProcessData requires at index 19 of incoming
        /// frames; subscriptions come last, after the frame exists.
        /// </summary>
        private void Initialize(byte deviceID = (byte)1, byte boardNumber = (byte)0)
        {
            this._Array = new byte[20];
            this._Array[0] = deviceID;
            this._DeviceName = deviceID.ToString();
            this._Array[1] = boardNumber;
            this._Array[19] = 13;
            this._ValvesField = new bool[8];
            this.SubscribeToDataReceived();
            this.SubscribeToSerialWriteSuccess();
        }

        private void OnRX63NDataReceivedCallBack(RX63NDataReceivedEventArgs e)
        {
            // Drops frames for other devices before any checks, so they never change
            // IsCommunicating.
            if (e.Filter != this.DeviceID)
            {
                return;
            }
            ProcessData(e.Value);
        }

        private void OnSerialWriteSuccessCallBack(SerialWriteSuccessEventArgs e)
        {
            // Here the event's Value is compared with DeviceID, unlike Filter in the data
            // callback.
            if (e.Value != DeviceID)
            {
                return;
            }
            CleanUp();
        }

        private void ProcessData(byte[] dataReceived)
        {
            if (this._ProcessDataWorking)
            {
                return;
            }
            this._ProcessDataWorking = true;
            // Each rejection clears the guard before returning; otherwise every later frame would
            // be ignored.
            if (dataReceived.Length != 20)
            {
                this.IsCommunicating = false;
                this._ProcessDataWorking = false;
                return;
            }

            if (dataReceived[19] != 13)
            {
                this.IsCommunicating = false;
                this._ProcessDataWorking = false;
                return;
            }

            // A frame addressed to this device ID but to another board counts as a communication
            // failure.
            if (this.BoardNumber != dataReceived[1])
            {
                this.IsCommunicating = false;
                this._ProcessDataWorking = false;
                return;
            }

            // Set before the timestamp; the true branch of UpdateDiagnosticMessage does not read
            // _LastDeviceCommunication.
            this.IsCommunicating = true;
            this._LastDeviceCommunication = DateTime.Now;

            // Byte 10 is passed as the low byte and byte 9 as the high byte, so bytes 9 and 10 of
            // 0x01 and 0x2C give 300.
            Int32 PressureDAC = this.GetPressureDAC(dataReceived[10], dataReceived[9]);
            RX63NResponse Response = dataReceived[3].ConvertToRX63NResponse();
            this.ResponseMessage = GetResponseMessage(Response);
            this.SetIsMotorBusy(Response);
            this.FirmwareVersion = dataReceived[16];
            // Published after the response, busy and firmware updates, so subscribers see current
            // state.
            this.RaiseRX63NDataProcessed(PressureDAC);
            this._ProcessDataWorking = false;
        }

        private void RaiseRX63NCommunicationEvent(bool value)
        {
            if (EventAggregator != null)
            {
                EventAggregator.GetEvent<WelvoVel.Events.Communication.RX63NCommunicationEvent>().Publish(new WelvoVel.Events.Communication.RX63NCommunicationEventArgs(value, this.DeviceID));
            }
        }

        private void RaiseRX63NDataProcessed(Int32 value)
        {
            if (EventAggregator != null)
            {
                EventAggregator.GetEvent<RX63NDataProcessedEvent>().Publish(new RX63NDataProcessedEventArgs(value, this.DeviceID));
            }
        }

        private void SetCommand(RX63NCommand command)
        {
            this._Array[2] = command.ConvertToByte();
        }

        private void SetIsMotorBusy(RX63NResponse response)
        {
            // Busy only when the device reports that it ignored the command; any other response,
            // "Error" included, clears it.
            if (response == RX63NResponse.MotorBusyCmdIgnored)
            {
                this.IsMotorBusy = true;
            }
            else
            {
                this.IsMotorBusy = false;
            }
        }

        private void SetSteps(Int32 steps)
        {
            // On a little-endian machine 1000 (0x0003E8) gives bytes E8, 03, 00, written to
            // indexes 8, 7 and 6, so index 6 is the most significant; bytes[3] is not written, so
            // only the low 24 bits reach the frame.
            byte[] bytes = BitConverter.GetBytes(steps);
            this._Array[8] = bytes[0];
            this._Array[7] = bytes[1];
            this._Array[6] = bytes[2];
        }

        private void SubscribeToDataReceived()
        {
            if (this.EventAggregator != null)
            {
                this.EventAggregator.GetEvent<RX63NDataReceivedEvent>().Subscribe(OnRX63NDataReceivedCallBack);
            }
        }

        private void SubscribeToSerialWriteSuccess()
        {
            if (EventAggregator != null)
            {
                EventAggregator.GetEvent<SerialWriteSuccessEvent>().Subscribe(OnSerialWriteSuccessCallBack);
            }
        }

        private void UpdateDiagnosticMessage(bool isCommunicating)
        {
            // On loss, the message shows the last good frame time, or "Never" if no frame was ever
            // accepted.
            if (!isCommunicating)
            {
                String LastDeviceCommunication = this._LastDeviceCommunication.HasValue ? this._LastDeviceCommunication.Value.ToLongTimeString() : "Never";
                this.DiagnosticMessage = String.Format("Device not responding.  Last communication: {0}", LastDeviceCommunication);
            }
            else
            {
                if (!String.IsNullOrWhiteSpace(this.DiagnosticMessage))
                {
                    // On recovery, only the not-responding text is replaced with "Ready", so
                    // command messages are kept.
                    if (this.DiagnosticMessage.Contains("Device not responding"))
                    {
                        this.DiagnosticMessage = "Ready";
                    }
                }
            }
        }
    }
}
