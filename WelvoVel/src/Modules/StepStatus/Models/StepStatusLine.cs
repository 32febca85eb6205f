/*
 * Represents one numbered step line for one device, with a description and a status icon. Each
 * change publishes a StepStatusLineChangedEvent that carries the device id, the line Id, the new
 * value and the property name. The reset, active and complete methods map to the Off, Gear and
 * Check icons and are driven by the controller. The public parameterless constructor has no
 * aggregator and publishes nothing.
 */
using BraveVel.Controls.Indicators;
using Belrador.MVVM.Models.Base;
using WelvoVel.Events.StepStatus;
using Prism.Events;
using System.Runtime.CompilerServices;

namespace WelvoVel.Modules.StepStatus.Models
{
    //Cannot be abstract or DESIGN TIME WILL NOT FUNCTION
    public class StepStatusLine : EventAggregatorBindableBase, IStepStatusLine
    {
        #region Constructors

        /// <summary>
        /// Design-time instance: the aggregator is null, Id stays 0 and no events are raised.
        /// </summary>
        public StepStatusLine() : base(null)
        {
            _Description = "Design Time";
            _StatusIcon = StatusIcons.Invalid;
        }

        /// <summary>
        /// Id is 1 to 4 when created by the controller; subscribers filter on it together with the
        /// device id.
        /// </summary>
        internal StepStatusLine(EventAggregator eventAggregator, byte deviceId, int id) : base(eventAggregator)
        {
            _DeviceId = deviceId;
            Id = id;
        }

        #endregion Constructors

        #region Fields

        private string _Description;
        private readonly byte _DeviceId;
        private StatusIcons _StatusIcon;

        #endregion Fields

        #region Properties

        public string Description
        {
            get { return _Description; }
            private set
            {
                if (SetProperty(ref _Description, value))
                {
                    // CallerMemberName supplies "Description" here and "StatusIcon" below; the
                    // view model uses that name to find its own property of the same name.
                    RaiseOnPropertyChanged(value);
                }
            }
        }

        public int Id { get; private set; }

        public StatusIcons StatusIcon
        {
            get { return _StatusIcon; }
            private set
            {
                if (SetProperty(ref _StatusIcon, value))
                {
                    RaiseOnPropertyChanged(value);
                }
            }
        }

        #endregion Properties

        #region Methods

        /// <summary>
        /// Clears the description before resetting the icon; each change publishes only if the
        /// value differs.
        /// </summary>
        internal void ResetAll()
        {
            ResetDescription();
            ResetState();
        }

        internal void ResetDescription()
        {
            SetDescription(string.Empty);
        }

        internal void ResetState()
        {
            // Off, Gear and Check are the icons for the reset, active and complete states.
            StatusIcon = StatusIcons.Off;
        }

        internal void SetActive()
        {
            StatusIcon = StatusIcons.Gear;
        }

        internal void SetComplete()
        {
            StatusIcon = StatusIcons.Check;
        }

        internal void SetDescription(string value)
        {
            Description = value;
        }

        private void RaiseOnPropertyChanged(object value, [CallerMemberName]string propertyName = null)
        {
            if (EventAggregator != null)
            {
                EventAggregator.GetEvent<StepStatusLineChangedEvent>().Publish(new StepStatusLineChangedEventArgs(value, _DeviceId, Id, propertyName));
            }
        }

        #endregion Methods
    }
}
