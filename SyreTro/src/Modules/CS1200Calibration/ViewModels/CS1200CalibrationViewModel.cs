/*
 * Exposes one calibration process to a view. The same process object serves both as its command
 * set and as its property set, next to its load command and its method view model.
 */
using Belrador.MVVM.Commands;
using Belrador.MVVM.Process.Commands;
using Belrador.MVVM.ViewModels.Base;
using SyreTro.Modules.CS1200Calibration.Process;
using WelvoVel.Modules.Methods.ViewModels;

namespace SyreTro.Modules.CS1200Calibration.ViewModels
{
    public class CS1200CalibrationViewModel : BelradorViewModelBase
    {
        #region Constructor(s)

        /// <summary>
        /// Leaves every property null; only the internal constructor connects a process.
        /// </summary>
        public CS1200CalibrationViewModel()
        {
        }

        internal CS1200CalibrationViewModel(CS1200CalibrationProcess cs1200CalibrationProcess)
        {
            // Both properties refer to one object, so the state read through Properties belongs to
            // the same process that Commands acts on.
            Commands = cs1200CalibrationProcess;
            Properties = cs1200CalibrationProcess;

            LoadMethodCommand = cs1200CalibrationProcess.LoadCommand;
            MethodViewModel = cs1200CalibrationProcess.MethodViewModel;
        }

        #endregion Constructor(s)

        #region Public Properties

        /// <summary>
        /// The setters are private, so these bindings are fixed once the object is constructed.
        /// </summary>
        public IProcessCommands Commands { get; private set; }

        public BelradorCommand LoadMethodCommand { get; private set; }

        public MethodViewModel MethodViewModel { get; private set; }

        public ICS1200CalibrationProcess Properties { get; private set; }

        #endregion Public Properties
    }
}
