/*
 * Forms the shared core for one flow instrument. It forwards calibration, valve, motor and refresh
 * calls to a wrapped Instrument and reads its identity and state properties from that instrument.
 * It also publishes flow-rate start/stop and total-volume events through a Prism EventAggregator,
 * tagged with the device id so subscribers can tell instruments apart. The copy constructor reuses
 * the source core's instrument, aggregator and step status controller, so a derived core built
 * from another drives the same device and the same status display.
 */
namespace SyreTro.Infrastructure.Models.Core.Base
{
	using WelvoVel.Events.FlowRate;
	using WelvoVel.Instrument;
	using WelvoVel.Modules.StepStatus.Models;
	using Belrador.MVVM.Models;
	using Belrador.MVVM.Timers;
	using SyreTro.Infrastructure.Models.Instruments;
	using SyreTro.OptionCollections.FPDeviceCollection.Enum;
	using Prism.Events;

	/// <summary>
	/// Implements IFlowProfessor by delegating to the wrapped Instrument. No property caches a
	/// value, so each read returns whatever the instrument reports at that moment.
	/// </summary>
	internal abstract class CoreBase : TimerBase, IFlowProfessor, IRefreshable
	{
		#region Fields

		/// <summary>
		/// Protected so derived classes can publish their own events. It may be null, which is why
		/// every publish in this class and in FPProcessBase checks it first.
		/// </summary>
		protected EventAggregator EventAggregator;
		private readonly Instrument _Instrument;
		
		#endregion

		#region Constructor
		/// <summary>
		/// The step status controller is created once per instrument and keyed by its DeviceId. The
		/// value 500 is passed to TimerBase here and in the copy constructor alike.
		/// </summary>
		internal CoreBase(EventAggregator eventAggregator, Instrument instrument)
			: base(500)
		{
			this._Instrument = instrument;
			this.EventAggregator = eventAggregator;
			this.StepStatusController = new StepStatusController(this.EventAggregator, this._Instrument.DeviceId);
		}

		/// <summary>
		/// Shares rather than duplicates: both cores hold the same Instrument, EventAggregator and
		/// StepStatusController instances, so a call made through either one reaches the same
		/// device and status display.
		/// </summary>
		internal CoreBase(CoreBase core)
			: base(500)
        {
	        this._Instrument = core._Instrument;
	        this.EventAggregator = core.EventAggregator;
	        this.StepStatusController = core.StepStatusController;
        }
		#endregion

		#region IFlowProfessor Properties
		/// <summary>
		/// Read through the instrument's FPPressure module, so it changes whenever that module's
		/// calibration atmosphere changes.
		/// </summary>
		public double CalibrationAtmospherePsia => this.FPPressure.CalibrationAtmospherePsia;

		public byte Comport => this._Instrument.Comport;

		public byte DeviceId => this._Instrument.DeviceId;

		public string DeviceName => this._Instrument.DeviceName;
		public WelvoVel.Modules.Pressure.Models.FPPressure FPPressure => this._Instrument.FPPressure;

		public int Gain => this._Instrument.Gain;

		public bool IsCommunicating => this._Instrument.IsCommunicating;

		public bool IsMotorBusy => this._Instrument.IsMotorBusy;

		public int Zero => this._Instrument.Zero;

		internal int CommunicationIntervalMS => this._Instrument.CommunicationIntervalMS;

		internal byte FirmwareVersion => this._Instrument.FirmwareVersion;

		internal FPDevices FPDevice => this._Instrument.FPDevice;
		internal StepStatusController StepStatusController { get; private set; }
		#endregion IFlowProfessor Properties

		#region IFlowProfessor Methods

		public void ApplyCalibrationSettings(int gain, int zero)
		{
			this._Instrument.ApplyCalibrationSettings(gain, zero);
		}
		public void CloseValve()
		{
			this._Instrument.CloseValve();
		}

		public void KillMotor()
		{
			this._Instrument.KillMotor();
		}

		public virtual void MoveMotor(WelvoVel.Enums.CS1200SpinDirections direction, int stepsToMove)
		{
			this._Instrument.MoveMotor(direction, stepsToMove);
		}
		public void MoveMotorClockwise(int steps)
		{
			this._Instrument.MoveMotorClockwise(steps);
		}
		public void MoveMotorCounterClockwise(int steps)
		{
			this._Instrument.MoveMotorCounterClockwise(steps);
		}
		public void OpenValve()
		{
			this._Instrument.OpenValve();
		}

		public void Refresh()
		{
			this._Instrument.Refresh();
		}
		/// <summary>
		/// Publishes true tagged with this DeviceId; StopFlowRateCalculation publishes false. With
		/// a null aggregator nothing is sent and no error is raised.
		/// </summary>
		public void StartFlowRateCalculation()
		{
			if (this.EventAggregator != null)
			{
				this.EventAggregator.GetEvent<CanFlowRateCalculateChangedEvent>().Publish(new CanFlowRateCalculateChangedEventArgs(true, this.DeviceId));
			}
		}

		public void StopFlowRateCalculation()
		{
			if (this.EventAggregator != null)
			{
				this.EventAggregator.GetEvent<CanFlowRateCalculateChangedEvent>().Publish(new CanFlowRateCalculateChangedEventArgs(false, this.DeviceId));
			}
		}

		/// <summary>
		/// Broadcasts the running total volume for this device only. It is skipped silently when no
		/// aggregator is present.
		/// </summary>
		public void UpdateCurrentTotalVolume(double currentTotalVolume)
		{
			if (this.EventAggregator != null)
			{
				this.EventAggregator.GetEvent<FlowProfessorVolumeChangedEvent>().Publish(new FlowProfessorVolumeChangedEventArgs(currentTotalVolume, this.DeviceId));
			}
		}
		#endregion IFlowProfessor Methods
	}
}
