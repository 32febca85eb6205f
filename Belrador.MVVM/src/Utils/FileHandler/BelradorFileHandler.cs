/*
 * Wraps Windows Forms open and save dialogs around a generic serialization helper, so that one
 * TDataModel file can be loaded and saved and the resulting state can be bound through Prism
 * property-change notifications. The _Extensions map, from extension to display format, feeds
 * every dialog filter. SelectedFileExt chooses which filter entry is preselected, by its position
 * in that map. Loading goes from the dialog to LoadFromPath, the helper's Deserialize, and the
 * FileLoading and FileLoaded events. Saving goes from the dialog to SaveToPath, where extensions
 * are trimmed, FileSaving is raised, the helper's Serialize runs and FileSaved follows.
 * Serialization failures are written to FileErrorMessage and the trace and reported as a false
 * result rather than thrown.
 */
using Belrador.MVVM.Utils.Serialization;
using Prism.Mvvm;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Diagnostics;

using Trace = System.Diagnostics.Trace;

namespace Belrador.MVVM.Utils.FileHandler
{
    /// <summary>
    /// TDataModel must be a class with a public parameterless constructor, the same constraints the
    /// generic serialization helper created below is given.
    /// </summary>
    internal sealed class BelradorFileHandler<TDataModel> : BindableBase, IFileHandler<TDataModel>, IDisposable where TDataModel : class, new()
    {
        #region Fields

        private string _DefaultExtension;
        private string _DefaultFolder;
        private string _DefaultSelectedExportFormat;
        private string _ErrorMessage;
        private bool _IsFileLoaded;
        private bool _IsFileLoading;
        private bool _RequireSave;
        private string _SelectedFileExt;
        private string _SelectedFileName;

        /// <summary>
        /// Maps each extension, without its dot, to the format name shown in dialog filters. Its
        /// enumeration order sets the filter positions that GetExtensionIndex counts.
        /// </summary>
        private Dictionary<string, string> _Extensions = new Dictionary<string, string>();
        /// <summary>
        /// Starts empty, so ShortFileName reports "File Not Loaded" until a load or save succeeds.
        /// </summary>
        private string _FileName = string.Empty;
        private string _FileSavedAt = string.Empty;
        /// <summary>
        /// Created with the handler and set to null on disposal; every load and save goes through
        /// it.
        /// </summary>
        private BelradorFileSerializationHelper<TDataModel> _SerializationHelper = new BelradorFileSerializationHelper<TDataModel>();

        #endregion 

        #region Events

        public event FileLoadedHandler<TDataModel> FileLoaded;
        public event FileLoadingHandler FileLoading;
        public event FileSavedHandler FileSaved;
        public event FileSavingHandler FileSaving;

        #endregion Events

        #region Constructors

        internal BelradorFileHandler()
        {
             
        }

        #endregion

        #region Properties

        public string DefaultExtension
        {
            get { return _DefaultExtension; }
            private set {
                // Stops when the value is unchanged, so setting the same extension again adds
                // nothing and leaves SelectedFileExt alone.
                if (!SetProperty(ref _DefaultExtension, value))
                {
                    return;
                }

                // The pair is stored only once the export format is also known, so whichever of
                // this and DefaultSelectedExportFormat is set second adds the entry. A key that is
                // already present keeps its older format.
                if (!_Extensions.ContainsKey(value) && !string.IsNullOrEmpty(DefaultSelectedExportFormat))
                {
                    _Extensions.Add(value, DefaultSelectedExportFormat);
                }

                // Runs on every change but only fills SelectedFileExt while it is blank, so an
                // extension picked earlier survives a new default.
                SetSelectedFileExtIfEmpty();
            }
        }

        public string DefaultFilePath
        {
            // The folder is joined directly with no separator, so it needs its own trailing one.
            // For example, folder "C:\Data\" and extension "xml" give "C:\Data\Default.xml".
            get { return String.Format("{0}{1}.{2}", _DefaultFolder, "Default", DefaultExtension); }
        }

        public string DefaultFolder
        {
            get { return _DefaultFolder; }
        }

        public string DefaultSelectedExportFormat
        {
            get { return _DefaultSelectedExportFormat; }
            private set {
                if (SetProperty(ref _DefaultSelectedExportFormat, value))
                {

                    // Mirrors the DefaultExtension setter: with no default extension yet, the
                    // format is only stored, and the extension's setter adds the pair later.
                    if (string.IsNullOrEmpty(DefaultExtension))
                    {
                        return;
                    }

                    if (!_Extensions.ContainsKey(DefaultExtension) && !string.IsNullOrEmpty(value))
                    {
                        _Extensions.Add(DefaultExtension, value);
                    }
                }

            }
        }

        public string FileErrorMessage
        {
            get { return _ErrorMessage; }
            private set { SetProperty(ref _ErrorMessage, value); }
        }

        public string FileName
        {
            get { return _FileName; }
            private set {
                if (SetProperty(ref _FileName, value))
                {
                    // ShortFileName is computed from FileName, so its change is announced here for
                    // bindings.
                    OnPropertyChanged("ShortFileName");
                }
            }
        }

        public string FileSavedAt
        {
            get { return _FileSavedAt; }
            private set { SetProperty(ref _FileSavedAt, value); }
        }

        public bool IsFileLoaded
        {
            get { return _IsFileLoaded; }
            private set { SetProperty(ref _IsFileLoaded, value); }
        }

        public bool IsFileLoading
        {
            get { return _IsFileLoading; }
            private set { SetProperty(ref _IsFileLoading, value); }
        }

        public bool RequireSave
        {
            get { return _RequireSave; }
            // Writable from outside; a successful LoadFromPath or SaveToPath sets it back to
            // false.
            set { SetProperty(ref _RequireSave, value); }
        }

        public string RequireSaveMessage
        {
            get { return "Save Required"; }
        }

        public string SelectedFileExt
        {
            get { return _SelectedFileExt; }
            private set { SetProperty(ref _SelectedFileExt, value); }
        }

        public string SelectedFileName
        {
            get { return _SelectedFileName; }
            private set { SetProperty(ref _SelectedFileName, value); }
        }

        public string ShortFileName
        {
            get {
                string stringToReturn = "";

                if (string.IsNullOrWhiteSpace(FileName))
                {
                    stringToReturn = "File Not Loaded";
                }
                else 
                {
                    // This strips every occurrence of the folder text, not only a leading one; when
                    // DefaultFolder is null or empty, FileName is shown whole.
                    var shortFilename = string.IsNullOrEmpty(DefaultFolder) ? FileName : FileName.Replace(DefaultFolder, "");
                    stringToReturn = String.Format("{0}", shortFilename);
                }

                return stringToReturn;
            }
        }

        #endregion Properties

        #region Public Methods

        /// <summary>
        /// Gives the filter entry "json files (*.json)|*.json" for "json". Blank or already present
        /// extensions are ignored, so an existing format name is never overwritten here.
        /// </summary>
        public void AddExtensionAndExportFormat(string extension)
        {
            if (string.IsNullOrWhiteSpace(extension))
            {
                return;
            }

            if (_Extensions.ContainsKey(extension))
            {
                return;
            }

            // The export format is the same as the extension
            _Extensions.Add(extension, extension);
        }

        /// <summary>
        /// Only lets the user pick a file and does not load it. On OK it records SelectedFileExt
        /// from the chosen name and then SelectedFileName, and returns false when no extension can
        /// be read. The filter preselects the entry for the current SelectedFileExt.
        /// </summary>
        public bool CallLoadDialog()
        {
            var openDialog = new OpenFileDialog();

            openDialog.DefaultExt = this.DefaultExtension;
            openDialog.Filter = BuildFilter();
            openDialog.FilterIndex = GetExtensionIndex();
            openDialog.InitialDirectory = _DefaultFolder;

            if (openDialog.ShowDialog() == DialogResult.OK)
            {
                

                if (!GetSelectedFileExtFromDialogFileName(openDialog.FileName))
                {
                    return false;
                }

                SelectedFileName = openDialog.FileName;

                return true;
            }

            return false;
        }

        /// <summary>
        /// True only when DefaultFilePath names an existing file of nonzero length. Any exception
        /// from these checks, such as one for an invalid path, counts as false.
        /// </summary>
        public bool DoesDefaultFileExist()
        {
            try
            {
                if (!File.Exists(DefaultFilePath))
                {
                    return false;
                }

                long fileSize = new System.IO.FileInfo(DefaultFilePath).Length;
                if (fileSize <= 0) { return false; }

                return true;
            }
            catch (Exception)
            {
                
            }

            return false;

        }

        /// <summary>
        /// Unlike CallLoadDialog, this always preselects the first filter entry and loads the
        /// chosen file at once through LoadFromPath. Cancel returns false with no state change.
        /// </summary>
        public bool Load()
        {
            var openDialog = new OpenFileDialog();

            openDialog.DefaultExt = this.DefaultExtension;
            openDialog.Filter = BuildFilter();
            openDialog.FilterIndex = 1;
            openDialog.InitialDirectory = _DefaultFolder;

            if (openDialog.ShowDialog() == DialogResult.OK)
            {
                return LoadFromPath(openDialog.FileName);
            }

            return false;
        }

        public bool LoadFromPath(string path)
        {
            var wasSuccessful = false;
            DeserializeResult<TDataModel> resultOfDeserialize = null;
            
            try
            {
                // IsFileLoading is set before the FileLoading event, so handlers see it true. An
                // exception from a FileLoading handler is caught below and reported as a failed
                // load.
                IsFileLoading = true;
                RaiseFileLoading(path);

                resultOfDeserialize = _SerializationHelper.Deserialize(path);

                // A failed result is turned into an exception so that it shares the catch block's
                // reporting.
                if (!resultOfDeserialize.WasSuccessful)
                {
                    throw new Exception(string.Format(
                        "Deserialization Failed.  Was StreamWriter: {0}, Was Xml Serializer: {1}, Error: {2}",
                        resultOfDeserialize.WasStreamWriterError,
                        resultOfDeserialize.WasXmlSerializerError,
                        resultOfDeserialize.ErrorMessage));
                }

                wasSuccessful = resultOfDeserialize.WasSuccessful;
                
            }
            catch (Exception ex)
            {
                // The message keeps the path and the error. Nothing clears FileErrorMessage on a
                // later success, so it holds the last failure's text.
                FileErrorMessage = string.Format("LoadFromPath {0} Error: {1}", path, ex.Message);
                Trace.WriteLine(FileErrorMessage);
                Trace.WriteLine(ex.StackTrace);
                IsFileLoading = false;

            }

            // On failure none of the state below changes. IsFileLoading is cleared in the catch
            // block and FileName keeps the previous file.
            if (wasSuccessful)
            {
                // FileLoaded fires outside the try block and before the updates below. Its
                // handlers therefore still see the previous FileName, RequireSave and
                // IsFileLoaded, and an exception they throw reaches the caller with IsFileLoading
                // still true.
                RaiseFileLoaded(resultOfDeserialize.DeserializedModel);
                RequireSave = false;
                // Clears any "File Saved" text left over from the previous file.
                ResetFileSavedAt();
                FileName = path;
                IsFileLoading = false;
                IsFileLoaded = true;
            }

            return wasSuccessful;
            
        }

        public void RemoveExtensionAndExportFormat(string extension)
        {
            if (!_Extensions.ContainsKey(extension))
            {
                return;
            }

            _Extensions.Remove(extension);
        }

        public void ResetFileSavedAt()
        {

            FileSavedAt = string.Empty;


        }

        /// <summary>
        /// Preselects the first filter entry and writes through SaveToPath, where the chosen name
        /// may still be trimmed. Cancel returns false without raising any event.
        /// </summary>
        public bool Save(TDataModel dataModel)
        {

            var saveFileDialog = new SaveFileDialog();

            saveFileDialog.DefaultExt = this.DefaultExtension;
            saveFileDialog.Filter = BuildFilter();
            saveFileDialog.FilterIndex = 1;
            saveFileDialog.InitialDirectory = DefaultFolder;

            if (saveFileDialog.ShowDialog() == DialogResult.OK)
            {
                var fileName = saveFileDialog.FileName;

                return SaveToPath(fileName, dataModel);
            }

            return false;
        }

        public bool SaveToPath(string path, TDataModel dataModel)
        {
            
            // The event, the stored FileName and the write below all use the trimmed name.
            var fileNameToSave = TrimDuplicateFileExtensions(path);

            // FileSaving runs before the try block, so an exception from a handler escapes before
            // anything is written.
            if (FileSaving != null)
            {
                FileSaving(this, fileNameToSave);
            }

            var wasSuccessful = false;

            try
            {


                var resultOfSerialize =  _SerializationHelper.Serialize(fileNameToSave, dataModel);

                if (!resultOfSerialize.WasSuccessful)
                {
                    throw new Exception(String.Format(
                        "Serialization Failed.  Was StreamWriter: {0}, Was Xml Serializer: {1}, Error: {2}",
                        resultOfSerialize.WasStreamWriterError,
                        resultOfSerialize.WasXmlSerializerError,
                        resultOfSerialize.ErrorMessage));

                }

                // State changes only after a successful write: RequireSave clears, FileName takes
                // the trimmed path and FileSavedAt gets the "File Saved." text with the local
                // short time.
                wasSuccessful = true;

                RequireSave = false;
                FileName = fileNameToSave;
                FileSavedAt = String.Format("File Saved. {0}", System.DateTime.Now.ToShortTimeString());


            }
            catch (Exception ex)
            {
                FileErrorMessage = String.Format("StreamWriter: {0} Error: {1}", fileNameToSave, ex.Message);
                Trace.WriteLine(FileErrorMessage);
                Trace.WriteLine(ex.StackTrace);
            }

            // Raised after the state update, so handlers receive the new FileName.
            if (wasSuccessful)
            {
                RaiseFileSaved();
            }

            return wasSuccessful;
        }

        /// <summary>
        /// Unlike Save, the dialog preselects the filter for SelectedFileExt, and the chosen name
        /// is kept in SelectedFileName before writing. The save dialog does not update
        /// SelectedFileExt.
        /// </summary>
        public bool SaveToSelectedFilePath(TDataModel dataModel)
        {
            if(!CallSaveDialog())
            {
                return false;
            }

            return SaveToPath(SelectedFileName, dataModel);
        }

        public void SetDefaultExtension(string defaultExtension)
        {
            DefaultExtension = defaultExtension;
        }

        /// <summary>
        /// With no earlier export format, the second call adds the entry extension→extension. If a
        /// format was already set, the first call adds the extension with that older format, and
        /// the second call keeps it.
        /// </summary>
        public void SetDefaultExtensionAndExportFormat(string extension)
        {
            SetDefaultExtension(extension);
            SetDefaultSelectedExportFormat(extension);
        }

        /// <summary>
        /// Stored without a change notification, so bindings to DefaultFolder, DefaultFilePath or
        /// ShortFileName are not refreshed by this call.
        /// </summary>
        public void SetDefaultFolder(string defaultFolder)
        {
            _DefaultFolder = defaultFolder;
        }

        public void SetDefaultSelectedExportFormat(string defaultSelectedExportFormat)
        {
            DefaultSelectedExportFormat = defaultSelectedExportFormat;
        }
        
        public void SetSelectedFileExt(string selectedFileExt)
        {
            SelectedFileExt = selectedFileExt;
        }

        #endregion Public Methods

        #region Private Methods

        /// <summary>
        /// Builds entries in dictionary order and appends a catch-all entry. For example,
        /// {"xml":"XML"} gives "XML files (*.xml)|*.xml|All files (*.*)|*.*".
        /// </summary>
        private string BuildFilter()
        {

            var filterFormat = new List<string>();

            var filterToReturn = string.Empty;

            foreach (var kvp in _Extensions)
            {
                 filterFormat.Add(String.Format("{1} files (*.{0})|*.{0}", kvp.Key, kvp.Value));
            }

            foreach (var item in filterFormat)
            {
                filterToReturn += String.Format("{0}|", item);
            }

            filterToReturn += "All files (*.*)|*.*";

            return filterToReturn;
        }

        private bool CallSaveDialog()
        {
            var saveFileDialog = new SaveFileDialog();

            saveFileDialog.DefaultExt = this.DefaultExtension;
            saveFileDialog.Filter = BuildFilter();
            saveFileDialog.FilterIndex = GetExtensionIndex();
            saveFileDialog.InitialDirectory = DefaultFolder;

            if (saveFileDialog.ShowDialog() == DialogResult.OK)
            {
                SelectedFileName = saveFileDialog.FileName;
  
                return true;
            }

            return false;
        }

        /// <summary>
        /// Returns the 1-based position of SelectedFileExt among the keys, matching the order
        /// BuildFilter uses for dialog FilterIndex. For example, keys [xml, json] with "JSON"
        /// selected give 2, and no match gives 1.
        /// </summary>
        private int GetExtensionIndex()
        {
            var index = 0;

            foreach (var kvp in _Extensions)
            {
                index += 1;

                // Keys are compared with the selected extension, ignoring case.
                if(string.Equals(kvp.Key, SelectedFileExt, StringComparison.OrdinalIgnoreCase))
                {
                    return index;
                }
            }

            return 1;
        }

        /// <summary>
        /// Takes the last dot-separated part of the file name, so "report.xml" gives "xml". A name
        /// with no dot gives the whole name, and a trailing dot gives a blank result and false.
        /// SelectedFileExt changes only on success.
        /// </summary>
        private bool GetSelectedFileExtFromDialogFileName(string fileName)
        {
            if (string.IsNullOrWhiteSpace(fileName))
            {
                return false;
            }

            string ext = string.Empty;

            var shortName = Path.GetFileName(fileName);
            var arrayOfString = shortName.Split('.');

            var length = arrayOfString.Length;

            if (length <= 0)
            {
                return false;
            }

            bool isDotOnEnd = false;

            // If the name ends with a format name that contains a dot, a two-part extension is
            // assumed. For example, "a.tar.gz" yields "tar.gz".
            foreach (var kvp in _Extensions)
            {
                // Compares the formats, meaning the dictionary values, not the keys, and ignores
                // case.
                if (kvp.Value.Contains('.') && shortName.EndsWith("." + kvp.Value, StringComparison.OrdinalIgnoreCase))
                {
                    isDotOnEnd = true;
                }
            }

            ext = arrayOfString[length-1];

            if (isDotOnEnd && length > 1)
            {
                ext = arrayOfString[length - 2] + "." + ext;
            }

            if (string.IsNullOrWhiteSpace(ext))
            {
                return false;
            }

            SelectedFileExt = ext;

            return true;
        }

        private void LoadDefaultExecute(object arg)
        {
            LoadFromPath(DefaultFilePath);
        }

        private void LoadExecute(object arg)
        {
            Load();
        }

        /// <summary>
        /// Passes null as the sender, whereas the other events pass this handler.
        /// </summary>
        private void RaiseFileLoaded(TDataModel dataModel)
        {
            if (FileLoaded != null)
            {
                FileLoaded(null, dataModel);
            }
        }

        private void RaiseFileLoading(string path)
        {
            if (FileLoading != null)
            {
                FileLoading(this, path);
            }
        }

        private void RaiseFileSaved()
        {
            if (FileSaved != null)
            {
                // Sends FileName, so it has to run after SaveToPath has stored the new name.
                FileSaved(this, FileName);
            }
        }

        /// <summary>
        /// "NONE" marks that no extension is known. It matches no key in GetExtensionIndex unless
        /// one is so named, so the first filter entry is preselected.
        /// </summary>
        private void SetSelectedFileExtIfEmpty()
        {
            if (!string.IsNullOrWhiteSpace(SelectedFileExt))
            {
                return;
            }

            if (string.IsNullOrWhiteSpace(DefaultExtension))
            {
                SelectedFileExt = "NONE";
                return;
            }

            SelectedFileExt = DefaultExtension;
        }

        /// <summary>
        /// Makes a name end in one known extension. The first key, in dictionary order, found
        /// anywhere in the name as a case-sensitive substring is chosen; every ".key" is removed
        /// and one is appended. With key "xml", "C:\out\data.xml.xml" becomes "C:\out\data.xml",
        /// while a name containing no key is returned unchanged.
        /// </summary>
        private string TrimDuplicateFileExtensions(string fileName)
        {
            if (string.IsNullOrWhiteSpace(fileName))
            {
                return fileName;
            }

            if (_Extensions == null || !_Extensions.Any())
            {
                return fileName;
            }

            var hasExt = false;

            var foundExtension = "";

            foreach (var key in _Extensions.Keys)
            {
                if (fileName.Contains(key))
                {
                    hasExt = true;
                    foundExtension = key;
                    break;
                }
            }

            if (!hasExt)
            {
                return fileName;
            }

            if (string.IsNullOrWhiteSpace(foundExtension))
            {
                foundExtension = DefaultExtension;
            }

            var ext = "." + foundExtension;

            var trimmedFileName = fileName.Replace(ext, "");

            return trimmedFileName + ext;
        }

        #endregion Private Methods

        #region IDisposable

        private bool _Disposed = false;

        ~BelradorFileHandler()
        {
            Dispose(false);
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// The disposing flag is not consulted; both the finalizer and Dispose only drop the helper
        /// reference. After that, a load or save hits the null helper inside its try block, so it
        /// records an error message and returns false.
        /// </summary>
        private void Dispose(bool disposing)
        {
            if (!_Disposed)
            {
                _SerializationHelper = null;
            }
            _Disposed = true;
        }

        #endregion
    }
}
