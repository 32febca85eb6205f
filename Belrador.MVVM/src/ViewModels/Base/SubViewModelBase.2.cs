/*
 * Gives the non-generic sub-view-model base the same design-time flag as BelradorViewModelBase,
 * read from the WPF designer state once at construction.
 */
using Belrador.MVVM.Models.Base;
using Prism.Events;
using System.ComponentModel;
using System.Windows;

namespace Belrador.MVVM.ViewModels.Base
{
    public abstract class SubViewModelBase : SubBindableBase
    {
        #region Fields.

        private bool _IsDesignTime = false;

        #endregion Fields.

        #region Constructors.

        public SubViewModelBase(EventAggregator eventAggregator)
            : base(eventAggregator)
        {
            // Checked once here; IsDesignTime never changes afterward.
            if (DesignerProperties.GetIsInDesignMode(new DependencyObject()))
                _IsDesignTime = true;
        }

        #endregion Constructors.

        #region Properties.

        public bool IsDesignTime
        {
            get { return _IsDesignTime; }
        }

        #endregion Properties.
    }
}
