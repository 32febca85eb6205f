using System;
using Prism.Events;
using Belrador.MVVM.Modules.StepStatus.Enums;

namespace Belrador.MVVM.Modules.StepStatus.Events
{
   /// <summary>
   /// The event to threadsafe  communicate step status.
   /// </summary>
   public class StepChangedEvent : PubSubEvent<StepChangedEventArgs>
   {

   }

   /// <summary>
   /// The step status args.
   /// </summary>
   public class StepChangedEventArgs : EventArgs
   {
      /// <summary>
      /// Initializes a new instance of the <see cref="StepChangedEventArgs"/> class.
      /// </summary>
      public StepChangedEventArgs()
      {
         // Without an id no step matches, so receivers using this constructor show every step as
         // not running.
         GroupdId = string.Empty;
         Id = string.Empty;
         Status = StepStatusTypes.Visible;
      }

      /// <summary>
      /// Initializes a new instance of the <see cref="StepChangedEventArgs"/> class.
      /// </summary>
      /// <param name="id">The identifier of the step.</param>
      public StepChangedEventArgs(string id)
      {
         GroupdId = string.Empty;
         Id = id;
         // With only an id the step is reported as Running, which marks it as the highlighted
         // step.
         Status = StepStatusTypes.Running;
      }

      /// <summary>
      /// Initializes a new instance of the <see cref="StepChangedEventArgs"/> class.
      /// </summary>
      /// <param name="id">The identifier of the step.</param>
      /// <param name="status">The status.</param>
      public StepChangedEventArgs(string id, StepStatusTypes status)
      {
         GroupdId = string.Empty;
         Id = id;
         Status = status;
      }

      /// <summary>
      /// Initializes a new instance of the <see cref="StepChangedEventArgs" /> class.
      /// </summary>
      /// <param name="id">The identifier.</param>
      /// <param name="status">The status.</param>
      /// <param name="groupdId">The groupd identifier.</param>
      public StepChangedEventArgs(string id, StepStatusTypes status, string groupdId)
      {
         GroupdId = groupdId;
         Id = id;
         Status = status;
      }

      /// <summary>
      /// Gets the identifier of the group.
      /// </summary>
      /// <value>
      /// The identifier of the group.
      /// </value>
      public string GroupdId { get; private set; }

      /// <summary>
      /// Gets the identifier of the step.
      /// </summary>
      /// <value>
      /// The identifier of the step.
      /// </value>
      public string Id { get; private set; }

      /// <summary>
      /// Gets the status of the step.
      /// </summary>
      /// <value>
      /// The status of the step.
      /// </value>
      public StepStatusTypes Status { get; private set; }
   }
}
