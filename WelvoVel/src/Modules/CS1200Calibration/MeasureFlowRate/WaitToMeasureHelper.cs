/*
 * Gates a measurement step behind an optional start delay: each poll of GetIsCompleted calls the
 * base StartStopwatch and returns false with a waiting status until ElapsedSeconds reaches the
 * delay, then returns true.
 */
#region Using Directives

using WelvoVel.Modules.CS1200Calibration.Base;

#endregion Using Directives

namespace WelvoVel.Modules.CS1200Calibration.MeasureFlowRate
{
    public sealed class WaitToMeasureHelper : CS1200CalibrationHelperBase
    {
        #region Fields

        private double _StartDelaySeconds;

        #endregion Fields

        #region Constructors

        /// <summary>
        /// The delay is disabled by default, so a helper built with no arguments has a zero delay;
        /// passing false uses delaySecs, which is 5 seconds unless given.
        /// </summary>
        public WaitToMeasureHelper(bool disableStartDelay = true, double delaySecs = 5)
        {
            SetStartDelay(disableStartDelay, delaySecs);
        }

        #endregion Constructors

        #region Public Methods

        public bool GetIsCompleted()
        {
            StartStopwatch();
            if (!GetHasStartDelayElapsed())
            {
                // The status is refreshed on every unfinished poll, so the elapsed count shown
                // advances with each call.
                SetStatus(string.Format("Waiting {0} secs before recording\rElapsed: {1} secs",
                    _StartDelaySeconds.ToString(),
                    ElapsedSeconds.ToString("N0")));
                return false;
            }
            return true;
        }

        #endregion Public Methods

        #region Private Methods

        private bool GetHasStartDelayElapsed()
        {
            return (ElapsedSeconds >= _StartDelaySeconds);
        }

        /// <summary>
        /// The delaySecs value from the constructor arrives here as sampleIntervalSecs.
        /// </summary>
        private void SetStartDelay(bool disableStartDelay, double sampleIntervalSecs)
        {
            if (disableStartDelay)
            {
                _StartDelaySeconds = 0;
                return;
            }
            _StartDelaySeconds = sampleIntervalSecs;
        }

        #endregion Private Methods
    }
}
