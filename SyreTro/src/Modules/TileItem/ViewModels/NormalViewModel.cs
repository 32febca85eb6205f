/*
 * Backs the normal tile layout by handing the shared step status view model to its base class.
 */
namespace SyreTro.Modules.TileItem.ViewModels
{
    using SyreTro.Infrastructure.ViewModels;
    using WelvoVel.Modules.StepStatus.ViewModels;

    public class NormalViewModel : StepStatusViewModelBase
	{
      public NormalViewModel() : base()
      {
         if (IsDesignTime)
         {
            return;
         }
      }

      internal NormalViewModel(StepStatusViewModel statusViewModel) : base(statusViewModel)
      { }
	}
}
