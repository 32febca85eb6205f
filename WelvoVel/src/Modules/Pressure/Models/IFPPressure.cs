namespace WelvoVel.Modules.Pressure.Models
{
	/// <summary>
	/// Holds the calibration gain and zero for the pressure sensor.
	/// </summary>
	internal interface IFPPressure
	{
		/// <summary>
		/// Calibration Gain found during configuration of device.
		/// </summary>
		int Gain
		{
			get;
		}

		/// <summary>
		/// Calibration Zero found during configuration of device.
		/// </summary>
		int Zero
		{
			get;
		}

		void ApplyCalibrationSettings(int gain, int zero);
	}
}
