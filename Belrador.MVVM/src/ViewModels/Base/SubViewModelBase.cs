/*
 * Generic subscriber base for view models. It passes the event, thread option and auto-subscribe
 * choice on to SubBindableBase and records once whether it is running inside the WPF designer,
 * exposed as the read-only IsDesignTime.
 */
using Belrador.MVVM.Models.Base;
using Prism.Events;
using System;
using System.ComponentModel;

namespace Belrador.MVVM.ViewModels.Base
{
    public abstract class SubViewModelBase<TEvent, TEventArgs> : SubBindableBase<TEvent, TEventArgs> where TEvent : PubSubEvent<TEventArgs>, new() where TEventArgs : EventArgs, new()
    {
        #region Declaration sSection

        #region Declaration Section - Private

        private bool _IsDesignTime;

        #endregion Declaration Section - Private

        #endregion Declaration sSection

        #region Constructors

        /// <summary>
        /// Defaults to ThreadOption.BackgroundThread, the same as SubBindableBase.
        /// </summary>
        public SubViewModelBase(EventAggregator eventAggregator, bool isAutoSubscribe = true)
            : this(eventAggregator, ThreadOption.BackgroundThread, isAutoSubscribe)
        {

        }

        public SubViewModelBase(EventAggregator eventAggregator, ThreadOption threadOption, bool isAutoSubscribe = true)
            : base(eventAggregator, threadOption, isAutoSubscribe)
        {
            // The base constructor subscribes first, so IsDesignTime is still false in any
            // callback or override invoked during that subscription.
            if (DesignerProperties.GetIsInDesignMode(new System.Windows.DependencyObject()))
            {
                _IsDesignTime = true;
            }
        }

        #endregion Constructors

        #region Properties

        public bool IsDesignTime
        {
            get { return _IsDesignTime; }
        }

        #endregion Properties
    }
}
