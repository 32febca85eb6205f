/*
 * Represents one top bar button whose settings are copied once from a parameters object at
 * construction. Afterwards only IsSelected and three flag setters can change them. IsSelected is
 * the one settable property that raises change notifications. Each real change also announces
 * CurrentImage, so bound image controls swap between the checked and unchecked image.
 */
using BraveVel.Modules.TopNavBar.Enums;
using BraveVel.Modules.TopNavBar.Interfaces;
using Prism.Mvvm;
using System.Windows.Media;

namespace BraveVel.Modules.TopNavBar.Models
{
    public sealed class TopNavBarItem : BindableBase, ITopNavBarItem
    {
        public TopNavBarItem(TopNavBarItemParameters parameters)
        {
            Button = parameters.Button;
            Header = parameters.Header;
            Index = parameters.Index;
            IsSelectedName = parameters.IsSelectedName;
            IsFirstButton = parameters.IsFirstButton;
            IsLastButton = parameters.IsLastButton;
            IsSelectedByDefault = parameters.IsSelectedByDefault;

            ButtonCheckedImage = parameters.ButtonCheckedImage;
            ButtonUncheckedImage = parameters.ButtonUncheckedImage;
        }

        public TopNavButton Button
        {
            get;
            private set;
        }

        public ImageSource ButtonCheckedImage
        {
            get;
            private set;
        }

        public ImageSource ButtonUncheckedImage
        {
            get;
            private set;
        }

        /// <summary>
        /// Computed from IsSelected on each read; having no setter, it relies on the IsSelected
        /// setter to announce its changes.
        /// </summary>
        public ImageSource CurrentImage
        {
            get
            {
                if (IsSelected)
                {
                    return ButtonCheckedImage;
                }

                return ButtonUncheckedImage;
            }
        }

        public int Index
        {
            get;
            private set;
        }

        public bool IsFirstButton
        {
            get;
            private set;
        }

        public bool IsLastButton
        {
            get;
            private set;
        }

        private bool _IsSelected;
        public bool IsSelected
        {
            get
            {
                return _IsSelected;
            }
            set
            {
                // SetProperty returns false when the value is unchanged, so setting true on an
                // already selected item raises no events at all.
                if (SetProperty(ref _IsSelected, value))
                {
                    OnPropertyChanged(nameof(CurrentImage));
                }
            }
        }

        public bool IsSelectedByDefault
        {
            get;
            private set;
        }

        public string IsSelectedName
        {
            get;
            private set;
        }

        public string Header
        {
            get;
            private set;
        }

        /// <summary>
        /// These setters raise no PropertyChanged, so bindings that already read a flag do not see
        /// the new value; the view model calls them while building its list, before it subscribes
        /// to the items.
        /// </summary>
        public void SetIsFirstButton(bool isFirstButton)
        {
            IsFirstButton = isFirstButton;
        }

        public void SetIsLastButton(bool isLastButton)
        {
            IsLastButton = isLastButton;
        }

        public void SetIsSelectedByDefault(bool isSelectedByDefault)
        {
            IsSelectedByDefault = isSelectedByDefault;
        }
    }
}
