/*
 * Pairs a top bar button kind with its index and selection name. The default is a Custom button at
 * index 0 named None, and the interface constructor takes its name from IsSelectedName.
 */
using BraveVel.Modules.NavBar.Models;
using BraveVel.Modules.TopNavBar.Enums;
using BraveVel.Modules.TopNavBar.Interfaces;

namespace BraveVel.Modules.TopNavBar.Models
{
    public sealed class TopNavButtonMap : ButtonMapBase<TopNavButton>
    {
        public TopNavButtonMap() : base(TopNavButton.Custom, 0, "None") { }

        public TopNavButtonMap(TopNavButton button, int index, string name) : base(button, index, name) { }

        public TopNavButtonMap(ITopNavBarItem topNavBarItem) : base(topNavBarItem.Button, topNavBarItem.Index,
            topNavBarItem.IsSelectedName)
        {
        }
    }
}
