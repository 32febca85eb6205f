/*
 * Mutable carrier for the values a TopNavBarItem copies at construction, with a public setter on
 * every property so it can be filled with an object initializer. Because it implements
 * ITopNavBarItem, it can feed TopNavBarMap and TopNavButtonMap directly. Changing it after an item
 * is built does not affect that item.
 */
using BraveVel.Modules.TopNavBar.Enums;
using BraveVel.Modules.TopNavBar.Interfaces;
using System.Windows.Media;

namespace BraveVel.Modules.TopNavBar.Models
{
    public sealed class TopNavBarItemParameters : ITopNavBarItem
    {
        public TopNavButton Button
        {
            get;
            set;
        }

        public ImageSource ButtonCheckedImage
        {
            get;
            set;
        }

        public ImageSource ButtonUncheckedImage
        {
            get;
            set;
        }

        public int Index
        {
            get;
            set;
        }

        public bool IsFirstButton
        {
            get;
            set;
        }

        public bool IsLastButton
        {
            get;
            set;
        }

        public bool IsSelectedByDefault
        {
            get;
            set;
        }

        public string IsSelectedName
        {
            get;
            set;
        }

        public string Header
        {
            get;
            set;
        }
    }
}
