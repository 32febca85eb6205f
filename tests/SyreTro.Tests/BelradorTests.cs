/*
 * Checks four Belrador helpers under xUnit: XML deserialization errors, file backup and restore,
 * attribute validation through BindableValidator, and the TimerBase step lifecycle. SampleModel is
 * shared by the serialization and validation tests. File tests work in a temporary folder of their
 * own. Timer tests drive a TimerBase subclass whose Tick counts its calls, and then check DoWork's
 * result, the tick count and whether Finish ran.
 */
using Belrador.MVVM.Models.Base;
using Belrador.MVVM.Timers;
using Belrador.MVVM.Utils.FileBackUp;
using Belrador.MVVM.Utils.Serialization;
using Prism.Mvvm;
using System;
using System.ComponentModel.DataAnnotations;
using System.IO;
using System.Threading.Tasks;
using Xunit;

namespace SyreTro.Tests
{
    /// <summary>
    /// Count goes through SetProperty and carries the Range rule that the validator test checks;
    /// Name is a plain property that raises no change event.
    /// </summary>
    public class SampleModel : BindableBase
    {
        private int _Count;

        [Range(1, 10, ErrorMessage = "Count must be 1..10")]
        public int Count { get { return _Count; } set { SetProperty(ref _Count, value); } }

        public string Name { get; set; }
    }

    public class BelradorFileTests : IDisposable
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so every test gets its own folder, which
        /// Dispose deletes with its contents.
        /// </summary>
        private readonly string _Folder = Directory.CreateTempSubdirectory().FullName;

        public void Dispose() => Directory.Delete(_Folder, true);

        [Fact]
        public void MissingOrBrokenFileReportsItsError()
        {
            var helper = new BelradorFileSerializationHelper<SampleModel>();
            var missing = helper.Deserialize(Path.Combine(_Folder, "none.xml"));
            Assert.False(missing.WasSuccessful);
            Assert.Contains("does not exist", missing.ErrorMessage);

            var broken = Path.Combine(_Folder, "broken.xml");
            // The XML is left unclosed, so the file exists but parsing fails; this must be
            // reported as a serializer error, not as a missing file.
            File.WriteAllText(broken, "<SampleModel><Count>x");
            var result = helper.Deserialize(broken);
            Assert.False(result.WasSuccessful);
            Assert.True(result.WasXmlSerializerError);
            Assert.Null(result.DeserializedModel);
        }

        [Fact]
        public void BackUpAndRestore()
        {
            var path = Path.Combine(_Folder, "data.db");
            var helper = new FileBackUpHelper(path);
            // Backing up a file that does not exist yet must fail.
            Assert.False(helper.BackUp());

            File.WriteAllText(path, "good");
            Assert.True(helper.BackUp());
            File.WriteAllText(path, "corrupt");
            Assert.True(helper.Restore());
            Assert.Equal("good", File.ReadAllText(path));

            // An empty file is refused as a backup source and must leave the earlier backup, at
            // the path plus .BackUp, still holding "good".
            File.WriteAllText(path, "");
            Assert.False(helper.BackUp());
            Assert.Equal("good", File.ReadAllText(path + ".BackUp"));
        }
    }

    public class BindableValidatorTests
    {
        [Fact]
        public void InvalidValueIsReportedAndClearedWhenValid()
        {
            // Count starts at 20, outside 1..10, so validating all properties must fail.
            var model = new SampleModel { Count = 20 };
            var validator = new BindableValidator(model);
            string changed = null;
            validator.ErrorsChanged += (s, e) => changed = e.PropertyName;

            Assert.False(validator.ValidateProperties());
            Assert.Equal("Count", changed);
            Assert.Equal("Count must be 1..10", Assert.Single(validator["Count"]));

            // Fixing the value and validating only that property clears its error, both in Errors
            // and under its name.
            model.Count = 5;
            Assert.True(validator.ValidateProperty("Count"));
            Assert.Empty(validator.Errors);
            Assert.Empty(validator["Count"]);
        }
    }

    public class TimerBaseTests
    {
        private class CountingStep : TimerBase
        {
            private readonly int _Ticks;
            public int Ticked;
            public bool Finished;
            public bool FailFirstTick;

            public CountingStep(int ticks) : base(20) { _Ticks = ticks; }

            /// <summary>
            /// Ticked is counted before the throw, so a failing tick still counts: with
            /// FailFirstTick and 3 ticks, tick 1 throws and tick 3 calls StopTimer.
            /// </summary>
            protected override void Tick()
            {
                if (++Ticked == 1 && FailFirstTick) throw new InvalidOperationException("no reading");
                if (Ticked >= _Ticks) StopTimer();
            }

            protected override bool Finish() { Finished = true; return true; }
        }

        [Fact]
        public void StepFinishesWhenItsWorkIsDone()
        {
            var step = new CountingStep(3);
            Assert.True(step.DoWork());
            Assert.True(step.Finished);
            Assert.Equal(3, step.Ticked);
        }

        [Fact]
        public async Task StepKeepsTickingAfterATickThrows()
        {
            var step = new CountingStep(3) { FailFirstTick = true };
            // Runs DoWork on a pool thread and gives up after 5 seconds, so a step that stops
            // ticking after the exception fails the test instead of hanging it.
            Assert.True(await Task.Run(step.DoWork).WaitAsync(TimeSpan.FromSeconds(5)));
            Assert.Equal(3, step.Ticked);
        }

        [Fact]
        public void StepTimesOutWithAnError()
        {
            // 0.002 minutes is 0.12 s. Ticked never reaches int.MaxValue, so only the timeout can
            // end the step, and Finish must not run.
            var step = new CountingStep(int.MaxValue) { TimeOutMinutes = 0.002 };
            Assert.False(step.DoWork());
            Assert.True(step.IsTimedOut);
            Assert.False(step.Finished);
            Assert.Contains("Timed Out", step.Error);
        }

        [Fact]
        public void SkippedStepStopsTickingAndFinishes()
        {
            var step = new CountingStep(int.MaxValue);
            // The step is skipped before DoWork, so it is expected to finish without a single
            // tick.
            step.IsSkipped = true;
            Assert.True(step.DoWork());
            Assert.True(step.Finished);
            Assert.Equal(0, step.Ticked);
        }
    }
}
