/*
 * Decides when a vacuum evacuation is finished and whether it reached enough vacuum.
 * StartEvacuation restarts the base class stopwatch and clears the state; after that,
 * MonitorEvacuation is given each inHg reading in turn. Evacuation stops when the configured
 * duration has elapsed or, outside leak-check mode, when more than twelve readings in a row each
 * rose by less than 0.020 inHg over the one before. Success is set once evacuation stops on a
 * reading of at least 20 inHg, and stays set until the next StartEvacuation.
 */
using WelvoVel.Modules.CS1200Calibration.Base;

namespace WelvoVel.Modules.CS1200Calibration.Evacuation
{
    public sealed class EvacuateCS1200Helper : CS1200CalibrationHelperBase
    {
        #region [Fields]

        /// <summary>
        /// The count must exceed this, so 13 stable deltas in a row are needed, which takes at
        /// least 14 readings because the first reading after a start only seeds the previous value.
        /// </summary>
        private const int PRESSURE_STABLE_COUNT_THRESHOLD = 12;

        /// <summary>
        /// Compared with a signed difference, so a reading that falls, or rises by less than 0.020
        /// inHg, counts as stable; for example 20.00 then 20.01 gives 0.01, which is stable.
        /// </summary>
        private const double PRESSURE_STABLE_THRESHOLD = 0.020;

        private bool _IsFirstPressureReading = false;
        private bool _IsLeakCheckEvacuation = false;
        private bool _IsMinimumVacuumLevelReached = false;
        private int _PressureStableCount = 0;
        private double _PreviousInHgVacuum = 0;

        #endregion [Fields]

        /// <summary>
        /// In leak-check mode the additional seconds are added to the duration, so 30 s with the
        /// default gives 35 s.
        /// </summary>
        public EvacuateCS1200Helper(double evacuationDurationSecs, bool isLeakCheckEvacuation = false, double leakCheckAdditionalEvacuationSecs = 5d)
        {
            SetEvacuationDurationSecs(
                evacuationDurationSecs: evacuationDurationSecs,
                isLeakCheckEvacuation: isLeakCheckEvacuation,
                leakCheckAdditionalEvacuationSecs: leakCheckAdditionalEvacuationSecs
                );

            _IsLeakCheckEvacuation = isLeakCheckEvacuation;
        }

        #region [Properties]

        public double EvacuationDurationSecs { get; private set; }

        public bool IsEvacuating { get; private set; }

        public bool Success { get; private set; }

        #endregion [Properties]

        /// <summary>
        /// The vacuum level is judged on every call, but Success only latches when the same call
        /// finds evacuation stopped; a run that stops below 20 inHg leaves Success false.
        /// </summary>
        public void MonitorEvacuation(double currentInHgVacuum)
        {
            _IsMinimumVacuumLevelReached = GetIsMinimumVacuumLevelReached(currentInHgVacuum);

            IsEvacuating = GetIsEvacuating(currentInHgVacuum);

            if (!IsEvacuating && _IsMinimumVacuumLevelReached)
            {
                Success = true;
            }
        }

        public void StartEvacuation()
        {
            RestartStopwatch();
            Reset();
        }

        private bool GetIsEvacuating(double currentInHgVacuum)
        {
            // Once time is up, the stability count and the previous reading are no longer updated.
            if (HasEvacuationDurationElapsed())
            {
                return false;
            }

            // The count must be updated before the previous value is replaced, otherwise the delta
            // would compare the reading with itself and always be zero.
            UpdatePressureStableCount(currentInHgVacuum);
            UpdatePreviousInHgVacuum(currentInHgVacuum);

            var isPressureStableCountThresholdReached = GetIsPressureStableCountThresholdReached();
            if (isPressureStableCountThresholdReached)
            {
                return false;
            }

            return true;
        }

        private bool GetIsMinimumVacuumLevelReached(double currentInHgVacuum)
        {
            if (currentInHgVacuum >= 20d)
            {
                return true;
            }

            return false;
        }

        private bool GetIsPressureStable(double currentInHgVacuum)
        {
            var pressureDelta = GetPressureDelta(currentInHgVacuum);
            if (pressureDelta < PRESSURE_STABLE_THRESHOLD)
            {
                return true;
            }

            return false;
        }

        private bool GetIsPressureStableCountThresholdReached()
        {
            if (_IsLeakCheckEvacuation)
            {
                // Leak-check evacuation never ends early on stable pressure; it runs the whole
                // extended duration.
                return false;
            }

            if (_PressureStableCount > PRESSURE_STABLE_COUNT_THRESHOLD)
            {
                return true;
            }

            return false;
        }

        private double GetPressureDelta(double currentInHgVacuum)
        {
            return currentInHgVacuum - _PreviousInHgVacuum;
        }

        private bool HasEvacuationDurationElapsed()
        {
            if (ElapsedSeconds < EvacuationDurationSecs)
            {
                return false;
            }

            return true;
        }

        private void Reset()
        {
            Success = false;
            // Marks the next reading as the first, so it only seeds the previous value and isn't
            // compared with a reading from an earlier run.
            _IsFirstPressureReading = true;
            _PressureStableCount = 0;
            IsEvacuating = true;
        }

        private void SetEvacuationDurationSecs(double evacuationDurationSecs, bool isLeakCheckEvacuation = false, double leakCheckAdditionalEvacuationSecs = 5d)
        {
            if (isLeakCheckEvacuation)
            {
                EvacuationDurationSecs = evacuationDurationSecs + leakCheckAdditionalEvacuationSecs;
                return;
            }

            EvacuationDurationSecs = evacuationDurationSecs;
        }

        private void UpdatePressureStableCount(double currentInHgVacuum)
        {
            // The first reading has no predecessor, so it neither counts as stable nor clears the
            // count.
            if (_IsFirstPressureReading)
            {
                return;
            }

            if (GetIsPressureStable(currentInHgVacuum))
            {
                _PressureStableCount++;
                return;
            }

            _PressureStableCount = 0;
        }

        private void UpdatePreviousInHgVacuum(double currentInHgVacuum)
        {
            _PreviousInHgVacuum = currentInHgVacuum;

            if (_IsFirstPressureReading)
            {
                _IsFirstPressureReading = false;
            }
        }
    }
}
