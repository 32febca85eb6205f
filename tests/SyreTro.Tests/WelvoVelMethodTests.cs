using System;
using BraveVel.Enums;
using WelvoVel.Enums;
using WelvoVel.Modules.Methods.Models;
using WelvoVel.Modules.Restrictors;
using WelvoVel.Utils;
using Xunit;

namespace SyreTro.Tests
{
    public class SampleCalculatorTests
    {
        [Theory]
        [InlineData(true, 7.35, false, 3000.0)]
        [InlineData(true, 7.35, true, 6000.0)]
        [InlineData(false, 10.0, false, 19.92 * 0.491154152227 / 14.7 * 6000)]
        public void VolumeToSampleIsTheFractionOfAnAtmosphereLeftToFill(bool isPsia, double target, bool duplicate, double expectedML)
        {
            Assert.Equal(expectedML, SampleVolumeCalculator.GetVolumeToSample(isPsia, target, 6000, duplicate), 6);
        }

        [Theory]
        [InlineData(1000, 50, 29.9)]
        [InlineData(1000, 0.001, 2400)]
        [InlineData(10, 1000, 1)]
        public void SampleIntervalResolvesTheFlowFloorWithinOneToTwoThousandFourHundredSeconds(double volumeML, double targetFlowRate, double seconds)
        {
            Assert.Equal(seconds, SampleIntervalCalculator.GetSampleIntervalSeconds(volumeML, targetFlowRate));
        }

        [Theory]
        [InlineData(600, 25, 10)]
        [InlineData(600, 0, 10 * (1 - 25 / 298.0))]
        [InlineData(5, 25, 0)]
        public void TargetFlowRateIsVolumeOverDurationCorrectedForTemperature(double minutes, double celsius, double expected)
        {
            var parameters = new TargetFlowRateParameters
            {
                IsTargetEndPressurePsia = true,
                TargetEndPressure = 14.7,
                SampleVolumeML = 6000,
                SampleDurationMins = minutes,
                SampleTempCelsius = celsius
            };

            Assert.Equal(expected, TargetFlowRateCalculator.CalculateTargetFlowRate(parameters), 9);
        }
    }

    public class MethodHelperTests
    {
        [Fact]
        public void CustomValuesOverrideThePresets()
        {
            var method = new MethodModel { VolumeValue = VolumeTypes.Canister1_4L, CustomCanisterVolumeML = 5000, CustomFillDurationHours = 3, CustomTargetVacuumLeftInHg = 2 };

            Assert.Equal(1290, MethodHelper.GetCanisterVolumeML(method));
            Assert.Equal(1400, MethodHelper.GetCanisterVolumeML(method, isMasked: true));
            Assert.Equal(24, MethodHelper.GetFillDurationHours(method));
            Assert.Equal(4, MethodHelper.GetTargetVacuumInHg(method));

            method.IsCustomVolume = method.IsCustomFillDuration = method.IsCustomTargetVacuum = true;
            Assert.Equal(5000, MethodHelper.GetCanisterVolumeML(method, isMasked: true));
            Assert.Equal(3, MethodHelper.GetFillDurationHours(method));
            Assert.Equal(2, MethodHelper.GetTargetVacuumInHg(method));
        }

        [Theory]
        [InlineData(0, BallastTypes.Error)]
        [InlineData(5, BallastTypes.NoBallast)]
        [InlineData(5.01, BallastTypes.Ballast100cc)]
        [InlineData(100.01, BallastTypes.Ballast600cc)]
        public void BallastFollowsTheTargetFlowRate(double targetFlowRate, BallastTypes ballast)
        {
            Assert.Equal(ballast, MethodHelper.GetRequiredBallast(targetFlowRate));
        }

        [Theory]
        [InlineData(50, 0.5)]
        [InlineData(1, 0.05)]
        public void SuggestedLeakRateIsAShareOfTheFlowWithAFloor(double targetFlowRate, double leakRate)
        {
            var method = new MethodModel { TargetFlowRateCCPerMinute = targetFlowRate };
            Assert.Equal(leakRate, MethodHelper.GetSuggestedMaxLeakRate(method, 0.01, 0.05));
        }

        [Fact]
        public void RecommendedRestrictorComesFromTheTargetFlowRate()
        {
            Assert.Equal("#4", MethodHelper.GetRecommendedRestrictor(new MethodModel { TargetFlowRateCCPerMinute = 4 }));
        }
    }

    public class RestrictorClassifierTests
    {
        [Theory]
        [InlineData(4, "#4")]
        [InlineData(2.5, "#4+")]
        [InlineData(1500, "No Match")]
        public void BestRestrictorHasTheFlowNearestTheMiddleOfItsRange(double flowRate, string restrictor)
        {
            Assert.Equal(restrictor, RestrictorClassifier.GetBestRestrictorForTargetFlowRate(flowRate).DisplayName);
        }

        [Theory]
        [InlineData(RestrictorTypes.Restrictor4, 7, RestrictorTypes.Restrictor4)]
        [InlineData(RestrictorTypes.Restrictor3, 7, RestrictorTypes.Restrictor4)]
        public void MaxFlowKeepsTheTestedRestrictorOrFindsTheClosest(RestrictorTypes tested, double maxFlowRate, RestrictorTypes expected)
        {
            Assert.Equal(expected, RestrictorClassifier.GetRestrictorClassUsingMaxFlowRate(tested, maxFlowRate).RestrictorValue);
        }

        [Fact]
        public void MaxFlowOutsideZeroToOneThousandIsRejected()
        {
            Assert.Throws<Exception>(() => RestrictorClassifier.GetRestrictorClassUsingMaxFlowRate(RestrictorTypes.Restrictor4, 1001));
        }
    }
}
