/*
 * Keeps a MethodViewModel's derived fields consistent with its inputs. The constructor computes
 * every derived value once, then attaches handlers to the view model's PropertyChanged and
 * ErrorsChanged events. Each incoming property name is first checked against the custom-value
 * reset rule, then routed through a switch to the recalculations and display strings it affects.
 * The switch also lists derived names such as SamplingPsia and TargetFlowRateCCPerMinute. So when
 * the view model reports changes to values this helper sets, updates cascade: elevation to
 * pressure, pressure to flow rate, and flow rate to restrictor, ballast and leak rate. The only
 * state held is the view model reference.
 */
using BraveVel.Extensions;
using Belrador.MVVM.Models.Base;
using WelvoVel.Enums;
using WelvoVel.Extensions;
using WelvoVel.Modules.Methods.ViewModels;
using System;
using System.ComponentModel;
using WelvoVel.Constants;

namespace WelvoVel.Modules.Methods.Models
{
    internal sealed class MethodViewModelUpdateHelper
    {
        #region Constructors

        /// <summary>
        /// UpdateInitialValues runs before the handlers are attached, so the assignments it makes
        /// during setup are not routed back through MethodViewModel_PropertyChanged or the reset
        /// check.
        /// </summary>
        internal MethodViewModelUpdateHelper(MethodViewModel methodViewModel)
        {
            this._MethodViewModel = methodViewModel;

            this.UpdateInitialValues();

            this._MethodViewModel.PropertyChanged += MethodViewModel_PropertyChanged;
            this._MethodViewModel.ErrorsChanged += MethodViewModel_ErrorsChanged;
        }

        #endregion Constructors

        #region Methods

        /// <summary>
        /// Recomputes pressure before flow rate, the same relative order UpdateInitialValues uses.
        /// </summary>
        internal void CalculateMethod()
        {
            this.CalculateSamplingPsia();
            this.CalculateTargetFlowRate();
        }

        /// <summary>
        /// Gathers the flow-rate inputs from the view model, converting the duration from hours to
        /// minutes, so 8 hours becomes 480. IsDuplicateFill is passed as its own flag and this
        /// helper does not double the volume. The volume is read with GetCanisterVolumeML(false,
        /// false), while the display passes true as the first argument.
        /// </summary>
        private ITargetFlowRateParameters BuildTargetFlowRateParameters()
        {
            return new TargetFlowRateParameters()
            {
                IsDuplicateFill = this._MethodViewModel.IsDuplicateFill,
                IsTargetEndPressurePsia = this._MethodViewModel.IsTargetEndPressurePsia,
                SampleDurationMins = this._MethodViewModel.GetFillDurationHours() * 60,
                SampleTempCelsius = this._MethodViewModel.SamplingTempCelsius,
                SampleVolumeML = this._MethodViewModel.GetCanisterVolumeML(false, false),
                TargetEndPressure = this._MethodViewModel.GetTargetVacuumInHg()
            };
        }

        private void CalculateSamplingPsia()
        {
            double elevationFt = this._MethodViewModel.SamplingElevationFt;
            // Subtracts HG_TO_PSIA for every 1000 ft of elevation from SEA_LEVEL_PSIA: 0 ft gives
            // exactly SEA_LEVEL_PSIA, 5000 ft gives SEA_LEVEL_PSIA minus 5 × HG_TO_PSIA, and a
            // negative elevation gives a value above the sea-level figure.
            this._MethodViewModel.SamplingPsia = (FlowProfessorPressureConstants.SEA_LEVEL_PSIA - (elevationFt / 1000.0) * FlowProfessorPressureConstants.HG_TO_PSIA);
        }

        private void CalculateTargetFlowRate()
        {
            ITargetFlowRateParameters param = this.BuildTargetFlowRateParameters();

            // Writing this property is what the TargetFlowRateCCPerMinute case of the change
            // handler reacts to, refreshing restrictor, ballast and leak rate.
            this._MethodViewModel.TargetFlowRateCCPerMinute = TargetFlowRateCalculator.CalculateTargetFlowRate(param);
        }

        private string GetCanisterVolumeDisplay()
        {
            // Formats with N0, which groups digits with no decimals in the current culture: 6000
            // with duplicate fill on gives "6,000 mL x 2".
            double volume = this._MethodViewModel.GetCanisterVolumeML(true, false);

            string multipleSymbol = "";
            if (this._MethodViewModel.IsDuplicateFill)
            {
                multipleSymbol = "x 2";
            }

            return String.Format("{0} mL {1}", volume.ToString("N0"), multipleSymbol);
        }

        private string GetCanisterVolumeLabel()
        {
            if (this._MethodViewModel.IsDuplicateFill)
            {
                return "Sample Volume x 2";
            }

            return "Sample Volume";
        }

        /// <summary>
        /// A custom canister volume is reset only when it has a validation error and custom volume
        /// mode is off. An invalid value the user is still editing in custom mode is kept, while a
        /// hidden invalid one is replaced by the default. The other two reset checks follow the
        /// same rule.
        /// </summary>
        private bool GetDoesCustomCanisterVolumeMLNeedToBeReset()
        {
            if (!this._MethodViewModel.Errors.Errors.ContainsKey("CustomCanisterVolumeML")) return false;
            if (this._MethodViewModel.IsCustomVolume) return false;

            return true;
        }

        private bool GetDoesCustomFillDurationHoursNeedToBeReset()
        {
            if (!this._MethodViewModel.Errors.Errors.ContainsKey("CustomFillDurationHours")) return false;
            if (this._MethodViewModel.IsCustomFillDuration) return false;

            return true;
        }

        private bool GetDoesCustomTargetVacuumLeftInHgNeedToBeReset()
        {
            if (!this._MethodViewModel.Errors.Errors.ContainsKey("CustomTargetVacuumLeftInHg")) return false;
            if (this._MethodViewModel.IsCustomTargetVacuum) return false;

            return true;
        }

        /// <summary>
        /// Both the custom value's name and its mode flag's name lead to the same check, so a reset
        /// can follow a new error on the value or a switch out of custom mode; any other name never
        /// resets.
        /// </summary>
        private bool GetDoesCustomValueNeedToBeReset(string propertyName)
        {
            switch (propertyName)
            {
                case "CustomFillDurationHours":
                case "IsCustomFillDuration":
                    return this.GetDoesCustomFillDurationHoursNeedToBeReset();

                case "CustomCanisterVolumeML":
                case "IsCustomVolume":
                    return this.GetDoesCustomCanisterVolumeMLNeedToBeReset();

                case "CustomTargetVacuumLeftInHg":
                case "IsCustomTargetVacuum":
                    return this.GetDoesCustomTargetVacuumLeftInHgNeedToBeReset();

                default:
                    return false;
            }
        }

        /// <summary>
        /// Splits the hours with TimeSpan and shows days and hours when there is at least a day,
        /// otherwise hours and minutes, ignoring seconds. For example, 48 gives "2 Days", 24 gives
        /// "1 Day", 30 gives "1 Day 6hr", 8 gives "8hr", 1.5 gives "1 hr 30 min", and 0.5 gives
        /// "30min".
        /// </summary>
        private string GetFillDurationDisplay()
        {
            double hours = this._MethodViewModel.GetFillDurationHours();
            TimeSpan t = TimeSpan.FromHours(hours);
            string days = " Days";
            if (t.Days == 1)
            {
                days = " Day";
            }
            string hr = "hr";
            string mins = "min";

            // Minutes are dropped once there is a full day, so 24.5 hours also gives "1 Day".
            if (t.Days >= 1 && t.Hours == 0)
            {
                return t.ToString("%d") + days;
            }
            else if (t.Days >= 1)
            {
                return string.Format("{0}{1} {2}{3}",
                    t.ToString("%d"),
                    days,
                    t.ToString("%h"),
                    hr);
            }
            else if (t.Hours >= 1 && t.Minutes == 0)
            {
                return t.ToString("%h") + hr;
            }
            else if (t.Hours >= 1)
            {
                return string.Format("{0} {1} {2} {3}",
                   t.ToString("%h"),
                   hr,
                   t.ToString("%m"),
                   mins);
            }

            return t.ToString("%m") + mins;
        }

        private string GetRecommendedRestrictorDisplay()
        {
            // Empty input gives an empty string, and text containing "No Match" is shown
            // unchanged; anything else gets " restrictor" appended.
            if (String.IsNullOrEmpty(this._MethodViewModel.RecommendedRestrictor)) return String.Empty;
            if (this._MethodViewModel.RecommendedRestrictor.Contains("No Match")) return this._MethodViewModel.RecommendedRestrictor;
            return this._MethodViewModel.RecommendedRestrictor + " restrictor";
        }

        private string GetRequiredBallastDisplay()
        {
            return this._MethodViewModel.RequiredBallast.DisplayName();
        }

        private string GetTargetVacuumLeftDisplay()
        {
            double volume = this._MethodViewModel.GetTargetVacuumInHg();
            // The value is concatenated with default double formatting, so 15 gives "15 inHg" and
            // 12.5 gives "12.5 inHg" with no rounding.
            return volume + " inHg";
        }

        /// <summary>
        /// Routes validation changes into the same reset rule, so a value that becomes invalid
        /// while its custom mode is already off is reset as soon as the error is reported.
        /// </summary>
        private void MethodViewModel_ErrorsChanged(object sender, DataErrorsChangedEventArgs e)
        {
            this.ResetCustomValueIfNeeded(e.PropertyName);
        }

        /// <summary>
        /// Within each group the custom flag is set before the display string. The flow rate is
        /// calculated after the duration, volume and vacuum updates and before the restrictor,
        /// ballast and leak-rate values, and each display is built after the value it formats.
        /// </summary>
        private void UpdateInitialValues()
        {
            this.UpdateIsCustomFillDuration();
            this.UpdateFillDurationDisplay();

            this.UpdateIsCustomVolume();
            this.CalculateSamplingPsia();
            this.UpdateCanisterVolumeDisplay();
            this.UpdateCanisterVolumeLabel();

            this.UpdateIsCustomTargetVacuum();
            this.UpdateTargetVacuumLeftDisplay();

            this.CalculateTargetFlowRate();
            this.UpdateRecommendedRestrictor();
            this.UpdateRecommendedRestrictorDisplay();

            this.UpdateRequiredBallast();
            this.UpdateRequiredBallastDisplay();

            this.UpdateSuggestedMaxLeakRate();
        }

        /// <summary>
        /// The reset check runs before the switch for every property name, so a custom value is
        /// restored before any recalculation triggered by the same event.
        /// </summary>
        private void MethodViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {           
            this.ResetCustomValueIfNeeded(e.PropertyName);

            switch (e.PropertyName)
            {
                // A new preset selection first refreshes the custom flag, then the display and
                // flow rate.
                case "FillDurationValue":
                    this.UpdateIsCustomFillDuration();
                    this.UpdateFillDurationDisplay();
                    this.CalculateTargetFlowRate();
                    break;

                // Editing the custom value leaves the mode flag alone and only refreshes the
                // display and flow rate.
                case "CustomFillDurationHours":
                    this.UpdateFillDurationDisplay();
                    this.CalculateTargetFlowRate();
                    break;

                case "VolumeValue":
                    this.UpdateIsCustomVolume();
                    this.UpdateCanisterVolumeDisplay();
                    this.CalculateTargetFlowRate();
                    break;

                case "CustomCanisterVolumeML":
                    this.UpdateCanisterVolumeDisplay();
                    this.CalculateTargetFlowRate();
                    break;

                case "SamplingTempCelsius":
                    this.CalculateTargetFlowRate();
                    break;

                case "TargetVacuumValue":
                    this.UpdateIsCustomTargetVacuum();
                    this.UpdateTargetVacuumLeftDisplay();
                    this.CalculateTargetFlowRate();
                    break;

                case "CustomTargetVacuumLeftInHg":
                    this.UpdateTargetVacuumLeftDisplay();
                    this.CalculateTargetFlowRate();
                    break;

                // The three values derived from the flow rate are refreshed here; their display
                // strings follow from the RequiredBallast and RecommendedRestrictor cases.
                case "TargetFlowRateCCPerMinute":
                    this.UpdateRecommendedRestrictor();
                    this.UpdateRequiredBallast();
                    this.UpdateSuggestedMaxLeakRate();
                    break;

                case "RequiredBallast":
                    this.UpdateRequiredBallastDisplay();
                    break;

                case "RecommendedRestrictor":
                    this.UpdateRecommendedRestrictorDisplay();
                    break;

                // Elevation feeds pressure, and the SamplingPsia case below then recomputes the
                // flow rate.
                case "SamplingElevationFt":
                    this.CalculateSamplingPsia();
                    break;

                case "SamplingPsia":
                    this.CalculateTargetFlowRate();
                    break;

                // Duplicate fill changes the flow-rate parameters, the label suffix and the "x 2"
                // on the volume display.
                case "IsDuplicateFill":
                    this.CalculateTargetFlowRate();
                    this.UpdateCanisterVolumeLabel();
                    this.UpdateCanisterVolumeDisplay();
                    break;
            }
        }

        /// <summary>
        /// Each custom value name and its mode flag name restore the same default from
        /// MethodHelper; names outside these six are ignored.
        /// </summary>
        private void ResetCustomValue(string propertyName)
        {
            switch (propertyName)
            {
                case "CustomFillDurationHours":
                case "IsCustomFillDuration":
                    this._MethodViewModel.CustomFillDurationHours = MethodHelper.GetDefaultCustomFillDurationHours();
                    break;

                case "CustomCanisterVolumeML":
                case "IsCustomVolume":
                    this._MethodViewModel.CustomCanisterVolumeML = MethodHelper.GetDefaultCustomCanisterVolumeML();
                    break;

                case "CustomTargetVacuumLeftInHg":
                case "IsCustomTargetVacuum":
                    this._MethodViewModel.CustomTargetVacuumLeftInHg = MethodHelper.GetDefaultCustomTargetVacuumLeftInHg();
                    break;
            }
        }

        private void ResetCustomValueIfNeeded(string propertyName)
        {
            if (this.GetDoesCustomValueNeedToBeReset(propertyName))
            {
                this.ResetCustomValue(propertyName);
            }
        }

        private void UpdateCanisterVolumeDisplay()
        {
            this._MethodViewModel.CanisterVolumeDisplay = this.GetCanisterVolumeDisplay();
        }

        private void UpdateCanisterVolumeLabel()
        {
            this._MethodViewModel.CanisterVolumeLabel = this.GetCanisterVolumeLabel();
        }

        private void UpdateFillDurationDisplay()
        {
            this._MethodViewModel.FillDurationDisplay = this.GetFillDurationDisplay();
        }

        private void UpdateIsCustomFillDuration()
        {
            this._MethodViewModel.IsCustomFillDuration = this._MethodViewModel.FillDurationValue.IsCustom();
        }

        private void UpdateIsCustomTargetVacuum()
        {
            this._MethodViewModel.IsCustomTargetVacuum = this._MethodViewModel.TargetVacuumValue.IsCustom();
        }

        private void UpdateIsCustomVolume()
        {
            this._MethodViewModel.IsCustomVolume = this._MethodViewModel.VolumeValue.IsCustom();
        }

        private void UpdateRecommendedRestrictor()
        {
            this._MethodViewModel.RecommendedRestrictor = MethodHelper.GetRecommendedRestrictor(this._MethodViewModel);
        }

        private void UpdateRecommendedRestrictorDisplay()
        {
            this._MethodViewModel.RecommendedRestrictorDisplay = this.GetRecommendedRestrictorDisplay();
        }

        private void UpdateRequiredBallast()
        {
            this._MethodViewModel.RequiredBallast = MethodHelper.GetRequiredBallast(this._MethodViewModel.TargetFlowRateCCPerMinute);
        }

        private void UpdateRequiredBallastDisplay()
        {
            this._MethodViewModel.RequiredBallastDisplay = this.GetRequiredBallastDisplay();
        }

        private void UpdateSuggestedMaxLeakRate()
        {
            // The percentage and floor constants are handed to MethodHelper, and the result is
            // stored as text with two decimals, for example "0.05".
            this._MethodViewModel.SuggestedMaxLeakRate = MethodHelper.GetSuggestedMaxLeakRate(this._MethodViewModel, SUGGESTED_LEAK_RATE_PERCENTAGE,MINIMUM_LEAK_RATE).ToString("N2");
        }

        private void UpdateTargetVacuumLeftDisplay()
        {
            this._MethodViewModel.TargetVacuumLeftDisplay = this.GetTargetVacuumLeftDisplay();
        }

        #endregion Methods

        #region Fields

        /// <summary>
        /// Used only as arguments to GetSuggestedMaxLeakRate in UpdateSuggestedMaxLeakRate.
        /// </summary>
        private const double MINIMUM_LEAK_RATE = 0.05;
        private const double SUGGESTED_LEAK_RATE_PERCENTAGE = 0.01;
        /// <summary>
        /// Assigned only in the constructor; every update reads from and writes back to this view
        /// model.
        /// </summary>
        private MethodViewModel _MethodViewModel;

        #endregion Fields
    }
}
