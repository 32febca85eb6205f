/*
 * Base for a selectable option that pairs a menu name and a display name with a fixed value of
 * type TValue, for binding in Prism views. The value is set only by a constructor. The names can
 * be changed later through the Set methods, which raise no PropertyChanged. Only IsVisible
 * notifies bindings, and it starts false in every constructor.
 */
using Prism.Mvvm;

namespace BraveVel.Collections.OptionModels
{
    public abstract class OptionModelBase<TValue> : BindableBase
    {
        #region Construction and Destruction

        public OptionModelBase()
        {
            _MenuItemName = "";
            _DisplayName = "";
            _Value = default(TValue);
            _IsVisible = false;
        }

        public OptionModelBase(string menuItemName, TValue value)
        {
            _MenuItemName = menuItemName;
            // With this constructor the display name is the same as the menu name.
            _DisplayName = menuItemName;
            _Value = value;
            _IsVisible = false;
        }

        public OptionModelBase(string menuItemName, string displayName, TValue value)
        {
            _MenuItemName = menuItemName;
            _DisplayName = displayName;
            _Value = value;
            _IsVisible = false;
        }

        public void SetMenuItemName(string menuItemName)
        {
            _MenuItemName = menuItemName;
        }

        public void SetDisplayName(string displayName)
        {
            _DisplayName = displayName;
        }
        #endregion

        #region Variables

        private string _MenuItemName;
        private string _DisplayName;
        private readonly TValue _Value;
        private bool _IsVisible;

        #endregion

        #region Properties

        public string MenuItemName
        {
            get { return _MenuItemName; }
        }

        public string DisplayName
        {
            get { return _DisplayName; }
        }

        public TValue Value
        {
            get { return _Value; }
        }

        public bool IsVisible
        {
            get { return _IsVisible; }
            // SetProperty stores the value and raises PropertyChanged only when the new value
            // differs from the old one.
            set { SetProperty(ref _IsVisible, value, "IsVisible"); }
        }
        #endregion

    }
}
