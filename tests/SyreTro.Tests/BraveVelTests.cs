/*
 * Checks BraveVel pieces on their own: the flow controller's flow rate, volume and valve DAC
 * output, range containment, the serial byte conversion, reading a database file path from an
 * entity connection string, and copying a template database into an install folder. The flow tests
 * feed reservoir pressure samples to a FlowController built on an EventAggregator. They check both
 * the controller's properties and the FlowEvent payload it publishes. The data tests share a
 * temporary folder per test instance, which Dispose deletes, because xUnit builds a new class
 * instance for each test.
 */
using BraveVel.Data.Connections;
using BraveVel.Data.Support;
using BraveVel.Formats;
using BraveVel.Modules.FlowControl;
using BraveVel.Modules.FlowControl.Events;
using Prism.Events;
using System;
using System.IO;
using Xunit;
using DoubleRange = BraveVel.Data.Range;

namespace SyreTro.Tests
{
    public class FlowControllerTests
    {
        [Fact]
        public void PressureRiseGivesFlowRateAndVolume()
        {
            var aggregator = new EventAggregator();
            FlowData published = null;
            // Keeps the last published FlowData so the event payload can be compared with the
            // controller's own properties.
            aggregator.GetEvent<FlowEvent>().Subscribe(e => published = e.Data);
            var controller = new FlowController(aggregator, canisterVolume: 147);
            controller.StartFlowing(100, 500, 50, 0, reservoirPressure: 1.0, systemPressure: 0);

            // Four samples do not yet fill the five-sample window used in the comment below, so
            // the flow rate is still 0.
            foreach (var psia in new[] { 1.0, 1.1, 1.2, 1.3 }) controller.TakeReservoirPressureSamples(psia);
            Assert.Equal(0, controller.FlowRate);

            // 0.4 psi over the five-sample window: 0.4 / 14.7 * 147 * 30 = 120 cc/m, 0.4 / 14.7 * 147 = 4 cc.
            controller.TakeReservoirPressureSamples(1.4);
            Assert.Equal(120, controller.FlowRate);
            // The volume is compared to six decimal places because 0.4 / 14.7 * 147 in floating
            // point is only close to 4.
            Assert.Equal(4, controller.TotalVolume, 6);
            Assert.Equal(120, published.FlowRate);
            Assert.Equal(4, published.Volume, 6);
        }

        [Fact]
        public void FlowFarBelowAHighSetpointStepsTheDacByThree()
        {
            var controller = new FlowController(new EventAggregator(), canisterVolume: 147);
            // No pressure samples are taken here, so the measured flow stays 0, far below the 100
            // cc/m setpoint.
            controller.StartFlowing(100, 500, 50, 0, reservoirPressure: 1.0, systemPressure: 0);

            // Flow 0 against 100 cc/m: +3 on the averaged DAC each call, 50, 50, 50, 50, 53 then
            // 50, 50, 50, 53, 53.6 averages to 51.32 (a step of 2 would still give 50).
            controller.GetProportionalValveDAC();
            // Only the second call is checked, because the first call only adds its value to the
            // average.
            Assert.Equal(51, controller.GetProportionalValveDAC());
        }
    }

    public class BraveVelHelperTests
    {
        [Fact]
        public void RangeContainsBoundsOnlyWhenInclusive()
        {
            // The range runs from 5 to 10. Its bounds count only when the second argument is true,
            // and values outside the range fail either way.
            var range = new DoubleRange(5, 10);
            Assert.True(range.ContainsValue(5, true));
            Assert.False(range.ContainsValue(5, false));
            Assert.True(range.ContainsValue(7, false));
            Assert.False(range.ContainsValue(10.1, true));
            Assert.False(range.ContainsValue(4.9, true));
        }

        [Fact]
        public void SerialByteIsClampedAndNeverThirteen()
        {
            // Values above 255 clamp to 255 and negatives clamp to 0. 13 comes back as 12 while 14
            // passes through, and 12.6 also gives 12.
            Assert.Equal(255, FormatByte.ConvertValueToByteForSerialCommunication(300));
            Assert.Equal(0, FormatByte.ConvertValueToByteForSerialCommunication(-5));
            Assert.Equal(12, FormatByte.ConvertValueToByteForSerialCommunication(13));
            Assert.Equal(14, FormatByte.ConvertValueToByteForSerialCommunication(14));
            Assert.Equal(12, FormatByte.ConvertValueToByteForSerialCommunication(12.6));
        }
    }

    public class BraveVelDataTests : IDisposable
    {
        private readonly string _Folder = Directory.CreateTempSubdirectory().FullName;

        public void Dispose() => Directory.Delete(_Folder, true);

        [Fact]
        public void DataSourceFileIsReadFromEntityConnectionString()
        {
            const string connection = "metadata=res://*/FPSQL2015.csdl|res://*/FPSQL2015.ssdl|res://*/FPSQL2015.msl;" +
                "provider=System.Data.SQLite.EF6;provider connection string=\"data source=C:\\SmartLabs\\FPSQL2015.db;foreign keys=True\"";
            // The expected value is the data source entry of the nested provider connection
            // string, without the foreign keys setting that follows it.
            Assert.Equal("C:\\SmartLabs\\FPSQL2015.db", ConnectionSupport.GetDatabaseFilePath(connection));
        }

        // FileSupport joins folder and file name with a backslash, as on Windows.
        private string Setup(out string install, out string target)
        {
            install = Path.Combine(_Folder, "install");
            var template = Path.Combine(_Folder, "template");
            Directory.CreateDirectory(install);
            Directory.CreateDirectory(template);
            // The template holds the text "blank", so a copy can be told apart from other content
            // in the target.
            File.WriteAllText(template + "\\lab.db", "blank");
            target = install + "\\lab.db";
            return template;
        }

        [Fact]
        public void TemplateIsCopiedWhenTargetIsMissingOrEmpty()
        {
            var template = Setup(out var install, out var target);
            // True means the template was copied into the install folder.
            Assert.True(FileSupport.CreateNewDatabase("lab.db", install, template));
            Assert.Equal("blank", File.ReadAllText(target));

            // An empty target file is treated like a missing one, so the template is copied again.
            File.WriteAllText(target, "");
            Assert.True(FileSupport.CreateNewDatabase("lab.db", install, template));
            Assert.Equal("blank", File.ReadAllText(target));
        }

        [Fact]
        public void ExistingDatabaseIsNotOverwritten()
        {
            var template = Setup(out var install, out var target);
            File.WriteAllText(target, "results");
            // False with the content unchanged shows that a non-empty database is left alone.
            Assert.False(FileSupport.CreateNewDatabase("lab.db", install, template));
            Assert.Equal("results", File.ReadAllText(target));
        }
    }
}
