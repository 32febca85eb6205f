using Belrador.MVVM.Modules.StepStatus.Enums;
using Belrador.MVVM.Modules.StepStatus.Events;
using Belrador.MVVM.ViewModels.Base;
using Prism.Events;
using System.Collections.ObjectModel;
using Belrador.MVVM.Modules.StepStatus.Models;
using System.Windows.Media;

namespace Belrador.MVVM.Modules.StepStatus.ViewModels
{
   /// <summary>
   /// Base class for Step Status controls. 
   /// Step Status controls require step status to be completed in multiple containers: grids, tab items, etc..
   /// </summary>
   /// <seealso cref="Belrador.MVVM.ViewModels.Base.SubViewModelBase{Belrador.MVVM.Modules.StepStatus.Events.StepChangedEvent, Belrador.MVVM.Modules.StepStatus.Events.StepChangedEventArgs}" />
   public abstract class StepStatusViewModelBase : SubViewModelBase<StepChangedEvent, StepChangedEventArgs>
   {
      private StepCollectionViewModel _Vm;
      private bool _Disposed;

      public StepStatusViewModelBase()
          : base(null, true)
      {
         // The design-time path builds the parameterless collection view model, which still holds
         // the Idle step.
         _Vm = new StepCollectionViewModel();
      }

      public StepStatusViewModelBase(EventAggregator eventAggregator, ThreadOption threadOption)
          : base(eventAggregator, threadOption, true)
      {
         _Vm = new StepCollectionViewModel(eventAggregator);
      }

      public StepStatusViewModelBase(EventAggregator eventAggregator)
          : base(eventAggregator, ThreadOption.UIThread, true)
      {
         // At design time _Vm stays null, so reading Collection throws a NullReferenceException.
         if (IsDesignTime)
         {
            return;
         }
         _Vm = new StepCollectionViewModel(eventAggregator);
      }

      /// <summary>
      /// Gets the collection of step items.
      /// </summary>
      /// <value>
      /// The collection.
      /// </value>
      public ObservableCollection<StepItem> Collection
      {
         get
         {
            return _Vm.Collection;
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
               if (_Vm != null)
               {
                  _Vm.Dispose();
               }
            }
            _Disposed = true;
         }

         base.Dispose(disposing);
      }
   }

   /// <summary>
   /// View Model for a step status control UI
   /// </summary>
   /// <seealso cref="Belrador.MVVM.Modules.StepStatus.ViewModels.StepStatusViewModelBase" />
   public class StepStatusViewModel : StepStatusViewModelBase
   {
      public StepStatusViewModel()
          : base(null)
      {
      }

      public StepStatusViewModel(EventAggregator eventAggregator)
          : base(eventAggregator)
      {
      }

      /// <summary>
      /// Called when past events have callback. Executes on the UI thread.
      /// </summary>
      /// <param name="e">The <see cref="StepChangedEventArgs" /> instance containing the event data.</param>
      protected override void OnChangeCallBack(StepChangedEventArgs e)
      {
         // Every step not matching the event is set to black, so at most one step is green; an
         // event with any status other than Running clears all highlighting.
         foreach (var item in Collection)
         {
            if (item.Id == e.Id && e.Status == StepStatusTypes.Running)
            {
               item.SetForeGround(Colors.Green);
            }
            else
            {
               item.SetForeGround(Colors.Black);
            }
         }
      }
   }
}
