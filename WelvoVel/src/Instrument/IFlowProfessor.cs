namespace WelvoVel.Instrument
{
	/// <summary>
	/// IFlowProfessor covers the base methods needed for calibration.
	/// </summary>
	public interface IFlowProfessor
	{
		#region Properties

		/// <summary>
		/// COM port, e.g. 1--->4, Deprecated, use DeviceId -- Modified: 1/24/2013; For Position Board support: Deprecated, use DeviceId EPB does Not use COM PORT on FlowProfessor.   (EPB is fixed, set to COM3).
		/// </summary>
		byte Comport
		{
			// Kept for old callers; DeviceId identifies the device instead.
			get;
		}

		string DeviceName
		{
			get;
		}

		/// <summary>
		/// CS-1200 Gain
		/// </summary>
		int Gain
		{
			// Gain and Zero return the values last passed to ApplyCalibrationSettings.
			get;
		}

		/// <summary>
		/// FlowProfessor RX63N OR host unit to the Raspberry Pi.
		/// </summary>
		bool IsCommunicating
		{
			get;
		}

		/// <summary>
		/// If RX63N is busy, just ignore the command, or store up to maybe 8 moves in some best effort queue.
		/// During calibration or other moves is one of those queue full conditions.
		/// Modified: 1/24/2013; For Position Board support: Do not measure pressure when the Motor is Busy ("Expect no responses, and ignore Board Id/Serial Number for communications)
		/// </summary>
		bool IsMotorBusy
		{
			// Per its notes, pressure should not be measured while this is true.
			get;
		}

		/// <summary>
		/// CS-1200 zero
		/// </summary>
		int Zero
		{
			get;
		}

		#endregion Properties

		#region Methods

		/// <summary>
		/// FlowProfessor gain, zero, etc.
		/// </summary>
		/// <param name="gain"></param>
		/// <param name="zero"></param>
		void ApplyCalibrationSettings(int gain, int zero);

		/// <summary>
		/// FlowProfessor Valve requests OR host unit to the Raspberry Pi.
		/// </summary>
		void CloseValve();

		/// <summary>
		/// FlowProfessor Motor requests OR host unit to the Raspberry Pi.
		/// </summary>
		void KillMotor();

		/// <summary>
		/// FlowProfessor Motor requests OR host unit to the Raspberry Pi.
		/// </summary>
		void MoveMotorClockwise(int steps);

		/// <summary>
		/// FlowProfessor Motor requests OR host unit to the Raspberry Pi.
		/// </summary>
		void MoveMotorCounterClockwise(int steps);

		/// <summary>
		/// FlowProfessor Valve requests OR host unit to the Raspberry Pi.
		/// </summary>
		void OpenValve();
		#endregion Methods
	}
}
