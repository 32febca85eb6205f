#region Usings


using WelvoVel.Modules.Pressure.Models;

#endregion Usings

namespace WelvoVel.Modules.Pressure.ViewModels
{
	/// <summary>
	/// Read side of the pressure view model; PressureAverage is kept next to the last reading.
	/// </summary>
	public interface IFPPressureViewModel
	{
		#region Properties

		/// <summary>
		/// Create this property. : InHgVacuum
		/// </summary>
		double InHgVacuum { get; }

		/// <summary>
		/// Create this property. : Pressure
		/// </summary>
		double Pressure { get; }

		/// <summary>
		/// Create this property. : PressureAverage
		/// </summary>
		double PressureAverage { get; }

		/// <summary>
		/// Create this property. : PressureDAC
		/// </summary>
		int PressureDAC { get; }

		/// <summary>
		/// Create this property. : PressureDACAdjusted
		/// </summary>
		int PressureDACAdjusted { get; }

		#endregion Properties
	}
}
