/*
 * Mirrors FlowController state for the UI. It subscribes to FlowEvent and copies each published
 * FlowData into its own properties, whose setters raise change notifications for bindings. Getters
 * round values for display while the fields keep full precision. Design-time instances never
 * subscribe and keep their default values.
 */
using BraveVel.Modules.FlowControl.Events;
using BraveVel.Modules.FlowControl.Interfaces;
using Belrador.MVVM.ViewModels.Base;
using Prism.Events;
using System;

namespace BraveVel.Modules.FlowControl.ViewModel
{
    public abstract class FlowRateViewModelBase : BelradorViewModelBase, IFlowRateViewModel
    {
        #region Fields

        private byte _Dac;

        private double _FlowRate;
        private double _FlowRateSetpoint;

        private bool _IsFlowing;

        private double _Volume;
        private double _VolumeSetpoint;

        #endregion Fields

        #region Constructors

        /// <summary>
        /// Never subscribes, so instances built this way only show default values.
        /// </summary>
        public FlowRateViewModelBase()
        {
            if (IsDesignTime) return;
        }

        /// <summary>
        /// Subscribes only at run time, after the base constructor has received the aggregator.
        /// </summary>
        public FlowRateViewModelBase(EventAggregator eventAggregator) : base(eventAggregator)
        {
            if (IsDesignTime) return;
            SubscribeToEventAggregator(eventAggregator);
        }

        #endregion Constructors

        #region Public properties

        public byte DAC
        {
            get
            {
                return _Dac;
            }
            private set
            {
                // DACPercentage has no field, so a DAC change also announces it.
                if (SetProperty(ref _Dac, value)) OnPropertyChanged(nameof(DACPercentage));
            }
        }

        public int DACPercentage
        {
            get
            {
                if (IsDesignTime) return 0;

                // Example: DAC 200 gives 200 / 255 * 100 = 78.4, which the cast truncates to 78.
                return (int)((DAC / 255d) * 100d);
            }
        }

        public double FlowRate
        {
            get
            {
                // Rounded to one decimal on read; SetProperty compares the unrounded values, so
                // small changes still notify.
                return Math.Round(_FlowRate, 1);
            }
            private set
            {
                SetProperty(ref _FlowRate, value);
            }
        }

        public double FlowRateSetpoint
        {
            get
            {
                return Math.Round(_FlowRateSetpoint, 0);
            }
            private set
            {
                SetProperty(ref _FlowRateSetpoint, value);
            }
        }

        public bool IsFlowing
        {
            get
            {
                return _IsFlowing;
            }
            private set
            {
                SetProperty(ref _IsFlowing, value);
            }
        }

        public double Volume
        {
            get
            {
                return Math.Round(_Volume, 0);
            }
            private set
            {
                SetProperty(ref _Volume, value);
            }
        }

        public double VolumeSetpoint
        {
            get
            {
                return Math.Round(_VolumeSetpoint, 0);
            }
            private set
            {
                SetProperty(ref _VolumeSetpoint, value);
            }
        }

        #endregion Public properties

        #region Private methods

        private void OnFlowChanged(FlowChanged obj)
        {
            // Returns at design time, so no values arrive there.
            if (IsDesignTime) return;

            // Each property raises its own change only when its value differs, so one event can
            // produce several notifications.
            FlowRate = obj.Data.FlowRate;
            FlowRateSetpoint = obj.Data.FlowRateSetpoint;
            Volume = obj.Data.Volume;
            VolumeSetpoint = obj.Data.VolumeSetpoint;
            DAC = obj.Data.DAC;
            IsFlowing = obj.Data.IsFlowing;
        }

        private void SubscribeToEventAggregator(EventAggregator eventAggregator)
        {
            // Checks the parameter for null but subscribes through the inherited EventAggregator
            // property.
            if (eventAggregator != null)
            {
                EventAggregator.GetEvent<FlowEvent>().Subscribe(OnFlowChanged);
            }
        }

        private void UnsubscribeToEventAggregator()
        {
            if (EventAggregator != null)
            {
                // Removes the OnFlowChanged handler added by SubscribeToEventAggregator.
                EventAggregator.GetEvent<FlowEvent>().Unsubscribe(OnFlowChanged);
            }
        }

        #endregion Private methods
    }
}
