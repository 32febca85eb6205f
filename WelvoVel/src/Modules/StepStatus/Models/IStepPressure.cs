namespace WelvoVel.Modules.StepStatus.Models
{
	/// <summary>
	/// This base interface relates only to pressure modules...
	/// </summary>
	public interface IStepPressure
	{
		#region Properties

		/// <summary>
		/// Vacuum in inHg, with Pressure below given in psia.
		/// </summary>
		double InHgVacuum
		{
			get;
		}

		double Pressure
		{
			get;
		}

		#endregion Properties
	}
}
