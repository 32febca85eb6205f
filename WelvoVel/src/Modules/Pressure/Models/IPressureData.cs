#region Usings


using BraveVel;
using BraveVel.Enums;

#endregion Usings

namespace WelvoVel.Modules.Pressure.Models
{
	/// <summary>
	/// One pressure reading, with both the vacuum value and the raw DAC counts.
	/// </summary>
	public interface IPressureData
	{
		/// <summary>
		/// Create this READ-ONLY property:  InHgVacuum (which in embedded code is called inHG).
		/// </summary>
		double InHgVacuum
		{
			// Vacuum in inHg, separate from Pressure in psia.
			get;
		}

		/// <summary>
		/// Create this READ-ONLY property:  Pressure in psia
		/// </summary>
		double Pressure
		{
			get;
		}

		/// <summary>
		/// Create this READ-ONLY property:  PressureDAC
		/// </summary>
		int PressureDAC
		{
			get;
		}

		/// <summary>
		/// Create this READ-ONLY property:  PressureDACAdjusted
		/// </summary>
		int PressureDACAdjusted
		{
			get;
		}
	}
}
