/*
 * Measures elapsed wall-clock time from two nullable UTC timestamps. Start records the start time
 * and clears the stop time, Stop records the stop time, and Reset clears both. IsRunning is true
 * only after Start and before Stop.
 */
using System;

namespace BraveVel.Utils
{
	public sealed class BelradorStopwatch
	{
		#region Data Members

		private DateTimeOffset? _StartTime;
		private DateTimeOffset? _StopTime;

		#endregion

		#region Constructors

		public BelradorStopwatch()
		{
			this.Reset();
		}

		#endregion

		#region Properties

		public TimeSpan Elapsed
		{
			get
			{
				if (this.IsRunning)
				{
					DateTimeOffset currentTime = DateTimeOffset.UtcNow;
					return currentTime.Subtract(this._StartTime ?? DateTimeOffset.UtcNow);
				}
				
				// After a stop this is the stop time minus the start time. If the watch was never
				// started, both sides read UtcNow separately, giving about zero.
				return (this._StopTime ?? DateTimeOffset.UtcNow).Subtract(this._StartTime ?? DateTimeOffset.UtcNow);
			}
		}

		public Boolean IsRunning
		{
			get
			{
				if (_StartTime.HasValue && (_StopTime.HasValue == false))
				{
					return true;
				}
				return false;
			}
		}
		#endregion

		#region Methods

		public void Reset()
		{
			this._StartTime = null;
			this._StopTime = null;
		}

		public void Restart()
		{
			this.Reset();
			this.Start();
		}

		public void Start()
		{
			this._StartTime = DateTimeOffset.UtcNow;
			this._StopTime = null;
		}

		public void Stop()
		{
			// Calling this again moves the stop time later. Start clears it and begins timing from
			// a fresh start time.
			this._StopTime = DateTimeOffset.UtcNow;
		}
		#endregion
	}
}
