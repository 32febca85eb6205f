namespace WelvoVel.Modules.FlowRate.Models
{
	/// <summary>
	/// Connect to the auto module here,since we mostly want just these methods for testign, or post calibration or whatever.
	/// </summary>
	public interface IFlowRateCalculationControl : IFlowRateCalculator
	{
		/// <summary>
		/// Start and Stop wrap the per-reading calculation for use outside calibration.
		/// </summary>
		void StartFlowRateCalculation();

		void StopFlowRateCalculation();
	}
}
