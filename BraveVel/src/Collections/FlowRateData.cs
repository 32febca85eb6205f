using System;

namespace BraveVel.Collections
{
    /// <summary>
    /// Flow rate data that is filled out when a test is completed.
    /// </summary>
    public class FlowRateData
    {
        /// <summary>
        /// Copied from the module with each test record; the other values depend on it.
        /// </summary>
        public byte DAC { get; set; }
        /// <summary>
        /// When a test was started
        /// </summary>
        public DateTime Start { get; set; }
        /// <summary>
        /// When the test completed
        /// </summary>
        public DateTime End { get; set; }
        /// <summary>
        /// How long the test was, in minutes
        /// </summary>
        public double TotalMinutes { get; set; }
        /// <summary>
        /// What Volume was sampled
        /// </summary>
        public double Volume { get; set; }
        /// <summary>
        /// The target volume set for the test, compared against Volume, which is what was actually
        /// sampled.
        /// </summary>
        public double VolumeSetpoint { get; set; }
        /// <summary>
        /// Flow Rate in LPM
        /// </summary>
        public double FlowRate { get; set; }
        /// <summary>
        /// Average Flow Rate in LPM
        /// </summary>
        public double AverageFlowRate { get; set; }
        /// <summary>
        /// Reservoir and system values are recorded at the start and at the end of the test.
        /// </summary>
        public double ReservoirInitial { get; set; }
        public double ReservoirFinal { get; set; }
        public double SystemInitial { get; set; }
        public double SystemFinal { get; set; }
    }
}
