namespace WelvoVel.Modules.CS1200Calibration.MeasureFlowRate
{
	/// <summary>
	/// The Fail values end the wait; ReadyToMeasure allows measuring to start.
	/// </summary>
	public enum WaitToMeasureStatus
	{
		None = 0,
		Waiting = 1,
		ReadyToMeasure = 2,
		FailCS1200Closed = 3,
		FailMeasurePsiaAboveMax = 4,//Causes a Cancel flow control.
	}
}
