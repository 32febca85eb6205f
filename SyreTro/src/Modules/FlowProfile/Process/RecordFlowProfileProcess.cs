/*
 * Configures and runs a stand-alone flow profile recording. The setters bound to the UI keep two
 * derived values current: setting TargetFlowRate recalculates RequiredBallast, and any change to
 * the attached ballast, the required ballast or auto-range mode recomputes
 * IsAttachedBallastIncorrect. PerformProcess calls BuildParameters to turn the current settings
 * into a FlowProfileParameters object and, in auto-range mode, runs auto-range first to find the
 * flow rate. It then initializes the database, runs the profile and verification, stamps the
 * report and stores it. CleanUp runs after a cancelled auto-range, after a completed run, and
 * after an exception caught in the recording block.
 */
using System;
using SyreTro.Infrastructure.Models;
using SyreTro.Infrastructure.Models.Core;
using SyreTro.Modules.FlowProfile.Process.Parameters;
using SyreTro.Modules.Reports.Models;
using WelvoVel.Enums;
using WelvoVel.Extensions;
using WelvoVel.Models.Common;
using WelvoVel.Modules.FlowProfile;
using WelvoVel.Modules.Methods.Models;
using BraveVel;

namespace SyreTro.Modules.FlowProfile.Process
{
    internal sealed class RecordFlowProfileProcess : FPProcessBase<FlowProfileParameters>, IRecordFlowProfileProcess
    {
        #region Constants

        private const string FIRST_DEV_COMPUTER  = "DEVPC-A.EXAMPLE";
        private const string SECOND_DEV_COMPUTER = "DEVPC-B.EXAMPLE";
        private const string RD_COMPUTER         = "RDLAB";

        #endregion  // Constants

        #region Fields

        /// <summary>
        /// When true, BuildParameters discards the computed instrument volume and uses
        /// TotalVolumeOverride instead, and that value also feeds the sample interval.
        /// </summary>
        private bool   _IsVolumeOverrideEnabled;
        /// <summary>
        /// Captured once when the instance is created; only IsVolumeOverrideVisible reads it.
        /// </summary>
        private string _ComputerName = Environment.MachineName;

        #region Fields (Match Options)

        private BallastTypes _AttachedBallast;
        private bool         _IsAttachedBallastIncorrect;
        private bool         _IsAutoRangeMode;
        private BallastTypes _RequiredBallast;
        private double       _TargetFlowRate;

        #endregion // Fields (Match Options)

        #endregion // Fields

        #region Constructors
        /// <summary>
        /// Initialize runs after the base constructor, so Core is already available. It assigns
        /// through the property setters, so the derived ballast values are computed at startup.
        /// </summary>
        internal RecordFlowProfileProcess( Infrastructure.Models.Core.Core core ) : base( core )
        {
            Initialize();
        }
        #endregion // Constructors

        #region Properties

        public double TotalVolumeOverride { get; set; }

        public bool IsVolumeOverrideEnabled
        {
            get { return _IsVolumeOverrideEnabled; }
            set { SetProperty( ref _IsVolumeOverrideEnabled, value ); }
        }

        public bool IsVolumeOverrideVisible
        {
            get
            {
                // The machine name is upper-cased before comparing. The lab constant is matched as
                // a prefix, so any machine whose name starts with it qualifies, while the two
                // development names must match exactly.
                return _ComputerName.ToUpper().StartsWith( RD_COMPUTER ) ||
                       _ComputerName.ToUpper() == FIRST_DEV_COMPUTER     ||
                       _ComputerName.ToUpper() == SECOND_DEV_COMPUTER;
            }
        }

        #region Properties (Match Options)
        public BallastTypes AttachedBallast
        {
            get { return _AttachedBallast; }
            set
            { 
                // The mismatch check runs only when SetProperty reports that the value actually
                // changed.
                if ( SetProperty( ref _AttachedBallast, value ) ) CheckDoesAttachedBallastMatchSuggestedBallast();
            }
        }
        public string CS1200SerialNumber { get; set; }
        public bool IsAttachedBallastIncorrect
        {
            get { return _IsAttachedBallastIncorrect; }
            private set { SetProperty( ref _IsAttachedBallastIncorrect, value ); }
        }
        public bool IsAutoRangeMode
        {
            get { return _IsAutoRangeMode; }
            set
            {
                if ( SetProperty( ref _IsAutoRangeMode, value ) ) CheckDoesAttachedBallastMatchSuggestedBallast();
            }
        }
        public MQTTypes MQTConfiguration { get; set; }
        public double RecordingStopPointInHg { get; set; }
        public BallastTypes RequiredBallast
        {
            get { return _RequiredBallast; }
            set
            { 
                if ( SetProperty( ref _RequiredBallast, value ) ) CheckDoesAttachedBallastMatchSuggestedBallast();
            }
        }
        public RestrictorTypes Restrictor { get; set; }
        public double TargetFlowRate
        {
            get { return _TargetFlowRate; }
            set
            {
                SetProperty( ref _TargetFlowRate, value );
                // This runs even when the value is unchanged. The derived RequiredBallast then
                // triggers the mismatch check only if the new ballast differs from the previous
                // one.
                SetRequiredBallast( value );
            }
        }
        #endregion // Properties (Match Options)
        #endregion // Properties

        #region Methods
        /// <summary>
        /// Builds a snapshot of the current settings. In auto-range mode the target rate comes from
        /// GetAutoRangeStartingTarget for the attached ballast rather than from TargetFlowRate. The
        /// method records AttachedBallast, not the derived RequiredBallast, and total volume is
        /// built from the manifold volume, that ballast's volume and the MQT setting's volume.
        /// </summary>
        protected override FlowProfileParameters BuildParameters()
        {
            var parameters = new FlowProfileParameters();

            var now = DateTime.Now;
            parameters.Report = new ReportModel
            {
                CalibrationAtm         = Core.CalibrationAtmospherePsia,
                ClassifiedRestrictor   = Restrictor.ConvertToString(),
                DecayFailReason        = "N/A",
                RunStartTime           = now
            };

            double targetFlowRate = TargetFlowRate;
            if ( IsAutoRangeMode ) targetFlowRate = GetAutoRangeStartingTarget( AttachedBallast );

            parameters.Method = new MethodModel
            {
                CS1200SerialNumber       = CS1200SerialNumber,
                DecayReadingStopInHg     = RecordingStopPointInHg,
                MQTValue                 = MQTConfiguration,
                RecommendedRestrictor    = parameters.Report.ClassifiedRestrictor,
                RequiredBallast          = AttachedBallast,
                TargetFlowRateCCPerMinute = targetFlowRate
            };

            parameters.ExpectedRateOfChange = Core.Configuration.ExpectedRateOfChange;

            // Converts milliseconds to seconds. Dividing by 1000.0 keeps the result fractional, so
            // 500 ms gives 0.5 s rather than a truncated 0.
            parameters.CommunicationIntervalSecs = Core.CommunicationIntervalMS / 1000.0;
            parameters.FlowProfile               = new FlowProfileCollection();
            parameters.Restrictor                = Restrictor;
            parameters.TargetFlowRate            = targetFlowRate;
            parameters.TotalVolumeML             = FlowProfessorMethods.GetTotalInstrumentVolume( FlowController.GetVolumeML(), 
                                                                                                  parameters.Method.RequiredBallast.VolumeML(), 
                                                                                                  parameters.Method.MQTValue.VolumeML(), 
                                                                                                  0.0, // Extra Volume is always zero for now, until we find out if it's needed.
                                                                                                  usingExtraFitting: Core.Configuration.IsExtraFittingUsed );

            // Applied after the computed volume so the override wins, and before the sample
            // interval, which is derived from whichever volume is in effect.
            if ( IsVolumeOverrideEnabled ) parameters.TotalVolumeML = TotalVolumeOverride;
            SetTargetFlowRate( parameters.TargetFlowRate );

            // Uses the final volume and target rate; the new interval is then announced through
            // RaiseSampleIntervalSecsChanged.
            parameters.SampleIntervalSecs = GetNormalSampleIntervalSeconds(parameters.TotalVolumeML, parameters.TargetFlowRate);
            RaiseSampleIntervalSecsChanged(parameters.SampleIntervalSecs);
            return parameters;
        }
        public ManifoldVolume FlowController { get; set; }
        /// <summary>
        /// When the run was stopped, the status line says so and any earlier error text is cleared
        /// before the base clean-up.
        /// </summary>
        protected override void CleanUp()
        {
            if ( IsStopped )
            {
                StepStatusController.SetStatus( "Flow Profile Stopped" );
                StepStatusController.SetError( "" );
            }
            
            base.CleanUp();
        }
        /// <summary>
        /// Always returns true; a failure shows only through the step status error.
        /// </summary>
        protected override bool PerformProcess( object arg )
        {
            var parameters = BuildParameters();

            if ( IsAutoRangeMode )
            {
                // A cancelled auto-range cleans up and returns before the database is touched.
                // Otherwise, the rate that auto-range settled on becomes the target for recording.
                if ( RunAutoRangeAndGetIsCancelled( parameters ) )
                {
                    CleanUp();
                    return true;
                }
                parameters.TargetFlowRate = parameters.LastRecordedFlowRate;
            }
            else
            {
                // Without auto-range, both last-recorded rates are seeded with the configured
                // target, so both start equal to it.
                parameters.LastRecordedFlowRate = parameters.TargetFlowRate;
                parameters.LastRecordedRawFlowRate = parameters.TargetFlowRate;
            }

            // Any exception from database setup, the run or report storage is shown as the step
            // error, and execution then continues to CleanUp.
            try
            {
                InitializeDatabase( parameters );
                StepStatusController.ResetAllStepLineStates();
                // Three step descriptions plus an empty fourth entry.
                StepStatusController.SetTitleAndStepDescriptions("Record Flow Profile"
                                                                ,"Evacuate CS1200"
                                                                ,"Recording Profile"
                                                                ,"Verification"
                                                                ,string.Empty);
                parameters.IsStandAloneFlowProfile = true;
                RunFlowProfileAndVerificationAndGetIsCancelled( parameters );

                SetReportStopTimeAndDuration( parameters.Report );

                LoadReportIntoDatabase( parameters );
            }
            catch( Exception ex )
            {
                StepStatusController.SetError( ex.Message );
            }
            CleanUp();

            return true;
        }
        #endregion // Methods

        #region Helpers
        /// <summary>
        /// In auto-range mode the flag is always false; otherwise it is true exactly when the
        /// attached ballast differs from the required one.
        /// </summary>
        private void CheckDoesAttachedBallastMatchSuggestedBallast()
        {
            if ( IsAutoRangeMode )
            {
                IsAttachedBallastIncorrect = false;
                return;
            }

            if ( _AttachedBallast != _RequiredBallast )
                IsAttachedBallastIncorrect = true;
            else
                IsAttachedBallastIncorrect = false;
        }
        /// <summary>
        /// IsAutoRangeMode becomes true after AttachedBallast is set, so the mismatch flag ends up
        /// false. Setting TargetFlowRate to 3.6 also fills RequiredBallast through MethodHelper.
        /// </summary>
        private void Initialize()
        {
            FlowController     = ManifoldVolume.FPWithCS1200E;
            AttachedBallast    = BallastTypes.Ballast100cc;
            CS1200SerialNumber = "No Serial Number";
            IsAutoRangeMode    = true;
            MQTConfiguration   = Core.Configuration.DefaultMQTSetting;
            TargetFlowRate     = 3.6;
            RecordingStopPointInHg = SAMPLE_INTERVAL_PRECISION;
            Restrictor         = RestrictorTypes.Restrictor0;
        }
        /// <summary>
        /// The ballast is chosen by MethodHelper.GetRequiredBallast from the flow rate alone.
        /// </summary>
        private void SetRequiredBallast(double targetFlow)
        {
            RequiredBallast = MethodHelper.GetRequiredBallast(targetFlow);
        }
        #endregion // Helpers
    }
}
