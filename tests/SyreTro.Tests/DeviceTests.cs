/*
 * Runs the instrument layer end to end against a device process that talks over pseudo-terminals.
 * Each test starts the device by number through a bash script. The script prints the process ids
 * to kill later and creates host and device link files. The static constructor points
 * SerialCommunication's port name format at the host link, so comport N opens device N. Tests
 * start an instrument polling every 100 ms and then use WaitUntil, because readings arrive
 * asynchronously. Dispose stops the device, so a failed assertion does not leave processes or
 * links behind.
 */
using Prism.Events;
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using WelvoVel.Events.RX63N;
using WelvoVel.Instrument;
using WelvoVel.Modules.Communication;
using Xunit;

namespace SyreTro.Tests
{
    /// <summary>
    /// Drives the program's instrument layer (FlowProfessorBase -> RX63NModel -> SerialCommunication
    /// -> RX63NData -> FPPressure) against the FlowProfessor stand-in on a pseudo-terminal. The
    /// application's Instrument adds a flow-rate view model that needs the WPF runtime.
    /// </summary>
    public sealed class DeviceTests : IDisposable
    {
        /// <summary>
        /// Empty arrays let Dispose call StopDevice even in a test that never started a device.
        /// </summary>
        private int[] _Pids = new int[0];
        private string[] _Links = new string[0];
        private FlowProfessor _Instrument;

        static DeviceTests()
        {
            // {0} takes the comport number. It must be set before any instrument opens a port,
            // which the static constructor ensures for every test.
            SerialCommunication.PortNameFormat = "/tmp/flowprofessor/FP{0}-host";
        }

        public void Dispose()
        {
            StopDevice();
        }

        [Fact]
        public void InstrumentCommunicatesAndReportsAtmosphere()
        {
            StartDevice(1);
            var eventAggregator = new EventAggregator();
            int count = 0;
            // Keeps the last value carried by RX63NDataProcessedEvent.
            eventAggregator.GetEvent<RX63NDataProcessedEvent>().Subscribe(e => count = e.Value);
            _Instrument = CreateInstrument(eventAggregator, 1);

            Assert.True(WaitUntil(() => _Instrument.IsCommunicating, 20));
            Assert.True(WaitUntil(() => _Instrument.FPPressure.PressureAverage > 14.5, 15));
            Assert.InRange(count, 4100, 4130);
            Assert.Equal(3, _Instrument.FirmwareVersion);
            Assert.InRange(_Instrument.FPPressure.Pressure, 14.5, 14.9);
            // With the valve untouched, the device reads about atmospheric pressure, so the vacuum
            // is near zero.
            Assert.InRange(_Instrument.FPPressure.InHgVacuum, -0.5, 0.5);
        }

        [Fact]
        public void ValveEvacuatesAndMotorChangesTheFlow()
        {
            // The extra arguments are passed to the device script after the device number.
            StartDevice(2, "--position", "8000");
            _Instrument = CreateInstrument(new EventAggregator(), 2);
            Assert.True(WaitUntil(() => _Instrument.IsCommunicating, 20));

            _Instrument.OpenValve();
            Assert.True(WaitUntil(() => _Instrument.FPPressure.InHgVacuum > 20, 20));
            _Instrument.CloseValve();
            // Measures how much vacuum is lost over 2 seconds with the valve closed. A positive
            // value means the vacuum fell.
            var fastFall = MeasureVacuumFall(2);
            Assert.True(fastFall > 0.5, "vacuum falls with the valve closed: " + fastFall);

            _Instrument.MoveMotorClockwise(6000);
            // Waiting first for busy keeps the next wait from passing before the move has even
            // begun.
            Assert.True(WaitUntil(() => _Instrument.IsMotorBusy, 3));
            Assert.True(WaitUntil(() => !_Instrument.IsMotorBusy, 10));

            _Instrument.OpenValve();
            Assert.True(WaitUntil(() => _Instrument.FPPressure.InHgVacuum > 20, 20));
            _Instrument.CloseValve();
            var slowFall = MeasureVacuumFall(2);
            // The fall after the motor move must be under half the first. For example, a first
            // fall of 1.2 requires a second fall below 0.6.
            Assert.True(slowFall < fastFall / 2, string.Format("closing the CS1200 slows the fall: {0} then {1}", fastFall, slowFall));
        }

        [Fact]
        public void KillMotorStopsAMove()
        {
            StartDevice(3);
            _Instrument = CreateInstrument(new EventAggregator(), 3);
            Assert.True(WaitUntil(() => _Instrument.IsCommunicating, 20));

            // The move is long, so it is still running when KillMotor is sent. The busy flag must
            // then clear within 3 seconds.
            _Instrument.MoveMotorCounterClockwise(60000);
            Assert.True(WaitUntil(() => _Instrument.IsMotorBusy, 3));
            _Instrument.KillMotor();
            Assert.True(WaitUntil(() => !_Instrument.IsMotorBusy, 3));
        }

        [Fact]
        public void LostOrMissingDeviceIsNotCommunicating()
        {
            StartDevice(4);
            _Instrument = CreateInstrument(new EventAggregator(), 4);
            Assert.True(WaitUntil(() => _Instrument.IsCommunicating, 20));
            // Killing the device processes and deleting their links must make IsCommunicating turn
            // false within 10 seconds.
            StopDevice();
            Assert.True(WaitUntil(() => !_Instrument.IsCommunicating, 10));

            // No test starts device 9, so this instrument's port never opens, and after a second
            // it is still not communicating.
            var missing = CreateInstrument(new EventAggregator(), 9);
            Thread.Sleep(1000);
            Assert.False(missing.IsCommunicating);
        }

        /// <summary>
        /// Adds nothing to FlowProfessorBase, so the tests exercise the base behaviour as it is.
        /// </summary>
        private sealed class FlowProfessor : FlowProfessorBase
        {
            public FlowProfessor(FlowProfessorParameters parameters) : base(parameters)
            {
            }
        }

        /// <summary>
        /// The comport is the number given to StartDevice, so the instrument opens that device's
        /// host link. StartCommunication begins the polling the tests wait on.
        /// </summary>
        private static FlowProfessor CreateInstrument(EventAggregator eventAggregator, byte comport)
        {
            var instrument = new FlowProfessor(new FlowProfessorParameters
            {
                EventAggregator = eventAggregator,
                DeviceId = 1,
                Comport = comport,
                CommunicationIntervalMS = 100
            });
            instrument.StartCommunication();
            return instrument;
        }

        private double MeasureVacuumFall(int seconds)
        {
            var start = _Instrument.FPPressure.InHgVacuum;
            Thread.Sleep(seconds * 1000);
            return start - _Instrument.FPPressure.InHgVacuum;
        }

        private void StartDevice(int number, params string[] options)
        {
            var root = AppContext.BaseDirectory;
            // Walks up from the output folder until it reaches the folder holding the solution
            // file, where the stubs folder lives. If no ancestor has it, the loop ends in an
            // exception once the root is passed.
            while (!File.Exists(Path.Combine(root, "SyreTro.sln")))
            {
                root = Path.GetDirectoryName(root);
            }
            var start = new ProcessStartInfo("bash") { RedirectStandardOutput = true };
            start.ArgumentList.Add(Path.Combine(root, "stubs", "FlowProfessorDevice", "start"));
            start.ArgumentList.Add(number.ToString());
            options.ToList().ForEach(start.ArgumentList.Add);
            using (var process = Process.Start(start))
            {
                // Output is read to the end before WaitForExit, so a full output pipe cannot block
                // the script.
                var output = process.StandardOutput.ReadToEnd();
                process.WaitForExit();
                Assert.True(process.ExitCode == 0, "the device stand-in did not start");
                // Each output line containing "_pid=" gives the number after '=', so a line such
                // as name_pid=1234 yields 1234.
                _Pids = output.Split('\n').Where(l => l.Contains("_pid=")).Select(l => int.Parse(l.Split('=')[1])).ToArray();
                // Records both link paths so StopDevice can delete them.
                _Links = new[] { "host", "device" }.Select(end => string.Format("/tmp/flowprofessor/FP{0}-{1}", number, end)).ToArray();
            }
        }

        private void StopDevice()
        {
            foreach (var pid in _Pids)
            {
                // ArgumentException means the process has already exited. It is ignored so the
                // rest of the cleanup still runs.
                try { Process.GetProcessById(pid).Kill(); } catch (ArgumentException) { }
            }
            // Clearing the ids lets a test's own StopDevice and the later Dispose run back to back
            // without killing anything twice.
            _Pids = new int[0];
            // The instrument keeps polling its port name: without the links it cannot reach a
            // later pseudo-terminal that reuses the same device number.
            foreach (var link in _Links)
            {
                // File.Delete does not throw for a missing file, so a second StopDevice passes
                // over links already removed.
                File.Delete(link);
            }
        }

        private static bool WaitUntil(Func<bool> condition, int seconds)
        {
            // Checks the condition before looking at the clock, then polls every 50 ms. It returns
            // false only after the deadline has passed with the condition still false.
            var end = DateTime.Now.AddSeconds(seconds);
            while (!condition())
            {
                if (DateTime.Now > end) return false;
                Thread.Sleep(50);
            }
            return true;
        }
    }
}
