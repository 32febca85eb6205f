/*
 * Plain settable holder for one pressure snapshot, carrying the DAC, adjusted DAC, pressure and
 * vacuum values that FPPressure derives, with no calculation, averaging or events of its own.
 */
using Belrador.MVVM.Models.Base;
using WelvoVel.Events.Pressure;
using Prism.Events;
using WelvoVel.Modules.Pressure.ViewModels;
using BraveVel.Collections;
using Belrador.MVVM.Models;
using System.Runtime.CompilerServices;

namespace WelvoVel.Modules.Pressure.Models
{
    public class PressureData : IPressureData
    {
        #region Constructors

        public PressureData() { }

        #endregion Constructors

        #region Methods

        public double InHgVacuum { get; set; }
        public double Pressure { get; set; }
        public int PressureDAC { get; set; }
        public int PressureDACAdjusted { get; set; }

        #endregion Methods
    }
}
