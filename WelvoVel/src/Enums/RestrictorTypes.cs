namespace WelvoVel.Enums
{
	/// <summary>
	/// Members follow the RestrictorConstants order from No. 0 to No. 7.
	/// </summary>
	public enum RestrictorTypes
	{
		/// <summary>
		/// This value is invalid
		/// </summary>
		Error = 0,//VS default Value
		/// <summary>
		/// Default value, Overflow Condition
		/// </summary>
		Restrictor0,

		Restrictor1,
		Restrictor2,
		Restrictor3,
		Restrictor3Plus,
		Restrictor4,
		Restrictor4Plus,
		Restrictor5,
		Restrictor6,
		Restrictor7
	}
}
