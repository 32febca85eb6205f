/*
 * Bundles one process's command set with an optional load command for a process-commands view.
 * IsLoadCommandRequired is false unless the caller passes true. The device id is used only to
 * build IsSkipVisibleViewModel, which shares the same event aggregator. The parameterless
 * constructor leaves every property at its default.
 */
using SyreTro.Infrastructure.ViewModels;
using WelvoVel.Modules.StepStatus.ViewModels;
using Prism.Events;
using Belrador.MVVM.Commands;
using Belrador.MVVM.Process.Commands;
using Belrador.MVVM.ViewModels.Base;

namespace SyreTro.Modules.LeftNavMenu.ViewModels
{
    public class ProcessCommandsViewModel : BelradorViewModelBase  
    {
        public ProcessCommandsViewModel()
        {
            if ( IsDesignTime ) return;
        }
        internal ProcessCommandsViewModel( EventAggregator eventAggregator, byte deviceId, 
                                           IProcessCommands commands, BelradorCommand loadCommand, bool isLoadCommandRequired = false ) : base( eventAggregator )
        {
            Commands = commands;
            LoadCommand = loadCommand;
            IsLoadCommandRequired = isLoadCommandRequired;

            IsSkipVisibleViewModel = new IsSkipVisibleViewModel(eventAggregator, deviceId);
        }

        public IProcessCommands Commands { get; private set; }
        public bool IsLoadCommandRequired { get; private set; }
        public IsSkipVisibleViewModel IsSkipVisibleViewModel { get; private set; }
        public BelradorCommand LoadCommand { get; private set; }
    }
}
