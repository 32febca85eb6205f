/*
 * Read-only description of one left navigation entry: its button kind, command and parameter,
 * owning top navigation group, index, header and a NameOfIsSelected string.
 */
using BraveVel.Modules.LeftNavBar.Enums;
using BraveVel.Modules.TopNavBar.Enums;
using Belrador.MVVM.Commands;
using System;

namespace BraveVel.Modules.LeftNavBar.Models
{
	public interface ILeftNavBarItem
	{
		LeftNavButton Button { get; }

		BelradorCommand Command { get; }

		Object CommandParameter { get; }

		TopNavButton Group { get; }

		Int32 Index { get; }

		String NameOfIsSelected { get; }

		String Header { get; }
	}
}
