/*
 * Left navigation items as an observable collection, plus a collection view that bindings can
 * sort, filter or group.
 */
using System.Collections.ObjectModel;
using System.ComponentModel;

namespace BraveVel.Modules.LeftNavBar.Models
{
	public interface ILeftNavBarData
	{
		ObservableCollection<LeftNavBarItem> Collection { get; }

		ICollectionView CollectionView { get; }
	}
}
