/*
 * Ordered list of button maps. The enumerable constructor converts items in enumeration order and
 * yields an empty map for null. The list constructor wraps the given list rather than copying it.
 */
using BraveVel.Modules.TopNavBar.Interfaces;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace BraveVel.Modules.TopNavBar.Models
{
    public sealed class TopNavBarMap : Collection<TopNavButtonMap>
    {
        public TopNavBarMap() : base() { }

        public TopNavBarMap(IList<TopNavButtonMap> buttonMaps) : base(buttonMaps) { }

        public TopNavBarMap(IEnumerable<ITopNavBarItem> topNavBarItems)
        {
            if (topNavBarItems == null)
            {
                return;
            }

            foreach (var item in topNavBarItems)
            {
                Add(new TopNavButtonMap(item));
            }
        }
    }
}
