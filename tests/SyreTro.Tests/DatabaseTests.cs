/*
 * Runs the report data source against a real SQLite file. Each test starts from a copy of the seed
 * database, placed at the path the program's Paths settings give. The test writes calibrations
 * through the entity context and reads them back through CalibrationReportObjectDataSource. The
 * constructor switches the process's current directory to a temporary folder, and Dispose restores
 * it and deletes the folder. Because the current directory is process-wide, the collection turns
 * off parallel runs. X64FactAttribute skips these tests on other architectures.
 */
using SyreTro.Database.SQL2015;
using SyreTro.Infrastructure.Directories;
using SyreTro.Modules.Reports.Models;
using System;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using Xunit;

namespace SyreTro.Tests
{
    /// <summary>
    /// A test that opens the database: System.Data.SQLite's native part is served for x64 only.
    /// </summary>
    public sealed class X64FactAttribute : FactAttribute
    {
        public X64FactAttribute()
        {
            // Setting Skip in the constructor makes xUnit report the test as skipped rather than
            // failing when the native library cannot load.
            if (RuntimeInformation.ProcessArchitecture != Architecture.X64)
            {
                Skip = "System.Data.SQLite's native part (SQLite.Interop) is served for x64 only";
            }
        }
    }

    /// <summary>
    /// DisableParallelization keeps these tests from running alongside other collections while the
    /// current directory is changed.
    /// </summary>
    [CollectionDefinition("Database", DisableParallelization = true)]
    public class DatabaseCollection
    {
    }

    /// <summary>
    /// Runs in a temporary working folder holding a copy of the seed database. The program's
    /// paths are Windows paths (C:\SmartLabs\...): elsewhere they name a file in the working
    /// folder, and the connection string in App.config names the same file.
    /// </summary>
    [Collection("Database")]
    public sealed class DatabaseTests : IDisposable
    {
        /// <summary>
        /// Saved before the constructor changes directory, so Dispose can put it back.
        /// </summary>
        private readonly string _PreviousFolder = Directory.GetCurrentDirectory();
        private readonly string _Seed = Path.Combine(AppContext.BaseDirectory, "Database", "SQL2015", "FPSQL2015.db");
        private readonly string _Folder = Directory.CreateTempSubdirectory().FullName;
        private readonly string _DatabasePath = Paths.GetPaths().DatabaseFilePath;

        public DatabaseTests()
        {
            Directory.SetCurrentDirectory(_Folder);
            // The copy runs after the directory change, so a database path that is relative on
            // this platform resolves inside the temporary folder.
            File.Copy(_Seed, _DatabasePath);
        }

        public void Dispose()
        {
            Directory.SetCurrentDirectory(_PreviousFolder);
            Directory.Delete(_Folder, true);
        }

        [X64Fact]
        public void ReportTreesFollowTheirFilters()
        {
            var calibrated = AddCalibration("SN-A", 120, 30);
            var leakCheckOnly = AddCalibration("SN-B", 0, 0);
            var source = new CalibrationReportObjectDataSource();

            // Both runs are dated now, so grouping by date gives one group holding both ids. Ids
            // are sorted before comparing because their order is not what is tested.
            var byDate = Assert.Single(source.GetDataGroupedByReportDate());
            Assert.Equal(new[] { calibrated, leakCheckOnly }.OrderBy(id => id), byDate.Collection.Select(i => (long)i.Id).OrderBy(id => id));
            // The run with zero calibration and verification durations is left out of the duration
            // and chart groupings, so only the calibrated run remains.
            Assert.Equal(calibrated, Assert.Single(Assert.Single(source.GetDataGroupedByReportDateAndCalibrationDuration()).Collection).Id);
            Assert.Equal(calibrated, Assert.Single(Assert.Single(source.GetDataGroupedByCalibrationChartData()).Collection).Id);
            // A run yesterday afternoon has chart data but does not count as today's, so today's
            // grouping still holds only the first run.
            AddCalibration("SN-Y", 120, 30, DateTime.Today.AddDays(-1).AddHours(15));
            Assert.Equal(calibrated, Assert.Single(Assert.Single(source.GetDataGroupedByTodaysCalibrationChartData()).Collection).Id);
            // Filtering by serial number finds SN-A's chart data. SN-B has none because its
            // durations are zero.
            Assert.Single(source.GetDataGroupedByCalibrationChartDataFilteredBySerialNumber("SN-A"));
            Assert.Empty(source.GetDataGroupedByCalibrationChartDataFilteredBySerialNumber("SN-B"));
        }

        [X64Fact]
        public void ChartAndReportReadTheCalibrationAndItsFlowProfile()
        {
            var first = AddCalibration("SN-A", 120, 30);
            var second = AddCalibration("SN-C", 100, 20);
            var source = new CalibrationReportObjectDataSource();

            // Id 999 does not exist, so the chart holds two entries, one for each stored run.
            var chart = source.ChartData((int)first, (int)second, 999);
            Assert.Equal(2, chart.Count);
            // AddCalibration gives every run two profile rows, at 25 and 10 inHg.
            Assert.All(chart, c => Assert.Equal(new[] { 25.0, 10.0 }, c.CalibrationDatas.OrderByDescending(d => d.InHgVacuum).Select(d => d.InHgVacuum)));

            var report = source.GetData((int)first);
            Assert.Equal("SN-A", report.SerialNumber);
            // 3.25 is the final flow rate written in AddCalibration's third context.
            Assert.Equal(3.25, report.FinalFlowRate);
            Assert.Equal(2, source.GetCalibrationDatas((int)first).Count);
            // An unknown id gives null from both methods rather than an empty result.
            Assert.Null(source.GetData(999));
            Assert.Null(source.GetCalibrationDatas(999));
        }

        /// <summary>
        /// Writes a run as FPProcessBase does: InitializeDatabase, LoadFlowProfileIntoDatabase,
        /// then LoadReportIntoDatabase.
        /// </summary>
        private static long AddCalibration(string serialNumber, double calibrationSeconds, double verificationSeconds, DateTime? reportDate = null)
        {
            var start = reportDate ?? DateTime.Now;
            long id;
            // Each stage uses its own context opened on the FPSQL2015EntitiesLive connection
            // entry. The id is read after SaveChanges, once the insert has given it a value, and
            // the later stages refer to the row by that id.
            using (var entities = new FPSQL2015Entities("FPSQL2015EntitiesLive"))
            {
                var calibration = new Calibration { SerialNumber = serialNumber, ReportDate = start, RunStartTime = start, TargetFlowRate = 3.3 };
                entities.Calibrations.Add(calibration);
                Assert.Equal(1, entities.SaveChanges());
                id = calibration.CalibrationId;
            }
            using (var entities = new FPSQL2015Entities("FPSQL2015EntitiesLive"))
            {
                entities.CalibrationDatas.Add(new CalibrationData { CalibrationId = id, StartTime = start, EndTime = start.AddSeconds(5), FlowRate = 3.3, InHgVacuum = 25 });
                entities.CalibrationDatas.Add(new CalibrationData { CalibrationId = id, StartTime = start.AddSeconds(5), EndTime = start.AddSeconds(10), FlowRate = 3.2, InHgVacuum = 10 });
                entities.SaveChanges();
            }
            using (var entities = new FPSQL2015Entities("FPSQL2015EntitiesLive"))
            {
                // The row is loaded again in a fresh context, so the durations and stop time
                // update the stored calibration.
                var calibration = entities.Calibrations.Single(c => c.CalibrationId == id);
                calibration.CalibrationDuration = calibrationSeconds;
                calibration.VerificationDuration = verificationSeconds;
                calibration.FinalFlowRate = 3.25;
                calibration.RunStopTime = start.AddSeconds(calibrationSeconds);
                entities.SaveChanges();
            }
            return id;
        }
    }
}
