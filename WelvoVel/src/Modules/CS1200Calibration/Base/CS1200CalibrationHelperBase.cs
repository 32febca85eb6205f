/*
 * Shared base for calibration helpers, holding a status text and a stopwatch that subclasses drive
 * through protected calls while callers read ElapsedSeconds.
 */
using BraveVel.Utils;

namespace WelvoVel.Modules.CS1200Calibration.Base
{
    public abstract class CS1200CalibrationHelperBase
    {
        private string _Status;

        private BelradorStopwatch _Stopwatch = new BelradorStopwatch();

        protected CS1200CalibrationHelperBase()
        {
            // Reset is called during construction, before any subclass constructor body runs.
            StopStopwatch();
        }

        public string Status => _Status;

        public double ElapsedSeconds => _Stopwatch.Elapsed.TotalSeconds;

        protected void RestartStopwatch()
        {
            _Stopwatch.Restart();
        }

        protected void SetStatus(string value)
        {
            _Status = value;
        }

        protected void StartStopwatch()
        {
            // Restarts only when the stopwatch is not running, so repeated calls keep one timing
            // going, whereas RestartStopwatch always starts over.
            if (!_Stopwatch.IsRunning)
            {
                _Stopwatch.Restart();
            }
        }

        protected void StopStopwatch()
        {
            _Stopwatch.Reset();
        }
    }
}
