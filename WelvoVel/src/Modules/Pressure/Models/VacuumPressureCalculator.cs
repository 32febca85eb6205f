/*
 * Converts a psia reading and the atmospheric psia to inHg with the same PSIA_TO_HG factor and
 * returns atmospheric minus current, so pressure above atmosphere gives a negative vacuum.
 */
using WelvoVel.Constants;

namespace WelvoVel.Modules.Pressure.Models
{
    public static class VacuumPressureCalculator
    {
        public static double GetRelativeInHgVacuum(double currentPsia, double atmosphericPsia)
        {
            var currentPsiInInHg = ConvertFromPsiaToInHg(currentPsia);
            var atmosphereInInHg = ConvertFromPsiaToInHg(atmosphericPsia);
            var differenceInInHg = atmosphereInInHg - currentPsiInInHg;
            return differenceInInHg;
        }

        private static double ConvertFromPsiaToInHg(double pressurePsia)
        {
            return pressurePsia * FlowProfessorPressureConstants.PSIA_TO_HG;
        }
    }
}
