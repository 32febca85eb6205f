namespace WelvoVel.Modules.RX63N
{
	/// <summary>
	/// State reported by or addressed to one RX63N board.
	/// </summary>
	public interface IRX63NData
	{
		/// <summary>
		/// The board number to control the Motor or Valves, backpanel sets this.
		///
		/// 0,1,2.., etc.., up to 251 boards.
		/// </summary>
		byte BoardNumber { get; }

		/// <summary>
		/// This number is {Less than, Greater than] 4
		/// identifies usage pattern to backpanel, etc..
		///
		/// Set based on infrared sensors on backpanel.
		///
		/// </summary>
		byte DeviceID { get; }

		/// <summary>
		/// True if motor is busy.  Wait to issue
		/// another command...
		///
		/// This information can come from a pool or an event mechanism and serial port driver
		/// or pretty much anywhere, that gets
		/// sent to us by the RX63N.
		/// </summary>
		bool IsMotorBusy { get; }

		bool IsCommunicating
		{
			get;
		}

		void OpenValve();

		void CloseValve();

		void KillMotor();

		void MoveMotorClockwise(int steps);

		void MoveMotorCounterClockwise(int steps);
	}
}
