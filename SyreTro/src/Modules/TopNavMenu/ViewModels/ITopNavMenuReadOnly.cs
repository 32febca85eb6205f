/*
 * Read-only form of the top navigation selection flags. It has the same four members as
 * ITopNavMenu but without setters.
 */
using System.Data.Entity;
using System.Security;
using System.Security.Principal;
using SyreTro.Infrastructure.Models.Core;
 
namespace SyreTro.Modules.TopNavMenu.ViewModels {
    public interface ITopNavMenuReadOnly
    {
        bool IsMethodSelected { get; }
        bool IsReportsSelected { get; }
        bool IsSettingsSelected { get; }
        bool IsViewSelected { get; }
    }
}
