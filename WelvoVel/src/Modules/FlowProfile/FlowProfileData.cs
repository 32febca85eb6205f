/*
 * Holds one flow-profile record: identification strings, measured flow rate and vacuum, two
 * binding values, a category, and start, end and elapsed times. It is marked serializable and
 * derives from BindableBase, but every settable property is a plain auto-property, so changes
 * raise no PropertyChanged notification.
 */
using Prism.Mvvm;
using System;

namespace WelvoVel.Modules.FlowProfile
{
    [Serializable()]
    public class FlowProfileData : BindableBase
    {
        #region Constructors

        public FlowProfileData()
        {
            // Strings start empty rather than null, so readers of SerialNumber and Restrictor
            // never meet null; the DateTime and TimeSpan properties keep their default values.
            SerialNumber = string.Empty;
            Restrictor = string.Empty;
            FlowRate = 0.0;
            InHgVacuum = 0.0;
            LowBinding = 0.0;
            HighBinding = 0.0;
        }

        #endregion Constructors

        #region Properties

        public int Category { get; set; }
        public DateTime EndTime { get; set; }
        public double FlowRate { get; set; }
        public double HighBinding { get; set; }
        public double InHgVacuum { get; set; }
        /// <summary>
        /// Math.Round here rounds midpoints to even, so 28.5 becomes 28 and 29.5 becomes 30.
        /// </summary>
        public int InHgVacuumAsInt { get { return (int)Math.Round(InHgVacuum, 0); } }
        public double InHgVacuumInHundredths { get { return Math.Round(InHgVacuum, 2); } }
        public double InHgVacuumInTenths { get { return Math.Round(InHgVacuum, 1); } }
        public double LowBinding { get; set; }
        public string Restrictor { get; set; }
        public string SerialNumber { get; set; }
        public DateTime StartTime { get; set; }
        public TimeSpan Time { get; set; }

        #endregion Properties

        #region Methods

        public override string ToString()
        {
            return string.Format("Flow Rate: {0} InHg Vacuum: {1}", this.FlowRate.ToString("N4"), InHgVacuum.ToString("N3"));
        }

        #endregion Methods
    }
}
