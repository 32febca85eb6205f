namespace WelvoVel.Modules.Methods.Models
{
	using WelvoVel.Utils;

	/// <summary>
	/// Computes the flow rate in cc/min from a parameter set rather than the current method.
	/// </summary>
	public static class TargetFlowRateCalculator
	{
		/// <summary>
		/// Pure calculation based on the parameters given.
		/// This can be used in past or future method calculations, when not necessarily the current method.
		/// </summary>
		/// <param name="parameters"></param>
		/// <returns></returns>
		public static double CalculateTargetFlowRate(ITargetFlowRateParameters parameters)
		{
			// slower target flow being more conservative; the returned value is pre-multiplied by 1 - (25 C - template.TEMPERATURE)/298
			double temperatureMultiplier = 1.0 - (25.0 - parameters.SampleTempCelsius) / 298.0;

			// canister volume (times 2 for double filling) and fill duration minus decay time
			double sampleVolume = SampleVolumeCalculator.GetVolumeToSample(parameters.IsTargetEndPressurePsia,
				parameters.TargetEndPressure,
				parameters.SampleVolumeML,
				parameters.IsDuplicateFill);

			// result = sampleVolume / sampleDurationMins * temperature_multiplier
			double result = sampleVolume / parameters.SampleDurationMins * temperatureMultiplier;

			// limit result from 0 to 1000
			if (result >= 0.0 && result <= 1000.0)
			{
				return result;
			}
			else
			{
				return 0.0;
			}
		}
	}
}
