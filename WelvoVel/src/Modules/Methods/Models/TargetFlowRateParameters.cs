namespace WelvoVel.Modules.Methods.Models
{
	/// <summary>
	/// Plain holder for a single call to TargetFlowRateCalculator.CalculateTargetFlowRate.
	/// </summary>
	public class TargetFlowRateParameters : ITargetFlowRateParameters
	{
		/// <summary>
		/// End pressure: true means psia, and false means inHg
		/// </summary>
		public bool IsTargetEndPressurePsia
		{
			get;
			set;
		}

		/// <summary>
		/// Sample volume: times 2 if _isDuplicate is true
		/// </summary>
		public bool IsDuplicateFill
		{
			get;
			set;
		}

		/// <summary>
		/// Sampling duration (mins)
		/// </summary>
		public double SampleDurationMins
		{
			get;
			set;
		}

		/// <summary>
		/// Sampling temperature (celcius)
		/// </summary>
		public double SampleTempCelsius
		{
			get;
			set;
		}

		/// <summary>
		/// Sampling volume (normal, non-duplicate value)
		/// </summary>
		public double SampleVolumeML
		{
			get;
			set;
		}

		/// <summary>
		/// End pressure, inHg or psia
		/// </summary>
		public double TargetEndPressure
		{
			// Units depend on IsTargetEndPressurePsia; nothing here converts between them.
			get;
			set;
		}
	}
}
