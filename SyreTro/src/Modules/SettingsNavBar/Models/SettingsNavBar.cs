/*
 * Settings navigation bar with radio-button-style selection among Calibration, Configuration and
 * Override. Its visibility state follows the top menu: the constructor subscribes to
 * TopNavMenuViewModel, and each IsSettingsSelected change is mirrored into
 * IsTopMenuSettingsSelected. That setter either restores the last selection or clears all items.
 * Configuration is registered as the initial last selection, and remembering the last selected
 * item is enabled before the top menu subscription starts.
 */
using SyreTro.Infrastructure.Models.NavBar.Base;
using SyreTro.Modules.TopNavMenu.ViewModels;
using Prism.Mvvm;
using System.Collections.Generic;
using System.ComponentModel;

namespace SyreTro.Modules.SettingsNavBar.Models
{
    public sealed class SettingsNavBar : NavBarBase
    {
        private bool _IsCalibrationSelected = false;
        private bool _IsConfigurationSelected = false;
        private bool _IsOverrideSelected = false;
        private bool _IsTopMenuSettingsSelected = false;

        internal SettingsNavBar(TopNavMenuViewModel topNavMenu)
        {
            // The property name string is extracted from the lambda, so renaming the property
            // keeps this call in step.
            SetInitialLastSelection(PropertySupport.ExtractPropertyName(() => IsConfigurationSelected));
            EnableRememberLastSelectedItem();
            topNavMenu.PropertyChanged += TopNavMenu_PropertyChanged;
        }

        public bool IsCalibrationSelected
        {
            get
            {
                return _IsCalibrationSelected;
            }

            set
            {
                SetPropertyAndEnforceRadioButtonLogic(ref _IsCalibrationSelected, value);
            }
        }

        public bool IsConfigurationSelected
        {
            get
            {
                return _IsConfigurationSelected;
            }

            set
            {
                SetPropertyAndEnforceRadioButtonLogic(ref _IsConfigurationSelected, value);
            }
        }

        public bool IsOverrideSelected
        {
            get
            {
                return _IsOverrideSelected;
            }

            set
            {
                SetPropertyAndEnforceRadioButtonLogic(ref _IsOverrideSelected, value);
            }
        }

        public bool IsTopMenuSettingsSelected
        {
            get
            {
                return _IsTopMenuSettingsSelected;
            }

            // Private because only TopNavMenu_PropertyChanged drives it. The SetProperty result is
            // ignored, so the select or deselect branch runs on every assignment, even when the
            // value is unchanged.
            private set
            {
                SetProperty(ref _IsTopMenuSettingsSelected, value);

                if (value)
                {
                    SelectLastSelected();
                }
                else
                {
                    DeselectAllItems();
                }
            }
        }

        /// <summary>
        /// Maps only the three selectable item names to their current values;
        /// IsTopMenuSettingsSelected is deliberately left out of this map.
        /// </summary>
        protected override void CreateValuesByPropertyNameDictionary()
        {
            SetValuesByPropertyNameDictionary(new Dictionary<string, bool>
            {
                {PropertySupport.ExtractPropertyName(() => IsCalibrationSelected), IsCalibrationSelected },
                {PropertySupport.ExtractPropertyName(() => IsConfigurationSelected), IsConfigurationSelected },
                {PropertySupport.ExtractPropertyName(() => IsOverrideSelected), IsOverrideSelected }

            });
        }

        private void TopNavMenu_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Ignores every other top menu property and copies the new IsSettingsSelected value
            // across; the sender is cast to TopNavMenuViewModel.
            if (e.PropertyName == nameof(TopNavMenuViewModel.IsSettingsSelected))
                IsTopMenuSettingsSelected = (sender as TopNavMenuViewModel).IsSettingsSelected;
        }
    }
}
