/*
 * A serializable list type that holds the recorded leak-check items of one diagnostic run.
 */
using System;
using System.Collections.ObjectModel;

namespace SyreTro.Modules.DiagnosticLeakCheck.Models
{
    [Serializable]
    public class DiagnosticLeakCheckCollection : Collection<DiagnosticLeakCheckItem>
    {
        #region Constructor(s)

        public DiagnosticLeakCheckCollection()
        {
        }

        #endregion Constructor(s)
    }
}
