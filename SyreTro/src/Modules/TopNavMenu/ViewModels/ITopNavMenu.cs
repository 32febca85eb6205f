/*
 * Holds the settable selection flags for the four top navigation sections.
 */
namespace SyreTro.Modules.TopNavMenu.ViewModels
{
    public interface ITopNavMenu
    {
        bool IsMethodSelected { get; set; }
        bool IsReportsSelected { get; set; }
        bool IsSettingsSelected { get; set; }
        bool IsViewSelected { get; set; }
    }
}
