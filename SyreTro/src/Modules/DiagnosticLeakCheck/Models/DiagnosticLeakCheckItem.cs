/*
 * One recorded reading: a DAC value, the serial number it belongs to and an optional time it was
 * taken.
 */
using System;

namespace SyreTro.Modules.DiagnosticLeakCheck.Models
{
    [Serializable]
    public class DiagnosticLeakCheckItem
    {
        #region Public Properties

        public int DAC { get; set; }

        public string SerialNumber { get; set; }

        public DateTime? TimeRecorded { get; set; }

        #endregion Public Properties
    }
}
