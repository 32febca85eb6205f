/*
 * Holds four selection flags for the top menu. Each setter passes its backing field to the base
 * class's SetPropertyAndEnforceRadioButtonLogic instead of assigning the field directly, so
 * setting one flag can affect the others. CreateValuesByPropertyNameDictionary gives the base a
 * map from each flag's property name to its current value.
 */
using Prism.Mvvm;
using SyreTro.Infrastructure.Models.NavBar.Base;
using System.Collections.Generic;

namespace SyreTro.Modules.TopNavMenu.ViewModels
{
    /// <summary>
    /// The top menu: View, Method, Settings and Reports, one selected at a time. The nav bars and
    /// the page switching listen to these flags.
    /// </summary>
    public sealed class TopNavMenuViewModel : NavBarBase, ITopNavMenu, ITopNavMenuReadOnly
    {
        /// <summary>
        /// The backing fields start false, so no page counts as selected until a setter runs.
        /// </summary>
        private bool _IsMethodSelected;
        private bool _IsReportsSelected;
        private bool _IsSettingsSelected;
        private bool _IsViewSelected;

        public bool IsMethodSelected
        {
            get { return _IsMethodSelected; }
            set { SetPropertyAndEnforceRadioButtonLogic(ref _IsMethodSelected, value); }
        }

        public bool IsReportsSelected
        {
            get { return _IsReportsSelected; }
            set { SetPropertyAndEnforceRadioButtonLogic(ref _IsReportsSelected, value); }
        }

        public bool IsSettingsSelected
        {
            get { return _IsSettingsSelected; }
            set { SetPropertyAndEnforceRadioButtonLogic(ref _IsSettingsSelected, value); }
        }

        public bool IsViewSelected
        {
            get { return _IsViewSelected; }
            set { SetPropertyAndEnforceRadioButtonLogic(ref _IsViewSelected, value); }
        }

        /// <summary>
        /// The keys come from Prism's ExtractPropertyName on a lambda, so renaming a property keeps
        /// its key in step with it. The values are read once, when the dictionary is built.
        /// </summary>
        protected override void CreateValuesByPropertyNameDictionary()
        {
            SetValuesByPropertyNameDictionary(new Dictionary<string, bool>
            {
                {PropertySupport.ExtractPropertyName(() => IsMethodSelected), IsMethodSelected },
                {PropertySupport.ExtractPropertyName(() => IsReportsSelected), IsReportsSelected },
                {PropertySupport.ExtractPropertyName(() => IsSettingsSelected), IsSettingsSelected },
                {PropertySupport.ExtractPropertyName(() => IsViewSelected), IsViewSelected }
            });
        }
    }
}
