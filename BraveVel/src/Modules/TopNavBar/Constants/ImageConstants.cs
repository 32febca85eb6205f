/*
 * String constants only, with no logic; the on and off pairs are named after every TopNavButton
 * member except Custom, with REPORT matching Reports and LEAKCHECK matching LeakCheck.
 */
using System;

namespace BraveVel.Modules.TopNavBar.Constants
{
	/// <summary>
	/// Pack URIs to images embedded as resources in the BraveVel assembly; each top
	/// navigation button has an off and an on image.
	/// </summary>
	public static class ImageConstants
	{
        public const String TOP_MENU_BUTTON_DIVIDER = @"pack://application:,,,/BraveVel;component/Modules/TopNavBar/Resources/Images/conditioner-off-2X.png";
        /// <summary>
        /// Each URI is a WPF pack URI with the application authority and a referenced-assembly
        /// path, /BraveVel;component/, followed by the image's folder path inside that project. WPF
        /// resolves it only if the image is built into the BraveVel assembly as a Resource. Moving
        /// or renaming a file, or changing its build action, breaks the lookup at run time rather
        /// than at compile time.
        /// </summary>
        public const String TOP_MENU_CONDITIONER_OFF = @"pack://application:,,,/BraveVel;component/Modules/TopNavBar/Resources/Images/conditioner-off-2X.png";
        public const String TOP_MENU_CONDITIONER_ON = @"pack://application:,,,/BraveVel;component/Modules/TopNavBar/Resources/Images/conditioner-on-2X.png";
        public const String TOP_MENU_DILUTION_OFF = @"pack://application:,,,/BraveVel;component/Modules/TopNavBar/Resources/Images/dilution-off-2X.png";
        public const String TOP_MENU_DILUTION_ON = @"pack://application:,,,/BraveVel;component/Modules/TopNavBar/Resources/Images/dilution-on-2X.png";
        /// <summary>
        /// Because these are const fields, the compiler copies each string into every assembly that
        /// reads it, so callers in other assemblies keep the old path until they are rebuilt.
        /// </summary>
        public const String TOP_MENU_HOME_OFF = @"pack://application:,,,/BraveVel;component/Modules/TopNavBar/Resources/Images/home-off-2X.png";
        public const String TOP_MENU_HOME_ON = @"pack://application:,,,/BraveVel;component/Modules/TopNavBar/Resources/Images/home-on-2X.png";
        public const String TOP_MENU_LEAKCHECK_OFF = @"pack://application:,,,/BraveVel;component/Modules/TopNavBar/Resources/Images/leak-check-off-2X.png";
        public const String TOP_MENU_LEAKCHECK_ON = @"pack://application:,,,/BraveVel;component/Modules/TopNavBar/Resources/Images/leak-check-on-2X.png";
        public const String TOP_MENU_METHOD_OFF = @"pack://application:,,,/BraveVel;component/Modules/TopNavBar/Resources/Images/method-off-2X.png";
        public const String TOP_MENU_METHOD_ON = @"pack://application:,,,/BraveVel;component/Modules/TopNavBar/Resources/Images/method-on-2X.png";
        public const String TOP_MENU_MONITORS_OFF = @"pack://application:,,,/BraveVel;component/Modules/TopNavBar/Resources/Images/monitors-off-2X.png";
        public const String TOP_MENU_MONITORS_ON = @"pack://application:,,,/BraveVel;component/Modules/TopNavBar/Resources/Images/monitors-on-2X.png";
        /// <summary>
        /// Each off and on pair shares one base file name and differs only in the off or on part.
        /// Adding a section means adding both image files to this folder and two matching constants
        /// here.
        /// </summary>
        public const String TOP_MENU_REPORT_OFF = @"pack://application:,,,/BraveVel;component/Modules/TopNavBar/Resources/Images/report-off-2X.png";
        public const String TOP_MENU_REPORT_ON = @"pack://application:,,,/BraveVel;component/Modules/TopNavBar/Resources/Images/report-on-2X.png";
        public const String TOP_MENU_SEQUENCE_OFF = @"pack://application:,,,/BraveVel;component/Modules/TopNavBar/Resources/Images/sequence-off-2X.png";
        public const String TOP_MENU_SEQUENCE_ON = @"pack://application:,,,/BraveVel;component/Modules/TopNavBar/Resources/Images/sequence-on-2X.png";
        public const String TOP_MENU_SETTINGS_OFF = @"pack://application:,,,/BraveVel;component/Modules/TopNavBar/Resources/Images/settings-off-2X.png";
        public const String TOP_MENU_SETTINGS_ON = @"pack://application:,,,/BraveVel;component/Modules/TopNavBar/Resources/Images/settings-on-2X.png";
        public const String TOP_MENU_VASE_OFF = @"pack://application:,,,/BraveVel;component/Modules/TopNavBar/Resources/Images/vase-off-2X.png";
        public const String TOP_MENU_VASE_ON = @"pack://application:,,,/BraveVel;component/Modules/TopNavBar/Resources/Images/vase-on-2X.png";
        public const String TOP_MENU_VIEW_OFF = @"pack://application:,,,/BraveVel;component/Modules/TopNavBar/Resources/Images/view-off-2X.png";
        public const String TOP_MENU_VIEW_ON = @"pack://application:,,,/BraveVel;component/Modules/TopNavBar/Resources/Images/view-on-2X.png";
    }
}
