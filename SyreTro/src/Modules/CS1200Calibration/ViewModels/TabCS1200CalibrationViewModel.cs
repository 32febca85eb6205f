/*
 * Backs the calibration tab: the base receives the step status view model, and a calibration view
 * model is built around the given process.
 */
using SyreTro.Infrastructure.ViewModels;
using SyreTro.Modules.CS1200Calibration.Process;
using WelvoVel.Modules.StepStatus.ViewModels;

namespace SyreTro.Modules.CS1200Calibration.ViewModels
{
    public class TabCS1200CalibrationViewModel : StepStatusViewModelBase
    {
        #region Constructor(s)

        /// <summary>
        /// Leaves CS1200CalibrationViewModel null.
        /// </summary>
        public TabCS1200CalibrationViewModel()
        {
        }

        internal TabCS1200CalibrationViewModel(CS1200CalibrationProcess process, StepStatusViewModel statusViewModel) : base(statusViewModel)
        {
            CS1200CalibrationViewModel = new CS1200CalibrationViewModel(process);
        }

        #endregion Constructor(s)

        #region Public Properties

        public CS1200CalibrationViewModel CS1200CalibrationViewModel { get; private set; }

        #endregion Public Properties
    }
}
