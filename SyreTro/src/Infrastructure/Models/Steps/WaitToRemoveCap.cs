using BraveVel.Globalization.Dictionaries;
using SyreTro.Infrastructure.Models.Core.Base;
using SyreTro.Infrastructure.Models.Steps.Base;

namespace SyreTro.Infrastructure.Models.Steps
{
	/// <summary>
	/// CC Leak Check was performed, wait for the user to remove the cap before moving to next
	/// step 
	/// </summary>
	internal sealed class WaitToRemoveCap : StepBase
	{
		#region Class Members - Fields

		/// <summary>
		/// Makes the prompt below get written on the first tick only, not every tick.
		/// </summary>
		private bool _IsFirstLoop = true;

		#endregion Class Members - Fields

		#region Constructors

		internal WaitToRemoveCap(CoreBase core, ProcessParametersBase parameters) : base(core, parameters)
		{
			Initialize();
		}

		#endregion Constructors

		#region Base Method Implementations

		protected override bool Finish()
		{
			IsSkipVisible = false;

			return true;
		}

		/// <summary>
		/// Exit step
		/// </summary>
		protected override bool Skip()
		{
			IsSkipVisible = false;

			SetStatus("Leak Check Completed");
			// Clears through SetError directly, not ClearExpiredError, so the Continue prompt goes
			// at once, ignoring the 3-second minimum.
			SetError(string.Empty);

			return true;
		}

		protected override bool Start()
		{
			StepStatusController.SetNextStepAsActive();

			//this step manages when the skip button is visible in the status control
			IsSkipVisible = true;

			// The error is cleared only if it has been visible for at least 3 seconds. A fresh
			// error from the previous step stays.
			ClearStatusAndError();

			return true;
		}

		protected override void Tick()
		{
			if (IsErroredOrSkipped()) return;

			if (!IsCommunicating)
			{
				IsErrored = true;

				SetError(ErrorDictionary.GetErrorMessage(BelradorErrorTypes.Communication));
				return;
			}

			#region First Loop Display Step Status

			if (_IsFirstLoop)
			{
				SetStatus("Remove end cap from inlet filter housing");
				// The Continue instruction goes in the error field. SetError stamps
				// TimeOfLastError, which starts the minimum-visibility window for it.
				SetError("Press Continue to exit leak check");

				_IsFirstLoop = false;
			}

			#endregion First Loop Display Step Status
		}

		#endregion Base Method Implementations

		private void Initialize()
		{
			IsTimeOutEnabled = true;
			TimeOutMinutes = 60;
		}
	}
}
