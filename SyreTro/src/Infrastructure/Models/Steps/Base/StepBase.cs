using System;
using SyreTro.Infrastructure.Models.Core.Base;
using WelvoVel.Events;
using WelvoVel.Events.FlowRate;
using WelvoVel.Events.StepStatus;
using WelvoVel.Modules.StepStatus.Models;

namespace SyreTro.Infrastructure.Models.Steps.Base
{
	/// <summary>
	/// Core concept for a process step
	/// </summary>
	internal abstract class StepBase : CoreBase
	{
		#region Class Members - Constants

		/// <summary>
		/// Error will only be displayed in the sample status control if the message has
		/// previously been displayed and visible for this number of seconds
		/// </summary>
		private const double MINIMUM_SECONDS_ERROR_VISIBLE = 3;

		#endregion Class Members - Constants

		#region Class Members - Fields

		/// <summary>
		/// Determines whether or not the "Skip" button is visible in the sample status control.
		/// </summary>
		private readonly IsSkipVisiblePub _IsSkipVisiblePub;

		/// <summary>
		/// Current whole air flow rate
		/// </summary>
		private double _FlowRate;

		/// <summary>
		/// Process parameters
		/// </summary>
		private ProcessParametersBase _Parameters;

		private double _RawFlowRate;

		#endregion Class Members - Fields

		#region Constructors

		/// <summary> Base constructor </summary>
		/// <param name="core">Core object containing exposed properties of the device</param>
		/// <param name="parameters">process parameters object</param>
		internal StepBase(CoreBase core, ProcessParametersBase parameters) : base(core)
		{
			_IsSkipVisiblePub = new IsSkipVisiblePub(EventAggregator, DeviceId);
			// Must be assigned before anything below reads Parameters, including the SetError
			// override, which writes TimeOfLastError into it.
			_Parameters = parameters;

			UpdateCurrentTotalVolume(Parameters.TotalVolumeML);

			// Clearing goes through the SetError override, so it also stamps TimeOfLastError and
			// publishes an empty error for this device. A new step therefore starts its
			// error-visibility window at construction.
			ClearError();
			ClearStatus();
		}

		#endregion Constructors

		#region Interface Properties

		/// <summary>
		/// Defines whether or not the "Skip" button is visible in the sample status control.
		/// </summary>
		protected bool IsSkipVisible
		{
			get { return _IsSkipVisiblePub.IsSkipVisible; }
			set { _IsSkipVisiblePub.IsSkipVisible = value; }
		}

		/// <summary>
		/// Current process parameters {single selected replicate}
		/// </summary>
		protected virtual ProcessParametersBase Parameters
		{
			get { return _Parameters; }
		}

		#endregion Interface Properties

		#region Properties

		/// <summary>
		/// Alias for sample flow rate for specific processes service classes.
		/// </summary>
		protected double FlowRate
		{
			get { return _FlowRate; }
			set
			{
				// The event is published and LastRecordedFlowRate is updated only when SetProperty
				// reports a change, so setting the same rate twice does nothing.
				if (SetProperty(ref _FlowRate, value))
				{
					RaiseFlowRateChanged(value);

					Parameters.LastRecordedFlowRate = value;
				}
			}
		}

		/// <summary>
		/// Unlike FlowRate, this always records the value in the parameters, even when it is
		/// unchanged, and publishes no display event.
		/// </summary>
		protected double RawFlowRate
		{
			get { return _RawFlowRate; }
			set
			{
				Parameters.LastRecordedRawFlowRate = value;
				_RawFlowRate = value;
			}
		}

		#endregion

		#region Properties - Calculated

		/// <summary>
		/// The amount of seconds which have passed since the current error message
		/// received it's last change. For example, if this value is set to 5, then we
		/// do not want to display this value until at least this amount of seconds have passed.
		/// </summary>
		private double _SecondsElapsedFromLastErrorMessage
		{
			get
			{
				var utcNow = DateTimeOffset.UtcNow;
				// With no recorded error time it falls back to now, so the elapsed time is about 0
				// and ClearExpiredError keeps the message.
				var timeOfLastError = Parameters.TimeOfLastError ?? DateTimeOffset.UtcNow;

                return utcNow.Subtract(timeOfLastError).TotalSeconds;
            }
		}

		#endregion Properties - Calculated

		#region Base Method Implementations

		#region Status and Error

		/// <summary>
		/// Calls a method to clear the error property
		/// </summary>
		protected void ClearError()
		{
			SetError(string.Empty);
		}

		/// <summary>
		/// Clears the error property only if the amount of time which has passed
		/// since the current error message was received has surpassed the minimum allowable
		/// time. If this has not happened, force the UI to wait until the current message times out.
		/// </summary>
		protected void ClearExpiredError()
		{
			// Example: an error is set at t=0. A call at t=2 leaves it (2 < 3), and a call at
			// t=3.1 clears it. The clear restamps TimeOfLastError, so the window restarts from
			// there.
			if (_SecondsElapsedFromLastErrorMessage >= MINIMUM_SECONDS_ERROR_VISIBLE)
			{
				ClearError();
			}
		}

		/// <summary>
		/// Calls a method to clear the status property
		/// </summary>
		protected void ClearStatus()
		{
			SetStatus(string.Empty);
		}

		/// <summary>
		/// Clears the status and error properties
		/// </summary>
		protected void ClearStatusAndError()
		{
			ClearExpiredError();
			ClearStatus();
		}

		#endregion Status and Error

		#region Misc

		/// <summary>
		/// Resets the displayed and recorded flow rate
		/// </summary>
		protected void ResetFlowRate()
		{
			// This publishes 0 and records 0 without touching _FlowRate. A later FlowRate set to
			// the earlier value counts as unchanged and is not republished.
			RaiseFlowRateChanged(0);

			Parameters.LastRecordedFlowRate = 0;
		}

		#endregion Misc

		#endregion Base Method Implementations

		#region Helper Methods

		#region Public Helpers

		/// <summary>
		/// Sets the new device error and updates UI to reflect the new error message.
		/// Raises error change event to update other view models
		/// </summary>
		/// <param name="value">current error message</param>
		protected override bool SetError(string value)
		{
			base.SetError(value);

			// Every call restarts the visibility timer, including a clear with an empty string.
			Parameters.TimeOfLastError = DateTimeOffset.UtcNow;

			RaiseErrorChanged(value);

			return true;
		}
		/// <summary>
		/// Sets the new device status and updates UI to reflect the new status message.
		/// Raises status change event to update other view models
		/// </summary>
		/// <param name="value">current status message</param>
		protected override bool SetStatus(string value)
		{
			base.SetStatus(value);

			RaiseStatusChanged(value);

			return true;
		}

		#endregion Public Helpers

		#region Event Helpers

		private void RaiseErrorChanged(string value)
		{
			// With no aggregator the message is not published, but the base state set by the
			// caller still changes.
			if (EventAggregator == null) return;

			var eventArgs = new StepErrorChangedEventArgs(value, DeviceId);
			EventAggregator.GetEvent<StepErrorChangedEvent>().Publish(eventArgs);
		}

		private void RaiseFlowRateChanged(double value)
		{
			if (EventAggregator == null) return;

			// ToString uses the current culture, so the decimal separator in the displayed rate
			// follows the machine settings.
			var eventArgs = new FlowRateDisplayChangedEventArgs(value.ToString(), DeviceId);
			EventAggregator.GetEvent<FlowRateDisplayChangedEvent>().Publish(eventArgs);
		}

		private void RaiseStatusChanged(string value)
		{
			if (EventAggregator == null) return;

			var eventArgs = new StepStatusChangedEventArgs(value, DeviceId);
			EventAggregator.GetEvent<StepStatusChangedEvent>().Publish(eventArgs);
		}

		#endregion Event Helpers

		#endregion Helper Methods
	}
}
