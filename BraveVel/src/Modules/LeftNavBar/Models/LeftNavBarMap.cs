/*
 * Ordered list of buttons that a view model adds to its left nav bar.
 */
using System.Collections.ObjectModel;

namespace BraveVel.Modules.LeftNavBar.Models
{
    public sealed class LeftNavBarMap : Collection<LeftNavBarItem>
    {
    }
}
