/*
 * Tracks whether one named device is busy by listening to shared busy-changed events and keeping
 * only those whose process group equals the name given at construction.
 */
using Belrador.MVVM.ViewModels.Base;
using Belrador.MVVM.Modules.ApplicationStatus.Events;
using Prism.Events;

namespace SyreTro.Infrastructure.ViewModels
{
	public class IsFPBusyViewModel : SubViewModelBase<IsBusyChangedEvent, IsBusyChangedEventArgs>
	{
		private readonly string _DeviceName;

		private bool _IsBusy;

		public IsFPBusyViewModel(EventAggregator eventAggregator, string deviceName) 
			: base(eventAggregator, true)
		{
			_DeviceName = deviceName;
		}

		public bool IsBusy
		{
			get { return _IsBusy; }
			private set { SetProperty(ref _IsBusy, value); }
		}

		protected override void OnChangeCallBack(IsBusyChangedEventArgs e)
		{
			// Events for other process groups are ignored; the string comparison is exact and
			// case-sensitive.
			if (e.ProcessGroup != _DeviceName) return;

			IsBusy = e.Value;
		}
	}
}
