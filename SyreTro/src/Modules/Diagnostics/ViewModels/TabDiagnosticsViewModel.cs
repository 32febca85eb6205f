/*
 * Holds a FlowProfessorDiagnosticViewModel for the diagnostics tab, built from the event
 * aggregator and the instrument. The view binds to it directly instead of going through
 * DiagnosticsViewModel's forwarding properties.
 */
using SyreTro.Infrastructure.Models.Instruments;
using WelvoVel.Instrument;
using WelvoVel.Modules.Diagnostics.ViewModels;
using WelvoVel.Modules.Pressure;
using WelvoVel.Modules.Pressure.ViewModels;
using Belrador.MVVM.Commands;
using Belrador.MVVM.ViewModels.Base;
using Prism.Events;

namespace SyreTro.Modules.Diagnostics.ViewModels
{
    public class TabDiagnosticsViewModel : BelradorViewModelBase
    {
        #region Constructors

        public TabDiagnosticsViewModel() : base()
        {
            if (IsDesignTime)
            { }
        }

        /// <summary>
        /// Runs the parameterless constructor first; with that constructor alone,
        /// DiagnosticsViewModel stays null.
        /// </summary>
        internal TabDiagnosticsViewModel(EventAggregator eventAggregator, SyreTro.Infrastructure.Models.Instruments.Instrument instrument) : this()
        {
            DiagnosticsViewModel = new FlowProfessorDiagnosticViewModel(eventAggregator, instrument);
        }

        #endregion Constructors

        #region Properties
        
        public FlowProfessorDiagnosticViewModel DiagnosticsViewModel { get; private set; }

        #endregion Properties
    }

}
