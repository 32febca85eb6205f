/*
 * Exposes one ClassifyRestrictorProcess to the view under two interfaces, Commands and Properties.
 * The parameterless constructor leaves both null.
 */
using SyreTro.Modules.ClassifyRestrictor.Process;
using Belrador.MVVM.Process.Commands;
using Belrador.MVVM.ViewModels.Base;

namespace SyreTro.Modules.ClassifyRestrictor.ViewModels
{
    public class ClassifyRestrictorViewModel : BelradorViewModelBase
    {
        public ClassifyRestrictorViewModel()
        {
            if ( IsDesignTime ) return;
        }

        internal ClassifyRestrictorViewModel( ClassifyRestrictorProcess process )
        {
            // The same process object serves as both the commands and the properties.
            Commands   = process;
            Properties = process;
        }

        public IProcessCommands Commands { get; private set; }
        public IClassifyRestrictorProcess Properties { get; private set; }
    }
}
