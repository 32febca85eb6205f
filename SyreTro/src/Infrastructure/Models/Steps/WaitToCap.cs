/*
 * Prompts the operator to fit the end cap and open the CS1200 before the leak check, then waits
 * for Continue or Skip under a 60-minute timeout. The prompt is set on the first tick that is not
 * errored, not skipped and still communicating, and the code here never stops the timer itself.
 */
namespace SyreTro.Infrastructure.Models.Steps
{
    #region usings
    using SyreTro.Infrastructure.Models.Core.Base;
    using SyreTro.Infrastructure.Models.Steps.Base;
    using BraveVel.Globalization.Dictionaries;
    #endregion

    internal sealed class WaitToCap : StepBase
    {
        #region fields
        /// <summary>
        /// Starts true and is never reset, so each instance sets the prompt only once.
        /// </summary>
        private bool _IsFirstLoop = true;
        #endregion

        #region constructors
        internal WaitToCap(CoreBase core, ProcessParametersBase parameters) : base(core, parameters)
        {
            Initialize();
        }
        #endregion

        #region public methods
        protected override bool Finish()
        {
            IsSkipVisible = false;
            return true;
        }

        protected override bool Skip()
        {
            SetStatus("Starting Leak Check");
            IsSkipVisible = false;
            return true;
        }

        protected override bool Start()
        {
            IsSkipVisible = true;
            ClearStatusAndError();
            return true;
        }

        private void Initialize()
        {
            IsTimeOutEnabled = true;
            TimeOutMinutes = 60;
        }

        protected override void Tick()
        {
            if (IsErroredOrSkipped())
            {
                return;
            }

            // A communication loss marks the step errored, so later ticks return at the first
            // check.
            if (!IsCommunicating)
            {
                IsErrored = true;
                SetError(BraveVel.Globalization.Dictionaries.ErrorDictionary.GetErrorMessage(BelradorErrorTypes.Communication));
                return;
            }

            if (_IsFirstLoop)
            {
                SetStatus("Tighten end cap onto inlet filter housing\rOpen CS1200 Fully");
                SetError("Press Continue when ready to proceed");
                _IsFirstLoop = false;
            }
        }
        #endregion
    }
}
