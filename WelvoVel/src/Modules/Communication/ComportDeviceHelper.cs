/*
 * Watches the machine's serial port names and publishes Prism events when ports appear or
 * disappear. The static constructor takes a first snapshot. MonitorComportChanges publishes that
 * snapshot as added ports and starts a timer that rescans. Each tick compares a fresh scan with
 * the stored snapshot, raises the added and removed sets, then replaces the snapshot with the new
 * scan. GetCurrentComports returns a copy of the latest snapshot.
 */
using System;
using System.Collections.Generic;
using System.IO.Ports;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using WelvoVel.Events.Communication;
using WelvoVel.Extensions;
using Prism.Events;



namespace WelvoVel.Modules.Communication
{
    public static class ComportDeviceHelper
    {
        static ComportDeviceHelper()
        {
            _AutoEvent = new AutoResetEvent(false);
            LoadInitialScannedComports();
        }

        private static AutoResetEvent _AutoEvent;
        private static EventAggregator _EventAggregator;
        private static HashSet<string> _LastScannedComports = new HashSet<string>();
        private static readonly object _LastScannedComportsLock = new object();
        private static bool _Started;
        /// <summary>
        /// Kept in a static field so the timer stays reachable, since an unreferenced
        /// System.Threading.Timer can be collected and stop firing.
        /// </summary>
        private static Timer _Tmr;
        /// <summary>
        /// Lets a tick that finds a scan still running return at once rather than start a second
        /// one.
        /// </summary>
        private static bool _Working;

        /// <summary>
        /// The lock guards only the swapping of the reference; the getter returns the stored set
        /// itself, which is why GetCurrentComports copies it before handing it out.
        /// </summary>
        private static HashSet<string> _ThreadSafeLastScannedComports
        {
            get
            {
                var lastScannedComports = new HashSet<string>();
                lock (_LastScannedComportsLock)
                {
                    lastScannedComports = _LastScannedComports;
                }
                return lastScannedComports;
            }

            set
            {
                lock (_LastScannedComportsLock)
                {
                    _LastScannedComports = value;
                }
            }
        }

        public static HashSet<string> GetCurrentComports()
        {
            return new HashSet<string>(_ThreadSafeLastScannedComports);
        }

        public static void MonitorComportChanges(EventAggregator eventAggregator)
        {
            // Only the first call takes effect; later calls, even with another aggregator, are
            // ignored.
            if (_Started)
            {
                return;
            }
            _Started = true;
            SetEventAggregator(eventAggregator);
            // Subscribers first learn of the ports found by the static constructor's scan.
            RaiseComportsAdded(_ThreadSafeLastScannedComports);
            // The first rescan runs after 60 seconds and then every 5 seconds on a thread-pool
            // thread, which is where these events are published.
            _Tmr = new Timer(TickCallBack, _AutoEvent, 60 * 1000, 5 * 1000);
        }

        private static void CheckForComportChanges()
        {
            try
            {
                var currentComPorts = GetCurrentComportList();
                // The comparison runs before storing because it needs the previous snapshot; an
                // exception skips the store, so the next tick compares against the older snapshot.
                CompareComports(currentComPorts);
                _ThreadSafeLastScannedComports = new HashSet<string>(currentComPorts);
            }
            catch
            {
            }

        }

        private static void CompareComports(HashSet<string> current)
        {
            // When either side is empty, the whole other set is reported, skipping the set
            // difference.
            if (!current.Any() && !_ThreadSafeLastScannedComports.Any())
            {
                return;
            }

            if (!current.Any() && _ThreadSafeLastScannedComports.Any())
            {
                var comportsRemoved = new HashSet<string>(_ThreadSafeLastScannedComports);
                RaiseComportsRemoved(comportsRemoved);
                return;
            }

            if (current.Any() && !_ThreadSafeLastScannedComports.Any())
            {
                var comportsAdded = new HashSet<string>(current);
                RaiseComportsAdded(comportsAdded);
                return;
            }

            // This is the symmetric difference: a last scan of {COM1, COM3} and a current one of
            // {COM3, COM4} give {COM4, COM1}, which is sorted below into added COM4 and removed
            // COM1.
            var diff = current.Except(_ThreadSafeLastScannedComports).Union(_ThreadSafeLastScannedComports.Except(current));
            if (diff == null || !diff.Any())
            {
                return;
            }

            var addedComports = new HashSet<string>();
            var removedComports = new HashSet<string>();

            foreach (var comport in diff)
            {
                if (current.Contains(comport))
                {
                    addedComports.Add(comport);
                }
                else
                {
                    removedComports.Add(comport);
                }
            }

            // Each raise skips an empty set, so a one-sided change publishes only one event.
            RaiseComportsAdded(addedComports);
            RaiseComportsRemoved(removedComports);
        }

        private static HashSet<string> GetCurrentComportList()
        {
            var currentComports = new HashSet<string>();
            try
            {
                var comports = SerialPort.GetPortNames();
                var numberOfComports = comports.Length;

                if (numberOfComports < 1)
                {
                    return currentComports;
                }

                for (int i = 0; i < numberOfComports; i++)
                {
                    currentComports.Add(comports[i]);
                }
            }

            catch (Exception e)
            {
                // A failed query is only traced, and the empty or partial set returned is then
                // read by the comparison as ports removed.
                Trace.WriteLine(e.Message);
                Trace.WriteLine(e.StackTrace);
            }
            return currentComports;
        }

        private static void LoadInitialScannedComports()
        {
            var comports = GetCurrentComportList();
            if (!comports.Any())
            {
                return;
            }

            foreach (var comport in comports)
            {
                // Null or empty names are left out of the first snapshot.
                if (string.IsNullOrEmpty(comport))
                {
                    continue;
                }

                _LastScannedComports.Add(comport);
            }
        }

        private static void RaiseComportsAdded(HashSet<string> comportsAdded)
        {
            if (!comportsAdded.Any())
            {
                return;
            }

            // With no aggregator stored, as when null was passed, nothing is published.
            _EventAggregator?.GetEvent<ComportsAddedEvent>().Publish(new ComportsAddedEventArgs(comportsAdded));
        }

        private static void RaiseComportsRemoved(HashSet<string> comportsRemoved)
        {
            if (!comportsRemoved.Any())
            {
                return;
            }

            _EventAggregator?.GetEvent<ComportsRemovedEvent>().Publish(new ComportsRemovedEventArgs(comportsRemoved));
        }

        private static void SetEventAggregator(EventAggregator eventAggregator)
        {
           // Only the first non-null aggregator is kept.
           if (_EventAggregator == null)
            {
                _EventAggregator = eventAggregator;
            }
        }

        private static void TickCallBack(object stateInfo)
        {
            var autoEvent = (AutoResetEvent)stateInfo;
            if (_Working)
            {
                return;
            }
            _Working = true;
            CheckForComportChanges();
            _Working = false;
        }
    }
}
