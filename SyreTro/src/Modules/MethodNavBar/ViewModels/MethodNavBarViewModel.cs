/*
 * Pairs the given MethodNavCommands with a new MethodNavBar built against the given top navigation
 * menu, so the bar follows that menu's method selection. The parameterless constructor creates
 * neither, leaving both properties null.
 */
using SyreTro.Modules.MethodNavBar.Models;
using SyreTro.Modules.TopNavMenu.ViewModels;
using Belrador.MVVM.ViewModels.Base;
using Prism.Events;

namespace SyreTro.Modules.MethodNavBar.ViewModels
{
    public sealed class MethodNavBarViewModel : BelradorViewModelBase
    {
        public MethodNavBarViewModel()
        {
            if ( IsDesignTime ) return;
        }
        internal MethodNavBarViewModel( MethodNavCommands methodNavCommands, TopNavMenuViewModel topNavMenu )
        {
            MethodNavCommands = methodNavCommands;
            MethodNavBar      = new Models.MethodNavBar( topNavMenu );
        }

        public Models.MethodNavBar    MethodNavBar    { get; private set; }
        public MethodNavCommands MethodNavCommands { get; private set; }
    }
}
