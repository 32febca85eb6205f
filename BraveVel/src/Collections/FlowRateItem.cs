/*
 * Pairs a reading with the local time it was created; FlowRateTracker uses the time gap between
 * its oldest and newest items.
 */
using System;

namespace BraveVel.Collections
{
    public class FlowRateItem
    {
        #region Construction and Destruction

        public FlowRateItem(double value)
        {
            Value = value;
            DT = DateTime.Now;
        }
        #endregion

        #region Properties
        public DateTime DT { get; private set; }

        public double Value { get; private set; }

        #endregion
    }
}
