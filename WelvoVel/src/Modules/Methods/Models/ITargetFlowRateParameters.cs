namespace WelvoVel.Modules.Methods.Models
{
	/// <summary>
	/// The inputs CalculateTargetFlowRate needs, so a rate can be computed for a method other than
	/// the current one.
	/// </summary>
	public interface ITargetFlowRateParameters
	{
		/// <summary>
		/// End pressure: true means psia, and false means inHg
		/// </summary>
		bool IsTargetEndPressurePsia
		{
			get;
		}

		/// <summary>
		/// Sample volume: times 2 if _isDuplicate is true
		/// </summary>
		bool IsDuplicateFill
		{
			// When true, the sample volume is doubled.
			get;
		}

		/// <summary>
		/// Sampling duration (mins)
		/// </summary>
		double SampleDurationMins
		{
			get;
		}

		/// <summary>
		/// Sampling temperature (celcius)
		/// </summary>
		double SampleTempCelsius
		{
			get;
		}

		/// <summary>
		/// Sampling volume (normal, non-duplicate value)
		/// </summary>
		double SampleVolumeML
		{
			get;
		}

		/// <summary>
		/// End pressure, inHg or psia
		/// </summary>
		double TargetEndPressure
		{
			get;
		}
	}
}
