/*
 * Computes the gas volume in mL to draw into a canister so it reaches a target end pressure. The
 * canister volume is scaled by target psia over SEA_LEVEL_PSIA, and an inHg-below-atmosphere
 * target is first converted with PressureConverter.
 */
using WelvoVel.Constants;

namespace WelvoVel.Utils
{
    public static class SampleVolumeCalculator
    {
        public static double GetVolumeToSample(bool isTargetPressurePsia, double targetPressure, double totalSampleVolumeML, bool isDuplicateFill = false)
        {
            double volumeToSample = 0;

            if (isTargetPressurePsia)
            {
                volumeToSample = GetVolumeToSampleEndTargetPsia(targetPressure, totalSampleVolumeML);
            }
            else
            {
                volumeToSample = GetVolumeToSampleEndTargetInHgVacuum(targetPressure, totalSampleVolumeML);
            }

            if (isDuplicateFill)
            {
                // Doubling happens after the pressure ratio, so a duplicate fill needs twice the
                // single-fill volume.
                volumeToSample += volumeToSample;
            }

            return volumeToSample;
        }

        private static double GetVolumeToSampleEndTargetInHgVacuum(double inHgBelowAtm, double totalSampleVolumeML)
        {
            double startPsia = PressureConverter.ConvertInHgBelowAtmToPsia(inHgBelowAtm);

            return GetVolumeToSampleEndTargetPsia(startPsia, totalSampleVolumeML);
        }

        private static double GetVolumeToSampleEndTargetPsia(double targetPsia, double totalSampleVolumeML)
        {
            return CalculateVolumeToSampleML(targetPsia, totalSampleVolumeML);
        }

        private static double CalculateVolumeToSampleML(double targetPsia, double totalSampleVolumeML)
        {
            // Linear in pressure: a target equal to SEA_LEVEL_PSIA gives the full volume, half of
            // it gives half, and 0 psia gives 0 mL.
            return (targetPsia / FlowProfessorPressureConstants.SEA_LEVEL_PSIA) * totalSampleVolumeML;
        }
    }
}
