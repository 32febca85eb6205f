/*
 * Exposes the shared restrictor list as a static property, so every binding gets the same
 * collection instance.
 */
using WelvoVel.Modules.Restrictors;
using Belrador.MVVM.Commands;
using System.Collections.ObjectModel;

namespace SyreTro.Infrastructure.ViewModels
{
    public class FlowReferenceViewModel
    {

        public FlowReferenceViewModel()
        { }

        /// <summary>
        /// Static, so the value is the same whichever instance, if any, a binding goes through.
        /// </summary>
        public static ObservableCollection<RestrictorModel> RestrictorCollection
        {
            get 
            {
                return WelvoVel.Modules.Restrictors.RestrictorCollection.Restrictors;
            }
        }
        
    }
}
