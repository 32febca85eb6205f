/*
 * Gathers the tile view models of the four flow professors so one tile control can bind to them as
 * FP1 to FP4.
 */
using SyreTro.Modules.FlowProfessor.Models;
using SyreTro.Modules.TileItem.ViewModels;

namespace SyreTro.Infrastructure.ViewModels
{
	public class TileItems : Models.Containers.ITileItems
	{
		#region injected 

		public TileItemViewModel FP1 { get; private set; }

		public TileItemViewModel FP2 { get; private set; }

		public TileItemViewModel FP3 { get; private set; }

		public TileItemViewModel FP4 { get; private set; }
		
		#endregion

		#region constructor

		internal TileItems(IFlowProfessors flowProfessors)
		{
			// The values are read once here, so these properties keep whatever view models the
			// flow professors held at construction.
			FP1 = flowProfessors.FP1.TileItemViewModel;
			FP2 = flowProfessors.FP2.TileItemViewModel;
			FP3 = flowProfessors.FP3.TileItemViewModel;
			FP4 = flowProfessors.FP4.TileItemViewModel;
		}

		#endregion
	}
}
