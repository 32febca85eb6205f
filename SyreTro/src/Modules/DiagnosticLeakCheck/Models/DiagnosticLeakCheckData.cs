/*
 * Holds the settings and the recorded items of one diagnostic leak check, serialized to XML under
 * the type name DiagnosticLeakCheck. Defaults come from the constructor, and SetDefaultValues can
 * restore part of them later.
 */
using Belrador.MVVM.Models;
using Prism.Mvvm;
using System;
using System.Xml.Serialization;

namespace SyreTro.Modules.DiagnosticLeakCheck.Models
{
    [Serializable]
    [XmlType(TypeName = "DiagnosticLeakCheck")]
    public class DiagnosticLeakCheckData : BindableBase, IFileModel<DiagnosticLeakCheckData>
    {
        #region Constructor(s)

        public DiagnosticLeakCheckData()
        {
            MeasureDurationMinutes = 5;
            RecordingIntervalMinutes = 0.5;
            DACDelta = 0;
            SerialNumber = "No Serial Number";
            DiagnosticLeakCheckCollection = new DiagnosticLeakCheckCollection();
        }

        #endregion Constructor(s)

        #region Public Properties

        public int DACDelta { get; set; }

        public DiagnosticLeakCheckCollection DiagnosticLeakCheckCollection { get; set; }

        public double MeasureDurationMinutes { get; set; }

        public double RecordingIntervalMinutes { get; set; }

        public string SerialNumber { get; set; }

        #endregion Public Properties

        #region Public Methods

        /// <summary>
        /// Restores only the two timing values and fills in a missing collection; DACDelta,
        /// SerialNumber and any existing items are kept.
        /// </summary>
        public void SetDefaultValues()
        {
            MeasureDurationMinutes = 5;
            RecordingIntervalMinutes = 0.5;

            if (DiagnosticLeakCheckCollection == null)
            {
                DiagnosticLeakCheckCollection = new DiagnosticLeakCheckCollection();
            }
        }

        /// <summary>
        /// MemberwiseClone shares the collection reference, so items added through the clone also
        /// appear in the original, and the reverse.
        /// </summary>
        public DiagnosticLeakCheckData ShallowClone()
        {
            return MemberwiseClone() as DiagnosticLeakCheckData;
        }

        #endregion Public Methods
    }
}
