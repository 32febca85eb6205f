/*
 * Keeps a window of timestamped readings. After each one is added, it works out a rate from the
 * oldest and newest readings in the window and stores that rate in a second queue of the same
 * size. FlowRate averages those stored rates.
 */
using System.Linq;

namespace BraveVel.Collections
{
    public class FlowRateTracker : FixedConcurrentQueue<FlowRateItem>
    {
        #region Variables

        private double _CanisterVolume;
        private FixedConcurrentQueue<double> _FlowRates;

        #endregion

        #region Construction and Destruction

        public FlowRateTracker(int size, double canisterVolume) : base (size)
        {
            _CanisterVolume = canisterVolume;
            _FlowRates = new FixedConcurrentQueue<double>(size);
        }

        #endregion

        #region Properties
        public double FlowRate
        {
            // Before the first Enqueue no rate is stored, and Average on an empty sequence throws.
            get { return _FlowRates.Average(); }
        }

        #endregion

        #region Methods

        public override void Enqueue(FlowRateItem obj)
        {
            base.Enqueue(obj);
            CalculateFlowRate();
        }

        private void CalculateFlowRate()
        {
            double pressureDifference = this.Last().Value - this.First().Value;
            // With one item, or two items with the same time, this is zero and no rate can be
            // worked out from them.
            double timeDifference = this.Last().DT.Subtract(this.First().DT).TotalSeconds;
            if (timeDifference == 0)
            {
                if (!_FlowRates.Any())
                    _FlowRates.Enqueue(0.0);
                return;
            }

            // Example: readings rising by 7.35 over 30 seconds with a canister volume of 6 give
            // (7.35 / 14.7) * 6 * (60 / 30) = 6.
            double instFlowRate = (pressureDifference / 14.7) * _CanisterVolume * (60.0 / timeDifference);
            _FlowRates.Enqueue(instFlowRate);
        }



#endregion
    }
}
