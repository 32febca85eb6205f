/*
 * Exposes a single ChameleonProcess to the view twice: as IProcessCommands for its commands and as
 * IChameleonProcess for its bound properties. The parameterless constructor does nothing beyond
 * the base.
 */
using Belrador.MVVM.Process.Commands;
using Belrador.MVVM.ViewModels.Base;
using SyreTro.Modules.Chameleon.Process;

namespace SyreTro.Modules.Chameleon.ViewModels
{
    public sealed class ChameleonViewModel : BelradorViewModelBase
    {
        public ChameleonViewModel()
        {
            if (IsDesignTime == true)
            {
            }
        }

        internal ChameleonViewModel(ChameleonProcess process)
        {
            Commands   = process;
            Properties = process;
        }

        public IProcessCommands Commands { get; private set; }

        public IChameleonProcess Properties { get; private set; }
    }
}
