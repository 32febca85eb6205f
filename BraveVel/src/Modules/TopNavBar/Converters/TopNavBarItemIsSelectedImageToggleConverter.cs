/*
 * Picks the image a top navigation button shows: the item's checked image when IsSelected is true,
 * otherwise its unchecked image. The binding source must be the TopNavBarItem itself; any other
 * source leaves the target unchanged.
 */
using BraveVel.Modules.TopNavBar.Models;
using System;
using System.Windows.Data;
using System.Windows.Media;

namespace BraveVel.Modules.TopNavBar.Converters
{
    public class TopNavBarItemIsSelectedImageToggleConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (value == null) return Binding.DoNothing;

            var item = value as TopNavBarItem;

            if (item == null) return Binding.DoNothing;

            ImageSource img = item.ButtonUncheckedImage;

            if (item.IsSelected)
            {
                img = item.ButtonCheckedImage;
            }

            // Freezing makes the image read-only and usable across threads. It freezes the item's
            // own ImageSource instance, so later changes to that object are refused.
            if (img.CanFreeze) img.Freeze();

            return img;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
