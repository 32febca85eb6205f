/*
 * Base for view models that expose a step status view model; only the internal constructor sets
 * it, so instances built through the public constructor leave StepStatusViewModel null.
 */
using Belrador.MVVM.ViewModels.Base;
using WelvoVel.Modules.StepStatus.ViewModels;

namespace SyreTro.Infrastructure.ViewModels
{
	public abstract class StepStatusViewModelBase : BelradorViewModelBase, IStepStatusViewModel
	{
		#region Constructors

		public StepStatusViewModelBase()
		{
			if (IsDesignTime) return;
		}

		internal StepStatusViewModelBase(StepStatusViewModel statusViewModel)
		{
			StepStatusViewModel = statusViewModel;
		}

		#endregion Constructors

		#region Public Wrappers

		public StepStatusViewModel StepStatusViewModel { get; private set; }

		#endregion Public Wrappers
	}
}
