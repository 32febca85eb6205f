/*
 * Loads and saves a TModel to files through a serialization helper, using WinForms open and save
 * dialogs to pick paths. A map from extension to description is built by the property setters and
 * protected helpers. It feeds the dialog filter strings, the starting filter index and the
 * trimming of repeated extensions in save paths. The load and save commands, and their
 * default-file variants, all end in LoadFromPath or SaveToPath, which wrap the serializer call
 * with status properties, RequireSave, FileName and events. Derived types decide how Model is
 * stored, and validation errors from the base class disable both save commands.
 */
namespace Belrador.MVVM.ViewModels.Base {
    using Belrador.MVVM.Commands;
    using Belrador.MVVM.Models.Base;
    using Belrador.MVVM.Utils.Serialization;
    using Microsoft.Win32;
    using Prism.Mvvm;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.IO;
    using System.Linq;
    using System.Reflection;
    using WinForms = System.Windows.Forms;

    public abstract class IOViewModelBase<TModel> :
        ValidatableBindableBase,
        IFileViewModelBase,
        IDisposable
        where TModel : class, new()
    {
        /// <summary>
        /// Each of the four file delegates gets the sender and a path. Loaded and saved pass
        /// FileName after it is updated; loading and saving pass the path being used.
        /// </summary>
        public delegate void FileLoadedHandler(object sender, string fileName);

        public delegate void FileLoadingHandler(object sender, string fileName);

        public delegate void FileSavedHandler(object sender, string fileName);

        public delegate void FileSavingHandler(object sender, string fileName);

        #region Public Events
        public event FileLoadedHandler FileLoaded;
        public event FileLoadingHandler FileLoading;
        public event FileSavedHandler FileSaved;
        public event FileSavingHandler FileSaving;
        #endregion

        #region Properties

        public string DefaultExtension {
            get {
                return _DefaultExtension;
            }
            protected set {
                // The extension is paired with DefaultSelectedExportFormat only once that format
                // is non-empty. DefaultSelectedExportFormat's setter does the reverse, so the pair
                // gets added whichever of the two is set first. An existing key keeps its first
                // description.
                if (SetProperty(ref _DefaultExtension, value, "DefaultExtension"))
                {
                    if (!_Extensions.ContainsKey(value) && !string.IsNullOrEmpty(DefaultSelectedExportFormat)) {
                        _Extensions.Add(value, DefaultSelectedExportFormat);
                    }

                    // Seeds SelectedFileExt from the new default only while no extension has been
                    // selected yet.
                    SetSelectedFileExtIfEmpty();
                }
            }
        }

        /// <summary>
        /// Plain setter with no change notification. The value is used as the dialogs'
        /// InitialDirectory, as the prefix of DefaultFilePath and as the text stripped out by
        /// ShortFileName.
        /// </summary>
        public string DefaultFolder {
            get {
                return _DefaultFolder;
            }
            set {
                _DefaultFolder = value;
            }
        }

        public string DefaultSelectedExportFormat {
            get {
                return _DefaultSelectedExportFormat;
            }
            set {
                if (SetProperty(ref _DefaultSelectedExportFormat, value, "DefaultSelectedExportFormat")) {
                    // With no DefaultExtension there is no key to pair with, so only the field
                    // changes.
                    if (string.IsNullOrEmpty(DefaultExtension))
                        return;

                    if (!_Extensions.ContainsKey(DefaultExtension) && !string.IsNullOrEmpty(value)) {
                        _Extensions.Add(DefaultExtension, value);
                    }
                }
            }
        }

        [Obsolete("Use DefaultExtension")]
        public string Extension {
            get {
                return _DefaultExtension;
            }
            // Shares the DefaultExtension field and raises the "DefaultExtension" notification,
            // but unlike that setter it does not seed SelectedFileExt.
            protected set {
                if (SetProperty(ref _DefaultExtension, value, "DefaultExtension")) {
                    if (!_Extensions.ContainsKey(value) && !string.IsNullOrEmpty(DefaultSelectedExportFormat)) {
                        _Extensions.Add(value, DefaultSelectedExportFormat);
                    }
                }
            }
        }

        /// <summary>
        /// Set with a formatted message when LoadFromPath or SaveToPath fails; nothing in this
        /// class clears it on a later success.
        /// </summary>
        public string FileErrorMessage {
            get {
                return _ErrorMessage;
            }
            protected set {
                SetProperty(ref _ErrorMessage, value, "FileErrorMessage");
            }
        }

        public string FileName {
            get {
                return _FileName;
            }
            protected set {
                if (SetProperty(ref _FileName, value, "FileName")) {
                    // ShortFileName is computed from FileName, so bindings to it are told to
                    // re-read whenever FileName changes.
                    OnPropertyChanged("ShortFileName");
                }
            }
        }

        public string FileSavedAt {
            get {
                return _FileSavedAt;
            }
            protected set {
                SetProperty(ref _FileSavedAt, value, "FileSavedAt");
            }
        }

        public bool IsFileLoaded {
            get {
                return _IsFileLoaded;
            }
            private set {
                SetProperty(ref _IsFileLoaded, value, "IsFileLoaded");
            }
        }

        public bool IsFileLoading {
            get {
                return _IsFileLoading;
            }
            protected set {
                SetProperty(ref _IsFileLoading, value, "IsFileLoading");
            }
        }

        /// <summary>
        /// Set by RefreshProperties while it is raising notifications, so that a nested call
        /// returns early; it raises no notification itself.
        /// </summary>
        public bool IsRefreshing {
            get;
            private set;
        }

        public BelradorCommand LoadCommand {
            get;
            private set;
        }

        public BelradorCommand LoadDefaultCommand {
            get;
            private set;
        }

        public bool RequireSave {
            get {
                return _RequireSave;
            }
            set {
                SetProperty(ref _RequireSave, value, "RequireSave");
            }
        }

        /// <summary>
        /// Virtual with no setter; Initialize stores "Save Required" as the default text.
        /// </summary>
        public virtual string RequireSaveMessage {
            get {
                return _RequireSaveMessage;
            }
        }

        public BelradorCommand SaveCommand {
            get;
            private set;
        }

        public BelradorCommand SaveDefaultCommand {
            get;
            private set;
        }

        /// <summary>
        /// Shares the DefaultSelectedExportFormat field. Like that setter it adds no pair while
        /// DefaultExtension is empty.
        /// </summary>
        [Obsolete("Use DefaultSelectedExportFormat")]
        public string SelectedExportFormat {
            get {
                return _DefaultSelectedExportFormat;
            }
            set {
                if (SetProperty(ref _DefaultSelectedExportFormat, value, "DefaultSelectedExportFormat")) {
                    if (!string.IsNullOrEmpty(DefaultExtension) && !_Extensions.ContainsKey(DefaultExtension) && !string.IsNullOrEmpty(value)) {
                        _Extensions.Add(DefaultExtension, value);
                    }
                }
            }
        }

        public string SelectedFileExt {
            get {
                return _SelectedFileExt;
            }
            private set {
                SetProperty(ref _SelectedFileExt, value, "SelectedFileExt");
            }
        }

        public string SelectedFileName {
            get {
                return _SelectedFileName;
            }
            private set {
                SetProperty(ref _SelectedFileName, value, "SelectedFileName");
            }
        }

        /// <summary>
        /// Strips DefaultFolder wherever it occurs in FileName. When DefaultFolder is null or
        /// empty, FileName is shown whole.
        /// </summary>
        public string ShortFileName {
            get {
                string shortFileName = "";
                if (string.IsNullOrWhiteSpace(FileName)) {
                    // Shown in place of a path while FileName is empty or whitespace, which
                    // includes the state right after construction.
                    shortFileName = "File Not Loaded";
                }
                else {
                    var truncated = string.IsNullOrEmpty(DefaultFolder) ? FileName : FileName.Replace(DefaultFolder, "");
                    shortFileName = $"{truncated}";
                }

                return shortFileName;
            }
        }
        #endregion

        #region Private Properties

        /// <summary>
        /// When true, LoadFromPath re-raises a notification for every model property after
        /// replacing Model; the protected Enable/Disable methods toggle it.
        /// </summary>
        private bool _AutoBroadcastOnFileLoad = true;

        /// <summary>
        /// Created by the field initializer before the constructor body runs; Dispose sets it to
        /// null.
        /// </summary>
        private BelradorFileSerializationHelper<TModel> _SerializationHelper =
            new BelradorFileSerializationHelper<TModel>();

        #endregion Private Properties

        #region Construction

        public IOViewModelBase() {
            // Going through the setters raises change notifications and also notifies
            // ShortFileName.
            FileName = String.Empty;
            FileSavedAt = String.Empty;

            _Extensions = new Dictionary<string, string>();

            // Wires up the ignore list, the four commands and the ErrorsChanged hook before any
            // derived constructor runs.
            Initialize();
        }

        #endregion Construction

        #region Private Fields
        /// <summary>
        /// Maps extension (key) to description (value). Enumeration order sets the filter order and
        /// so the 1-based index that GetExtensionIndex returns.
        /// </summary>
        private readonly Dictionary<string, string> _Extensions;
        private string _DefaultExtension;
        private string _DefaultFolder;
        private string _DefaultSelectedExportFormat;
        private string _ErrorMessage;
        private string _FileName;
        private string _FileSavedAt;
        private bool _IsFileLoaded;
        private bool _IsFileLoading;
        /// <summary>
        /// Property names kept for derived types; Initialize seeds it, and AddToIgnoreList appends
        /// to it.
        /// </summary>
        private List<string> _RequiredSaveIgnoreList;

        private bool _RequireSave;
        private string _RequireSaveMessage;
        private string _SelectedFileExt;
        private string _SelectedFileName;

        #endregion Private Fields

        #region Protected Properties

        protected abstract TModel Model { get; set; }

        protected virtual string DefaultFilePath {
            get {
                // The folder text is put directly before "Default", with no separator added. A
                // DefaultFolder of "data/" with extension "cfg" gives "data/Default.cfg", while
                // "data" would give "dataDefault.cfg".
                return string.Format("{0}{1}.{2}", _DefaultFolder, "Default", DefaultExtension);
            }
        }

        /// <summary>
        /// Lazily creates the list as well, although Initialize has already filled the field by the
        /// time the constructor finishes.
        /// </summary>
        protected List<string> RequiredSaveIgnoreList {
            get {
                if (_RequiredSaveIgnoreList == null) {
                    _RequiredSaveIgnoreList = new List<string>();
                }
                return _RequiredSaveIgnoreList;
            }
        }

        private Dictionary<string, string> Extensions {
            get {
                return _Extensions;
            }
        }

        #endregion

        #region Private Methods

        private string BuildFilter() {
            var extensionFilters = new List<string>();
            string filter = string.Empty;

            foreach (var ext in Extensions) {
                // The description comes first in the label and the key is used twice in the
                // pattern. The pair "xml"→"XML" gives "XML files (*.xml)|*.xml", and with only
                // that entry the whole filter is "XML files (*.xml)|*.xml|All files (*.*)|*.*".
                extensionFilters.Add(string.Format("{1} files (*.{0})|*.{0}", ext.Key, ext.Value));
            }

            foreach (var filt in extensionFilters) {
                filter += string.Format("{0}|", filt);
            }

            // last extension will always be *.*"
            filter += "All files (*.*)|*.*";

            return filter;
        }

        private bool CallSaveDialog() {
            // Only picks a path into SelectedFileName; SaveToSelectedFilePath does the writing.
            // The filter index starts on the entry matching SelectedFileExt.
            WinForms.SaveFileDialog dlg = new WinForms.SaveFileDialog();
            dlg.DefaultExt = DefaultExtension;
            dlg.Filter = BuildFilter();
            dlg.FilterIndex = GetExtensionIndex();
            dlg.InitialDirectory = DefaultFolder;

            var result = dlg.ShowDialog();
            if (result == WinForms.DialogResult.OK) {
                SelectedFileName = dlg.FileName;
                return true;
            }
            return false;
        }

        /// <summary>
        /// FilterIndex is 1-based, so the count starts at 1 for the first entry. Keys are compared
        /// with the selection, ignoring case, and no match falls back to 1.
        /// </summary>
        private int GetExtensionIndex() {
            // Incremented before the comparison, so the first entry yields 1.
            int extIndex = 0;

            foreach (var keyValue in Extensions) {
                extIndex++;
                if (string.Equals(keyValue.Key, SelectedFileExt, StringComparison.OrdinalIgnoreCase)) {
                    return extIndex;
                }
            }

            return 1;
        }

        /// <summary>
        /// Takes the text after the last dot of the file name as the extension. If the name ends
        /// with a description that holds a dot, it takes the last two segments instead. For example
        /// "a.ANSW.TXT" gives "ANSW.TXT". A name with no dot yields the whole name.
        /// </summary>
        private bool GetSelectedFileExtFromDialogFileName(string fileName) {
            if (string.IsNullOrWhiteSpace(fileName)) {
                return false;
            }

            string ext = string.Empty;
            // Path.GetFileName drops the folder, so dots in directory names do not affect the
            // result.
            var shortName = Path.GetFileName(fileName);
            var array = shortName.Split('.');
            int len = array.Length;

            if (len <= 0) {
                return false;
            }

            //
            // exts may have '.' in it - i.e 'ANSW.TXT'
            //
            bool periodInExt = false;
            // The test uses the descriptions, not the keys: any description that contains a dot
            // and ends the name switches on the two-segment form.
            foreach (var export in Extensions) {
                if (export.Value.Contains('.') && shortName.EndsWith("." + export.Value, StringComparison.OrdinalIgnoreCase))
                    periodInExt = true;
            }

            ext = array[len - 1];
            // The len > 1 guard keeps array[len - 2] in range for a name with no dot.
            if (periodInExt && len > 1) {
                ext = array[len - 2] + "." + ext;
            }

            if (string.IsNullOrWhiteSpace(ext))
                return false;

            SelectedFileExt = ext;
            return true;
        }

        private void Initialize() {
            _IsFileLoading = false;
            _RequireSaveMessage = "Save Required";

            // These status properties are listed from the start, and derived types can add more
            // through AddToIgnoreList.
            _RequiredSaveIgnoreList = new List<string>();
            _RequiredSaveIgnoreList.Add("IsFileLoading");
            _RequiredSaveIgnoreList.Add("IsFileLoaded");
            _RequiredSaveIgnoreList.Add("FileName");
            _RequiredSaveIgnoreList.Add("Model");
            _RequiredSaveIgnoreList.Add("RequireSave");
            _RequiredSaveIgnoreList.Add("FileSavedAt");
            _RequiredSaveIgnoreList.Add("Errors");

            SaveCommand = new BelradorCommand(SaveExecute, SaveCanExecute, true);
            LoadCommand = new BelradorCommand(LoadExecute, LoadCanExecute, true);

            SaveDefaultCommand = new BelradorCommand(SaveDefaultExecute, SaveDefaultCanExecute, true);
            LoadDefaultCommand = new BelradorCommand(LoadDefaultExecute, LoadDefaultCanExecute, true);

            // SaveCanExecute and SaveDefaultCanExecute both read HasErrors, so any change in
            // validation errors makes the UI re-query both save commands.
            this.ErrorsChanged += IOViewModelBase_ErrorsChanged;
        }

        /// <summary>
        /// Only the two save commands are refreshed, because the load commands always report that
        /// they can run.
        /// </summary>
        private void IOViewModelBase_ErrorsChanged(object sender, DataErrorsChangedEventArgs e) {
            SaveCommand.RaiseCanExecuteChanged();
            SaveDefaultCommand.RaiseCanExecuteChanged();
        }

        /// <summary>
        /// Backs LoadCommand. The dialog always opens on the first filter entry, and the
        /// short-circuit &amp;&amp; reads the file only when the user confirms.
        /// </summary>
        private bool Load() {
            WinForms.OpenFileDialog dlg = new WinForms.OpenFileDialog();
            dlg.DefaultExt = DefaultExtension;
            dlg.Filter = BuildFilter();
            dlg.FilterIndex = 1;
            dlg.InitialDirectory = _DefaultFolder;

            return (dlg.ShowDialog() == WinForms.DialogResult.OK) &&
                (LoadFromPath(dlg.FileName));
        }

        private bool LoadCanExecute(object arg) {
            return true;
        }

        private bool LoadDefaultCanExecute(object arg) {
            return true;
        }

        private void LoadExecute(object arg) {
            Load();
        }

        /// <summary>
        /// Passes FileName, which LoadFromPath has already set to the loaded path on the normal
        /// success path.
        /// </summary>
        private void RaiseFileLoaded() {
            if (FileLoaded != null) {
                FileLoaded(this, FileName);
            }
        }

        private void RaiseFileLoading(string path) {
            if (FileLoading != null) {
                FileLoading(this, path);
            }
        }

        private void RaiseFileSaved() {
            if (FileSaved != null) {
                FileSaved(this, FileName);
            }
        }

        /// <summary>
        /// Backs SaveCommand. A cancelled dialog returns false without touching the model or
        /// FileName, and the path is then cleaned by SaveToPath.
        /// </summary>
        private bool Save() {
            WinForms.SaveFileDialog dlg = new WinForms.SaveFileDialog();
            dlg.DefaultExt = DefaultExtension;
            dlg.Filter = BuildFilter();
            dlg.FilterIndex = 1;
            dlg.InitialDirectory = DefaultFolder;

            return (dlg.ShowDialog() == WinForms.DialogResult.OK) &&
                (SaveToPath(dlg.FileName));
        }

        private bool SaveCanExecute(object arg) {
            if (HasErrors) {
                return false;
            }
            return true;
        }

        private bool SaveDefaultCanExecute(object arg) {
            if (HasErrors) {
                return false;
            }
            return true;
        }

        private void SaveExecute(object arg) {
            Save();
        }

        /// <summary>
        /// An existing choice is never overwritten. With no default extension, "NONE" is stored,
        /// and GetExtensionIndex then falls back to 1 unless a key with that exact text exists.
        /// </summary>
        private void SetSelectedFileExtIfEmpty() {
            if (!string.IsNullOrWhiteSpace(SelectedFileExt)) {
                return;
            }

            if (string.IsNullOrWhiteSpace(DefaultExtension)) {
                SelectedFileExt = "NONE";
                return;
            }
            SelectedFileExt = DefaultExtension;
        }

        /// <summary>
        /// Ensures a path ends with exactly one copy of a known extension before saving.
        /// </summary>
        private string TrimDuplicateFileExtensions(string fileName) {
            if (string.IsNullOrWhiteSpace(fileName))
                return fileName;

            if (Extensions == null || !Extensions.Any())
                return fileName;

            bool contains = false;
            string ext = "";

            foreach (var key in Extensions.Keys) {
                // Matches the key anywhere in the name, case-sensitively, and the first key found
                // in enumeration order wins.
                if (fileName.Contains(key)) {
                    contains = true;
                    ext = key;
                    break;
                }
            }

            if (!contains)
                return fileName;

            // Reached only if the matching key itself is blank, in which case the default
            // extension is used instead.
            if (string.IsNullOrWhiteSpace(ext))
                ext = DefaultExtension;

            string withDot = "." + ext;

            // Removes every ".ext" occurrence and then appends one. "report.xml.xml" with key
            // "xml" becomes "report" and then "report.xml", while "a.xml.bak" becomes "a.bak.xml".
            var trimmed = fileName.Replace(withDot, "");

            var finalString = trimmed + withDot;

            return finalString;
        }

        #endregion Private Methods

        #region Protected Methods

        /// <summary>
        /// Uses the extension as its own description, so "csv" appears in filters as "csv files
        /// (*.csv)|*.csv". Blank input and keys already present are ignored.
        /// </summary>
        protected void AddExtensionAndExportFormat(string extension) {
            if (string.IsNullOrWhiteSpace(extension)) {
                return;
            }

            if (Extensions.ContainsKey(extension)) {
                return;
            }

            Extensions.Add(extension, extension);
        }

        protected void AddToIgnoreList(string propertyName) {
            // Adds without checking for duplicates, so the same name may appear twice.
            _RequiredSaveIgnoreList.Add(propertyName);
        }

        /// <summary>
        /// Lets a derived type ask the user for a file without reading it. On OK it sets
        /// SelectedFileExt from the chosen name and only then SelectedFileName. If no extension can
        /// be derived, it returns false and leaves SelectedFileName unchanged.
        /// </summary>
        protected bool CallLoadDialog() {
            WinForms.OpenFileDialog dlg = new WinForms.OpenFileDialog();
            dlg.DefaultExt = DefaultExtension;
            dlg.Filter = BuildFilter();
            dlg.FilterIndex = GetExtensionIndex();
            dlg.InitialDirectory = _DefaultFolder;

            if (dlg.ShowDialog() == WinForms.DialogResult.OK) {
                if (!GetSelectedFileExtFromDialogFileName(dlg.FileName))
                    return false;

                SelectedFileName = dlg.FileName;
                return true;
            }

            return false;
        }

        protected void DisableAutoBroadcastOnFileLoad() {
            _AutoBroadcastOnFileLoad = false;
        }

        /// <summary>
        /// Returns false for a missing file, for a zero-length file, or when the file calls throw,
        /// for example on a malformed DefaultFilePath.
        /// </summary>
        protected bool DoesDefaultFileExist() {
            try {
                if (!File.Exists(DefaultFilePath)) {
                    return false;
                }

                var fi = new FileInfo(DefaultFilePath);
                var len = fi.Length;
                if (len <= 0) {
                    return false;
                }
                return true;
            }
            catch (Exception) { }

            return false;
        }

        protected void EnableAutoBroadcastOnFileLoad() {
            _AutoBroadcastOnFileLoad = true;
        }

        /// <summary>
        /// The bool result of LoadFromPath is dropped; failures show up only in FileErrorMessage
        /// and the trace output.
        /// </summary>
        protected void LoadDefaultExecute(Object arg) {
            LoadFromPath(DefaultFilePath);
        }

        /// <summary>
        /// Calls OnPropertyChanged for each 
        /// top-level property on the model.
        /// </summary>
        protected void RefreshProperties() {
            // Nothing to describe before a model exists, and the IsRefreshing guard stops re-entry
            // when a handler calls back in during the loop.
            if (Model == null) {
                return;
            }

            if (IsRefreshing) {
                return;
            }

            IsRefreshing = true;

            try {
                var model = Model;
                // GetProperties() without binding flags lists the public properties of the runtime
                // type, including any added by subclasses of TModel. Each name is raised on this
                // view model, not on the model.
                var properties = model.GetType().GetProperties();
                foreach (PropertyInfo info in properties) {
                    OnPropertyChanged(info.Name);
                }
            }
            catch (Exception exception) {
                Trace.WriteLine("IOViewModelBase.RefreshProperties() Exception");
                Trace.WriteLine(exception.Message);
                Trace.WriteLine(exception.StackTrace);

            }

            IsRefreshing = false;
        }

        /// <summary>
        /// Unknown or blank extensions are ignored, so removing twice does nothing.
        /// </summary>
        protected void RemoveExtensionAndExportFormat(string extension) {
            if (string.IsNullOrWhiteSpace(extension)) {
                return;
            }

            if (!Extensions.ContainsKey(extension)) {
                return;
            }

            Extensions.Remove(extension);
        }

        protected void SaveDefaultExecute(Object arg) {
            SaveToPath(DefaultFilePath);
        }

        /// <summary>
        /// The argument is not used; the null checks allow calls before the commands have been
        /// created.
        /// </summary>
        protected void UpdateSaveCommandsCanExecute(Object arg) {
            if (SaveCommand != null) {
                SaveCommand.RaiseCanExecuteChanged();
            }

            if (SaveDefaultCommand != null) {
                SaveDefaultCommand.RaiseCanExecuteChanged();
            }
        }
        #endregion Protected Methods

        #region IFileViewModelBase

        /// <summary>
        /// Every failure, including one thrown by the serializer helper, is caught, recorded in
        /// FileErrorMessage and turned into a false result. On success, RequireSave is cleared, the
        /// saved-time text is reset and FileName becomes the path.
        /// </summary>
        public bool LoadFromPath(string path) {
            bool isLoadSuccess = false;

            try {
                IsFileLoading = true;
                // FileLoading fires inside the try, so an exception from one of its handlers is
                // reported as a load failure.
                RaiseFileLoading(path);

                DeserializeResult<TModel> result = _SerializationHelper.Deserialize(path);
                if (!result.WasSuccessful) {
                    throw new Exception($"Deserialization Failed.  Was StreamWriter: {result.WasStreamWriterError}, Was Xml Serializer: {result.WasXmlSerializerError}, Error: {result.ErrorMessage}");
                }

                // Because the flag is already true, an exception thrown later in the block, for
                // example by a Model setter or a refresh handler, still returns true and raises
                // FileLoaded, while the statements after the throw point are skipped.
                isLoadSuccess = true;   // set this here in case broadcasting causes multiple listeners to fire

                // The Model setter is abstract; in CollectionViewModelBase it unhooks and disposes
                // the previous model before hooking the new one.
                Model = result.DeserializedModel;
                if (_AutoBroadcastOnFileLoad) {
                    RefreshProperties();
                }

                if (!string.IsNullOrWhiteSpace(this.FileName)) {
                    isLoadSuccess = result.WasSuccessful;
                }

                IsFileLoaded = isLoadSuccess;
                RequireSave = false;
                FileSavedAt = "";
                FileName = path;
            }
            catch (Exception exception) {
                FileErrorMessage = String.Format("LoadFromPath {0} Error: {1}",
                                                path, exception.Message);

                Trace.WriteLine(FileErrorMessage);
                Trace.WriteLine(exception.StackTrace);
            }

            // Cleared after the try/catch so it is reset on both success and failure.
            IsFileLoading = false;

            if (isLoadSuccess) {
                RaiseFileLoaded();
            }

            return isLoadSuccess;
        }

        /// <summary>
        /// FileSaving, the serializer and FileName all use the trimmed path.
        /// A failure keeps RequireSave and FileName as they were.
        /// </summary>
        public bool SaveToPath(string path) {
            // sanity input checks
            var cleanedPath = TrimDuplicateFileExtensions(path);

            // Raised outside the try, so an exception from a FileSaving handler leaves this method
            // before anything is written.
            if (FileSaving != null) {
                FileSaving(this, cleanedPath);
            }

            bool isSaveSuccess = false;

            try {
                // Saves whatever Model currently holds; a null Model is passed on unchanged.
                var result = _SerializationHelper.Serialize(cleanedPath, Model);
                if (!result.WasSuccessful) {
                    throw new Exception($"Serialization Failed.  Was StreamWriter: {result.WasStreamWriterError}, Was Xml Serializer: {result.WasXmlSerializerError}, Error: {result.ErrorMessage}");
                }

                isSaveSuccess = true;
                RequireSave = false;

                FileName = cleanedPath;
                // Shows local wall-clock time in short format, for example "File Saved. 14:05",
                // depending on the current culture.
                FileSavedAt = String.Format("File Saved. {0}",
                                            DateTime.Now.ToShortTimeString());
            }
            catch (Exception exception) {
                FileErrorMessage = String.Format("StreamWriter: {0} Error: {1}",
                                                cleanedPath, exception.Message);
                Trace.WriteLine(FileErrorMessage);
                Trace.WriteLine(exception.StackTrace);
            }

            if (isSaveSuccess) {
                RaiseFileSaved();
            }

            return isSaveSuccess;
        }

        /// <summary>
        /// Returns false when the dialog is cancelled; otherwise it saves to the chosen path after
        /// extension trimming.
        /// </summary>
        public bool SaveToSelectedFilePath() {
            if (!CallSaveDialog()) {
                return false;
            }

            return SaveToPath(SelectedFileName);
        }

        /// <summary>
        /// Public route to the private setter; any text is accepted, and it only affects which
        /// filter entry the dialogs start on.
        /// </summary>
        public void SetSelectedFileExt(string selectedFileExt) {
            SelectedFileExt = selectedFileExt;
        }
        #endregion IFileViewModelBase

        #region IDisposable   

        /// <summary>
        /// Runs only if Dispose() was never called, since that call suppresses finalization.
        /// </summary>
        ~IOViewModelBase() {
            Dispose(false);
        }

        public void Dispose() {
            Dispose(true);

            // Tell the GC that the Finalize process no longer needs
            // to be run for this object.
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing) {
            // If you need thread safety, use a lock around these  
            // operations, as well as in your methods that use the resource.
            if (_Disposed) {
                return;
            }

            // After disposal, LoadFromPath and SaveToPath fail inside their try blocks and return
            // false, because the helper is gone.
            _SerializationHelper = null;

            // Set last, so a second call to Dispose returns at the guard and does nothing.
            _Disposed = true;
        }

        private bool _Disposed = false;
        #endregion IDisposable   
    }
}
