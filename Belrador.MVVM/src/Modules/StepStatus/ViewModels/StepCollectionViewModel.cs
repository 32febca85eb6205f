using System.Collections.ObjectModel;
using Belrador.MVVM.Modules.StepStatus.Events;
using Belrador.MVVM.Modules.StepStatus.Models;
using Belrador.MVVM.ViewModels.Base;
using Prism.Events;

namespace Belrador.MVVM.Modules.StepStatus.ViewModels
{
   /// <summary>
   /// View Model class for a step collection used in a view.
   /// </summary>
   public class StepCollectionViewModel : SubViewModelBase<StepItemsAddedEvent, StepItemsAddedEventArgs>
   {
      private ObservableCollection<StepItem> _Collection;
      private bool _Disposed;

      /// <summary>
      /// Initializes a new instance of the <see cref="StepCollectionViewModel"/> class.
      /// </summary>
      public StepCollectionViewModel()
         : base(null, true)
      {
         // The parameterless path skips the design-time check, so the designer still sees the Idle
         // step.
         _Collection = new ObservableCollection<StepItem>();
         Initialize();
      }

      /// <summary>
      /// Initializes a new instance of the <see cref="StepCollectionViewModel"/> class.
      /// </summary>
      /// <param name="eventAggregator">The event aggregator.</param>
      internal StepCollectionViewModel(EventAggregator eventAggregator)
         : base(eventAggregator, ThreadOption.UIThread, true)
      {
         // At design time _Collection stays null, and Collection returns null to bindings.
         if (IsDesignTime)
         {
            return;
         }
         _Collection = new ObservableCollection<StepItem>();
         Initialize();
      }

      /// <summary>
      /// Gets the collection of steps.
      /// </summary>
      /// <value>
      /// The collection.
      /// </value>
      public ObservableCollection<StepItem> Collection
      {
         get
         {
            return _Collection;
         }
      }

      /// <summary>
      /// Initializes the collection with default step.
      /// </summary>
      private void Initialize()
      {
         // A single Idle step with id 0 shows until the first StepItemsAddedEvent replaces the
         // list.
         _Collection.Add(new StepItem(0, "Idle"));
      }

      /// <summary>
      /// Called when [change call back].
      /// </summary>
      /// <param name="e"><see cref="StepItemsAddedEventArgs"/></param>
      protected override void OnChangeCallBack(StepItemsAddedEventArgs e)
      {
         // Items are cloned so colour or status changes in this view do not alter the publisher's
         // list or other subscribers' copies.
         try
         {
            // A null Collection in the event args throws after the clear and is swallowed, leaving
            // an empty step list.
            _Collection.Clear();
            foreach (var item in e.Collection)
            {
               _Collection.Add(item.Clone());
            }
         }
         catch (System.Exception)
         {
         }
      }

      /// <summary>
      /// Releases unmanaged and - optionally - managed resources
      /// </summary>
      /// <param name="disposing">true to release both managed and unmanaged resources; false to release only unmanaged resources.</param>
      protected override void Dispose(bool disposing)
      {
         if (!_Disposed)
         {
            if (disposing)
            {
               if (_Collection != null)
               {
                  _Collection.Clear();
               }
            }
            _Disposed = true;
         }

         base.Dispose(disposing);
      }
   }
}
