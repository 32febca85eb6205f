/*
 * Holds two selectable items for the method navigation bar, Method and Reference. Each setter
 * passes its change, along with its own property name, to NavBarBase's
 * SetPropertyAndEnforceRadioButtonLogic. The bar follows the top navigation menu: when that menu's
 * IsMethodSelected changes, the handler copies the value into IsTopMenuMethodSelected. That setter
 * restores the last selected item when true and deselects all items when false. The constructor
 * seeds IsMethodSelected as the last selection and turns remembering on.
 */
using SyreTro.Infrastructure.Models.NavBar.Base;
using SyreTro.Modules.MethodNavBar.ViewModels;
using Prism.Mvvm;
using System.Collections.Generic;
using System.ComponentModel;

namespace SyreTro.Modules.MethodNavBar.Models
{
    public sealed class MethodNavBar : NavBarBase
    {
        #region Fields
        private bool _IsMethodSelected;
        private bool _IsReferenceSelected;
        private bool _IsTopMenuMethodSelected;
        #endregion // Fields

        #region Constructors
        internal MethodNavBar( TopNavMenu.ViewModels.TopNavMenuViewModel topNavMenu ) : base()
        {
            SetInitialLastSelection( PropertySupport.ExtractPropertyName( () => IsMethodSelected ) );
            
            EnableRememberLastSelectedItem();

            topNavMenu.PropertyChanged += TopNavMenu_PropertyChanged;
        }
        #endregion // Constructors

        #region Properties
        public bool IsMethodSelected
        {
            get { return _IsMethodSelected; }
            set
            {
                var name = PropertySupport.ExtractPropertyName( () => IsMethodSelected );
                SetPropertyAndEnforceRadioButtonLogic( ref _IsMethodSelected, value, name );
            }
        }
        public bool IsReferenceSelected
        {
            get { return _IsReferenceSelected; }
            set
            {
                var name = PropertySupport.ExtractPropertyName( () => IsReferenceSelected );
                SetPropertyAndEnforceRadioButtonLogic( ref _IsReferenceSelected, value, name );
            }
        }
        public bool IsTopMenuMethodSelected
        {
            get { return _IsTopMenuMethodSelected; }
            private set
            {
                // Selection is restored or cleared on every assignment, not only when the value
                // changes.
                SetProperty( ref _IsTopMenuMethodSelected, value );
                if ( value ) SelectLastSelected(); else DeselectAllItems();
            }
        }
        #endregion // Properties

        #region Methods
        /// <summary>
        /// Reports the current value of each selectable item, keyed by the same names that the
        /// setters pass to the base.
        /// </summary>
        protected override void CreateValuesByPropertyNameDictionary()
        {
            var overides = new Dictionary<string, bool>
            {
                { PropertySupport.ExtractPropertyName( () => IsMethodSelected ),    IsMethodSelected    },
                { PropertySupport.ExtractPropertyName( () => IsReferenceSelected ), IsReferenceSelected },
            };

            SetValuesByPropertyNameDictionary( overides );
        }
        #endregion // Methods

        #region Event Handlers
        private void TopNavMenu_PropertyChanged( object sender, PropertyChangedEventArgs e )
        {
            // The name comes from this class's own IsMethodSelected and matches because the top
            // menu has a property of the same name. The sender must be a TopNavMenuViewModel,
            // because the cast result is dereferenced without a null check.
            if ( e.PropertyName == PropertySupport.ExtractPropertyName( () => IsMethodSelected ) )
            {
                IsTopMenuMethodSelected = ( sender as TopNavMenu.ViewModels.TopNavMenuViewModel ).IsMethodSelected;
            }
        }
        #endregion // Event Handlers
    }
}
