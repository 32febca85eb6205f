/*
 * Declares a Prism pub/sub event that publishes a FlowChanged argument wrapping a FlowData
 * snapshot: whether flow is active, a DAC byte, and the flow rate and volume with their setpoints.
 */
using Prism.Events;
using System;

namespace BraveVel.Modules.FlowControl.Events
{
    public class FlowEvent : PubSubEvent<FlowChanged>
    {

    }

    public class FlowChanged : EventArgs
    {
        /// <summary>
        /// Leaves Data null, so subscribers reading Data must allow for an empty argument.
        /// </summary>
        public FlowChanged()
        {

        }

        public FlowChanged(FlowData data)
        {
            Data = data;
        }

        public FlowData Data { get; private set; }
    }

    public class FlowData
    {
        /// <summary>
        /// Every value is fixed here, since all setters are private and nothing else in the type
        /// changes them.
        /// </summary>
        public FlowData(bool isFlowing, byte dac, double flowRate, double flowRateSetpoint, double volume, double volumeSetpoint)
        {
            IsFlowing = isFlowing;
            DAC = dac;
            FlowRate = flowRate;
            FlowRateSetpoint = flowRateSetpoint;
            Volume = volume;
            VolumeSetpoint = volumeSetpoint;
        }

        public byte DAC { get; private set; }
        public double FlowRate { get; private set; }
        public double FlowRateSetpoint { get; private set; }
        public double Volume { get; private set; }
        public double VolumeSetpoint { get; private set; }
        public bool IsFlowing { get; private set; }
    }
}
