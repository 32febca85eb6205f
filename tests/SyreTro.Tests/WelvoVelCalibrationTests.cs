/*
 * xUnit tests for the calibration helpers: evacuation, flow-rate measurement, valve adjustment,
 * flow-profile recording and verification. Each test builds one helper, feeds it a scripted
 * sequence of vacuum or flow readings through its public calls, and asserts the resulting flags,
 * numbers and status text. Where a helper is driven until it reports completion, the loop has an
 * iteration cap, so a helper that never finishes fails the test instead of hanging it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using WelvoVel.Enums;
using WelvoVel.Modules.CS1200Calibration.Adjustment;
using WelvoVel.Modules.CS1200Calibration.Evacuation;
using WelvoVel.Modules.CS1200Calibration.MeasureFlowRate;
using WelvoVel.Modules.CS1200Calibration.RecordFlowProfile;
using WelvoVel.Modules.CS1200Calibration.Verification;
using WelvoVel.Modules.FlowProfile;
using Xunit;

namespace SyreTro.Tests
{
    public class EvacuateCS1200HelperTests
    {
        [Theory]
        [InlineData(25.0, true)]
        [InlineData(15.0, false)]
        public void EvacuationEndsWhenVacuumHoldsAndSucceedsOnlyAtTwentyInHg(double inHgVacuum, bool success)
        {
            var helper = new EvacuateCS1200Helper(60);
            helper.StartEvacuation();

            // Thirteen readings keep the helper evacuating and the fourteenth ends it, whether the
            // vacuum is 25 or 15; only the vacuum level decides Success.
            for (int i = 0; i < 13; i++) helper.MonitorEvacuation(inHgVacuum);
            Assert.True(helper.IsEvacuating);
            helper.MonitorEvacuation(inHgVacuum);

            Assert.False(helper.IsEvacuating);
            Assert.Equal(success, helper.Success);
        }
    }

    public class MeasureFlowRateHelperTests
    {
        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public void SteadyFlowIsMeasuredOnceStable(bool isLowFlow)
        {
            // The seed equals every reading, so the running average starts and stays at 5 and only
            // the completion rule is exercised.
            var helper = new MeasureFlowRateHelper(0.4, seedFlowRate: 5, expectedRateOfChange: 0.5, isLowFlow: isLowFlow);
            helper.StartTimer();

            int readings = 0;
            // 20 inHg is passed as the current vacuum, well above the 10 inHg cutoff tested below;
            // the 1000 cap turns a non-completing helper into a count mismatch.
            while (!helper.GetIsCompleted(20) && readings < 1000)
            {
                helper.AddFlowRateReading(5);
                readings++;
            }

            // One first reading plus more than 40 steady ones at a 0.4 s interval, low flow or not.
            Assert.Equal(42, readings);
            // Compared to 4 decimal places, because the average is floating-point.
            Assert.Equal(5, helper.AverageFlowRate, 4);
            Assert.Equal("Flow rate successfully measured", helper.Status);
            Assert.False(helper.IsMeasureDurationTooShort);
        }

        [Fact]
        public void VacuumUnderTenInHgEndsTheMeasurementAsTooShort()
        {
            // A seed of 0 with one reading of 5 shows the average blends from the seed rather than
            // jumping to the reading.
            var helper = new MeasureFlowRateHelper(0.4, seedFlowRate: 0, expectedRateOfChange: 0.5);
            helper.StartTimer();
            helper.AddFlowRateReading(5);

            // 10 inHg still counts as enough vacuum; 9.9 ends the measurement early and flags it
            // as too short.
            Assert.False(helper.GetIsCompleted(10));
            Assert.True(helper.AverageFlowRate > 0 && helper.AverageFlowRate < 5);
            Assert.True(helper.GetIsCompleted(9.9));
            Assert.True(helper.IsMeasureDurationTooShort);
        }
    }

    public class CS1200AdjustmentHelperTests
    {
        /// <summary>
        /// The list is shared with the helper and grows one reading at a time, with
        /// DetermineCS1200Adjustment called after each append, so every decision sees the full
        /// history up to that point.
        /// </summary>
        private static CS1200AdjustmentHelper Adjust(double target, params (int Steps, double Flow)[] readings)
        {
            var list = new List<KeyValuePair<int, double>>();
            var helper = new CS1200AdjustmentHelper(target, list);
            foreach (var (steps, flow) in readings)
            {
                list.Add(new KeyValuePair<int, double>(steps, flow));
                helper.DetermineCS1200Adjustment();
            }
            return helper;
        }

        [Theory]
        [InlineData(1.0, 1000.0, CS1200SpinDirections.Close, 4000)]
        [InlineData(100.0, 98.9, CS1200SpinDirections.Open, 60)]
        public void FirstMoveTurnsTowardTheTargetWithinSixtyToFourThousandSteps(double target, double flow, CS1200SpinDirections direction, int steps)
        {
            var helper = Adjust(target, (0, flow));

            Assert.True(helper.IsAdjustmentNeeded);
            Assert.Equal(direction, helper.DirectionToMove);
            Assert.Equal(steps, helper.StepsToMove);
        }

        [Fact]
        public void FlowWithinOnePercentNeedsNoAdjustment()
        {
            // 99.5 is 0.5% below 100, inside the 1% band.
            Assert.False(Adjust(100, (0, 99.5)).IsAdjustmentNeeded);
        }

        [Fact]
        public void StepsFollowTheFlowChangePerStepBetweenSuccessiveReadings()
        {
            // 1000 steps moved flow from 50 to 90, so the last 10 cc/min need 250 steps.
            var helper = Adjust(100, (0, 50), (1000, 90));

            Assert.Equal(CS1200SpinDirections.Open, helper.DirectionToMove);
            Assert.Equal(250, helper.StepsToMove);
            // After the second reading the helper keeps the first pair (0 steps, 50) as its
            // previous reading.
            Assert.Equal(new KeyValuePair<int, double>(0, 50), helper.GetData().PreviousReading);
            Assert.False(helper.IsFlowNotChanging);
        }

        [Fact]
        public void FlowThatBarelyMovesIsReportedAsNotChanging()
        {
            // 1000 steps changed flow by only 0.2, which the helper reports as not changing.
            Assert.True(Adjust(100, (0, 50), (1000, 50.2)).IsFlowNotChanging);
        }
    }

    public class RecordFlowProfileHelperTests
    {
        /// <summary>
        /// Vacuum falls from 30 by 0.01 per iteration, and UpdateInHgVacuum is called before each
        /// reading so the reading belongs to that vacuum; 4000 iterations reach about -10, past any
        /// stop point.
        /// </summary>
        private static RecordFlowProfileHelper Record(Func<double, double> flowAtInHg)
        {
            // Same numeric arguments as the MeasureFlowRateHelper tests.
            var helper = new RecordFlowProfileHelper("SN1", 0.4, 5, 0.5);
            for (int i = 0; !helper.GetIsCompleted() && i < 4000; i++)
            {
                helper.UpdateInHgVacuum(30 - i * 0.01);
                helper.AddFlowRateReading(flowAtInHg(30 - i * 0.01));
            }
            return helper;
        }

        [Fact]
        public void ProfileIsRecordedFromFullVacuumDownToTheStopPoint()
        {
            var helper = Record(inHg => 5);
            var profile = helper.RecordedFlowProfile;

            Assert.Equal("Flow Profile Successfully Recorded", helper.Status);
            // The first entry is at 30 inHg and holds -99 rather than a measured flow.
            Assert.Equal(30, profile.First().InHgVacuum);
            Assert.Equal(-99, profile.First().FlowRate);
            Assert.True(profile.Last().InHgVacuum <= 0.2);
            Assert.Equal(5, profile.Last().FlowRate, 3);
            Assert.Equal(profile.Count, helper.FlowRecordCount);
            // Gaps are rounded to 2 places because repeated 0.01 steps carry floating-point error.
            var steps = profile.Zip(profile.Skip(1), (a, b) => (a.InHgVacuum, Step: Math.Round(a.InHgVacuum - b.InHgVacuum, 2))).ToList();
            // Above about 5 inHg points are about 0.25 inHg apart, below 5 about 0.05 apart; the
            // last gap is left out of the second check.
            Assert.All(steps.Where(s => s.InHgVacuum > 5.05), s => Assert.InRange(s.Step, 0.25, 0.26));
            Assert.All(steps.SkipLast(1).Where(s => s.InHgVacuum < 5), s => Assert.InRange(s.Step, 0.05, 0.06));
        }

        [Fact]
        public void SeededHelperAveragesFromItsSeed()
        {
            var helper = new RecordFlowProfileHelper("SN1", 0.4, 5, 0.5);
            helper.UpdateInHgVacuum(30);
            helper.AddFlowRateReading(5);

            // Seed and reading are both 5, so the average is 5 from the first reading.
            Assert.Equal(5, helper.AverageFlowRate, 3);
        }

        [Fact]
        public void RecordingStopsWhenFlowFallsToHalfTheNormalFlow()
        {
            // Flow drops from 5 to 1 at 3 inHg; the last recorded point lands between 2 and 3
            // inHg.
            var helper = Record(inHg => inHg > 3 ? 5 : 1);

            Assert.Equal("Flow Profile Successfully Recorded", helper.Status);
            Assert.InRange(helper.RecordedFlowProfile.Last().InHgVacuum, 2, 3);
        }
    }

    public class CalibrationVerifierTests
    {
        /// <summary>
        /// Flow holds steady down to dropAt inHg, then falls off (80% of the flow at dropAt); at
        /// dipAt inHg it reads 10% low.
        /// </summary>
        private static CalibrationVerifier Verify(double flow, double dropAt, double dipAt = -1)
        {
            var profile = new FlowProfileCollection();
            var realTime = new List<KeyValuePair<double, double>>();
            // Steps of 0.25 from 28 are exact in binary floating point, so the equality test
            // against dipAt is reliable.
            for (double inHg = 28; inHg > 0; inHg -= 0.25)
            {
                // Below dropAt flow ramps linearly toward zero from 80% of the full value: with
                // flow 5 and dropAt 2, 1 inHg gives 5 × 0.8 × 1 / 2 = 2. A dropAt of -1 keeps
                // every point at full flow.
                var value = inHg > dropAt ? flow : flow * 0.8 * inHg / dropAt;
                if (inHg == dipAt) value = flow * 0.9;
                profile.Add(new FlowProfileData { InHgVacuum = inHg, FlowRate = value });
                realTime.Add(new KeyValuePair<double, double>(inHg, value));
            }
            // The profile and the real-time list carry the same points.
            return new CalibrationVerifier(profile, realTime);
        }

        [Fact]
        public void ProfileDroppingOffBetweenThresholdsPasses()
        {
            var verifier = Verify(5, 2);

            Assert.True(verifier.TryVerifyCalibration());
            Assert.True(verifier.IsDropOffPointInRange);
            Assert.True(verifier.IsFlowRateConsistent);
            Assert.Equal(2, verifier.DropOffPoint);
            Assert.Equal("Optimal Range", verifier.DropOffFailReason);
            Assert.Equal(5, verifier.AverageFlowRate, 1);
            var data = verifier.GetData();
            Assert.Equal(5, data.HighestFlowRate);
            // With a flow of 5 the low threshold is 1.3 inHg; the flow-12 case below accepts a
            // drop-off at 1 inHg, so the threshold depends on the flow.
            Assert.Equal(1.3, data.LowDropOffThreshold);
            Assert.False(data.IsErrorNoDropOff);
        }

        [Fact]
        public void ProfileThatNeverDropsOffFails()
        {
            var verifier = Verify(5, -1);

            Assert.True(verifier.TryVerifyCalibration());
            Assert.False(verifier.IsDropOffPointInRange);
            Assert.Equal("No Drop Off", verifier.ReportDropOffDetail);
            Assert.True(verifier.GetData().IsErrorNoDropOff);
        }

        [Theory]
        [InlineData(5, 7, "Above 5 inHg")]
        [InlineData(5, 1, "Below 1.3 inHg")]
        [InlineData(12, 1, "Optimal Range")]
        public void DropOffPointMustLieBetweenTheThresholds(double flow, double dropAt, string reason)
        {
            var verifier = Verify(flow, dropAt);

            Assert.True(verifier.TryVerifyCalibration());
            Assert.Equal(dropAt, verifier.DropOffPoint);
            Assert.Equal(reason, verifier.DropOffFailReason);
            Assert.Equal(reason == "Optimal Range", verifier.IsDropOffPointInRange);
        }

        [Fact]
        public void FlowOutsideFivePercentOfTheAverageIsInconsistent()
        {
            // At 12 inHg the flow reads 4.5, 10% below 5, outside the 5% band, while the drop-off
            // point stays in range.
            var verifier = Verify(5, 2, dipAt: 12);

            Assert.True(verifier.TryVerifyCalibration());
            Assert.True(verifier.IsDropOffPointInRange);
            Assert.False(verifier.IsFlowRateConsistent);
        }

        [Fact]
        public void EmptyProfileIsBad()
        {
            // With no points, TryVerifyCalibration returns false and the profile is marked bad.
            var verifier = new CalibrationVerifier(new FlowProfileCollection(), new List<KeyValuePair<double, double>>());

            Assert.False(verifier.TryVerifyCalibration());
            Assert.True(verifier.IsBadProfile);
        }
    }
}
