/*
 * Read-only flow state: DAC byte, flow rate, flowing flag, setpoints and volume.
 */
using System;

namespace BraveVel.Modules.FlowControl.Interfaces
{
	public interface IFlowRateViewModel
	{
		byte DAC { get; }

		Double FlowRate { get; }

		Boolean IsFlowing { get; }

		Double FlowRateSetpoint { get; }

		Double VolumeSetpoint { get; }

		Double Volume { get; }
	}
}
