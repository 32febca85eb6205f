using System.Windows.Media;
using Belrador.MVVM.Modules.StepStatus.Enums;
using Prism.Mvvm;

namespace Belrador.MVVM.Modules.StepStatus.Models
{
   /// <summary>
   /// Model class for step item.
   /// </summary>
   public class StepItem : BindableBase, IStepItem
   {
      private Brush _Foreground;
      private StepStatusTypes _Status;

      /// <summary>
      /// Initializes a new instance of the <see cref="StepItem" /> class.
      /// </summary>
      /// <param name="id">The identifier.</param>
      /// <param name="description">The description.</param>
      public StepItem(int id, string description)
      {
         Description = description;
         // Every new step starts in black, the colour StepStatusViewModel uses for steps that are
         // not running.
         Foreground = new SolidColorBrush(Colors.Black);
         Id = id.ToString();
      }

      /// <summary>
      /// Initializes a new instance of the <see cref="StepItem"/> class.
      /// </summary>
      /// <param name="id">The identifier.</param>
      /// <param name="description">The description.</param>
      public StepItem(string id, string description)
      {
         Description = description;
         Foreground = new SolidColorBrush(Colors.Black);
         Id = id;
      }

      /// <summary>
      /// Initializes a new instance of the <see cref="StepItem"/> class.
      /// </summary>
      /// <param name="item">The item to clone.</param>
      internal StepItem(StepItem item)
      {
         // The clone shares the source's Brush instance; SetForeGround assigns a new brush, so
         // recolouring one copy leaves the other unchanged.
         Description = item.Description;
         Foreground = item.Foreground;
         Id = item.Id;
         Status = item.Status;
      }

      /// <summary>
      /// Gets the description of the step.
      /// </summary>
      /// <value>
      /// The description.
      /// </value>
      public string Description { get; private set; }

      /// <summary>
      /// Gets the color used to display visual queue when step active
      /// </summary>
      /// <value>
      /// The color of the foreground.
      /// </value>
      public Brush Foreground
      {
         get
         {
            return _Foreground;
         }
         private set
         {
            SetProperty(ref _Foreground, value);
         }
      }

      /// <summary>
      /// Gets the identifier of this step.
      /// </summary>
      /// <value>
      /// The identifier.
      /// </value>
      public string Id { get; private set; }

      /// <summary>
      /// Gets the visibility status of the step.
      /// </summary>
      /// <value>
      /// The status.
      /// </value>
      public StepStatusTypes Status
      {
         get
         {
            return _Status;
         }
         private set
         {
            SetProperty(ref _Status, value);
         }
      }

      /// <summary>
      /// Clones this instance for usage in a target collection
      /// </summary>
      /// <returns><see cref="StepItem"/></returns>
      public StepItem Clone()
      {
         return new StepItem(this);
      }

      /// <summary>
      /// Changes the foreground visual queue color.
      /// </summary>
      /// <param name="color">The color.</param>
      public void SetForeGround(Color color)
      {
         Foreground = new SolidColorBrush(color);
      }

      /// <summary>
      /// Sets the visibility status of the step.
      /// </summary>
      /// <param name="status">The status.</param>
      public void SetStatus(StepStatusTypes status)
      {
         Status = status;
      }

      public override string ToString()
      {
         // Formats as "id. description", e.g. "0. Idle" for the default step.
         return string.Format("{0}. {1}", Id, Description);
      }
   }
}
