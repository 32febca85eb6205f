/*
 * Wraps a FlowProfessorDiagnosticViewModel and shows its pressure view model, readings, motor step
 * count and hardware commands as its own properties, so a view can bind to this object alone.
 * Every property reads straight through to the wrapped instance. Its PropertyChanged events are
 * raised again here under the same names, which keeps bindings current without copying any values.
 */
using SyreTro.Infrastructure.Models.Instruments;
using WelvoVel.Instrument;
using WelvoVel.Modules.Diagnostics.ViewModels;
using WelvoVel.Modules.Pressure;
using WelvoVel.Modules.Pressure.ViewModels;
using Belrador.MVVM.Commands;
using Belrador.MVVM.ViewModels.Base;
using Prism.Events;
using System;
using System.ComponentModel;

namespace SyreTro.Modules.Diagnostics.ViewModels
{
    public class DiagnosticsViewModel : BelradorViewModelBase
    {
        /// <summary>
        /// Created only by the instrument constructor; after the parameterless constructor it stays
        /// null and any property getter below throws.
        /// </summary>
        private FlowProfessorDiagnosticViewModel _FPDiagnosticViewModel;

        #region Construtors

        public DiagnosticsViewModel() : base()
        {
        }

        internal DiagnosticsViewModel(EventAggregator eventAggregator, SyreTro.Infrastructure.Models.Instruments.Instrument instrument) : base(eventAggregator)
        {
            _FPDiagnosticViewModel = new FlowProfessorDiagnosticViewModel(eventAggregator, instrument);
            // This subscription is what lets changes in the wrapped view model reach bindings on
            // this one; the handler stays attached for the life of the wrapped instance.
            _FPDiagnosticViewModel.PropertyChanged += _FPDiagnosticModel_PropertyChanged;
        }
        
        #endregion Constructors

        #region Properties

        public BelradorCommand CloseCS1200Command 
        {
            get
            {
                return _FPDiagnosticViewModel.CloseCS1200Command;
            }
        }

        public FPPressureViewModel FPPressure 
        {
            get { return _FPDiagnosticViewModel.FPPressure; }
        }

        public Int32 Gain
        {
            get { return _FPDiagnosticViewModel.Gain; }
        }

        public BelradorCommand KillMotorCommand
        {
            get
            {
                return _FPDiagnosticViewModel.KillMotorCommand;
            }
        }

        public Int32 MotorSteps
        {
            get { return _FPDiagnosticViewModel.MotorSteps; }
            // This setter raises no notification itself; any notice comes back through the wrapped
            // view model's forwarded event.
            set { _FPDiagnosticViewModel.MotorSteps = value; }
        }

        public BelradorCommand OpenCS1200Command
        {
            get
            {
                return _FPDiagnosticViewModel.OpenCS1200Command;
            }
        }

        public BelradorCommand ValveToggleCommand
        {
            get
            {
                return _FPDiagnosticViewModel.ValveToggleCommand;
            }
        }

        public Int32 Zero
        {
            get { return _FPDiagnosticViewModel.Zero; }
        }
        #endregion Properties

        #region Event handlers

        /// <summary>
        /// Forwards the property name unchanged, so a binding here updates only when the wrapped
        /// view model raises a name this class also exposes.
        /// </summary>
        private void _FPDiagnosticModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            OnPropertyChanged(e.PropertyName);
        }

        #endregion Event handlers
        
    }
}
