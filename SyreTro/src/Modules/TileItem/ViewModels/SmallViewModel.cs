/*
 * Backs the small tile layout with the shared step status view model held by its base.
 */
namespace SyreTro.Modules.TileItem.ViewModels
{
	using SyreTro.Infrastructure.ViewModels;
	using WelvoVel.Modules.StepStatus.ViewModels;

	public class SmallViewModel : StepStatusViewModelBase
	{
		public SmallViewModel() : base()
		{
			if (IsDesignTime)
			{
				return;
			}
		}

		internal SmallViewModel(StepStatusViewModel statusViewModel) : base(statusViewModel) { }
	}
}
