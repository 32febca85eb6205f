/*
 * Runs one flow-rate measurement on an instrument fitted with the Chameleon manifold. The UI sets
 * the target flow rate, attached ballast, MQT setting and optional volume override as properties.
 * When PerformProcess starts, BuildParameters turns these into a ChameleonParameters object, which
 * drives RunRecordFlowRate, and CleanUp runs afterwards. Setting TargetFlowRate also recomputes
 * RequiredBallast, so the two stay in step from construction onwards.
 */
using System;
using SyreTro.Infrastructure.Models;
using SyreTro.Infrastructure.Models.Core;
using SyreTro.Modules.Chameleon.Process.Parameters;
using SyreTro.Modules.Reports.Models;
using WelvoVel.Enums;
using WelvoVel.Extensions;
using WelvoVel.Models.Common;
using WelvoVel.Modules.Methods.Models;
using WelvoVel.Modules.Restrictors;

namespace SyreTro.Modules.Chameleon.Process
{
    internal sealed class ChameleonProcess
        : FPProcessBase<ChameleonParameters>,
            IChameleonProcess
    {
        /// <summary>
        /// Machine names that decide whether IsVolumeOverrideVisible returns true.
        /// </summary>
        private const string DEV1_COMPUTER = "WORKSTATION-A1";
        private const string DEV2_COMPUTER = "WORKSTATION-B2";
        private const string RD_COMPUTER = "RDLAB";

        private bool _IsVolumeOverrideEnabled;
        private BallastTypes _RequiredBallast;
        private double _TargetFlowRate;
        /// <summary>
        /// Read once when the object is created, so a later rename of the machine is not seen.
        /// </summary>
        private string _ComputerName = System.Environment.MachineName;

        internal ChameleonProcess(Core core)
            : base(core)
        {
            // Initialize sets TargetFlowRate through its setter, so RequiredBallast is already
            // computed when construction ends.
            Initialize();
        }

        public BallastTypes AttachedBallast { get; set; }

        public bool IsVolumeOverrideEnabled
        {
            get { return _IsVolumeOverrideEnabled; }
            set { SetProperty(ref _IsVolumeOverrideEnabled, value); }
        }

        /// <summary>
        /// True when the upper-cased machine name starts with RD_COMPUTER or exactly equals either
        /// workstation name. For example "rdlab-7" gives true, but "workstation-a1x" upper-cases to
        /// "WORKSTATION-A1X", matches neither workstation name exactly, and gives false.
        /// </summary>
        public bool IsVolumeOverrideVisible
        {
            get
            {
                bool lret = false;

                if (_ComputerName.ToUpper().StartsWith(RD_COMPUTER) == true)
                {
                    lret = true;
                }

                if (_ComputerName.ToUpper() == DEV1_COMPUTER)
                {
                    lret = true;
                }

                if (_ComputerName.ToUpper() == DEV2_COMPUTER)
                {
                    lret = true;
                }

                return lret;
            }
        }

        public MQTTypes MQTConfiguration { get; set; }

        public BallastTypes RequiredBallast
        {
            get { return _RequiredBallast; }
            set { SetProperty(ref _RequiredBallast, value); }
        }

        public double TargetFlowRate
        {
            get { return _TargetFlowRate; }
            set
            {
                SetProperty(ref _TargetFlowRate, value);
                // The field is stored first, then RequiredBallast is looked up from the new rate,
                // which raises its own change through SetProperty.
                SetRequiredBallast(value);
            }
        }

        public double TotalVolumeOverride { get; set; }

        protected override ChameleonParameters BuildParameters()
        {
            ChameleonParameters lparams = new ChameleonParameters();
            DateTime start = DateTime.Now;

            // The restrictor is chosen from the current TargetFlowRate, and its value is copied
            // into the report, the method and the parameters below.
            var lrestrictor = RestrictorClassifier.GetBestRestrictorForTargetFlowRate(TargetFlowRate);

            lparams.TargetFlowRate = TargetFlowRate;

            lparams.Report = new ReportModel()
            {
                CalibrationAtm = Core.CalibrationAtmospherePsia,
                ClassifiedRestrictor = lrestrictor.RestrictorValue.ConvertToString(),
                DecayFailReason = "N/A",
                RunStartTime = start,
            };
            // The method records AttachedBallast, not RequiredBallast, and the total volume
            // computed next uses this attached ballast's volume.
            lparams.Method = new MethodModel()
            {
                MQTValue = MQTConfiguration,
                RecommendedRestrictor = lparams.Report.ClassifiedRestrictor,
                RequiredBallast = AttachedBallast,
                TargetFlowRateCCPerMinute = lparams.TargetFlowRate
            };


            lparams.Restrictor = lrestrictor.RestrictorValue;

            //+ We need to include MQT
            lparams.TotalVolumeML = FlowProfessorMethods.GetTotalInstrumentVolume(
                ManifoldVolume.FPWithChameleon.GetVolumeML(), lparams.Method.RequiredBallast.VolumeML(),
                lparams.Method.MQTValue.VolumeML(),
                0,
                Core.Configuration.IsExtraFittingUsed);

            // When the override is on, the volume computed above from the manifold, ballast and
            // MQT volumes is discarded and TotalVolumeOverride is used as given. The sample
            // interval is then derived from whichever volume remains.
            if (IsVolumeOverrideEnabled == true)
            {
                lparams.TotalVolumeML = TotalVolumeOverride;
            }

            //+ Set default interval before process
            lparams.SampleIntervalSecs = GetNormalSampleIntervalSeconds(lparams.TotalVolumeML, lparams.TargetFlowRate);

            return lparams;
        }

        protected override void CleanUp()
        {
            // A user stop is shown as a status message and any error text is cleared, so a stopped
            // run does not look like a failure.
            if (IsStopped == true)
            {
                StepStatusController.SetStatus("Record Chameleon Stopped");
                StepStatusController.SetError(string.Empty);
            }

            base.CleanUp();
        }


        protected override bool PerformProcess(object arg)
        {
            // This call is outside the try, so an exception while building parameters, such as
            // from the restrictor lookup, leaves the method uncaught and skips CleanUp.
            ChameleonParameters lparameters = BuildParameters();
            try
            {
                StepStatusController.SetTitleAndStepDescriptions("Measure Chameleon", "Measuring", "", "", "");
                RunRecordFlowRate(lparameters);
            }
            catch (Exception ex)
            {
                // Exceptions from the recording are shown as the unit's error and not rethrown.
                // PerformProcess always returns true, so a failure appears only in the error text.
                StepStatusController.SetError(ex.Message);
            }

            // Reached after both a completed recording and a caught exception.
            this.CleanUp();

            return true;
        }


        private void Initialize()
        {
            AttachedBallast = BallastTypes.NoBallast;
            MQTConfiguration = Core.Configuration.DefaultMQTSetting;
            // Default of 4, which BuildParameters passes on as TargetFlowRateCCPerMinute.
            TargetFlowRate = 4;
        }

        private void SetRequiredBallast(double targetFlow)
        {
            RequiredBallast = MethodHelper.GetRequiredBallast(targetFlow);
        }
    }
}
