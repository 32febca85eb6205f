using System.Linq;
using Belrador.MVVM.Commands;
using Belrador.MVVM.Process.Commands;
using Belrador.MVVM.Process.Events;
using Prism.Events;
using System.Linq.Expressions;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Belrador.MVVM.Modules.ApplicationStatus.Events;

namespace Belrador.MVVM.Process
{
    /// <summary>
    /// Process whose input file is picked through a Windows Forms open dialog filtered by a set of
    /// registered extensions.
    /// </summary>
    public abstract class FileSelectProcessBase : ProcessBase, IFileSelectProcess, IFileSelectCommands, IProcessCommands
    {
        /// <summary>
        /// One-based, matching OpenFileDialog.FilterIndex; 1 is the first registered extension.
        /// </summary>
        private int _FilterIndex = 1;
        private string _Extension = string.Empty;
        /// <summary>
        /// The extensions
        /// </summary>
        private readonly Dictionary<string, string> _Extensions = new Dictionary<string, string>();
        /// <summary>
        /// Selected File.
        /// </summary>
        private string _SelectedFile;
        /// <summary>
        /// Selected File Extension.
        /// </summary>
        private string _SelectedFileExt;
        /// <summary>
        /// Initializes a new instance of the <see cref="FileSelectProcessBase"/> class.
        /// </summary>
        /// <param name="eventAggregator">The event aggregator.</param>
        /// <param name="name">The name.</param>
        /// <param name="processGroup">The process group.</param>
        /// <param name="extension">The extension.</param>
        /// <param name="folderPath">The folder path.</param>
        public FileSelectProcessBase(EventAggregator eventAggregator, string name, string processGroup, string extension, string folderPath)
            : base(eventAggregator, name, processGroup)
        {
            Extension = extension;
            DefaultFolderPath = folderPath;
            // The trailing true is passed through to BelradorCommand unchanged; its meaning is
            // defined by that class.
            FileSelectCommand = new BelradorCommand(FileSelectExecute, FileSelectCanExecute, true);
        }

        #region FileSelect

        /// <summary>
        /// Gets the default extension.
        /// </summary>
        /// <value>
        /// The default extension.
        /// </value>
        public string Extension
        {
            get { return _Extension; }
            protected set
            {
                // Only a real change is recorded. Earlier extensions stay in the filter, and blank
                // or duplicate values are ignored.
                if (SetProperty(ref _Extension, value, "Extension"))
                    if (!string.IsNullOrWhiteSpace(value))
                        if (!_Extensions.ContainsKey(value)) _Extensions.Add(value, value);
            }
        }

        /// <summary>
        /// Adds an extension to the file open filter.
        /// </summary>
        /// <param name="extension">The extension.</param>
        protected void AddExtensionAndExportFormat(string extension)
        {
            // Blank and duplicate entries are dropped, so every filter line is unique. The filter
            // lists extensions in the order they were added.
            if (string.IsNullOrWhiteSpace(extension)) return;
            if (_Extensions.ContainsKey(extension)) return;
            _Extensions.Add(extension, extension);
        }

        /// <summary>
        /// Builds the filter.
        /// </summary>
        /// <returns></returns>
        private string BuildFilter()
        {
            var filters = new List<string>();
            string FilterString = string.Empty;
            foreach (KeyValuePair<string, string> kvp in _Extensions)
                filters.Add(string.Format("{1} files (*.{0})|*.{0}", kvp.Key, kvp.Value));
            foreach (string rec in filters)
                FilterString += string.Format("{0}|", rec);
            // "All files" is always last, so with n extensions its one-based index is n + 1, which
            // SetFilterIndex never selects.
            FilterString += "All files (*.*)|*.*";
            return FilterString;
        }
        /// <summary>
        /// Sets the filter index.
        /// </summary>
        /// <param name="index">The index.</param>
        private void SetFilterIndex(int index)
        {
            // Any index outside 1 to Count falls back to 1, the first registered extension.
            if (_Extensions == null || !_Extensions.Any())
            {
                _FilterIndex = 1;
                return;
            }
            if (index > _Extensions.Count())
            {
                _FilterIndex = 1;
                return;
            }
            if (index < 1)
            {
                _FilterIndex = 1;
                return;
            }
            _FilterIndex = index;
        }
        /// <summary>
        /// Gets the select file command.
        /// </summary>
        /// <value>
        /// The select file command.
        /// </value>
        public BelradorCommand FileSelectCommand { get; private set; }

        /// <summary>
        /// Gets the default folder path.
        /// </summary>
        /// <value>
        /// The default folder path.
        /// </value>
        public string DefaultFolderPath { get; protected set; }

        protected void SetExtensionIndex(string extension)
        {
            if (string.IsNullOrWhiteSpace(extension)) return;
            var tempFilerIndex = 0;
            foreach (KeyValuePair<string, string> kvp in _Extensions)
            {
                tempFilerIndex++;
                // The key is compared with the input, ignoring case. When nothing matches, the
                // counter ends at Count, which selects the last registered extension, not the first.
                if (string.Equals(kvp.Key, extension, StringComparison.OrdinalIgnoreCase))
                    break;
            }
            SetFilterIndex(tempFilerIndex);
        }

        /// <summary>
        /// Gets the selected file.
        /// </summary>
        /// <value>
        /// The selected file.
        /// </value>
        public string SelectedFile
        {
            get { return _SelectedFile; }
            private set
            {
                if (SetProperty(ref _SelectedFile, value, "SelectedFile"))
                {
                    // FileName is derived from SelectedFile, so it is re-raised alongside it.
                    OnPropertyChanged(() => FileName);
                    // EventAggregator is dereferenced here without the null check used in the base
                    // class, so a null aggregator throws on any selection change.
                    EventAggregator.GetEvent<FileSelectChangedEvent>().Publish(new FileSelectChangedEventArgs(value, Name));
                }
            }
        }

        /// <summary>
        /// Called when [is busy changed call back].
        /// </summary>
        /// <param name="e">The <see cref="IsBusyChangedEventArgs"/> instance containing the event data.</param>
        protected override void OnIsBusyChangedCallBack(IsBusyChangedEventArgs e)
        {
            // The file command's CanExecute depends on IsBusy, so it is re-evaluated on every busy
            // change, from any group.
            FileSelectCommand.RaiseCanExecuteChanged();
            base.OnIsBusyChangedCallBack(e);
        }

        /// <summary>
        /// Gets the selected file extension.
        /// </summary>
        /// <value>
        /// The selected file extension.
        /// </value>
        public string SelectedFileExt
        {
            get { return _SelectedFileExt; }
            private set { SetProperty(ref _SelectedFileExt, value, "SelectedFileExt"); }
        }
        /// <summary>
        /// Gets the display text for the selected file.
        /// </summary>
        /// <value>
        /// The display text for the selected file.
        /// </value>
        public virtual string FileName
        {
            get
            {
                if (string.IsNullOrWhiteSpace(SelectedFile))
                    return "No File Loaded";
                // Strips the default folder from anywhere in the path, not only from its start, to
                // shorten the display.
                string fileName = string.IsNullOrEmpty(DefaultFolderPath) ? SelectedFile : SelectedFile.Replace(DefaultFolderPath, "");
                return "Loaded File: " + fileName;
            }
        }
        /// <summary>
        /// Disables all commands.
        /// </summary>
        public override void DisableAllCommands()
        {
            base.DisableAllCommands();
            FileSelectCommand.Disable();
        }

        /// <summary>
        /// Enables all commands.
        /// </summary>
        public override void EnableAllCommands()
        {
            base.EnableAllCommands();
            FileSelectCommand.Enable();
        }

        /// <summary>
        /// Files the select can execute.
        /// </summary>
        /// <param name="arg">The argument.</param>
        /// <returns></returns>
        private bool FileSelectCanExecute(object arg)
        {
            if (IsBusy)
                return false;
            return true;
        }

        /// <summary>
        /// Gets the selected file extension from dialog file name.
        /// </summary>
        /// <param name="fileName">Name of the file.</param>
        /// <returns></returns>
        private bool GetSelectedFileExtFromDialogFileName(string fileName)
        {
            if (string.IsNullOrWhiteSpace(fileName)) return false;
            var selectedFileExt = string.Empty;
            // Example: "a.b.csv" splits to ["a","b","csv"], and the extension is "csv".
            var shortName = System.IO.Path.GetFileName(fileName);
            var fileNameArr = shortName.Split('.');
            int FileNameArrLastRec = fileNameArr.Length;
            if (!(FileNameArrLastRec > 0)) return false;
            var hasValidStringExtension = false;
            foreach (KeyValuePair<string, string> kvp in _Extensions)
                if (kvp.Value.Contains('.') && shortName.EndsWith("." + kvp.Value, StringComparison.OrdinalIgnoreCase))
                    hasValidStringExtension = true;
            selectedFileExt = fileNameArr[FileNameArrLastRec - 1];
            // When the name ends with a registered extension that contains a dot, the last two parts
            // are taken instead. For example, "data.tar.gz" gives "tar.gz", and "a.b.csv" gives "csv".
            if (hasValidStringExtension && FileNameArrLastRec > 1)
                selectedFileExt = fileNameArr[FileNameArrLastRec - 2] + "." + selectedFileExt;
            if (string.IsNullOrWhiteSpace(selectedFileExt)) return false;
            SelectedFileExt = selectedFileExt;
            return true;
        }
        /// <summary>
        /// Opens the file dialog and stores the selected file.
        /// </summary>
        /// <param name="obj">The object.</param>
        private void FileSelectExecute(object obj)
        {
            var dialog = new OpenFileDialog();
            dialog.DefaultExt = Extension;
            dialog.Filter = BuildFilter();
            dialog.FilterIndex = _FilterIndex;
            dialog.InitialDirectory = DefaultFolderPath;
            var result = dialog.ShowDialog();
            if (result == DialogResult.OK)
            {
                // The return value is ignored, so a name without a usable extension keeps the
                // previous SelectedFileExt.
                GetSelectedFileExtFromDialogFileName(dialog.FileName);
                SelectedFile = dialog.FileName;
            }
            else
                SelectedFile = string.Empty;
        }
        #endregion FileSelect
    }
}
