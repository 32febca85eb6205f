namespace WelvoVel.Enums
{
	public enum RX63NResponse
	{
		/// <summary>
		/// Values 1 to 6 match the codes at RESPONSE_INDEX.
		/// </summary>
		None = 0,
		Idle = 1,//FlowProfessor "We Are Rebooted" Command Confirmed
		MoveClockwiseRcvd = 2,
		MoveCounterClockwiseRcvd = 3,
		MotorBusyCmdIgnored = 4,
		KillCommandRcvd = 5,
		UnrecognizedCmd = 6,
		Error = 7,
	}
}
