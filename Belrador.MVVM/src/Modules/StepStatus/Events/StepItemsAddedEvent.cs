using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Belrador.MVVM.Modules.StepStatus.Models;
using Prism.Events;

namespace Belrador.MVVM.Modules.StepStatus.Events
{
   /// <summary>
   /// Event for updating step collections
   /// </summary>
   public class StepItemsAddedEvent : PubSubEvent<StepItemsAddedEventArgs>
   {

   }

   /// <summary>
   /// Event for updating step collections
   /// </summary>
   public class StepItemsAddedEventArgs : EventArgs
   {
      /// <summary>
      /// The items
      /// </summary>
      public readonly ObservableCollection<StepItem> Collection;

      /// <summary>
      /// Initializes a new instance of the <see cref="StepItemsAddedEventArgs" /> class.
      /// </summary>
      public StepItemsAddedEventArgs()
      {
      }

      /// <summary>
      /// Initializes a new instance of the <see cref="StepItemsAddedEventArgs" /> class.
      /// </summary>
      /// <param name="items">The items.</param>
      public StepItemsAddedEventArgs(IEnumerable<StepItem> items)
      {
         Collection = new ObservableCollection<StepItem>(items);
      }
   }
}
