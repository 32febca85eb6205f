using SyreTro.Infrastructure.Interfaces;
using Belrador.MVVM.ViewModels.Base;
using WelvoVel.Events.Communication;
using Prism.Events;

namespace SyreTro.Infrastructure.ViewModels
{
	/// <summary>
	/// Online state for a single device, taken from communication events shared by all devices.
	/// </summary>
	public class CommunicationViewModel : SubViewModelBase<RX63NCommunicationEvent, RX63NCommunicationEventArgs>,
		ICommunication
	{
		#region Class Members - Fields

		/// <summary>
		/// Unique identifier for a device
		/// </summary>
		private readonly byte _DeviceId;

		/// <summary>
		/// Current online status for this device
		/// </summary>
		private bool _IsCommunicating;

		#endregion

		#region Constructors

		/// <summary>
		/// Viewmodel which subscribes to communication events
		/// </summary>
		/// <param name="eventAggregator">global event aggregator</param>
		/// <param name="deviceId">Device identifier assigned to this sample stream</param>
		internal CommunicationViewModel(EventAggregator eventAggregator, byte deviceId) 
			: base(eventAggregator, false)
		{
			// Set before subscribing, so no callback can compare against an unassigned id.
			_DeviceId = deviceId;

			// Callbacks run on a background thread, so IsCommunicating changes are raised off the
			// UI thread.
			SubscribeToEventAggregator(ThreadOption.BackgroundThread);
		}

		#endregion Constructors

		#region Public Wrappers

		/// <summary>
		/// Boolean determining if the device is currently able to communicate
		/// with the host PC. If this property returns false, assume that the device
		/// is offline, otherwise, the device is online.
		/// </summary>
		public bool IsCommunicating
		{
			get { return _IsCommunicating; }
			private set { SetProperty(ref _IsCommunicating, value); }
		}

		#endregion Public Wrappers

		#region Base Method Implementations

		/// <summary>
		/// Sets appropriate property when a response is received
		/// </summary>
		protected override void OnChangeCallBack(RX63NCommunicationEventArgs e)
		{
			// Every device's events arrive here. Filter carries the device id, and other devices'
			// events are ignored.
			if (e.Filter != _DeviceId) return;
			IsCommunicating = e.Value;
		}

		#endregion Base Method Implementations
	}
}
