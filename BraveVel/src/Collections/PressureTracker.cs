/*
 * Keeps the latest readings in a fixed-size queue and judges them stable when few of them differ
 * much from the oldest reading kept.
 */
using System;
using System.Collections.Concurrent;
using System.Linq;

namespace BraveVel.Collections
{
    public class PressureTracker : FixedConcurrentQueue<double>
    {
        #region Construction and Destruction

        public PressureTracker(int size) : base(size)
        {
        }

        #endregion // Construction and Destruction

        #region Methods

        public virtual bool IsStable(double variance, double percentage)
        {
            // Throws when the queue is empty.
            var firstPressure = this.First();

            double varianceCount = 0;
            foreach (var pressure in this)
            {
                var p = (double) pressure;
                if (Math.Abs(p - firstPressure) > variance)
                {
                    varianceCount++;
                }
            }

            // The ratio is a fraction: 10 readings with 2 beyond variance give 0.2, which counts
            // as stable for a percentage of 0.25.
            if (varianceCount/this.Count < percentage)
            {
                return true;
            }

            return false;
        }

        #endregion
    }
}
