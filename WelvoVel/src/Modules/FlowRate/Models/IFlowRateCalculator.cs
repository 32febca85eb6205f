using System;
using System.Collections.Generic;

namespace WelvoVel.Modules.FlowRate.Models
{
	/// <summary>
	/// More or less used internally, base methods
	/// </summary>
	public interface IFlowRateCalculator
	{
		#region Methods

		/// <summary>
		/// Call this routine with each new successsively fetched Datum (Time,Value) in ascending time order
		/// </summary>
		/// <param name="currentReading"></param>
		void CalculateFlowRate(KeyValuePair<DateTimeOffset, double> currentReading);

		/// <summary>
		/// Clears the readings gathered so far; readings must then arrive in ascending time order
		/// again.
		/// </summary>
		void Reset();

		#endregion Methods
	}
}
