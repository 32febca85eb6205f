/*
 * Runs one evacuation as a tick-driven loop. The duration is fixed at construction from the
 * instrument's total volume. Each attempt opens the valve once, feeds the current vacuum reading
 * to EvacuateCS1200Helper on every tick, and closes the valve when the helper stops evacuating. A
 * failed attempt clears the started flag, so the next tick opens the valve again for a retry. A
 * success lets Tick call StopTimer. Any exception, including running out of attempts, becomes the
 * step's error.
 */
namespace SyreTro.Infrastructure.Models.Steps
{
    #region Using Directives

    using SyreTro.Infrastructure.Models.Core;
    using SyreTro.Infrastructure.Models.Core.Base;
    using SyreTro.Infrastructure.Models.Steps.Base;
    using SyreTro.Modules.CS1200Calibration.Process.Parameters;
    using WelvoVel.Enums;
    using WelvoVel.Extensions;
    using WelvoVel.Modules.CS1200Calibration.Evacuation;
    using global::BraveVel.Globalization.Dictionaries;
    using System;
    #endregion Using Directive

    internal sealed class EvacuateCS1200 : StepBase
    {
        #region Private Fields
        /// <summary>
        /// Created once in the constructor and reused for every retry within this step.
        /// </summary>
        private EvacuateCS1200Helper _EvacuateCS1200Helper;
        /// <summary>
        /// Counts valve openings. StartEvacuation increments it and GetIsMaxAttemptsExceeded
        /// compares it against the limit.
        /// </summary>
        private int _EvacuationAttempts;
        /// <summary>
        /// True while an attempt is in progress, so repeated ticks neither reopen the valve nor
        /// bump the attempt count.
        /// </summary>
        private bool _IsEvacuationStarted;
        #endregion Private Fields

        #region Internal Constructors
        internal EvacuateCS1200(CoreBase core, ProcessParametersBase parameters)
            : base(core, parameters)
        {
            // With the timeout off, the step ends only through StopTimer on success or through an
            // error.
            IsTimeOutEnabled = false;

            // Get Parameters
            var evacuationDurationSecs = GetEvacuationDurationFromTotalVolume();

            // Instantiate helper
            _EvacuateCS1200Helper = new EvacuateCS1200Helper(
                evacuationDurationSecs,
                parameters.IsLeakCheckEvacuation,
                Parameters.Restrictor.GetLeakCheckWaitDurationSecs());
        }
        #endregion Internal Constructors

        #region Protected Methods
        protected override bool Finish()
        {
            IsSkipVisible = false;

            CloseValve();
            return true;
        }

        protected override bool Skip()
        {
            IsSkipVisible = false;
            return true;
        }

        protected override bool Start()
        {
            // Only leak-check evacuations offer Skip. ClearStatusAndError runs before the hint is
            // posted, so the hint survives it.
            if (Parameters.IsLeakCheckEvacuation)
            {
                IsSkipVisible = true;
            }

            ClearStatusAndError();

            if (Parameters.IsLeakCheckEvacuation)
            {
                SetError("Press continue at any time to skip to leak rate measurement");
            }

            return true;
        }

        protected override void Tick()
        {
            if (IsErroredOrSkipped() == true)
            {
                return;
            }

            // The expiry-based clear runs only outside leak checks, because in a leak check Start
            // has put the skip hint into the error slot.
            if (Parameters.IsLeakCheckEvacuation == false)
            {
                ClearExpiredError();
            }

            try
            {
                if (IsCommunicating == false)
                {
                    throw new Exception(ErrorDictionary.GetErrorMessage(BelradorErrorTypes.Communication));
                }

                // Check for completion
                if (GetIsCS1200Evacuated() == false)
                {
                    return;
                }

                // Reached only when the helper reports Success, making it the only normal exit
                // from Tick.
                StopTimer();
            }
            catch (Exception exception)
            {
                SetError(exception.Message);
                IsErrored = true;
            }
        }
        #endregion Protected Methods

        #region Private Methods
        /// <summary>
        /// Example: a total above the Ballast600cc volume gives 60 s, and one above Ballast100cc
        /// but not above Ballast600cc gives 30 s. Anything else, including zero, gives 10 s. The
        /// comparisons are strict, so a total equal to a ballast volume falls into the lower band.
        /// </summary>
        private double GetEvacuationDurationFromTotalVolume()
        {
            // The higher the volume the longer to evacuate
            // Determine volume of instrument and use that to determine evacuation time
            if (Parameters.TotalVolumeML > BallastTypes.Ballast600cc.VolumeML())
            {
                return 60;
            }

            if (Parameters.TotalVolumeML > BallastTypes.Ballast100cc.VolumeML())
            {
                return 30;
            }
            return 10;
        }

        /// <summary>
        /// Called once per tick, and the order matters. The attempt limit is checked before
        /// StartEvacuation can open the valve. The helper is monitored before IsEvacuating is read,
        /// so the status reflects this tick's reading.
        /// </summary>
        private bool GetIsCS1200Evacuated()
        {
            // The counter reaches 5 as the fifth attempt starts, so the next tick throws here and
            // Tick turns the message into the step error.
            if (GetIsMaxAttemptsExceeded() == true)
            {
                var finalErrorMessage = string.Format("Could not evacuate manifold to target of {0} inHg\rPlease change to a new vacuum source", 20.ToString());
                throw new Exception(finalErrorMessage);
            }

            StartEvacuation();

            // Monitor continues to evacuate until finished
            _EvacuateCS1200Helper.MonitorEvacuation(FPPressure.InHgVacuum);

            // If evacuating
            if (_EvacuateCS1200Helper.IsEvacuating == true)
            {
                SetStatus(string.Format("Evacuating for {0} secs\rElapsed: {1} secs",
                    _EvacuateCS1200Helper.EvacuationDurationSecs.ToString("N0"),
                    _EvacuateCS1200Helper.ElapsedSeconds.ToString("N0")));
            }
            else
            {
                // The valve closes whether the attempt succeeded or not. When Success is false,
                // the cleared flag lets the next tick start a fresh attempt.
                StopEvacuation();
            }

            return _EvacuateCS1200Helper.Success;
        }

        private bool GetIsMaxAttemptsExceeded()
        {
            // Greater than 4 means five or more valve openings have been made.
            if (_EvacuationAttempts > 4)
            {
                return true;
            }

            return false;
        }

        private void StartEvacuation()
        {
            if (_IsEvacuationStarted == true)
            {
                return;
            }

            // This will start the vacuum process
            OpenValve();

            // Keeps track of the number of evacuations attempted.
            _EvacuationAttempts++;

            // Now reset the helper parameters and start timer.
            _EvacuateCS1200Helper.StartEvacuation();
            _IsEvacuationStarted = true;
        }

        private void StopEvacuation()
        {
            CloseValve();

            // A failed attempt only posts the retry message through SetError and does not set
            // IsErrored, so Tick keeps retrying.
            if (_EvacuateCS1200Helper.Success == true)
            {
                SetStatus("Evacuation Finished");
            }
            else
            {
                SetError(string.Format("Attempt {0} failed to reach target of {1} inHg, retrying...",
                    _EvacuationAttempts, 20));
            }

            _IsEvacuationStarted = false;
        }
        #endregion Private Methods
    }
}
