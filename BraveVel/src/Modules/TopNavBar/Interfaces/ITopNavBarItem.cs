/*
 * Read-only description of one top navigation button: checked and unchecked images, its index,
 * first, last and default-selection flags, a header, an IsSelectedName string and its TopNavButton
 * kind.
 */
using BraveVel.Modules.TopNavBar.Enums;
using System;
using System.Windows.Media;

namespace BraveVel.Modules.TopNavBar.Interfaces
{
	public interface ITopNavBarItem
	{
		ImageSource ButtonCheckedImage { get; }

		ImageSource ButtonUncheckedImage { get; }

		Int32 Index { get; }

		Boolean IsFirstButton { get; }

		Boolean IsLastButton { get; }

		Boolean IsSelectedByDefault { get; }

		String IsSelectedName { get; }

		String Header { get; }

		TopNavButton Button { get; }
	}
}
