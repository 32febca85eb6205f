namespace WelvoVel.Enums
{
	public enum RX63NCommand
	{
		/// <summary>
		/// These numbers do not match the byte codes sent in COMMAND_INDEX.
		/// </summary>
		None = 0,//Initial value before a command is received.
		NoAction = 1,//Do nothing
		MoveClockwise = 2,//Move Clockwise
		MoveCounterClockwise = 3,//Move Counter Clockwise
		KillMotor = 4,//Kill Motor
		Error = 5,//Invaid Request, ignore and use Motor Ready, Command Ignored Response
	}
}
