/*
 * Converts a vacuum reading in inches of mercury below atmosphere into absolute psi: subtract it
 * from SEA_LEVEL_IN_HG, then multiply by HG_TO_PSIA.
 */
using WelvoVel.Constants;

namespace WelvoVel.Utils
{
    public static class PressureConverter
    {
        public static double ConvertInHgBelowAtmToPsia(double inHgBelowAtm)
        {
            double inHgBasedOnAtm = FlowProfessorPressureConstants.SEA_LEVEL_IN_HG - inHgBelowAtm;
            double psia = inHgBasedOnAtm * FlowProfessorPressureConstants.HG_TO_PSIA;
            return psia;
        }
    }
}
