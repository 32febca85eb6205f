namespace WelvoVel.Enums
{
	public enum ManifoldVolume
	{
		/// <summary>
		/// FileLoaded replaces Error with FPWithCS1200E.
		/// </summary>
		Error = 0, //VS default Value
		FPWithCS1200E = 1,
		E1900Channel1 = 2,  // (FP no controller (not supported??)
		E1900Channel1NoPositions = 3, //Indicates that no positions will be viewable...
		E1900Channel2 = 4,//(FP no controller (not supported??)
		OtherBrand = 5,
		FPWithRS = 6, // RS485 Position Control Board.....
		FPWithSoilRS = 7,
		FPWithChameleon = 8,
		FPWithCS1200P = 9,
	}
}
