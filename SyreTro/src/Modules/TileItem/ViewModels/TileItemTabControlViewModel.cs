/*
 * Keeps one boolean per process tab, and every setter passes its field by reference to the base's
 * SetPropertyAndEnforceRadioButtonLogic. CreateValuesByPropertyNameDictionary gives the base a map
 * from each property's name to its current value. The constructor stores the tab items and the
 * diagnostic leak-check flag, then selects the calibration tab.
 */
namespace SyreTro.Modules.TileItem.ViewModels
{
    using Prism.Mvvm;
    using SyreTro.Infrastructure.Models.NavBar.Base;
    using SyreTro.Modules.TileItem.Models;
    using System.Collections.Generic;

    /// <summary>
    /// The process tabs of one device, one selected at a time. The diagnostic leak-check tab is
    /// offered only when the configuration enables it.
    /// </summary>
    public class TileItemTabControlViewModel : NavBarBase, ITileItemTabSelected
    {
        /// <summary>
        /// The backing fields are written only through SetPropertyAndEnforceRadioButtonLogic, never
        /// directly.
        /// </summary>
        private bool _IsCalibrationSelected;
        private bool _IsChameleonSelected;
        private bool _IsClassifySelected;
        private bool _IsDiagnosticLeakCheckSelected;
        private bool _IsDiagnosticsSelected;
        private bool _IsFlowProfileSelected;
        private bool _IsFlowRateSelected;
        private bool _IsLeakCheckSelected;
        private bool _IsValveLeakCheckSelected;

        internal TileItemTabControlViewModel(ITileItemTabItems tileItemTabItems, bool isDiagnosticLeakCheckEnabled)
        {
            TabItems = tileItemTabItems;
            // Stored before any selection, so the diagnostic leak-check setter already sees the
            // final flag.
            IsDiagnosticLeakCheckEnabled = isDiagnosticLeakCheckEnabled;
            // Calibration is the tab selected when the view model is created.
            IsCalibrationSelected = true;
        }

        /// <summary>
        /// Fixed at construction, since nothing else here writes it.
        /// </summary>
        public bool IsDiagnosticLeakCheckEnabled { get; private set; }

        public ITileItemTabItems TabItems { get; private set; }

        public bool IsCalibrationSelected
        {
            get { return _IsCalibrationSelected; }
            set { SetPropertyAndEnforceRadioButtonLogic(ref _IsCalibrationSelected, value); }
        }

        public bool IsChameleonSelected
        {
            get { return _IsChameleonSelected; }
            set { SetPropertyAndEnforceRadioButtonLogic(ref _IsChameleonSelected, value); }
        }

        public bool IsClassifySelected
        {
            get { return _IsClassifySelected; }
            set { SetPropertyAndEnforceRadioButtonLogic(ref _IsClassifySelected, value); }
        }

        public bool IsDiagnosticLeakCheckSelected
        {
            get { return _IsDiagnosticLeakCheckSelected; }
            // When diagnostic leak check is disabled, any value is written as false; with the flag
            // false, setting true passes false.
            set { SetPropertyAndEnforceRadioButtonLogic(ref _IsDiagnosticLeakCheckSelected, value && IsDiagnosticLeakCheckEnabled); }
        }

        public bool IsDiagnosticsSelected
        {
            get { return _IsDiagnosticsSelected; }
            set { SetPropertyAndEnforceRadioButtonLogic(ref _IsDiagnosticsSelected, value); }
        }

        public bool IsFlowProfileSelected
        {
            get { return _IsFlowProfileSelected; }
            set { SetPropertyAndEnforceRadioButtonLogic(ref _IsFlowProfileSelected, value); }
        }

        public bool IsFlowRateSelected
        {
            get { return _IsFlowRateSelected; }
            set { SetPropertyAndEnforceRadioButtonLogic(ref _IsFlowRateSelected, value); }
        }

        public bool IsLeakCheckSelected
        {
            get { return _IsLeakCheckSelected; }
            set { SetPropertyAndEnforceRadioButtonLogic(ref _IsLeakCheckSelected, value); }
        }

        public bool IsValveLeakCheckSelected
        {
            get { return _IsValveLeakCheckSelected; }
            set { SetPropertyAndEnforceRadioButtonLogic(ref _IsValveLeakCheckSelected, value); }
        }

        protected override void CreateValuesByPropertyNameDictionary()
        {
            // Keys come from the property expressions, so renaming a property renames its key; the
            // values are a snapshot of the selections at the time of the call.
            SetValuesByPropertyNameDictionary(new Dictionary<string, bool>
            {
                {PropertySupport.ExtractPropertyName(() => IsCalibrationSelected), IsCalibrationSelected },
                {PropertySupport.ExtractPropertyName(() => IsChameleonSelected), IsChameleonSelected },
                {PropertySupport.ExtractPropertyName(() => IsClassifySelected), IsClassifySelected },
                {PropertySupport.ExtractPropertyName(() => IsDiagnosticLeakCheckSelected), IsDiagnosticLeakCheckSelected },
                {PropertySupport.ExtractPropertyName(() => IsDiagnosticsSelected), IsDiagnosticsSelected },
                {PropertySupport.ExtractPropertyName(() => IsFlowProfileSelected), IsFlowProfileSelected },
                {PropertySupport.ExtractPropertyName(() => IsFlowRateSelected), IsFlowRateSelected },
                {PropertySupport.ExtractPropertyName(() => IsLeakCheckSelected), IsLeakCheckSelected },
                {PropertySupport.ExtractPropertyName(() => IsValveLeakCheckSelected), IsValveLeakCheckSelected }
            });
        }
    }
}
