/*
 * Mutable description of one left nav bar button. It is filled in through setters and passed to
 * the LeftNavBarItem constructor, which copies each value into its own read-only properties.
 */
using System;
using System.Collections.Generic;
using BraveVel.Modules.LeftNavBar.Enums;
using BraveVel.Modules.TopNavBar.Enums;
using Belrador.MVVM.Commands;

namespace BraveVel.Modules.LeftNavBar.Models
{
    public sealed class LeftNavBarItemParameters : ILeftNavBarItem
    {
        #region Properties
        public LeftNavButton Button
        {
            get; set;
        }  
        /// <summary>
        /// Nested descriptions build sub buttons recursively; null gives an empty sub item list.
        /// </summary>
        public IEnumerable<LeftNavBarItemParameters> SubItems
        {
            get; set;
        }
        public BelradorCommand Command
        {
            get; set;
        }
        public object CommandParameter
        {
            get; set;
        }
        public int Index
        {
            get; set;
        }
        public string NameOfIsSelected
        {
            get; set;
        }
        public TopNavButton Group
        {
            get; set;
        }
        public string Header
        {
            get; set;
        }
        #endregion

    }
}
