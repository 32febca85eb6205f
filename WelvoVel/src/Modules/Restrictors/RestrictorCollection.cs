/*
 * Builds one static, shared list of restrictor models, one per listed restrictor type, the first
 * time the class is used. Each entry's flow limits, fill time and ballast are computed once, in
 * the RestrictorModel constructor.
 */
using System.Collections.ObjectModel;

namespace WelvoVel.Modules.Restrictors
{
    public static class RestrictorCollection
    {
        #region Public Fields

        /// <summary>
        /// Built once by the type initializer; because it is an ObservableCollection, any later add
        /// or remove raises change notifications to bound views.
        /// </summary>
        public static readonly ObservableCollection<RestrictorModel> Restrictors = GetRestrictorCollection();

        #endregion Public Fields

        #region Private Methods

        private static RestrictorModel GetRestrictor(Enums.RestrictorTypes restrictor)
        {
            return new RestrictorModel(restrictor);
        }

        private static ObservableCollection<RestrictorModel> GetRestrictorCollection()
        {
            // Entries appear in this listed order; the Error restrictor type is not included.
            return new ObservableCollection<RestrictorModel>()
                {
                    GetRestrictor(Enums.RestrictorTypes.Restrictor0),
                    GetRestrictor(Enums.RestrictorTypes.Restrictor1),
                    GetRestrictor(Enums.RestrictorTypes.Restrictor2),
                    GetRestrictor(Enums.RestrictorTypes.Restrictor3),
                    GetRestrictor(Enums.RestrictorTypes.Restrictor3Plus),
                    GetRestrictor(Enums.RestrictorTypes.Restrictor4),
                    GetRestrictor(Enums.RestrictorTypes.Restrictor4Plus),
                    GetRestrictor(Enums.RestrictorTypes.Restrictor5),
                    GetRestrictor(Enums.RestrictorTypes.Restrictor6),
                    GetRestrictor(Enums.RestrictorTypes.Restrictor7),
                };
        }

        #endregion Private Methods
    }
}
