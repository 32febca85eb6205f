/*
 * Chooses a restrictor from RestrictorCollection.Restrictors in one of two ways. By target flow
 * rate, it takes the restrictor whose operating range holds the rate most centrally. By maximum
 * flow, it first tests a named restrictor type against its max-flow band and otherwise falls back
 * to the entry whose ideal maximum is nearest. Every search is a linear scan, and when nothing
 * qualifies a new default RestrictorModel is returned rather than null.
 */
using BraveVel.Extensions.Logical;
using WelvoVel.Enums;
using System;

namespace WelvoVel.Modules.Restrictors
{
    public static class RestrictorClassifier
    {
        public static RestrictorModel GetBestRestrictorForTargetFlowRate(double targetFlowRate)
        {
            return FindRestrictor(targetFlowRate);
        }

        public static RestrictorModel GetRestrictorClassUsingMaxFlowRate(RestrictorTypes restrictorToTest, double maxFlowRate)
        {
            // Rates outside 0 to 1000 inclusive throw before any lookup.
            if (!maxFlowRate.IsBetweenInclusive(0, 1000))
            {
                throw new Exception("Max flow rate provided is outside of acceptable range");
            }

            if (IsRestrictorToTestAMatchUsingMaxFlow(restrictorToTest, maxFlowRate))
            {
                foreach (RestrictorModel restrictor in RestrictorCollection.Restrictors)
                {
                    if (restrictor.RestrictorValue.Equals(restrictorToTest))
                    {
                        return restrictor;
                    }
                }

                throw new Exception("Inner Exception: No matching restrictor value was found");
            }
            else
            {
                // When the named type's band does not contain the rate, the closest-match search
                // runs instead and may return a different type or a default model.
                return GetClosestRestrictorMatchUsingMaxFlow(maxFlowRate);
            }
        }

        /// <summary>
        /// Calls the closest-match search for 0 through 999.99 in 0.01 steps and discards the
        /// results, so it only shows whether any call throws.
        /// </summary>
        public static void RestrictorMaxFlowUnitTest()
        {
            for (int i = 0; i < 1000; i++)
            {
                double x = (double)i;
                GetClosestRestrictorMatchUsingMaxFlow(x);

                for (int j = 0; j < 100; j++)
                {
                    double y = x + (double)j * 0.01;
                    GetClosestRestrictorMatchUsingMaxFlow(y);
                }
            }
        }

        private static RestrictorModel FindRestrictor(double flowRate)
        {
            RestrictorModel restrictor = new RestrictorModel();

            if (flowRate.IsBetweenInclusive(0, 1000))
            {
                double bestFlowRate = 0;
                double? closestDistance = null;

                foreach (RestrictorModel rest in RestrictorCollection.Restrictors)
                {

                    if (flowRate.IsBetweenInclusive(rest.MinOperatingFlow, rest.MaxOperatingFlow))
                    {
                        double distance = Math.Abs(rest.MinOperatingFlow - rest.MaxOperatingFlow);
                        // A zero-width range gets width 0.001 so the division stays finite; such a
                        // range always scores 0.
                        if (distance <= 0)
                        {
                            distance = .001;
                        }
                        // Each in-range restrictor is scored by the rate's distance to the nearer
                        // end of its range divided by the range width, from 0 at an end to 0.5 at
                        // the midpoint. With range 10 to 50 and rate 20 the score is 10/40 = 0.25,
                        // while range 15 to 25 scores 5/10 = 0.5.
                        double minDistance = Math.Abs(flowRate - rest.MinOperatingFlow) / distance;
                        double maxDistance = Math.Abs(flowRate - rest.MaxOperatingFlow) / distance;

                        if (minDistance < maxDistance)
                        {
                            bestFlowRate = minDistance;
                        }
                        else
                        {
                            bestFlowRate = maxDistance;
                        }

                        // A candidate replaces the current choice only with a strictly higher
                        // score, so the most centered range wins and ties keep the earlier entry.
                        if (closestDistance != null && bestFlowRate <= closestDistance)
                        {
                            continue;
                        }

                        closestDistance = bestFlowRate;
                        restrictor = rest;
                    }
                }
            }

            return restrictor;
        }

        private static RestrictorModel GetClosestRestrictorMatchUsingMaxFlow(double maxFlowRate)
        {
            RestrictorModel restrictor = new RestrictorModel();
            double closestDistance = Double.PositiveInfinity;

            foreach (RestrictorModel rest in RestrictorCollection.Restrictors)
            {
                // Restrictors whose operating maximum is above the given flow are never
                // considered.
                if (rest.MaxOperatingFlow > maxFlowRate)
                {
                    continue;
                }

                // Eligible when the flow lies in the restrictor's max-flow band or is at most four
                // times its minimum operating flow.
                if (maxFlowRate.IsBetweenInclusive(rest.LowMaxFlow, rest.HiMaxFlow) ||
                    !(maxFlowRate > rest.MinOperatingFlow * 4.0))
                {
                    // Scores relative distance from the ideal maximum: ideal 100 and flow 90 give
                    // 0.1. Because the comparison below uses <=, the later of tied entries wins.
                    double distance = Math.Abs(1.0 - (maxFlowRate / rest.IdealMaxFlow));

                    if (distance <= closestDistance)
                    {
                        closestDistance = distance;
                        restrictor = rest;
                    }                    
                }
            }

            return restrictor;            
        }

        private static bool IsRestrictorToTestAMatchUsingMaxFlow(RestrictorTypes restrictorToTest, double maxFlowRate)
        {
            bool isMatch = false;

            // The whole list is scanned; the result is true if any entry of that type has the flow
            // inside its band.
            foreach (RestrictorModel restrictor in RestrictorCollection.Restrictors)
            {
                if (restrictor.RestrictorValue.Equals(restrictorToTest))
                {
                    if (maxFlowRate.IsBetweenInclusive(restrictor.LowMaxFlow, restrictor.HiMaxFlow))
                    {
                        isMatch = true;
                    }
                }
            }

            return isMatch;
        }
    }
}
