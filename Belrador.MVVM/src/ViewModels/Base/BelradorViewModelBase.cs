/*
 * Adds a design-time flag to the event-aggregator bindable base, so view models can return
 * placeholder values when the WPF designer creates them.
 */
using Belrador.MVVM.Models.Base;
using Prism.Events;
using System.ComponentModel;
using System.Windows;

namespace Belrador.MVVM.ViewModels.Base
{
    public abstract class BelradorViewModelBase
        : EventAggregatorBindableBase
    {
        #region Fields.

        private bool _IsDesignTime = false;

        #endregion Fields.

        #region Constructors.

        public BelradorViewModelBase()
            : base()
        {
            // A new DependencyObject is created only so the designer's mode can be queried. The
            // flag is fixed at construction and never changes afterward.
            if (DesignerProperties.GetIsInDesignMode(new DependencyObject()))
                _IsDesignTime = true;
        }

        public BelradorViewModelBase(EventAggregator eventAggregator)
            : base(eventAggregator)
        {
            if (DesignerProperties.GetIsInDesignMode(new DependencyObject()))
                _IsDesignTime = true;
        }

        #endregion Constructors.

        #region Properties

        public bool IsDesignTime
        {
            get { return _IsDesignTime; }
        }

        #endregion Properties
    }
}
