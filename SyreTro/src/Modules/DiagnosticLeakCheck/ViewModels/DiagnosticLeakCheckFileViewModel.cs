/*
 * Saves and loads leak check data files with the FP.DLC extension in the flow profile folder. The
 * data constructor sets these file defaults and the model. LoadDefaultFile loads the default file
 * if it exists, or resets the model and saves it otherwise. DefaultFilePath puts the serial number
 * and the current time into the base path.
 */
using SyreTro.Infrastructure.Directories;
using SyreTro.Modules.DiagnosticLeakCheck.Models;
using Belrador.MVVM.ViewModels;
using System;
using System.Diagnostics;
using Prism.Events;
using Belrador.MVVM.ViewModels.Base;

namespace SyreTro.Modules.DiagnosticLeakCheck.ViewModels
{
    public class DiagnosticLeakCheckFileViewModel : IOViewModelBase<DiagnosticLeakCheckData>, IFileViewModel<DiagnosticLeakCheckData> 
    {
        private DiagnosticLeakCheckData _Model;
        private EventAggregator _EventAggregator;

        public DiagnosticLeakCheckFileViewModel() : base()
        {
            if (IsDesignTime)
            { }
        }
        
        /// <summary>
        /// Goes through the data constructor with new empty data, so the file defaults are set here
        /// as well.
        /// </summary>
        public DiagnosticLeakCheckFileViewModel(EventAggregator eventAggregator) : this(new DiagnosticLeakCheckData())
        {
            _EventAggregator = eventAggregator;
        }

        public DiagnosticLeakCheckFileViewModel(DiagnosticLeakCheckData data) : this()
        {
            base.DefaultExtension = "FP.DLC";
            base.DefaultSelectedExportFormat = "FP.DLC";
            base.DefaultFolder = Paths.GetPaths("C:\\").FlowProfiles;


            Model = data;
            
        }
       
        protected override DiagnosticLeakCheckData Model
        {
            get { return _Model; }
            set { _Model = value; }
        }

        internal void SaveDiagnosticLeakCheckDataFile()
        {
            base.SaveDefaultExecute(null);
        }

        /// <summary>
        /// A failure to load or save is only traced, so the model stays in whatever state the
        /// failed call left it.
        /// </summary>
        public void LoadDefaultFile()
        {
            try
            {
                if (base.DoesDefaultFileExist())
                {
                    base.LoadDefaultExecute(null);
                }
                else
                {
                    SetDefaultValues();
                    base.SaveDefaultExecute(null);
                }
            }
            catch (Exception ex)
            {
                Trace.WriteLine(ex.Message);
            }
        } 

        protected override string DefaultFilePath
        {
            get 
            {
                var defaultFilePath = base.DefaultFilePath;

                // Reading the path writes a placeholder serial into the model itself when it is
                // blank.
                if (string.IsNullOrWhiteSpace(Model.SerialNumber))
                    Model.SerialNumber = "No Serial Number";

                DateTime currentTime = DateTime.Now;

                // Each read builds a new name from the clock. The "H" hour has no leading zero, so
                // 9:05:07 gives 90507 after the date digits and 21:05:07 gives 210507.
                var fileName = String.Format("{0}-{1}", Model.SerialNumber, currentTime.ToString("MMddyyyyHmmss"));
                // Replaces every "Default" in the whole path, folder names included, not only in
                // the file name.
                return defaultFilePath.Replace("Default", fileName);
            }
        }

        public DiagnosticLeakCheckData ShallowCloneOfUnderLyingModel()
        {
            return Model.ShallowClone();
        }
        
        private void SetDefaultValues()
        {
            Model.SetDefaultValues();
        }
    }
}
