/*
 * Static helpers that resolve a method's effective canister volume, fill duration and target
 * vacuum. Each prefers the custom value when its IsCustom flag is set and otherwise converts the
 * selected preset. They also supply defaults for the custom fields, pick a ballast by flow-rate
 * band, size a suggested leak-rate limit and look up a restrictor for the target flow rate.
 */
using System;
using BraveVel.Enums;
using BraveVel.Extensions;
using WelvoVel.Enums;
using WelvoVel.Extensions;
using WelvoVel.Modules.Restrictors;
using WelvoVel.Utils;

namespace WelvoVel.Modules.Methods.Models
{
    public static class MethodHelper
    {
        public static double GetCanisterVolumeML(IMethodModel method, bool isMasked = false, bool useActual3200Volume = false)
        {
            double volumeML = 0;

            // A custom volume wins outright, so isMasked and useActual3200Volume have no effect in
            // that case.
            if (method.IsCustomVolume)
            {
                return method.CustomCanisterVolumeML;
            }

            if (isMasked)
            {
                volumeML = method.VolumeValue.GetMaskedVolumeML();
            }
            else
            {
                volumeML = method.VolumeValue.GetTrueVolumeML(useActual3200Volume);
            }

            return volumeML;
        }

        /// <summary>
        /// Defaults for the custom fields come from presets; for volume this is the masked 6 L
        /// canister value.
        /// </summary>
        public static double GetDefaultCustomCanisterVolumeML()
        {
            return VolumeTypes.Canister6L.GetMaskedVolumeML();
        }

        public static double GetDefaultCustomFillDurationHours()
        {
            return FillDurationTypes.Hours24.InHours();
        }

        public static double GetDefaultCustomTargetVacuumLeftInHg()
        {
            return TargetVacuumTypes.InHg4.InchesHg();
        }

        public static double GetFillDurationHours(IMethodModel method)
        {
            if (method.IsCustomFillDuration)
            {
                return method.CustomFillDurationHours;
            }
            else
            {
                return method.FillDurationValue.InHours();
            }
        }

        /// <summary>
        /// Any exception from FlowRateFormatter is caught, and 0 is returned instead.
        /// </summary>
        public static double GetFormattedFlowRate(double value)
        {
            try
            {
                return FlowRateFormatter.Format(value, false);
            }
            catch (Exception)
            {
                return 0;
            }
        }

        /// <summary>
        /// Reads the model's target flow rate and returns the display name of the restrictor that
        /// RestrictorClassifier picks for it.
        /// </summary>
        public static string GetRecommendedRestrictor(IMethodModel model)
        {
            double targetFlowRate = model.TargetFlowRateCCPerMinute;
            RestrictorModel restrictor = RestrictorClassifier.GetBestRestrictorForTargetFlowRate(targetFlowRate);
            return restrictor.DisplayName;
        }

        /// <summary>
        /// Bands are: 0 or below gives Error, up to and including 5 gives NoBallast, above 5 up to
        /// 100 gives Ballast100cc, and above 100 gives Ballast600cc. For example, 5 gives NoBallast
        /// and 100.5 gives Ballast600cc.
        /// </summary>
        public static BallastTypes GetRequiredBallast(double targetFlowRate)
        {
            if (targetFlowRate <= 0)
            {
                return BallastTypes.Error;
            }

            if (targetFlowRate <= 5)
            {
                return BallastTypes.NoBallast;
            }

            if (targetFlowRate > 5 && targetFlowRate <= 100)
            {
                return BallastTypes.Ballast100cc;
            }

            if (targetFlowRate > 100)
            {
                return BallastTypes.Ballast600cc;
            }

            // Reached only for NaN, which fails every comparison above.
            return BallastTypes.Error;
        }

        public static double GetSuggestedMaxLeakRate(IMethodModel model, double suggestedLeakRatePercent, double minimumLeakRate)
        {
            // The percent is multiplied in directly, so 0.01 means 1%. For example, a 20 cc/min
            // target gives 0.2, which is raised to minimumLeakRate if it falls below it.
            double suggestedMaxLeakRate = model.TargetFlowRateCCPerMinute * suggestedLeakRatePercent;

            if (suggestedMaxLeakRate < minimumLeakRate)
            {
                suggestedMaxLeakRate = minimumLeakRate;
            }

            // Math.Round defaults to banker's rounding, so 0.125 becomes 0.12.
            return Math.Round(suggestedMaxLeakRate, 2);
        }

        public static double GetTargetVacuumInHg(IMethodModel method)
        {
            if (method.IsCustomTargetVacuum)
            {
                return method.CustomTargetVacuumLeftInHg;
            }
            else
            {
                return method.TargetVacuumValue.InchesHg();
            }
        }
    }
}
