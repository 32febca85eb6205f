namespace WelvoVel.Enums
{
	public enum BallastTypes
	{
		/// <summary>
		/// The default of 0 stands for no value set, so an uninitialized field reads as Error.
		/// </summary>
		Error = 0,//VS default Value
		NoBallast,
		Ballast100cc,
		Ballast600cc,
	}
}
