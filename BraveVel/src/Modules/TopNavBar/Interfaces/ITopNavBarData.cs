/*
 * Top navigation items as an observable collection, with a collection view that bindings can sort,
 * filter or group.
 */
using BraveVel.Modules.TopNavBar.Models;
using System.Collections.ObjectModel;
using System.ComponentModel;

namespace BraveVel.Modules.TopNavBar.Interfaces
{
	public interface ITopNavBarData
	{
		ObservableCollection<TopNavBarItem> Collection { get; }

		ICollectionView CollectionView { get; }
	}
}
