using Prism.Mvvm;
using System;

namespace Belrador.MVVM.Models.Base
{
    /// <summary>
    /// This serves as a base class for objects that need to be used within an observable collection.
    /// Ex:
    /// public class SomeCollection : ObservableCollection<CollectionItemBase>
    /// Use must override virtual method: ShallowClone(). See Sequence.ShallowClone() for an example.
    /// </summary>
    [Serializable]
    public class CollectionItemBase : BindableBase
    {
        #region Declaration Section

        /// <summary>
        /// Assigned once per construction. MemberwiseClone copies it, so a clone has the same Guid.
        /// </summary>
        private Guid _Guid;

        #endregion Declaration Section

        #region Constructors

        public CollectionItemBase()
        {
            this._Guid = Guid.NewGuid();
        }

        #endregion Constructors

        #region Properties

        public Guid Guid
        {
            get { return this._Guid; }
        }

        #endregion Properties

        #region Methods

        /// <summary>
        /// Reference members are shared with the copy.
        /// </summary>
        public virtual CollectionItemBase ShallowClone()
        {
            return (CollectionItemBase)this.MemberwiseClone();
        }

        #endregion Methods
    }
}
