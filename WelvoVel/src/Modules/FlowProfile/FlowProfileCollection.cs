/*
 * Observable list of FlowProfileData marked Serializable, with change notifications inherited from
 * ObservableCollection.
 */
using System;
using System.Collections.ObjectModel;

namespace WelvoVel.Modules.FlowProfile
{
    [Serializable] //allows the object to be serialized
    public class FlowProfileCollection : ObservableCollection<FlowProfileData>
    {
        #region Constructors

        public FlowProfileCollection()
        {
        }

        #endregion Constructors

    }
}
