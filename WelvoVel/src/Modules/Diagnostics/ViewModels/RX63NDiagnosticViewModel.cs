/*
 * Shows one board's diagnostic values. It subscribes on background threads to the
 * diagnostic-changed event through the base class, and to the stepper-motor busy event directly.
 * Events from every board arrive on the same events, so each handler ignores any event whose
 * filter differs from this board's id. Diagnostic events are routed by property name to four
 * read-only properties. IsMotorBusy can be set by either event, and the later event wins.
 */
using Belrador.MVVM.ViewModels.Base;
using Prism.Events;
using WelvoVel.Events;
using WelvoVel.Events.RX63N;
using WelvoVel.Modules.Diagnostics.Models;

namespace WelvoVel.Modules.Diagnostics.ViewModels
{
    /// <summary>
    /// Shows one board's diagnostic text, response, firmware version and motor state, as
    /// published by its RX63NData.
    /// </summary>
    public class RX63NDiagnosticViewModel : SubViewModelBase<RX63NDiagnosticChangedEvent, RX63NDiagnosticChangedEventArgs>, IRX63NDiagnostic
    {
        private readonly byte _DeviceId;
        private string _DiagnosticMessage;
        private byte _FirmwareVersion;
        private bool _IsMotorBusy;
        private string _ResponseMessage;

        public RX63NDiagnosticViewModel(EventAggregator eventAggregator, byte deviceId)
            : base(eventAggregator, false)
        {
            _DeviceId = deviceId;
            SubscribeToEventAggregator(ThreadOption.BackgroundThread);
            // With no event aggregator this subscription is skipped, and IsMotorBusy then changes
            // only through diagnostic events.
            EventAggregator?.GetEvent<StepperMotorIsBusyChangedEvent>().Subscribe(OnStepperMotorIsBusyChangedCallBack, ThreadOption.BackgroundThread);
        }

        public string DiagnosticMessage
        {
            get { return _DiagnosticMessage; }
            private set { SetProperty(ref _DiagnosticMessage, value); }
        }

        public byte FirmwareVersion
        {
            get { return _FirmwareVersion; }
            private set { SetProperty(ref _FirmwareVersion, value); }
        }

        public bool IsMotorBusy
        {
            get { return _IsMotorBusy; }
            private set { SetProperty(ref _IsMotorBusy, value); }
        }

        public string ResponseMessage
        {
            get { return _ResponseMessage; }
            private set { SetProperty(ref _ResponseMessage, value); }
        }

        protected override void OnChangeCallBack(RX63NDiagnosticChangedEventArgs e)
        {
            if (e.Filter != _DeviceId)
            {
                return;
            }
            // Property names not listed here are ignored and leave every property unchanged.
            switch (e.PropertyName)
            {
                case "DiagnosticMessage":
                    // Using as gives null when the value is not a string, which clears the
                    // message.
                    DiagnosticMessage = e.Value as string;
                    break;
                case "FirmwareVersion":
                    // Unlike the as casts, this unboxing throws if the value is not a boxed byte;
                    // the bool case below behaves the same way.
                    FirmwareVersion = (byte)e.Value;
                    break;
                case "IsMotorBusy":
                    IsMotorBusy = (bool)e.Value;
                    break;
                case "ResponseMessage":
                    ResponseMessage = e.Value as string;
                    break;
            }
        }

        private void OnStepperMotorIsBusyChangedCallBack(StepperMotorIsBusyChangedEventArgs e)
        {
            if (e.Filter == _DeviceId)
            {
                IsMotorBusy = e.Value;
            }
        }
    }
}
