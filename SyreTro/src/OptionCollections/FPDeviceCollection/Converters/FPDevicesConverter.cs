namespace SyreTro.OptionCollections.FPDeviceCollection.Converters
{
    #region

    using SyreTro.OptionCollections.FPDeviceCollection.Enum;

    #endregion

    /// <summary>
    /// The FP devices converter.
    /// </summary>
    public static class FPDevicesConverter
    {
        #region Public Methods and Operators

        /// <summary>
        /// The display name.
        /// </summary>
        /// <param name="fpDevice">
        /// The fp device.
        /// </param>
        /// <returns>
        /// The <see cref="string"/>.
        /// </returns>
        public static string DisplayName(FPDevices fpDevice)
        {
            switch (fpDevice)
            {
                case FPDevices.FP1:
                    return "FP 1";
                case FPDevices.FP2:
                    return "FP 2";
                case FPDevices.FP3:
                    return "FP 3";
                case FPDevices.FP4:
                    return "FP 4";
            }

            // None, and any numeric value that is not one of the four named members, shows as
            // "None".
            return "None";
        }

        /// <summary>
        /// The from object.
        /// </summary>
        /// <param name="o">
        /// The o.
        /// </param>
        /// <returns>
        /// The <see cref="FPDevices"/>.
        /// </returns>
        public static FPDevices FromObject(object o)
        {
            // A null stored value means no device is selected.
            if (o == null)
            {
                return FPDevices.None;
            }

            string stringObject = o.ToString();
            foreach (FPDevices fpDevice in System.Enum.GetValues(typeof(FPDevices)))
            {
                // Matching is by member name and is exact and case-sensitive, so "FP1" or a boxed
                // FPDevices.FP1 gives FP1, but "fp1" or the number 1 from ToInt32 falls through to
                // None.
                if (fpDevice.ToString().Equals(stringObject))
                {
                    return fpDevice;
                }
            }

            return FPDevices.None;
        }

        /// <summary>
        /// The to int_32.
        /// </summary>
        /// <param name="fpDevice">
        /// The fp device.
        /// </param>
        /// <returns>
        /// The <see cref="int"/>.
        /// </returns>
        public static int ToInt32(FPDevices fpDevice)
        {
            switch (fpDevice)
            {
                case FPDevices.FP1:
                    return 1;
                case FPDevices.FP2:
                    return 2;
                case FPDevices.FP3:
                    return 3;
                case FPDevices.FP4:
                    return 4;
            }

            // Zero stands for None and for any unlisted value; real devices map to 1 through 4.
            return 0;
        }

        #endregion
    }
}
