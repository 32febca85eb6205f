/*
 * Estimates flow from successive reservoir pressure readings and steers a proportional valve DAC
 * byte toward a flow-rate setpoint. StartFlowing or StartFlowingStaticDAC sets the setpoints,
 * pressures and starting DAC. Each TakeReservoirPressureSamples call adds a reading, recomputes
 * FlowRate and Volume from the pressure change scaled by canister volume, and publishes a
 * FlowEvent. Each GetProportionalValveDAC call runs one adjustment step from the ratio of FlowRate
 * to its setpoint. Queues of pressures, flow rates and DAC values, each created with size 5, hold
 * the state shared by these steps; StopFlowing folds the run's Volume into ExtendedVolume, and
 * Clear zeroes readings and publishes the reset.
 */
using BraveVel.Collections;
using BraveVel.Modules.FlowControl.Events;
using Prism.Events;
using Prism.Mvvm;
using System;
using System.Linq;

namespace BraveVel.Modules.FlowControl
{
    public sealed class FlowController : BindableBase
    {
        /// <summary>
        /// Multiplier applied to the pressure change in the flow-rate formula in
        /// CalculateFlowRateAndVolume.
        /// </summary>
        private const byte _FlowRateTimeIntergalInSeconds = 30;

        /// <summary>
        /// Set by the constructor; scales both the flow-rate result and the volume result.
        /// </summary>
        public double _CanisterVolume;
        /// <summary>
        /// Last valve value computed by AdjustmentFlowRate, kept within 0 to 255; StopFlowing and
        /// Clear reset it to 0.
        /// </summary>
        private byte _CalculatedProportionalValveDAC;
        /// <summary>
        /// Volume carried over from earlier runs: StopFlowing adds the current Volume to it before
        /// zeroing Volume.
        /// </summary>
        private double _ExtendedVolume;
        private double _FlowRate;
        /// <summary>
        /// Recent flow-rate results, whose average becomes FlowRate; created lazily by
        /// InitializeReadings.
        /// </summary>
        private FixedConcurrentQueue<double> _FlowRateReadingsOver2Seconds;
        private double _FlowRateSetpoint;
        private bool _IsFlowing;
        private bool _IsStaticDAC;
        /// <summary>
        /// Recent reservoir pressures; the newest and oldest held give the pressure change. Created
        /// lazily and cleared on each StartFlowing.
        /// </summary>
        private FixedConcurrentQueue<double> _ReservoirPressureReadingsOver2Seconds;
        /// <summary>
        /// History of DAC values as doubles, averaged so that each adjustment moves the valve only
        /// part of the way; created and seeded by StartFlowing.
        /// </summary>
        private FixedConcurrentQueue<double> _DAC;
        /// <summary>
        /// Added to every computed Volume; SetData scales negative offsets down and floors them at
        /// -5.
        /// </summary>
        private double _TotalVolumeOffset;
        private double _Volume;
        private double _VolumeSetpoint;

        private EventAggregator _EventAggregator;

        /// <summary>
        /// A null aggregator is allowed; the publish helpers then return without publishing.
        /// </summary>
        public FlowController(EventAggregator eventAggregator, double canisterVolume)
        {
            _EventAggregator = eventAggregator;
            _CanisterVolume = canisterVolume;
        }

        public string DACStatus
        {
            get
            {
                double percent = 0;

                // Example: a DAC of 128 gives 128 / 255 * 100 = 50.2, shown as "128 50 DAC"; a DAC
                // of 0 skips the division and shows 0 percent.
                if (_CalculatedProportionalValveDAC != 0)
                {
                    percent = Convert.ToDouble(_CalculatedProportionalValveDAC) / Convert.ToDouble((byte)255) * 100;
                }

                return $"{ _CalculatedProportionalValveDAC.ToString("N0") } { percent.ToString("N0") } DAC";
            }
        }

        public double ExtendedVolume
        {
            get
            {
                return _ExtendedVolume;
            }
            private set
            {
                SetProperty(ref _ExtendedVolume, value);
            }
        }

        public double FinalReservoirPressure { get; private set; }

        public double FinalSystemPressure { get; private set; }

        public double FlowRate
        {
            get
            {
                return _FlowRate;
            }
            private set
            {
                SetProperty(ref _FlowRate, value);
            }
        }

        /// <summary>
        /// Publishes a snapshot of the current state. In static mode it reports StartingDAC,
        /// because AdjustmentFlowRate never updates the calculated value then.
        /// </summary>
        private void RaiseEventAggregator()
        {
            if (_EventAggregator == null) return;

            byte proportionalValveValue = 0;

            if (_IsStaticDAC)
            {
                proportionalValveValue = StartingDAC;
            }
            else
            {
                proportionalValveValue = _CalculatedProportionalValveDAC;
            }

            // TotalVolume is passed rather than Volume, so volume from earlier runs stays included
            // after StopFlowing.
            FlowData data = new FlowData(this.IsFlowing, proportionalValveValue, this.FlowRate, this.FlowRateSetpoint, this.TotalVolume, this.VolumeSetpoint);

            _EventAggregator.GetEvent<FlowEvent>().Publish(new FlowChanged(data));
        }

        private void RaiseClearFlowRateDisplay()
        {
            if (_EventAggregator != null)
            {
                // Tells subscribers to clear the flow-rate display; only Clear calls this.
                _EventAggregator.GetEvent<Events.ClearFlowRateDisplayEvent>().Publish(new Events.ClearFlowRateDisplayEventArgs(true, null, null));
            }
        }

        public double FlowRateSetpoint
        {
            get
            {
                return _FlowRateSetpoint;
            }
            private set
            {
                SetProperty(ref _FlowRateSetpoint, value);
            }
        }

        public string FlowRateStatus
        {
            get
            {
                // Example: FlowRate 12.34 with setpoint 20 reads as "12.3 (20.0) cc/m".
                return $"{ FlowRate.ToString("N1")} ({ FlowRateSetpoint.ToString("N1") }) cc/m";
            }
        }


        public double InitialReservoirPressure { get; private set; }

        public double InitialSystemPressure { get; private set; }

        public bool IsFlowing
        {
            get
            {
                return _IsFlowing;
            }
            private set
            {
                // Publishes only on a real change, so setting it to its current value sends no
                // event.
                if (SetProperty(ref _IsFlowing, value))
                {
                    RaiseEventAggregator();
                }
            }
        }

        public byte FinalDAC { get; private set; }

        public byte StartingDAC { get; private set; }

        public double TotalVolume
        {
            get
            {
                // Has no field of its own; the Volume setter raises its change notification, while
                // ExtendedVolume changes do not.
                return Volume + ExtendedVolume;
            }
        }

        public double TotalVolumeOffset
        {
            get
            {
                return _TotalVolumeOffset;
            }
            private set
            {
                SetProperty(ref _TotalVolumeOffset, value);
            }
        }

        public double Volume
        {
            get
            {
                return _Volume;
            }
            private set
            {
                if(SetProperty(ref _Volume, value))
                {
                    // TotalVolume depends on Volume, so bindings on it are told to refresh here.
                    OnPropertyChanged(() => TotalVolume);
                }

            }
        }

        public double VolumeSetpoint
        {
            get
            {
                return _VolumeSetpoint;
            }
            private set
            {
                SetProperty(ref _VolumeSetpoint, value);
            }
        }

        public string VolumeStatus
        {
            get
            {
                // Example: TotalVolume 123.6 with VolumeSetpoint 500 reads as "124 (500) cc".
                return $"{ TotalVolume.ToString("N0") } ({ VolumeSetpoint.ToString("N0") }) cc";
            }
        }



        /// <summary>
        /// Calculates the flow rate and volume of the passed pressure data.
        /// </summary>
        /// <param name="reservoirPressure"></param> Reservoir pressure.
        public void CalculateFlowRateAndVolume(double reservoirPressure)
        {
            // Creates the queues on first use, so this works even before StartFlowing.
            InitializeReadings();

            _ReservoirPressureReadingsOver2Seconds.Enqueue(reservoirPressure);

            // Until at least five pressures are held, readings are only stored, and FlowRate and
            // Volume keep their previous values.
            if (_ReservoirPressureReadingsOver2Seconds.Count >= 5)
            {
                double delta = System.Math.Round(_ReservoirPressureReadingsOver2Seconds.Last() - _ReservoirPressureReadingsOver2Seconds.First(), 3);

                // Example: a change of 0.147 with canister volume 100 gives 0.147 / 14.7 * 100 *
                // 30 = 30; a falling pressure gives a negative rate.
                double flowRateStandardCCM = (delta / 14.7) * _CanisterVolume * _FlowRateTimeIntergalInSeconds;

                _FlowRateReadingsOver2Seconds.Enqueue(flowRateStandardCCM);

                // Averaging the recent flow-rate results smooths the reported rate, which is then
                // rounded to two decimals.
                this.FlowRate = System.Math.Round(_FlowRateReadingsOver2Seconds.Average(), 2);

                // Volume is measured from InitialReservoirPressure, not from the oldest queued
                // reading. Example: initial 50, newest 50.735, canister 100 and offset 0 give
                // 0.735 / 14.7 * 100 = 5.
                this.Volume = (_ReservoirPressureReadingsOver2Seconds.Last() - InitialReservoirPressure) / 14.7 * (_CanisterVolume) + TotalVolumeOffset;
            }
        }

        /// <summary>
        /// Clears any FlowRateSamples.
        /// </summary>
        public void ClearFlowRateReadings()
        {
            // The null check covers calls made before any sample, since the queues are created
            // lazily.
            if (_FlowRateReadingsOver2Seconds != null)
                _FlowRateReadingsOver2Seconds.Clear();
        }

        /// <summary>
        /// Clears any ReservoirPressureSamples.
        /// </summary>
        public void ClearReservoirPressureSamples()
        {
            if (_ReservoirPressureReadingsOver2Seconds != null)
                _ReservoirPressureReadingsOver2Seconds.Clear();
        }

        public byte GetProportionalValveDAC()
        {
            // Static mode returns the fixed StartingDAC without adjusting.
            if (_IsStaticDAC)
            {
                return this.StartingDAC;
            }
            else
            {
                // Each call makes one adjustment step, so how often callers ask for the DAC sets
                // how fast the valve moves. StartFlowing must have run first so that the DAC
                // history exists.
                this.AdjustmentFlowRate();
                return _CalculatedProportionalValveDAC;
            }
        }

        public void SetFinalSystemPressure(double value)
        {
            this.FinalSystemPressure = value;
        }

        /// <summary>
        /// Stores the volume setpoint, the starting DAC and the initial pressures. The final
        /// pressures start equal to the initial ones until StopFlowing or SetFinalSystemPressure
        /// changes them.
        /// </summary>
        public void SetData(double flowRateSetpoint, double volumeSetpoint, byte startingDAC, double totalVolumeOffset, double reservoirPressure, double systemPressure)
        {
            VolumeSetpoint = volumeSetpoint;

            StartingDAC = startingDAC;

            InitialReservoirPressure = reservoirPressure;
            FinalReservoirPressure = reservoirPressure;

            InitialSystemPressure = systemPressure;
            FinalSystemPressure = systemPressure;

            // Negative offsets are divided by 3 and then floored at -5: -9 becomes -3, and -30
            // becomes -10 and then -5. Zero and positive offsets are kept as given.
            if (totalVolumeOffset < 0)
                totalVolumeOffset /= 3;

            if (totalVolumeOffset < -5)
            {
                TotalVolumeOffset = -5;
            }
            else
            {
                TotalVolumeOffset = totalVolumeOffset;
            }
        }

        public void StartFlowing(double flowRateSetpoint, double volumeSetpoint, byte startingDAC, double totalVolumeOffset, double reservoirPressure, double systemPressure)
        {
            SetData(flowRateSetpoint, volumeSetpoint, startingDAC, totalVolumeOffset, reservoirPressure, systemPressure);

            // Clamps the flow-rate setpoint to 10 through 250: 300 becomes 250, 5 becomes 10, and
            // 120 stays 120.
            if (flowRateSetpoint >= 250)
            {
                FlowRateSetpoint = 250;
            }
            else if (flowRateSetpoint <= 10)
            {
                FlowRateSetpoint = 10;
            }
            else
            {
                FlowRateSetpoint = flowRateSetpoint;
            }

            // Seeding five copies of StartingDAC makes the first average equal StartingDAC, so
            // adjustments start from it.
            _DAC = new FixedConcurrentQueue<double>(5);

            _DAC.Enqueue(StartingDAC);
            _DAC.Enqueue(StartingDAC);
            _DAC.Enqueue(StartingDAC);
            _DAC.Enqueue(StartingDAC);
            _DAC.Enqueue(StartingDAC);

            // Dropping old pressures stops the first pressure change of this run from spanning the
            // previous run.
            if (_ReservoirPressureReadingsOver2Seconds != null)
                _ReservoirPressureReadingsOver2Seconds.Clear();

            _IsStaticDAC = false;

            // Set last so that the published event already carries the new setpoints.
            IsFlowing = true;
        }

        /// <summary>
        /// Establishes a static DAC value without adjustment.
        /// </summary>
        public void StartFlowingStaticDAC(byte startingDAC, double reservoirPressure)
        {
            //  Ensure everything is stopped.
            StopFlowing();

            // StopFlowing has already moved the previous run's Volume into ExtendedVolume and
            // recorded FinalDAC before the static value is stored.
            StartingDAC = startingDAC;

            InitialReservoirPressure = reservoirPressure;

            // In static mode GetProportionalValveDAC returns StartingDAC, and the DAC history is
            // not used.
            _IsStaticDAC = true;

            // StopFlowing has just set IsFlowing false, so this change publishes a second event.
            IsFlowing = true;
        }

        public void StopFlowing()
        {
            // Cleared first, so the published event reports the stopped state with the run's
            // values before Volume is moved.
            IsFlowing = false;

            // Moving Volume into ExtendedVolume leaves TotalVolume unchanged: 10 + 5 before
            // becomes 15 + 0 after.
            ExtendedVolume = ExtendedVolume + Volume;
            Volume = 0;

            FinalDAC = _CalculatedProportionalValveDAC;
            _CalculatedProportionalValveDAC = 0;

            // Updated only when a reading exists; otherwise the value from SetData stays.
            if (_ReservoirPressureReadingsOver2Seconds != null && _ReservoirPressureReadingsOver2Seconds.Count > 0)
                FinalReservoirPressure = _ReservoirPressureReadingsOver2Seconds.Last();
        }

        /// <summary>
        /// Resets readings, setpoints and the DAC history but keeps IsFlowing, StartingDAC,
        /// TotalVolumeOffset and the initial pressures.
        /// </summary>
        public void Clear()
        {
            _CalculatedProportionalValveDAC = 0;
            FinalDAC = 0;
            FlowRate = 0;
            FlowRateSetpoint = 0;
            ExtendedVolume = 0;
            Volume = 0;
            VolumeSetpoint = 0;
            _IsStaticDAC = false;
            
            ClearReservoirPressureSamples();
            ClearFlowRateReadings();

            if (_DAC != null) _DAC.Clear();

            // Publishing after the resets lets subscribers see the zeroed values.
            RaiseEventAggregator();
            RaiseClearFlowRateDisplay();
        }

        public void TakeReservoirPressureSamples(double reservoirPressure)
        {
            // Any exception from calculating or publishing is swallowed, which leaves the last
            // values in place and skips the publish.
            try
            {
                // Readings that arrive while stopped are ignored.
                if (!IsFlowing) return;

                this.CalculateFlowRateAndVolume(reservoirPressure);

                this.RaiseEventAggregator();
            }
            catch (Exception)
            {
            }
        }

        #region Private methods

        /// <summary>
        /// Runs one control step. The calculation is the percentage by which FlowRate falls short
        /// of its setpoint, and a table of bands turns it into a new DAC estimate around the
        /// history average. Example: setpoint 100 and flow 70 give 100 - 70 = 30, a positive
        /// shortfall that raises the DAC.
        /// </summary>
        private void AdjustmentFlowRate()
        {
            // Does nothing while stopped, so the calculated DAC keeps its value.
            if (!IsFlowing) return;

            double calculatedDAC = 0;

            var averageDAC = _DAC.Average();

            double difference = this.FlowRate / this.FlowRateSetpoint;

            var calculation = 100 - (difference * 100);

            // The low band 10 through 19 uses steps of at most one count; a setpoint such as 19.5
            // falls outside it and takes the other branch.
            if ((this.FlowRateSetpoint >= 10) & (this.FlowRateSetpoint <= 19))
            {
                // A positive calculation means flow is below the setpoint, so the DAC is raised;
                // zero or a negative value lowers or holds it.
                if (calculation > 0)
                {
                    // Shortfalls under 10 percent leave the DAC at the average.
                    if (Math.Abs(calculation) < 5)
                    {
                        calculatedDAC = averageDAC;
                    }
                    else if (Math.Abs(calculation) < 10)
                    {
                        calculatedDAC = averageDAC;
                    }
                    else if (Math.Abs(calculation) < 20)
                    {
                        calculatedDAC = averageDAC + 0.25;
                    }
                    else if (Math.Abs(calculation) < 30)
                    {
                        calculatedDAC = averageDAC + 0.3;
                    }
                    else if (Math.Abs(calculation) < 40)
                    {
                        calculatedDAC = averageDAC + 0.4;
                    }
                    else if (Math.Abs(calculation) < 50)
                    {
                        calculatedDAC = averageDAC + 0.5;
                    }
                    else
                    {
                        calculatedDAC = averageDAC + 1;
                    }
                }
                else
                {
                    if (Math.Abs(calculation) < 5)
                    {
                        calculatedDAC = averageDAC;
                    }
                    else if (Math.Abs(calculation) < 10)
                    {
                        calculatedDAC = averageDAC;
                    }
                    else if (Math.Abs(calculation) < 20)
                    {
                        calculatedDAC = averageDAC - 0.2;
                    }
                    else if (Math.Abs(calculation) < 30)
                    {
                        calculatedDAC = averageDAC - 0.4;
                    }
                    else if (Math.Abs(calculation) < 40)
                    {
                        calculatedDAC = averageDAC - 0.4;
                    }
                    else if (Math.Abs(calculation) < 50)
                    {
                        calculatedDAC = averageDAC - 0.5;
                    }
                    else
                    {
                        calculatedDAC = averageDAC - 1;
                    }
                }
            }
            else
            {
                #region > 20

                // Shortfalls of 5 to 10 percent add 0.5, and 10 to 20 percent add 1. Beyond that,
                // setpoints of 60 and up add 3 above 80 percent and 2 otherwise, while lower
                // setpoints add 1. Example: setpoint 100 with flow 10 gives 90, which adds 3.
                if (calculation > 0)
                {
                    if (Math.Abs(calculation) < 5)
                    {
                        calculatedDAC = averageDAC;
                    }
                    else if (Math.Abs(calculation) < 10)
                    {
                        calculatedDAC = averageDAC + 0.5;
                    }
                    else if (Math.Abs(calculation) < 20)
                    {
                        calculatedDAC = averageDAC + 1.0;
                    }
                    else if ((Math.Abs(calculation) > 80) & (this.FlowRateSetpoint >= 60))
                    {
                        calculatedDAC = averageDAC + 3.0;
                    }
                    else if ((Math.Abs(calculation) >= 20) & (this.FlowRateSetpoint >= 60))
                    {
                        calculatedDAC = averageDAC + 2.0;
                    }
                    else
                    {
                        calculatedDAC = averageDAC + 1.0;
                    }
                }
                else
                {
                    // Flow over the setpoint lowers the DAC by 0.5 for a 5 to 10 percent excess
                    // and by 1 beyond that.
                    if (Math.Abs(calculation) < 5)
                    {
                        calculatedDAC = averageDAC;
                    }
                    else if (Math.Abs(calculation) < 10)
                    {
                        calculatedDAC = averageDAC - 0.5;
                    }
                    else if (Math.Abs(calculation) < 20)
                    {
                        calculatedDAC = averageDAC - 1.0;
                    }
                    else
                    {
                        calculatedDAC = averageDAC - 1.0;
                    }
                }

                #endregion > 20
            }

            // The new estimate joins the history, and the history average becomes the valve value,
            // which damps each step.
            _DAC.Enqueue(calculatedDAC);

            double flowCalc = _DAC.Average();

            // Clamped before the cast because converting a double outside 0 to 255 to a byte gives
            // an unspecified result; the cast then drops the fraction, so 100.9 becomes 100.
            if (flowCalc > 255) flowCalc = 255;
            if (flowCalc < 0) flowCalc = 0;

            _CalculatedProportionalValveDAC = (byte)flowCalc;
        }

        private void InitializeReadings()
        {
            // Created with size 5, matching the five-reading check in CalculateFlowRateAndVolume.
            if (_ReservoirPressureReadingsOver2Seconds == null) _ReservoirPressureReadingsOver2Seconds = new FixedConcurrentQueue<double>(5);

            if (_FlowRateReadingsOver2Seconds == null) _FlowRateReadingsOver2Seconds = new FixedConcurrentQueue<double>(5);
        }

        #endregion Private methods
    }
}
