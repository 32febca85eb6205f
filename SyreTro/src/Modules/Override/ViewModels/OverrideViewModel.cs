/*
 * Edits and persists the override settings by wrapping an Override model in a file-backed view
 * model base and exposing its properties for binding. Model changes are re-raised as this view
 * model's own PropertyChanged events, which set RequireSave unless the property is on the ignore
 * list, and a completed load or save clears it again. The CurrentComport values are a separate
 * snapshot of the ports as last loaded or defaulted, kept out of save tracking. LoadDefaultFile
 * loads the default file or, when none exists, writes one filled with default values.
 */
namespace SyreTro.Modules.Override.ViewModels
{
    using Belrador.MVVM.Commands;
    using Belrador.MVVM.ViewModels.Base;
    using SyreTro.Infrastructure.Directories;
    using SyreTro.Modules.Override.Models;
    using System.Diagnostics;

    public class OverrideViewModel : IOViewModelBase<Models.Override>, Models.IOverride
   {
      /// <summary>
      /// Snapshot fields filled by UpdateCurrentValues; they live here rather than in the model.
      /// </summary>
      private byte _CurrentComportFP1;
      private byte _CurrentComportFP2;
      private byte _CurrentComportFP3;
      private byte _CurrentComportFP4;
      private Models.Override _Model;

      public OverrideViewModel()
         : base()
      {
         // At design time the constructor stops here and Model stays null; the getters then return
         // fixed defaults and the Model getter supplies a fresh instance.
         if (IsDesignTime)
            return;

         DefaultExtension = "FPOverride";
         DefaultSelectedExportFormat = "FPOverride";
         DefaultFolder = Paths.GetPaths("C:\\").Configuration;

         // Changes to the snapshot properties must not mark the settings as needing a save.
         AddToIgnoreList("CurrentComportFP1");
         AddToIgnoreList("CurrentComportFP2");
         AddToIgnoreList("CurrentComportFP3");
         AddToIgnoreList("CurrentComportFP4");

         // Assigned through the setter so the model's change events get wired to this view model.
         Model = new Models.Override();

         PropertyChanged += OverrideFileViewModel_PropertyChanged;
         FileLoaded += OverrideFileViewModel_FileLoaded;
         FileSaved += OverrideFileViewModel_FileSaved;

         DeviceManagerCommand = new BelradorCommand(DeviceManagerExecute);
      }

      /// <summary>
      /// Pass-through to the model; the setter raises nothing itself, the model's notification
      /// comes back through Model_PropertyChanged under the same name.
      /// </summary>
      public byte ComportFP1
      {
         get
         {
            return IsDesignTime ? (byte)0 : Model.ComportFP1;
         }
         set
         {
            if (!IsDesignTime)
               Model.ComportFP1 = value;
         }
      }

      public byte ComportFP2
      {
         get
         {
            return IsDesignTime ? (byte)0 : Model.ComportFP2;
         }
         set
         {
            if (!IsDesignTime)
               Model.ComportFP2 = value;
         }
      }

      public byte ComportFP3
      {
         get
         {
            return IsDesignTime ? (byte)0 : Model.ComportFP3;
         }
         set
         {
            if (!IsDesignTime)
               Model.ComportFP3 = value;
         }
      }

      public byte ComportFP4
      {
         get
         {
            return IsDesignTime ? (byte)0 : Model.ComportFP4;
         }
         set
         {
            if (!IsDesignTime)
               Model.ComportFP4 = value;
         }
      }

      /// <summary>
      /// The setter is not guarded for design time; its change events are on the ignore list, so
      /// they never set RequireSave.
      /// </summary>
      public byte CurrentComportFP1
      {
         get
         {
            return IsDesignTime ? (byte)0 : _CurrentComportFP1;
         }
         set
         {
            SetProperty(ref _CurrentComportFP1, value, "CurrentComportFP1");
         }
      }

      public byte CurrentComportFP2
      {
         get
         {
            return IsDesignTime ? (byte)0 : _CurrentComportFP2;
         }
         set
         {
            SetProperty(ref _CurrentComportFP2, value, "CurrentComportFP2");
         }
      }

      public byte CurrentComportFP3
      {
         get
         {
            return IsDesignTime ? (byte)0 : _CurrentComportFP3;
         }
         set
         {
            SetProperty(ref _CurrentComportFP3, value, "CurrentComportFP3");
         }
      }

      public byte CurrentComportFP4
      {
         get
         {
            return IsDesignTime ? (byte)0 : _CurrentComportFP4;
         }
         set
         {
            SetProperty(ref _CurrentComportFP4, value, "CurrentComportFP4");
         }
      }

      public BelradorCommand DeviceManagerCommand { get; private set; }

      public bool IsOverrideEnabled
      {
         get
         {
            return IsDesignTime ? false : Model.IsOverrideEnabled;
         }
         set
         {
            if (!IsDesignTime)
               Model.IsOverrideEnabled = value;
         }
      }

      /// <summary>
      /// The setter moves the PropertyChanged subscription from the old model to the new one, so a
      /// replaced model no longer drives this view model, and null is accepted without a
      /// subscription.
      /// </summary>
      protected override Models.Override Model
      {
         get
         {
            // Only at design time with no model does the getter hand back a new, unwired instance
            // on each call.
            if (_Model == null && IsDesignTime)
                return new Models.Override();

            return _Model;
         }
         set
         {
            if (_Model != null)
            {
               _Model.PropertyChanged -= Model_PropertyChanged;
            }
            _Model = value;
            if (_Model != null)
            {
               _Model.PropertyChanged += Model_PropertyChanged;
            }
         }
      }

      /// <summary>
      /// When the default file exists it is loaded; otherwise the ports are reset to 0, copied into
      /// the snapshot and written out as a new default file. An exception is only traced by its
      /// message, so the model keeps whatever state the failing step left.
      /// </summary>
      public void LoadDefaultFile()
      {
         try
         {
            if (DoesDefaultFileExist())
            {
               LoadDefaultExecute(null);
            }
            else
            {
               SetDefaultValues();

               UpdateCurrentValues();

               SaveDefaultExecute(null);
            }
         }
         catch (System.Exception ex)
         {
            Trace.WriteLine(ex.Message);
         }
      }

      /// <summary>
      /// Gives callers a detached copy of the settings that later edits here do not change.
      /// </summary>
      public IOverride ShallowCloneOfUnderLyingModel()
      {
         return Model.ShallowClone();
      }

      /// <summary>
      /// Opens the Windows Device Manager console through the shell.
      /// </summary>
      private void DeviceManagerExecute(object obj)
      {
         try
         {
            Process.Start("devmgmt.msc");
         }
         catch (System.Exception) { }
      }

      /// <summary>
      /// Only a non-blank file name counts as a completed load: the model now matches the file, so
      /// RequireSave is cleared and the snapshot refreshed from the loaded ports.
      /// </summary>
      private void OverrideFileViewModel_FileLoaded(object sender, string fileName)
      {
         if (!string.IsNullOrWhiteSpace(fileName))
         {
            RequireSave = false;

            UpdateCurrentValues();
         }
      }

      /// <summary>
      /// A save clears RequireSave but leaves the snapshot unchanged.
      /// </summary>
      private void OverrideFileViewModel_FileSaved(object sender, string fileName)
      {
         if (!string.IsNullOrWhiteSpace(fileName))
         {
            RequireSave = false;
         }
      }

      /// <summary>
      /// Any property not on the ignore list, including changes relayed from the model, marks the
      /// settings unsaved and clears FileSavedAt.
      /// </summary>
      private void OverrideFileViewModel_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
      {
         if (!RequiredSaveIgnoreList.Contains(e.PropertyName))
         {
            RequireSave = true;

            FileSavedAt = string.Empty;
         }
      }

      /// <summary>
      /// Re-raising under the same name updates bindings to the matching pass-through property and
      /// also drives save tracking.
      /// </summary>
      private void Model_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
      {
         OnPropertyChanged(e.PropertyName);
      }

      private void SetDefaultValues()
      {
         Model.SetDefaultValues();
      }

      /// <summary>
      /// Reads through the pass-through getters, so the snapshot takes the model's current values.
      /// </summary>
      private void UpdateCurrentValues()
      {
         CurrentComportFP1 = ComportFP1;
         CurrentComportFP2 = ComportFP2;
         CurrentComportFP3 = ComportFP3;
         CurrentComportFP4 = ComportFP4;
      }
   }
}
