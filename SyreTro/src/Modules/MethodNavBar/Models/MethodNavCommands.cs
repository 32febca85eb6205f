/*
 * Holds the load and save commands for the method navigation bar. Both are fixed at construction
 * and raise no change notifications.
 */
using Belrador.MVVM.Commands;
using Prism.Mvvm;

namespace SyreTro.Modules.MethodNavBar.Models
{
    public sealed class MethodNavCommands : BindableBase
    {     
        #region Constructors
        internal MethodNavCommands( BelradorCommand loadCommand, BelradorCommand saveCommand )
        {
            LoadCommand = loadCommand;
            SaveCommand = saveCommand;
        }
        #endregion // Constructors

        #region Properties
        public BelradorCommand LoadCommand { get; private set; }
        public BelradorCommand SaveCommand { get; private set; }
        #endregion // Properties
    }
}
