/*
 * Wraps a BelradorFileHandler so that a view model can load and save one TModel through commands,
 * exposing the handler's file state as its own properties. Its events forward to the handler. A
 * load flows from the handler's FileLoaded event into the virtual SetModel and then, unless
 * disabled, into RefreshProperties. RefreshProperties raises PropertyChanged for every public
 * property of the model. Save commands are disabled while validation errors exist and are
 * re-queried whenever the errors change. Handler property changes are rebroadcast under the same
 * names. Disposal detaches the handlers and disposes the file handler.
 */
using Belrador.MVVM.Commands;
using Belrador.MVVM.Models;
using Belrador.MVVM.Models.Base;
using Belrador.MVVM.Utils.FileHandler;
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Reflection;

namespace Belrador.MVVM.ViewModels.Base
{
    /// <summary>
    /// File view model that delegates file state, dialogs and events to a BelradorFileHandler and
    /// exposes load and save commands.
    /// </summary>
    public abstract class BelradorFileViewModelBase<TModel>
        : ValidatableBindableBase, IFileViewModelBase, IFileHandler<TModel>, IFileHandlerCommands, IDisposable
        where TModel : class, new()
    {
        #region Fields.

        /// <summary>
        /// Decides whether ViewModel_FileLoaded calls RefreshProperties; Initialize sets it to
        /// true.
        /// </summary>
        private bool _RefreshPropertiesOnFileLoaded;
        private bool _Disposed = false;
        /// <summary>
        /// Created together with the object, so it is already assigned when the constructor
        /// subscribes to its events.
        /// </summary>
        private BelradorFileHandler<TModel> _FileHandler = new BelradorFileHandler<TModel>();
        /// <summary>
        /// Starts as a new TModel so that Model is not null before any file is loaded; SetModel
        /// replaces it.
        /// </summary>
        private TModel _Model = new TModel();

        #endregion Fields

        #region Events.

        /// <summary>
        /// Add and remove go straight to the handler, so subscribers are stored on the handler and
        /// are raised by it directly.
        /// </summary>
        public event FileLoadedHandler<TModel> FileLoaded
        {
            add { _FileHandler.FileLoaded += value; }
            remove { _FileHandler.FileLoaded -= value; }
        }

        public event FileLoadingHandler FileLoading
        {
            add { _FileHandler.FileLoading += value; }
            remove { _FileHandler.FileLoading -= value; }
        }

        public event FileSavedHandler FileSaved
        {
            add { _FileHandler.FileSaved += value; }
            remove { _FileHandler.FileSaved -= value; }
        }

        public event FileSavingHandler FileSaving
        {
            add { _FileHandler.FileSaving += value; }
            remove { _FileHandler.FileSaving -= value; }
        }

        #endregion Events.

        #region Properties.

        public string DefaultExtension
        {
            get { return _FileHandler.DefaultExtension; }
        }

        public string DefaultFolder
        {
            get { return _FileHandler.DefaultFolder; }
        }

        public string DefaultSelectedExportFormat
        {
            get { return _FileHandler.DefaultSelectedExportFormat; }
        }

        public string FileErrorMessage
        {
            get { return _FileHandler.FileErrorMessage; }
        }

        public string FileName
        {
            get { return _FileHandler.FileName; }
        }

        public string FileSavedAt
        {
            get { return _FileHandler.FileSavedAt; }
        }

        public bool IsFileLoaded
        {
            get { return _FileHandler.IsFileLoaded; }
        }

        public bool IsFileLoading
        {
            get { return _FileHandler.IsFileLoading; }
        }

        /// <summary>
        /// True only while RefreshProperties runs, so that a nested call returns instead of
        /// starting a second pass.
        /// </summary>
        public bool IsRefreshing
        {
            get;
            private set;
        }

        public BelradorCommand LoadCommand
        {
            get;
            private set;
        }

        public BelradorCommand LoadDefaultCommand
        {
            get;
            private set;
        }

        /// <summary>
        /// Writes through to the handler; Publisher_PropertyChanged in the derived class sets it to
        /// true on each model change.
        /// </summary>
        public bool RequireSave
        {
            get { return _FileHandler.RequireSave; }
            protected set { _FileHandler.RequireSave = value; }
        }

        public string RequireSaveMessage
        {
            get { return _FileHandler.RequireSaveMessage; }
        }

        public BelradorCommand SaveCommand
        {
            get;
            private set;
        }

        public BelradorCommand SaveDefaultCommand
        {
            get;
            private set;
        }

        public string SelectedFileExt
        {
            get { return _FileHandler.SelectedFileExt; }
        }

        public string SelectedFileName
        {
            get { return _FileHandler.SelectedFileName; }
        }

        public string ShortFileName
        {
            get { return _FileHandler.ShortFileName; }
        }

        #endregion Properties.

        #region Protected Properties.

        /// <summary>
        /// Virtual, so a derived class can point the default load and save commands at another
        /// file.
        /// </summary>
        protected virtual string DefaultFilePath
        {
            get { return _FileHandler.DefaultFilePath; }
        }

        protected TModel Model
        {
            get { return _Model; }
        }

        #endregion Protected Properties.

        #region Constructors.

        public BelradorFileViewModelBase()
            : base()
        {
            Initialize();
        }

        #endregion Constructors.

        #region Public Methods.

        /// <summary>
        /// The model itself is replaced in ViewModel_FileLoaded when the handler raises FileLoaded.
        /// </summary>
        public bool LoadFromPath(string path)
        {
            return _FileHandler.LoadFromPath(path);
        }

        /// <summary>
        /// Hands the current Model to the handler to write.
        /// </summary>
        public bool SaveToPath(string path)
        {
            return _FileHandler.SaveToPath(path, this.Model);
        }

        public bool SaveToSelectedFilePath()
        {
            return _FileHandler.SaveToSelectedFilePath(this.Model);
        }

        #endregion Public Methods.

        #region Protected Methods.

        protected void AddExtensionAndExportFormat(string extension)
        {
            _FileHandler.AddExtensionAndExportFormat(extension);
        }

        protected bool CallLoadDialog()
        {
            return _FileHandler.CallLoadDialog();
        }

        protected void DisableRefreshPropertiesOnFileLoaded()
        {
            _RefreshPropertiesOnFileLoaded = false;
        }

        protected bool DoesDefaultFileExist()
        {
            return _FileHandler.DoesDefaultFileExist();
        }

        protected void EnableRefreshPropertiesOnFileLoaded()
        {
            _RefreshPropertiesOnFileLoaded = true;
        }

        /// <summary>
        /// Backs LoadDefaultCommand; the argument is ignored.
        /// </summary>
        protected void LoadDefaultExecute(object arg)
        {
            LoadFromPath(DefaultFilePath);
        }

        /// <summary>
        /// For example, a model with the properties Name and Size raises Name and then Size on this
        /// view model, so bindings to properties of the same names re-read. Any exception is caught
        /// and traced, so IsRefreshing is always cleared again afterward.
        /// </summary>
        protected void RefreshProperties()
        {
            if (this.Model == null)
                return;

            if (this.IsRefreshing)
                return;

            this.IsRefreshing = true;
            try
            {
                var entity = this.Model;
                // Uses the runtime type, so properties declared on a subclass of TModel are
                // included.
                var properties = entity.GetType().GetProperties();

                foreach (var prop in properties)
                {
                    this.OnPropertyChanged(prop.Name);
                }
            }
            catch (Exception ex)
            {
                Trace.WriteLine("BelradorFileViewModelBase.RefreshProperties() Exception");
                Trace.WriteLine(ex.Message);
                Trace.WriteLine(ex.StackTrace);
            }

            this.IsRefreshing = false;
        }

        protected void RemoveExtensionAndExportFormat(string extension)
        {
            _FileHandler.RemoveExtensionAndExportFormat(extension);
        }

        protected void ResetFileSavedAt()
        {
            _FileHandler.ResetFileSavedAt();
        }

        /// <summary>
        /// Backs SaveDefaultCommand; the argument is ignored.
        /// </summary>
        protected void SaveDefaultExecute(object arg)
        {
            SaveToPath(DefaultFilePath);
        }

        protected void SetDefaultExtension(string defaultExtension)
        {
            _FileHandler.SetDefaultExtension(defaultExtension);
        }

        protected void SetDefaultExtensionAndExportFormat(string extension)
        {
            _FileHandler.SetDefaultExtensionAndExportFormat(extension);
        }

        protected void SetDefaultFolder(string defaultFolder)
        {
            _FileHandler.SetDefaultFolder(defaultFolder);
        }

        protected void SetDefaultSelectedExportFormat(string selectedExportFormat)
        {
            _FileHandler.SetDefaultSelectedExportFormat(selectedExportFormat);
        }

        /// <summary>
        /// Only stores the reference; overrides add behaviour around the swap.
        /// </summary>
        protected virtual void SetModel(TModel model)
        {
            _Model = model;
        }

        protected void SetSelectedFileExt(string selectedFileExt)
        {
            _FileHandler.SetSelectedFileExt(selectedFileExt);
        }

        protected void UpdateSaveCommandsCanExecute(object arg)
        {
            if (this.SaveCommand != null)
                this.SaveCommand.RaiseCanExecuteChanged();

            if (this.SaveDefaultCommand != null)
                this.SaveDefaultCommand.RaiseCanExecuteChanged();
        }

        #endregion Protected Methods.

        #region Private Methods.

        /// <summary>
        /// The commands are built before subscribing, because ViewModel_ErrorsChanged calls
        /// RaiseCanExecuteChanged on both save commands without null checks.
        /// </summary>
        private void Initialize()
        {
            EnableRefreshPropertiesOnFileLoaded();

            LoadDefaultCommand = new BelradorCommand(
                new System.Action<object>(LoadDefaultExecute), true);
            LoadCommand = new BelradorCommand(
                new System.Action<object>(LoadExecute), true);
            SaveCommand = new BelradorCommand(
                new System.Action<object>(SaveExecute), SaveCanExecute, true);
            SaveDefaultCommand = new BelradorCommand(
                new System.Action<object>(SaveDefaultExecute), SaveCanExecute, true);

            SubscribeToEvents();
        }

        private void ViewModel_ErrorsChanged(object sender, DataErrorsChangedEventArgs e)
        {
            SaveCommand.RaiseCanExecuteChanged();
            SaveDefaultCommand.RaiseCanExecuteChanged();
        }

        private void LoadExecute(object arg)
        {
            _FileHandler.Load();
        }

        /// <summary>
        /// Both save commands share this check, so neither can run while any validation error is
        /// present.
        /// </summary>
        private bool SaveCanExecute(object arg)
        {
            if (this.HasErrors)
                return false;

            return true;
        }

        private void SaveExecute(object arg)
        {
            _FileHandler.Save(this.Model);
        }

        /// <summary>
        /// SetModel runs before the refresh so that the notifications raised by RefreshProperties
        /// see the new model.
        /// </summary>
        private void ViewModel_FileLoaded(object sender, TModel dataModel)
        {
            SetModel(dataModel);

            if (_RefreshPropertiesOnFileLoaded)
                RefreshProperties();
        }

        private void SubscribeToEvents()
        {
            if (_FileHandler == null)
                return;

            _FileHandler.PropertyChanged += _FileHandler_PropertyChanged;
            // Goes through the FileLoaded accessor, so this handler is registered on the file
            // handler itself.
            this.FileLoaded += ViewModel_FileLoaded;
            this.ErrorsChanged += ViewModel_ErrorsChanged;
        }

        /// <summary>
        /// Rebroadcast under the same name, so bindings re-read the wrapper properties here that
        /// return the handler's value of that name.
        /// </summary>
        void _FileHandler_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            OnPropertyChanged(e.PropertyName);
        }

        private void UnsubscribeFromEvents()
        {
            if (_FileHandler == null)
                return;

            _FileHandler.PropertyChanged -= _FileHandler_PropertyChanged;
            this.FileLoaded -= ViewModel_FileLoaded;
            this.ErrorsChanged -= ViewModel_ErrorsChanged;
        }

        #endregion Private Methods.

        #region IDisposable Support.

        ~BelradorFileViewModelBase()
        {
            Dispose(false);
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Managed cleanup runs only when called through Dispose; the finalizer path only drops the
        /// model reference. The flag is set afterward in either case, so later calls do nothing.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!_Disposed)
            {
                if (disposing)
                {
                    UnsubscribeFromEvents();

                    if (_FileHandler != null)
                        _FileHandler.Dispose();
                }

                _Model = null;
            }

            _Disposed = true;
        }

        #endregion IDisposable Support.
    }
}
