using Prism.Events;

namespace Belrador.MVVM.Models
{
    /// <summary>
    /// Publishes the property changes of a data model through the event aggregator.
    /// </summary>
    public interface IDataModelPublisher<TDataModel>
    {
        void DisableOnPropertyChangedRebroadcast();

        void EnableOnPropertyChangedRebroadcast();

        void RepublishAll();

        void SetEventAggregator(EventAggregator eventAggregator);

        void StartPublishing(TDataModel dataModel);

        void StopPublishing();
    }
}
