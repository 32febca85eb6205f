/*
 * Extends the file view model with a TPublisher that is started on the current model and stopped
 * whenever the model is replaced. Any property change the publisher reports marks the file as
 * needing a save, resets the saved-at value and is rebroadcast under the same name. The publisher
 * is created and subscribed in the constructor. On dispose it is detached and disposed before the
 * base class releases its file handler.
 */
using Belrador.MVVM.Commands;
using Belrador.MVVM.Models;
using Belrador.MVVM.Models.Base;
using Belrador.MVVM.Utils.FileHandler;
using Prism.Events;
using System;
using System.ComponentModel;

namespace Belrador.MVVM.ViewModels.Base
{
    public abstract class BelradorFileViewModelBase<TModel, TPublisher>
        : BelradorFileViewModelBase<TModel>
        where TModel : class, INotifyPropertyChanged, new()
        where TPublisher : IDataModelPublisher<TModel>, INotifyPropertyChanged, IDisposable, new()
    {
        #region Fields.

        private TPublisher _Publisher;
        private bool _Disposed = false;

        #endregion Fields

        #region Constructors.

        /// <summary>
        /// The base constructor has run by now, so the base's own handlers are in place before the
        /// publisher is created and subscribed.
        /// </summary>
        public BelradorFileViewModelBase()
            : base()
        {
            _Publisher = new TPublisher { };
            SubscribeToPublisherPropertyChanged();
        }

        /// <summary>
        /// Chains to the parameterless constructor, so the publisher exists before its aggregator
        /// is set.
        /// </summary>
        public BelradorFileViewModelBase(EventAggregator eventAggregator)
            : this()
        {
            SetPublisherEventAggregator(eventAggregator);
        }

        #endregion Constructors.

        #region Public Methods.

        public void StartPublishing(TModel dataModel)
        {
            _Publisher.StartPublishing(dataModel);
        }

        public void StopPublishing()
        {
            _Publisher.StopPublishing();
        }

        #endregion Public Methods.

        #region Protected Methods.

        protected void DisableOnPropertyChangedRebroadcast()
        {
            _Publisher.DisableOnPropertyChangedRebroadcast();
        }

        protected void EnableOnPropertyChangedRebroadcast()
        {
            _Publisher.EnableOnPropertyChangedRebroadcast();
        }

        protected void RepublishAll()
        {
            _Publisher.RepublishAll();
        }

        /// <summary>
        /// Stops the publisher before the model is swapped and starts it on the new one afterward,
        /// so it is never left running on the replaced model. This runs on each file load through
        /// the base class's FileLoaded handler.
        /// </summary>
        protected override void SetModel(TModel model)
        {
            StopPublishing();

            base.SetModel(model);

            StartPublishing(model);
        }

        protected void SetPublisherEventAggregator(EventAggregator eventAggregator)
        {
            _Publisher.SetEventAggregator(eventAggregator);
        }

        #endregion Protected Methods.

        #region Private Methods.

        /// <summary>
        /// Every rebroadcast change counts as an unsaved edit: RequireSave becomes true and the
        /// saved-at value is reset before bindings hear of the change.
        /// </summary>
        private void Publisher_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            this.RequireSave = true;
            ResetFileSavedAt();
            OnPropertyChanged(e.PropertyName);
        }

        private void SubscribeToPublisherPropertyChanged()
        {
            _Publisher.PropertyChanged += Publisher_PropertyChanged;
        }

        private void UnsubscribeFromPublisherPropertyChanged()
        {
            if (_Publisher != null)
                _Publisher.PropertyChanged -= Publisher_PropertyChanged;
        }

        #endregion Private Methods.

        #region IDisposable Support.

        /// <summary>
        /// Disposes the publisher first and then always calls the base method. The base guards its
        /// own cleanup with a separate flag, so repeated calls do nothing further there.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (!_Disposed)
            {
                if (disposing)
                {
                    UnsubscribeFromPublisherPropertyChanged();

                    if (_Publisher != null)
                        _Publisher.Dispose();
                }

                _Disposed = true;
            }

            base.Dispose(disposing);
        }

        #endregion IDisposable Support.
    }
}
