/*
 * Builds top bar items from a button kind, a position index and a selection name. Custom buttons
 * take images supplied by the caller. Standard buttons get a checked and an unchecked image chosen
 * by their kind from images packed into the BraveVel assembly. Every overload ends in the
 * TopNavBarItem constructor, which copies the assembled parameters.
 */
using BraveVel.Modules.TopNavBar.Enums;
using System;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace BraveVel.Modules.TopNavBar.Models
{
    public static class TopNavBarItemFactory
    {
        /// <summary>
        /// Passes the parameters through unchanged, so Header, the images and every flag are
        /// whatever the caller set.
        /// </summary>
        public static TopNavBarItem CreateCustomButton(TopNavBarItemParameters parameters)
        {
            return new TopNavBarItem(parameters);
        }

        /// <summary>
        /// Always produces a TopNavButton.Custom item and leaves Header unset. The name becomes
        /// IsSelectedName, which TopNavBarItemSub matches against the property name of published
        /// selection events.
        /// </summary>
        public static TopNavBarItem CreateCustomButton(
            string name,
            int index,
            ImageSource buttonCheckedImage,
            ImageSource buttonUncheckedImage,
            bool isFirstButton = false,
            bool isLastButton = false,
            bool isSelectedByDefault = false)
        {
            var parameters = new TopNavBarItemParameters
            {
                Button = TopNavButton.Custom,
                Index = index,
                IsSelectedName = name,
                ButtonCheckedImage = buttonCheckedImage,
                ButtonUncheckedImage = buttonUncheckedImage,
                IsFirstButton = isFirstButton,
                IsLastButton = isLastButton,
                IsSelectedByDefault = isSelectedByDefault
            };

            return new TopNavBarItem(parameters);
        }

        /// <summary>
        /// Only Button, Index and IsSelectedName are read from parameters. Any images, Header, or
        /// first, last and default flags the caller set are dropped and replaced by the standard
        /// images and false flags.
        /// </summary>
        public static TopNavBarItem CreateStandardButton(TopNavBarItemParameters parameters)
        {
            return CreateStandardButton(parameters.Button, parameters.Index, parameters.IsSelectedName);
        }

        /// <summary>
        /// Used by the view model for each map entry; the entry's Name becomes the item's
        /// IsSelectedName.
        /// </summary>
        public static TopNavBarItem CreateStandardButton(TopNavButtonMap buttonMap)
        {
            return CreateStandardButton(buttonMap.Button, buttonMap.Index, buttonMap.Name);
        }

        /// <summary>
        /// Flags left out of the initializer stay false and Header stays null; the view model sets
        /// the first, last and default flags afterwards. Each call constructs two new BitmapImage
        /// instances, so no two items share an image object.
        /// </summary>
        public static TopNavBarItem CreateStandardButton(TopNavButton button, int index, string name)
        {
            var parameters = new TopNavBarItemParameters
            {
                Button = button,
                Index = index,
                IsSelectedName = name,
                ButtonCheckedImage = GetStandardButtonImageSource(button, true),
                ButtonUncheckedImage = GetStandardButtonImageSource(button, false),
            };

            return new TopNavBarItem(parameters);
        }

        /// <summary>
        /// Maps a button kind and state to its checked or unchecked image inside the BraveVel
        /// assembly; renaming or moving an image file breaks the matching case at run time, not at
        /// compile time.
        /// </summary>
        private static BitmapImage GetStandardButtonImageSource(TopNavButton button, bool isChecked)
        {
            // Pack URI prefix for resources compiled into the BraveVel assembly.
            const string pack = "pack://application:,,,/BraveVel;component/";
            // Each known kind maps to a pair of files, one with an on suffix for checked and one
            // with off for unchecked. The file stem does not always match the enum name: Reports
            // uses report and LeakCheck uses leak-check.
            switch (button)
            {
                case TopNavButton.Home:
                    if (isChecked)
                    {
                        return new BitmapImage(new Uri(pack + "Modules/TopNavBar/Resources/Images/home-on-2X.png"));
                    }

                    return new BitmapImage(new Uri(pack + "Modules/TopNavBar/Resources/Images/home-off-2X.png"));

                case TopNavButton.View:
                    if (isChecked)
                    {
                        return new BitmapImage(new Uri(pack + "Modules/TopNavBar/Resources/Images/view-on-2X.png"));
                    }

                    return new BitmapImage(new Uri(pack + "Modules/TopNavBar/Resources/Images/view-off-2X.png"));

                case TopNavButton.Conditioner:
                    if (isChecked)
                    {
                        return new BitmapImage(new Uri(pack + "Modules/TopNavBar/Resources/Images/conditioner-on-2X.png"));
                    }

                    return new BitmapImage(new Uri(pack + "Modules/TopNavBar/Resources/Images/conditioner-off-2X.png"));

                case TopNavButton.Vase:
                    if (isChecked)
                    {
                        return new BitmapImage(new Uri(pack + "Modules/TopNavBar/Resources/Images/vase-on-2X.png"));
                    }

                    return new BitmapImage(new Uri(pack + "Modules/TopNavBar/Resources/Images/vase-off-2X.png"));

                case TopNavButton.Dilution:
                    if (isChecked)
                    {
                        return new BitmapImage(new Uri(pack + "Modules/TopNavBar/Resources/Images/dilution-on-2X.png"));
                    }

                    return new BitmapImage(new Uri(pack + "Modules/TopNavBar/Resources/Images/dilution-off-2X.png"));

                case TopNavButton.Sequence:
                    if (isChecked)
                    {
                        return new BitmapImage(new Uri(pack + "Modules/TopNavBar/Resources/Images/sequence-on-2X.png"));
                    }

                    return new BitmapImage(new Uri(pack + "Modules/TopNavBar/Resources/Images/sequence-off-2X.png"));

                case TopNavButton.Method:
                    if (isChecked)
                    {
                        return new BitmapImage(new Uri(pack + "Modules/TopNavBar/Resources/Images/method-on-2X.png"));
                    }

                    return new BitmapImage(new Uri(pack + "Modules/TopNavBar/Resources/Images/method-off-2X.png"));

                case TopNavButton.Settings:
                    if (isChecked)
                    {
                        return new BitmapImage(new Uri(pack + "Modules/TopNavBar/Resources/Images/settings-on-2X.png"));
                    }

                    return new BitmapImage(new Uri(pack + "Modules/TopNavBar/Resources/Images/settings-off-2X.png"));

                case TopNavButton.Reports:
                    if (isChecked)
                    {
                        return new BitmapImage(new Uri(pack + "Modules/TopNavBar/Resources/Images/report-on-2X.png"));
                    }

                    return new BitmapImage(new Uri(pack + "Modules/TopNavBar/Resources/Images/report-off-2X.png"));

                case TopNavButton.LeakCheck:
                    if (isChecked)
                    {
                        return new BitmapImage(new Uri(pack + "Modules/TopNavBar/Resources/Images/leak-check-on-2X.png"));
                    }

                    return new BitmapImage(new Uri(pack + "Modules/TopNavBar/Resources/Images/leak-check-off-2X.png"));

                case TopNavButton.Monitors:
                    if (isChecked)
                    {
                        return new BitmapImage(new Uri(pack + "Modules/TopNavBar/Resources/Images/monitors-on-2X.png"));
                    }

                    return new BitmapImage(new Uri(pack + "Modules/TopNavBar/Resources/Images/monitors-off-2X.png"));
            }

            // Any kind without a case, including TopNavButton.Custom, falls through to the
            // unchecked home image whatever isChecked is. A Custom kind passed to
            // CreateStandardButton therefore shows the same home icon in both states.
            return new BitmapImage(new Uri(pack + "Modules/TopNavBar/Resources/Images/home-off-2X.png"));
        }
    }
}
