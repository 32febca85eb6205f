namespace WelvoVel.Modules.RX63N
{
	/// <summary>
	/// Serial link to the RX63N board, giving polling, addressing and motor and valve commands.
	/// </summary>
	public interface IRX63N
	{
		#region Properties

		/// <summary>
		///
		/// Number of milliseconds between RS232
		/// Communications poll loops
		///
		/// </summary>
		int CommunicationIntervalMS { get; }

		/// <summary>
		/// COM port, e.g. 1, COM1, COM2, COM3, COM4, Deprecated, Replaced by DeviceId
		/// </summary>
		byte Comport { get; }

		/// <summary>
		/// Device Id is unique.
		/// </summary>
		byte DeviceId { get; }

		/// <summary>
		///
		/// Note: This is a tricky one to determine.
		///
		/// Typically if a poll is in progress,
		/// the answer is True, that we live and are talking RX63N
		///
		/// That don't mean there is anything attached to RX63N...
		/// (or you ignore cordless cable yanks,
		/// use watchdog on receipt vs. fake message, or better thread a sender).
		///
		/// </summary>
		bool IsCommunicating { get; }

		#endregion Properties

		#region Methods

		void CloseValve();

		void KillMotor();

		void MoveMotorClockwise(int steps);

		void MoveMotorCounterClockwise(int steps);

		void OpenValve();

		#endregion Methods
	}
}
