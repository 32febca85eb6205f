/*
 * Turns a navigation button's active state into its icon for a WPF binding: the bound value is
 * read as a bool and the converter parameter names the button. The name is upper-cased and matched
 * against eleven fixed names. Each match loads either the on or the off PNG from the BraveVel
 * assembly through a pack URI. Names that match nothing keep the home-off icon. The bitmap is
 * frozen before it is returned, and conversion back is not supported, so the converter works in
 * one direction only.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using System.Windows.Media.Imaging;

namespace BraveVel.Modules.TopNavBar.Converters
{
    /// <summary>
    /// Converter to toggle the off and on states of the TopMenuBarButtons
    /// </summary>
    public class TopMenuButtonToggleConverter : IValueConverter
    {
        #region Public Methods...

        /// <summary>
        /// Convert implementation to handle the value and the parameter and return the updated image
        /// for the binded element
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Fallback icon: any parameter that matches no case, such as "Reports " with a
            // trailing space (upper-cased to "REPORTS "), comes back as this home-off image
            // whatever the value.
            BitmapImage icon = new BitmapImage(new Uri("pack://application:,,,/BraveVel;component/Modules/TopNavBar/Resources/Images/home-off-2X.png"));

            #region Supporting Data...

            // Fully qualified because this class's own method is named Convert. A null value gives
            // false, so an unset binding shows the off image; a string must read "True" or "False"
            // in any case, otherwise a FormatException is thrown.
            bool isActiveView = System.Convert.ToBoolean(value);

            // A null converter parameter throws here, so every binding must supply one.
            // Upper-casing makes the match case-insensitive: "settings", "Settings" and "SETTINGS"
            // all reach the SETTINGS case.
            string buttonType = parameter.ToString().ToUpper();

            #endregion

            #region Assign suitable icon based on passed values...

            // Each case has the same shape: true selects the -on-2X file and false the -off-2X
            // file of that button's image pair.
            switch (buttonType)
            {
                case "HOME":
                    if (isActiveView)
                    {
                        icon = new BitmapImage(new Uri("pack://application:,,,/BraveVel;component/Modules/TopNavBar/Resources/Images/home-on-2X.png"));
                    }
                    else
                    {
                        // This is the same file as the fallback, so an unknown name and an
                        // inactive Home button look identical.
                        icon = new BitmapImage(new Uri("pack://application:,,,/BraveVel;component/Modules/TopNavBar/Resources/Images/home-off-2X.png"));
                    }
                    break;

                case "METHOD":
                    if (isActiveView)
                    {
                        icon = new BitmapImage(new Uri("pack://application:,,,/BraveVel;component/Modules/TopNavBar/Resources/Images/method-on-2X.png"));
                    }
                    else
                    {
                        icon = new BitmapImage(new Uri("pack://application:,,,/BraveVel;component/Modules/TopNavBar/Resources/Images/method-off-2X.png"));
                    }
                    break;

                // The parameter is one word, but the file names are hyphenated as leak-check.
                case "LEAKCHECK":
                    if (isActiveView)
                    {
                        icon = new BitmapImage(new Uri("pack://application:,,,/BraveVel;component/Modules/TopNavBar/Resources/Images/leak-check-on-2X.png"));
                    }
                    else
                    {
                        icon = new BitmapImage(new Uri("pack://application:,,,/BraveVel;component/Modules/TopNavBar/Resources/Images/leak-check-off-2X.png"));
                    }
                    break;

                case "VASE":
                    if (isActiveView)
                    {
                        icon = new BitmapImage(new Uri("pack://application:,,,/BraveVel;component/Modules/TopNavBar/Resources/Images/vase-on-2X.png"));
                    }
                    else
                    {
                        icon = new BitmapImage(new Uri("pack://application:,,,/BraveVel;component/Modules/TopNavBar/Resources/Images/vase-off-2X.png"));
                    }
                    break;

                case "CONDITIONER":
                    if (isActiveView)
                    {
                        icon = new BitmapImage(new Uri("pack://application:,,,/BraveVel;component/Modules/TopNavBar/Resources/Images/conditioner-on-2X.png"));
                    }
                    else
                    {
                        icon = new BitmapImage(new Uri("pack://application:,,,/BraveVel;component/Modules/TopNavBar/Resources/Images/conditioner-off-2X.png"));
                    }
                    break;

                case "VIEW":
                    if (isActiveView)
                    {
                        icon = new BitmapImage(new Uri("pack://application:,,,/BraveVel;component/Modules/TopNavBar/Resources/Images/view-on-2X.png"));
                    }
                    else
                    {
                        icon = new BitmapImage(new Uri("pack://application:,,,/BraveVel;component/Modules/TopNavBar/Resources/Images/view-off-2X.png"));
                    }
                    break;

                case "DILUTION":
                    if (isActiveView)
                    {
                        icon = new BitmapImage(new Uri("pack://application:,,,/BraveVel;component/Modules/TopNavBar/Resources/Images/dilution-on-2X.png"));
                    }
                    else
                    {
                        icon = new BitmapImage(new Uri("pack://application:,,,/BraveVel;component/Modules/TopNavBar/Resources/Images/dilution-off-2X.png"));
                    }
                    break;

                // The parameter is plural, while the images are named report-on and report-off.
                case "REPORTS":
                    if (isActiveView)
                    {
                        icon = new BitmapImage(new Uri("pack://application:,,,/BraveVel;component/Modules/TopNavBar/Resources/Images/report-on-2X.png"));
                    }
                    else
                    {
                        icon = new BitmapImage(new Uri("pack://application:,,,/BraveVel;component/Modules/TopNavBar/Resources/Images/report-off-2X.png"));
                    }
                    break;

                case "SEQUENCE":
                    if (isActiveView)
                    {
                        icon = new BitmapImage(new Uri("pack://application:,,,/BraveVel;component/Modules/TopNavBar/Resources/Images/sequence-on-2X.png"));
                    }
                    else
                    {
                        icon = new BitmapImage(new Uri("pack://application:,,,/BraveVel;component/Modules/TopNavBar/Resources/Images/sequence-off-2X.png"));
                    }
                    break;

                case "SETTINGS":
                    if (isActiveView)
                    {
                        icon = new BitmapImage(new Uri("pack://application:,,,/BraveVel;component/Modules/TopNavBar/Resources/Images/settings-on-2X.png"));
                    }
                    else
                    {
                        icon = new BitmapImage(new Uri("pack://application:,,,/BraveVel;component/Modules/TopNavBar/Resources/Images/settings-off-2X.png"));
                    }
                    break;

                // Last listed case; a new button needs its own case here plus both images under
                // Resources/Images, or it shows the home-off fallback.
                case "MONITORS":
                    if (isActiveView)
                    {
                        icon = new BitmapImage(new Uri("pack://application:,,,/BraveVel;component/Modules/TopNavBar/Resources/Images/monitors-on-2X.png"));
                    }
                    else
                    {
                        icon = new BitmapImage(new Uri("pack://application:,,,/BraveVel;component/Modules/TopNavBar/Resources/Images/monitors-off-2X.png"));
                    }
                    break;
            }

            #endregion

            // Freeze our image to make sure its immutable.
            if (icon.CanFreeze)
            {
                // Freezing makes the bitmap read-only so WPF can share it across threads;
                // CanFreeze is checked first because Freeze throws on an object that cannot be
                // frozen.
                icon.Freeze();
            }

            // A new BitmapImage is built on every call; nothing is cached between conversions.
            return icon;
        }

        /// <summary>
        /// Converts the back.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <param name="targetType">Type of the target.</param>
        /// <param name="parameter">The parameter.</param>
        /// <param name="culture">The culture.</param>
        /// <returns></returns>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Throwing here means the binding must be one-way; a two-way binding would fail as
            // soon as the target pushed a value back.
            throw new NotSupportedException();
        }

        #endregion
    }
}
