namespace WelvoVel.Utils
{
    public static class PressureConverter
    {
        public static double ConvertInHgBelowAtmToPsia(double inHgBelowAtm)
        {
            // The value is measured below a 29.92 inHg atmosphere. For example, 10 inHg gives
            // 19.92 inHg, which is 19.92 × 0.4912, or about 9.78 psia.
            double inHgBasedOnAtm = 29.92 - inHgBelowAtm;
            double psia = inHgBasedOnAtm * 0.491154152227;
            return psia;
        }
    }
}
