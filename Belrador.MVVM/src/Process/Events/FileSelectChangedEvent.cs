using Belrador.MVVM.Events;
using Prism.Events;

namespace Belrador.MVVM.Process.Events
{
   /// <summary>
   /// Event for communicating file choice change
   /// </summary>
   public class FileSelectChangedEvent : PubSubEvent<FileSelectChangedEventArgs>
   {
   }

   /// <summary>
   /// Event args for FileSelectChangedEvent
   /// </summary>
   public class FileSelectChangedEventArgs : GenericChangedEventArgs<string>
   {
      /// <summary>
      /// Initializes a new instance of the <see cref="FileSelectChangedEventArgs" /> class.
      /// </summary>
      public FileSelectChangedEventArgs()
      {
      }

      /// <summary>
      /// Initializes a new instance of the <see cref="FileSelectChangedEventArgs"/> class.
      /// </summary>
      /// <param name="value">The value.</param>
      /// <param name="sender">The sender.</param>
      public FileSelectChangedEventArgs(string value, object sender = null)
         : base(value, "FileSelect", sender)
      {
      }
   }
}
