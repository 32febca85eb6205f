/*
 * Waits for a WaitToMeasureHelper to report completion, then decides whether the flow is too fast
 * to measure. Start clears Parameters.IsFlowRateTooFastToMeasure; once the helper completes, the
 * flag is set if the FP pressure has reached 8.0 PSIA, and the timer is stopped. MeasureFlowRate's
 * LoadResults assigns the same flag, and DisplayLeakRatePassFail reads it.
 */
namespace SyreTro.Infrastructure.Models.Steps
{
    #region usings
    using SyreTro.Infrastructure.Models.Core.Base;
    using SyreTro.Infrastructure.Models.Steps.Base;
    using System;
    using BraveVel.Globalization.Dictionaries;
    using BraveVel.Utils;
    using WelvoVel.Modules.CS1200Calibration.MeasureFlowRate;
    #endregion

    internal sealed class WaitToMeasureFlowRate : StepBase
    {
        #region fields
        private const double MAX_MEASURE_PSIA = 8.0;
        private WaitToMeasureHelper _FlowRateWaitToMeasureHelper;
        #endregion

        #region constructors
        internal WaitToMeasureFlowRate(CoreBase core, ProcessParametersBase parameters) : base(core, parameters)
        {
            IsTimeOutEnabled = false;
            _FlowRateWaitToMeasureHelper = new WaitToMeasureHelper(true, 5.0);
        }
        #endregion

        #region public methods
        protected override bool Finish()
        {
            return true;
        }

        protected override bool Skip()
        {
            return true;
        }

        protected override bool Start()
        {
            // Cleared here so a flag from an earlier run cannot carry over.
            Parameters.IsFlowRateTooFastToMeasure = false;
            ClearStatusAndError();
            return true;
        }

        protected override void Tick()
        {
            if (IsErroredOrSkipped()) return;

            ClearExpiredError();

            try
            {
                if (!IsCommunicating)
                {
                    throw new Exception(ErrorDictionary.GetErrorMessage(BelradorErrorTypes.Communication));
                }
              
                // Until the helper completes, its status text is shown and nothing else happens.
                if (!_FlowRateWaitToMeasureHelper.GetIsCompleted())
                {
                    SetStatus(_FlowRateWaitToMeasureHelper.Status);
                    return;
                }
              
                // The limit is inclusive: a pressure of exactly 8.0 marks the flow as too fast,
                // while 7.9 does not.
                if (FPPressure.Pressure >= MAX_MEASURE_PSIA)
                {
                    Parameters.IsFlowRateTooFastToMeasure = true;
                }
                StopTimer();
                
            }
            catch (Exception e)
            {
                SetError(string.Format("{0}. Message: {1}.",
                    ErrorDictionary.GetErrorMessage(BelradorErrorTypes.Step),
                    e.Message));
                IsErrored = true;
            }
        }
        #endregion
    }
}
