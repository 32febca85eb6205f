/*
 * Lets callers query calculated values directly on an IMethodModel. Each method forwards to a
 * matching MethodHelper static. The ballast and flow-rate methods pass only the method's
 * TargetFlowRateCCPerMinute, so their results depend on that single field.
 */
using WelvoVel.Enums;
using WelvoVel.Modules.Methods.Models;

namespace WelvoVel.Extensions
{
    public static class FPMethodExtensions
    {
        /// <summary>
        /// Both flags default to false and are passed through unchanged to MethodHelper.
        /// </summary>
        public static double GetCanisterVolumeML(this IMethodModel method,
                                                 bool isMasked = false,
                                                 bool useActual3200Volume = false)
        {
            return MethodHelper.GetCanisterVolumeML(method, isMasked, useActual3200Volume);
        }

        public static double GetFillDurationHours(this IMethodModel method)
        {
            return MethodHelper.GetFillDurationHours(method);
        }

        /// <summary>
        /// Only the target flow rate is passed, so two methods with equal flow rates always get the
        /// same ballast.
        /// </summary>
        public static BallastTypes GetRequiredBallast(this IMethodModel method)
        {
            return MethodHelper.GetRequiredBallast(method.TargetFlowRateCCPerMinute);
        }

        public static double GetFormattedTargetFlowRate(this IMethodModel method)
        {
            return MethodHelper.GetFormattedFlowRate(method.TargetFlowRateCCPerMinute);
        }

        public static string GetRecommendedRestrictor(this IMethodModel method)
        {
            return MethodHelper.GetRecommendedRestrictor(method);
        }

        public static double GetTargetVacuumInHg(this IMethodModel method)
        {
            return MethodHelper.GetTargetVacuumInHg(method);
        }
    }
}
