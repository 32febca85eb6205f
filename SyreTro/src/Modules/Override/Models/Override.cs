/*
 * Holds the per-instrument override settings, four port numbers and an enable flag, as an
 * XML-serializable bindable model that raises change notifications through SetProperty. The view
 * model wraps one instance and relays its notifications. The extension method picks one port by
 * device through the IOverride interface, so the same lookup works on the model and on the view
 * model.
 */
namespace SyreTro.Modules.Override.Models
{
    using Belrador.MVVM.Models;
    using SyreTro.OptionCollections.FPDeviceCollection.Enum;
    using Prism.Mvvm;
    using System;
    using System.Xml.Serialization;

   /// <summary>
   /// The XmlType name sets the type name the XML serializer writes and expects, so saved files
   /// stay readable under this name whatever the class is called.
   /// </summary>
   [Serializable]
   [XmlType(TypeName = "InstrumentOverrideModel")]
   public class Override : BindableBase, IFileModel<Override>, IOverride
   {
      private byte _ComportFP1;
      private byte _ComportFP2;
      private byte _ComportFP3;
      private byte _ComportFP4;
      private bool _IsOverrideEnabled;

      /// <summary>
      /// These assignments go through the setters, but the fields already hold 0 and false, so
      /// SetProperty sees no change and raises no events.
      /// </summary>
      public Override()
      {
         IsOverrideEnabled = false;
         ComportFP1 = 0;
         ComportFP2 = 0;
         ComportFP3 = 0;
         ComportFP4 = 0;
      }

      public byte ComportFP1
      {
         get
         {
            return _ComportFP3;
         }
         set
         {
            SetProperty(ref _ComportFP3, value, "ComportFP1");
         }
      }

      public byte ComportFP2
      {
         get
         {
            return _ComportFP4;
         }
         set
         {
            SetProperty(ref _ComportFP4, value, "ComportFP2");
         }
      }

      public byte ComportFP3
      {
         get
         {
            return _ComportFP1;
         }
         set
         {
            SetProperty(ref _ComportFP1, value, "ComportFP3");
         }
      }

      public byte ComportFP4
      {
         get
         {
            return _ComportFP2;
         }
         set
         {
            SetProperty(ref _ComportFP2, value, "ComportFP4");
         }
      }

      public bool IsOverrideEnabled
      {
         get
         {
            return _IsOverrideEnabled;
         }
         set
         {
            SetProperty(ref _IsOverrideEnabled, value, "IsOverrideEnabled");
         }
      }

      /// <summary>
      /// Resets only the four port numbers to 0; IsOverrideEnabled keeps whatever value it had.
      /// </summary>
      public void SetDefaultValues()
      {
         ComportFP1 = 0;
         ComportFP2 = 0;
         ComportFP3 = 0;
         ComportFP4 = 0;
      }

      /// <summary>
      /// The settings are byte and bool value types, so the clone holds its own copy of them and
      /// later edits to this instance do not change its settings.
      /// </summary>
      public Override ShallowClone()
      {
         return MemberwiseClone() as Override;
      }
   }

   internal static class OverrideExtensions
   {
      /// <summary>
      /// Any device value outside FP1 to FP4 yields 0, the same value an unset port holds.
      /// </summary>
      internal static byte GetComport(this IOverride iOverride, FPDevices device)
      {
         switch (device)
         {
            case FPDevices.FP1:
               return iOverride.ComportFP1;

            case FPDevices.FP2:
               return iOverride.ComportFP2;

            case FPDevices.FP3:
               return iOverride.ComportFP3;

            case FPDevices.FP4:
               return iOverride.ComportFP4;

            default:
               return 0;
         }
      }
   }
}
