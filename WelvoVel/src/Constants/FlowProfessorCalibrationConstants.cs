namespace WelvoVel.Constants
{
	public static class FlowProfessorCalibrationConstants
	{
		/// <summary>
		/// A fraction, not a percent: 0.01 is a 1 % tolerance.
		/// </summary>
		public const double CALIBRATION_RANGE = 0.01;//1 %
		public const int CALIBRATION_STEP_MINIMUM = 60;//Lines, of steps
		public const int CALIBRATION_STEP_MAXIMUM = 4000;//Lines, of steps
		public const int MAX_CALIBRATION_ATTEMPTS = 20;
		/// <summary>
		/// Used instead of MAX_CALIBRATION_ATTEMPTS for flows below SLOW_FLOW_RATE_THRESHOLD.
		/// </summary>
		public const int MAX_CALIBRATION_ATTEMPTS_SLOW_FLOW = 30;
		/// <summary>
		/// Counts of steps, kept alongside the step minimum and maximum.
		/// </summary>
		public const double STEP_MULTIPLE = 4000;//The smallest increment of motor step resolution
		public const double SLOW_FLOW_RATE_THRESHOLD = 1.0;//cc/min, below this value, use a longer time pull period;
		public const double VACUUM_PULL_DURATION_100CC_BALLAST = 15.0;//Seconds
		public const double VACUUM_PULL_DURATION_600CC_BALLAST = 30.0;//Seconds
		public const double VACUUM_PULL_DURATION_NO_BALLAST = 6.0;//Seconds

		//Delay loop prevent measurements from being made while the CS-1200 is moving.
		//It is also used to stabilize any noisy readings when measuring.
		public const double DELAY_TIMEOUT_DURATION_SECONDS = 30;
		/// <summary>
		/// Slow flows wait four times the normal 30 seconds before measuring.
		/// </summary>
		public const double SLOW_FLOW_DELAY_TIMEOUT_DURATION_SECONDS = 120;//ASTM
		public const double MINIMUM_CHANGE_PSIA = 0.1;

		public const double MINIMUM_MEASURE_DURATION_SECONDS = 10.0;

		/// <summary>
		/// Units are inHg, unlike MINIMUM_CHANGE_PSIA, which is in psia.
		/// </summary>
		public const double STOP_FLOWRATE_PRESSURE_INHG = 10.0;//inHG, if we reach, 10 inHg, calibration attempt will fail.
		public const int MAX_EVACUATION_ATTEMPTS = 4;
		public const int MIN_VACUUM_LEVEL_IN_HG = 20;
	}
}
