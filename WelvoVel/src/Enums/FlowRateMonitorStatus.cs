namespace WelvoVel.Enums
{
	public enum FlowRateMonitorStatus
	{
		/// <summary>
		/// The order of these numbers must match the existing flow rate monitor statuses.
		/// </summary>
		Error = 0,
		Fast = 1,
		Slow = 2,//These two should match existing flowrate monitor statues,
		OnTarget = 3,
		FailZeroFlowRate = 4,//This should match existing statues, note: FAST should be less than SLOW.
	}
}
