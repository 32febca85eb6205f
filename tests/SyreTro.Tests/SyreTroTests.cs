/*
 * Covers SyreTro's model layer without any UI. It tests settings files round-tripped through
 * BelradorFileSerializationHelper, defaults applied to a loaded configuration, and the diagnostic
 * leak check file and its clone. It also tests the calibration diagnostic log's text layout,
 * report tree selection events and fail reason length, device enum naming and conversion,
 * instrument creation, and the sampler flow rate options. The classes do not depend on each other.
 * Only the settings tests share state: a temporary folder per instance, deleted in Dispose.
 */
using Belrador.MVVM.Utils.Serialization;
using Prism.Events;
using SyreTro.Infrastructure.Diagnostics;
using SyreTro.Infrastructure.Extensions;
using SyreTro.Infrastructure.Models.Instruments;
using SyreTro.Modules.CS1200Calibration.Models;
using SyreTro.Modules.Calibration.Models;
using SyreTro.Modules.Chameleon.Models;
using SyreTro.Modules.DiagnosticLeakCheck.Models;
using SyreTro.Modules.Reports.Models;
using SyreTro.OptionCollections.FPDeviceCollection.Converters;
using SyreTro.OptionCollections.FPDeviceCollection.Enum;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using WelvoVel.Enums;
using WelvoVel.Extensions;
using WelvoVel.Modules.CS1200Calibration.Adjustment;
using WelvoVel.Modules.CS1200Calibration.MeasureFlowRate;
using WelvoVel.Modules.CS1200Calibration.RecordFlowProfile;
using WelvoVel.Modules.CS1200Calibration.Verification;
using Xunit;
using ConfigurationModel = SyreTro.Modules.Configuration.Models.Configuration;
using OverrideModel = SyreTro.Modules.Override.Models.Override;

namespace SyreTro.Tests
{
    public class SyreTroSettingsFileTests : IDisposable
    {
        private readonly string _Folder = Directory.CreateTempSubdirectory().FullName;

        public void Dispose() => Directory.Delete(_Folder, true);

        // The path the IOViewModelBase file view models take: BelradorFileSerializationHelper<T>.
        private T SaveAndLoad<T>(T model, string xmlTypeName) where T : class, new()
        {
            // The file is named after the XML type name only for readability; nothing reads it
            // except the helper.
            var path = Path.Combine(_Folder, xmlTypeName + ".xml");
            var helper = new BelradorFileSerializationHelper<T>();
            Assert.True(helper.Serialize(path, model).WasSuccessful);
            // The saved text must contain the root element name followed by a space, which checks
            // the XML type name each model is written under, for example "<ConfigurationModel ".
            Assert.Contains("<" + xmlTypeName + " ", File.ReadAllText(path));
            var result = helper.Deserialize(path);
            // ErrorMessage becomes the failure message if loading does not succeed.
            Assert.True(result.WasSuccessful, result.ErrorMessage);
            return result.DeserializedModel;
        }

        private static void AssertSameSettings<T>(T expected, T actual)
        {
            // Compares every writable public property. Pairing the name with the values makes a
            // failure report name the property, and read-only properties are skipped.
            foreach (var p in typeof(T).GetProperties().Where(p => p.CanWrite))
                Assert.Equal((p.Name, p.GetValue(expected)), (p.Name, p.GetValue(actual)));
        }

        [Fact]
        public void SettingsFilesAreSavedAndLoadedBackUnderTheirXmlTypeNames()
        {
            // Each property gets an explicit value, so one that is dropped on save or load comes
            // back different and fails the comparison.
            var configuration = new ConfigurationModel
            {
                CommunicationIntervalMS = 250, DefaultMQTSetting = MQTTypes.NoMQT, ExpectedRateOfChange = 3.5,
                IsDiagnosticLeakCheckEnabled = true, EnableCalibrationLog = true, IsExtraFittingUsed = true,
                LeakCheckMaxStabilityCount = 3, LeakCheckSeedFlowRate = 0.2, LeakCheckTargetFlowRate = 2,
                MaxAllowedLeakRate = 0.07, MaxStabilityCount = 12, SampleIntervalPrecision = 0.2,
                LeakCheckSampleIntervalPrecision = 0.5
            };
            var instrumentOverride = new OverrideModel { ComportFP1 = 3, ComportFP2 = 4, ComportFP3 = 5, ComportFP4 = 6, IsOverrideEnabled = true };
            var calibration = new CalibrationFile
            {
                CalibrationAtmospherePsia = 12.1, CalibrationElevationFt = 5280,
                GainFP1 = 1001, GainFP2 = 1002, GainFP3 = 1003, GainFP4 = 1004,
                ZeroFP1 = 11, ZeroFP2 = 12, ZeroFP3 = 13, ZeroFP4 = 14
            };

            // The override model is saved as InstrumentOverrideModel and CalibrationFile as
            // CalibrationModel, so the root names differ from the class names.
            AssertSameSettings(configuration, SaveAndLoad(configuration, "ConfigurationModel"));
            AssertSameSettings(instrumentOverride, SaveAndLoad(instrumentOverride, "InstrumentOverrideModel"));
            AssertSameSettings(calibration, SaveAndLoad(calibration, "CalibrationModel"));
        }

        [Fact]
        public void LoadedConfigurationGetsDefaultsForMissingAndBadValues()
        {
            var path = Path.Combine(_Folder, "old.FPConfig");
            // The file holds zero or negative values for some settings and leaves others out
            // entirely.
            File.WriteAllText(path, "<ConfigurationModel><CommunicationIntervalMS>0</CommunicationIntervalMS>" +
                "<SampleIntervalPrecision>-1</SampleIntervalPrecision><MaxStabilityCount>0</MaxStabilityCount>" +
                "<LeakCheckSeedFlowRate>0</LeakCheckSeedFlowRate><MaxAllowedLeakRate>0.2</MaxAllowedLeakRate></ConfigurationModel>");
            var configuration = new BelradorFileSerializationHelper<ConfigurationModel>().Deserialize(path).DeserializedModel;

            // What ConfigurationViewModel does on FileLoaded.
            configuration.CheckForEmptyValuesAndSetDefaults();

            // A zero interval becomes 400, the negative precision becomes 0.1, and a zero
            // stability count becomes 10. A zero seed flow rate stays 0 and the leak rate keeps
            // 0.2. The omitted rate of change and leak check precision get 5 and 0.25.
            Assert.Equal(400, configuration.CommunicationIntervalMS);
            Assert.Equal(0.1, configuration.SampleIntervalPrecision);
            Assert.Equal(10, configuration.MaxStabilityCount);
            Assert.Equal(0, configuration.LeakCheckSeedFlowRate);
            Assert.Equal(0.2, configuration.MaxAllowedLeakRate);
            Assert.Equal(5, configuration.ExpectedRateOfChange);
            Assert.Equal(0.25, configuration.LeakCheckSampleIntervalPrecision);
        }

        [Fact]
        public void DiagnosticLeakCheckFileKeepsItsReadings()
        {
            var data = new DiagnosticLeakCheckData { SerialNumber = "SN7", DACDelta = 12, MeasureDurationMinutes = 2 };
            // The recorded time includes seconds, and TimeRecorded is read through Value below
            // because it is nullable.
            data.DiagnosticLeakCheckCollection.Add(new DiagnosticLeakCheckItem { DAC = 4100, SerialNumber = "SN7", TimeRecorded = new DateTime(2024, 3, 7, 15, 5, 9) });

            var loaded = SaveAndLoad(data, "DiagnosticLeakCheck");

            Assert.Equal(("SN7", 12, 2.0), (loaded.SerialNumber, loaded.DACDelta, loaded.MeasureDurationMinutes));
            var reading = Assert.Single(loaded.DiagnosticLeakCheckCollection);
            Assert.Equal((4100, "SN7", new DateTime(2024, 3, 7, 15, 5, 9)), (reading.DAC, reading.SerialNumber, reading.TimeRecorded.Value));
        }

        [Fact]
        public void DiagnosticLeakCheckShallowCloneIsACopyWithTheSameValues()
        {
            var data = new DiagnosticLeakCheckData { SerialNumber = "SN7", DACDelta = 12, MeasureDurationMinutes = 2, RecordingIntervalMinutes = 0.25 };
            data.DiagnosticLeakCheckCollection.Add(new DiagnosticLeakCheckItem { DAC = 4100 });

            // The clone must be a new object carrying the same scalar values and a collection with
            // the same reading.
            var clone = data.ShallowClone();

            Assert.NotSame(data, clone);
            Assert.Equal(("SN7", 12, 2.0, 0.25), (clone.SerialNumber, clone.DACDelta, clone.MeasureDurationMinutes, clone.RecordingIntervalMinutes));
            Assert.Equal(4100, Assert.Single(clone.DiagnosticLeakCheckCollection).DAC);
        }
    }

    public class SyreTroCalibrationLogTests
    {
        /// <summary>
        /// A fixed start makes every duration in the log an exact number of seconds.
        /// </summary>
        private static readonly DateTime Start = new DateTime(2024, 3, 7, 12, 0, 0);

        /// <summary>
        /// Builds a fresh 30-second measurement on each call. The raw average of 50.12344 is
        /// expected in the log as 50.1234.
        /// </summary>
        private static MeasureFlowRateData Flow() => new MeasureFlowRateData
        {
            StartTime = Start, EndTime = Start.AddSeconds(30),
            FinalRawAverageFlowRate = 50.12344, FinalFormattedAverageFlowRate = 50.1,
            FormattedAverageFlowRates = new List<double> { 49.9, 50.1 },
            MeasureFlowRateHelperData = new MeasureFlowRateHelperData { RealtimeFlowRates = new List<double>(), AverageFlowRates = new List<double>() }
        };

        [Fact]
        public void CalibrationLogListsEachSectionInOrder()
        {
            // The invariant culture makes decimals print with '.', matching the expected lines.
            CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
            var data = new CalibrationDiagnosticData
            {
                SerialNumber = "42", CommunicationIntervalMS = 400, StartTime = Start, EndTime = Start.AddSeconds(90),
                LeakCheckData = new LeakCheckData
                {
                    HasData = true, StartTime = Start, EndTime = Start.AddSeconds(10), LeakRate = 0.01234,
                    MaxAcceptableLeakRate = 0.05, IsLeakCheckPassed = true, FlowRateData = Flow()
                },
                CalibrationAttemptsData = new List<CalibrationAttemptData>
                {
                    new CalibrationAttemptData
                    {
                        Id = 1, StartTime = Start, EndTime = Start.AddSeconds(45), FlowRateData = Flow(),
                        AdjustmentData = new CS1200AdjustmentHelperData
                        {
                            TargetFlowRate = 50, PercentDeltaFromTarget = 0.0125,
                            CCMinChangePerStepMovedList = new List<double>(),
                            OrderedFlowRatesByStepPosition = new List<KeyValuePair<int, double>> { new KeyValuePair<int, double>(1200, 49.5) }
                        }
                    }
                },
                FlowProfileData = new RecordFlowProfileData
                {
                    StartTime = Start, EndTime = Start.AddSeconds(60),
                    RecordFlowProfileHelperData = new RecordFlowProfileHelperData
                    {
                        SerialNumber = "42", FlowProfileDataCollection = Array.Empty<WelvoVel.Modules.FlowProfile.FlowProfileData>(),
                        RealTimeFlowRatesByInHg = new List<KeyValuePair<double, double>>()
                    }
                },
                VerificationData = new CalibrationVerifierData { FlowDifferentialByInHgList = new List<KeyValuePair<double, double>>() }
            };

            var text = data.ToString();

            // Each expected line is searched for from where the previous one was found, so the
            // lines must appear in this order. Each must also be a whole line ending in
            // Environment.NewLine.
            int at = 0;
            foreach (var line in new[]
            {
                "Calibration Diagnostic Log", "Report Serial Number: 42", "Total Duration Mins: 1.50",
                "Leak Check Data", "Leak Rate: 0.0123", "Leak Check Pass? True",
                "Final Raw Avg. Flow Rate: 50.1234 cc/min", "1 - 49.9", "2 - 50.1",
                "Calibration Attempts Detail Data", "Calibration Attempt #1 Data", "Total Duration Secs: 45.00",
                "Percent from Target: 1.25", "1 - Position: 1200 Flow Rate: 49.5000",
                "Record Flow Profile Data", "Total Duration in Minutes: 1.00", "Calibration Verification Data"
            })
            {
                at = text.IndexOf(line + Environment.NewLine, at, StringComparison.Ordinal);
                Assert.True(at >= 0, line);
            }
        }

        [Fact]
        public void UnfinishedCalibrationLogLeavesOutTheMissingSections()
        {
            // No flow profile or verification data is set. Those sections are omitted, while the
            // attempts heading still appears for an empty list.
            var data = new CalibrationDiagnosticData { SerialNumber = "42", LeakCheckData = new LeakCheckData(), CalibrationAttemptsData = new List<CalibrationAttemptData>() };

            var text = data.ToString();

            Assert.Contains("Calibration Attempts Detail Data", text);
            Assert.DoesNotContain("Record Flow Profile Data", text);
            Assert.DoesNotContain("Calibration Verification Data", text);
        }

        [Fact]
        public void CalibrationWithoutLeakCheckWritesAPlaceholder()
        {
            // With HasData false, the leak check text ends with a single placeholder line.
            Assert.EndsWith("No Leak Check Data" + Environment.NewLine, new LeakCheckData { HasData = false }.ToString());
        }
    }

    public class SyreTroReportTests
    {
        [Fact]
        public void TickingAnItemReachesTheHeaderAsIdPropertyAndState()
        {
            var header = new TreeHeader();
            var ticked = new TreeItem { Id = 7 };
            var removed = new TreeItem { Id = 9 };
            header.Collection.Add(ticked);
            header.Collection.Add(removed);
            header.Collection.Add(new TreeItem { Id = 11 });
            var raised = new List<string>();
            header.PropertyChanged += (s, e) => raised.Add(e.PropertyName);

            // Ticking item 7 raises the header's PropertyChanged with the name
            // "7,IsSelected,True". The removed item's tick after removal raises nothing, and the
            // untouched item 11 raises nothing.
            ticked.IsSelected = true;
            header.Collection.Remove(removed);
            removed.IsSelected = true;

            // ReportViewModel splits this on ',' and parses the id and the state.
            Assert.Equal(new[] { "7,IsSelected,True" }, raised);
            // SeletectedItems lists the ids of the ticked items still in the collection.
            Assert.Equal(new[] { 7 }, header.SeletectedItems);
        }

        [Fact]
        public void DecayFailReasonIsCutToTwentyFiveCharacters()
        {
            // The 38-character reason is cut to its first 25 characters.
            var report = new ReportModel { DecayFailReason = "Drop off point out of range at 12 inHg" };
            Assert.Equal("Drop off point out of ran", report.DecayFailReason);
        }
    }

    public class SyreTroDeviceOptionTests
    {
        [Fact]
        public void DeviceNameAndIdAreItsNumberAndZeroWhenUnknown()
        {
            // FP1 to FP4 map to 1 to 4. The unnamed value 9 falls back to "0" and 0, the same as
            // None.
            var devices = new[] { FPDevices.None, FPDevices.FP1, FPDevices.FP2, FPDevices.FP3, FPDevices.FP4, (FPDevices)9 };
            Assert.Equal(new[] { "0", "1", "2", "3", "4", "0" }, devices.Select(d => d.GetDeviceName()));
            Assert.Equal(new byte[] { 0, 1, 2, 3, 4, 0 }, devices.Select(d => d.GetDeviceId()));
        }

        [Fact]
        public void SelectedDeviceIsMatchedByItsExactName()
        {
            // FromObject accepts an enum value or its exact, case-sensitive name. A lowercase name
            // or null gives None.
            Assert.Equal(FPDevices.FP2, FPDevicesConverter.FromObject(FPDevices.FP2));
            Assert.Equal(FPDevices.FP3, FPDevicesConverter.FromObject("FP3"));
            Assert.Equal(FPDevices.None, FPDevicesConverter.FromObject("fp3"));
            Assert.Equal(FPDevices.None, FPDevicesConverter.FromObject(null));
        }

        [Fact]
        public void UnitWithoutAComportKeepsItsOwnDeviceId()
        {
            var parameters = InstrumentParametersFactory.Create(new EventAggregator(), FPDevices.FP3, new ConfigurationModel(), 0, false);
            // With a comport of 0, the created instrument keeps the device id 3 that FP3 maps to.
            Assert.Equal(3, InstrumentFactory.Create(parameters).DeviceId);
        }
    }

    public class SyreTroChameleonTests
    {
        [Fact]
        public void SamplerFlowRatesAreOfferedByNameAndMapToARestrictorWhoseOperatingBandHoldsThem()
        {
            var options = RestrictedSamplerFlowRateOptions.Options;
            // Only four rates are offered, although CCMin100 is also checked below. Each display
            // name converts back to its value, and a name differing only in case gives None.
            Assert.Equal(new[] { "13 cc/min", "50 cc/min", "150 cc/min", "200 cc/min" }, options.Select(o => o.DisplayName));
            Assert.All(options, o => Assert.Equal(o.Value, RestrictedSamplerFlowRatesConverter.ConvertFromDisplayName(o.DisplayName)));
            Assert.Equal(RestrictedSamplerFlowRates.None, RestrictedSamplerFlowRatesConverter.ConvertFromDisplayName("50 CC/min"));

            foreach (var rate in new[] { RestrictedSamplerFlowRates.CCMin13, RestrictedSamplerFlowRates.CCMin50, RestrictedSamplerFlowRates.CCMin100, RestrictedSamplerFlowRates.CCMin150, RestrictedSamplerFlowRates.CCMin200 })
            {
                // Takes the number from the display name's first word, for example 50 from "50
                // cc/min". It must lie inclusively within the mapped restrictor's minimum and
                // maximum operating flow.
                var ccMin = double.Parse(RestrictedSamplerFlowRatesConverter.ConvertToDisplayName(rate).Split(' ')[0], CultureInfo.InvariantCulture);
                var restrictor = RestrictedSamplerFlowRatesConverter.ConvertToRestrictorTypes(rate);
                Assert.InRange(ccMin, restrictor.GetMinimumOperatingFlow(), restrictor.GetMaximumOperatingFlow());
            }
            // None has no restrictor and maps to Error.
            Assert.Equal(RestrictorTypes.Error, RestrictedSamplerFlowRatesConverter.ConvertToRestrictorTypes(RestrictedSamplerFlowRates.None));
        }
    }
}
