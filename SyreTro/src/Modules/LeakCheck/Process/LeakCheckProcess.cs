/*
 * Configures and runs a stand-alone CS1200 leak check. BuildParameters turns the settings bound
 * from the UI into a LeakCheckParameters object. PerformProcess then initializes the database,
 * runs the leak check, stamps the report's stop time and duration, and stores the report. Any
 * exception in that sequence is traced and shown as the step error, and CleanUp runs afterwards
 * either way.
 */
using System;
using System.Diagnostics;
using SyreTro.Infrastructure.Models;
using SyreTro.Infrastructure.Models.Core;
using SyreTro.Modules.LeakCheck.Process.Parameters;
using SyreTro.Modules.Reports.Models;
using WelvoVel.Enums;
using WelvoVel.Extensions;
using WelvoVel.Models.Common;
using WelvoVel.Modules.Methods.Models;
using WelvoVel.Utils;
using BraveVel;

namespace SyreTro.Modules.LeakCheck.Process
{
    /// <summary>
    /// Methods for CS1200 leak test.
    /// </summary>
    internal sealed class LeakCheckProcess : FPProcessBase<LeakCheckParameters>, ILeakCheckProcess
    {
        #region Fields
        /// <summary>
        /// When true, BuildParameters ignores Restrictor and AttachedBallast and uses Restrictor0
        /// and Ballast100cc instead.
        /// </summary>
        private bool _IsCS1200Only;
        #endregion // Fields

        #region Constructors
        internal LeakCheckProcess(Infrastructure.Models.Core.Core core) : base(core)
        {
            Initialize();
        }
        #endregion // Constructors

        #region Properties
        public BallastTypes AttachedBallast { get; set; }
        public string CS1200SerialNumber { get; set; }
        public bool IsCS1200Only
        {
            get { return _IsCS1200Only; }
            set { SetProperty( ref _IsCS1200Only, value ); }
        }
        public ManifoldVolume FlowController { get; set; }
        public double MaxLeakRate { get; set; }
        public RestrictorTypes Restrictor { get; set; }
        #endregion // Properties

        #region Methods
        /// <summary>
        /// The chosen restrictor feeds both the report's classification and the parameters, and the
        /// chosen ballast feeds the total volume. MQT is always set to WithMQT here, so its volume
        /// is always part of the total.
        /// </summary>
        protected override LeakCheckParameters BuildParameters()
        {
            var parameters = new LeakCheckParameters();

            var now = DateTime.Now;
            var restrictor = RestrictorTypes.Restrictor0;
            var ballast    = BallastTypes.Ballast100cc;

            if ( !IsCS1200Only )
            {
                restrictor = Restrictor;
                ballast    = AttachedBallast;    
            }

            parameters.Report = new ReportModel
            {
                CalibrationAtm         = Core.CalibrationAtmospherePsia,
                ClassifiedRestrictor   = restrictor.ConvertToString(),
                DecayFailReason        = "N/A",
                RunStartTime           = now
            };

            // A zero or negative limit is replaced by the configured maximum. This writes back to
            // the property, so later runs keep the configured value too.
            if ( MaxLeakRate <= 0d ) MaxLeakRate = Core.Configuration.MaxAllowedLeakRate;

            parameters.Method = new MethodModel
            {
                CS1200SerialNumber       = CS1200SerialNumber,
                MaxLeakRate              = FlowRateFormatter.Format( MaxLeakRate, false ),
                MQTValue                 = MQTTypes.WithMQT,
                RecommendedRestrictor    = parameters.Report.ClassifiedRestrictor,
                RequiredBallast          = ballast
            };

            parameters.ExpectedRateOfChange = Core.Configuration.ExpectedRateOfChange;
            parameters.Restrictor           = restrictor;
            parameters.TotalVolumeML        = FlowProfessorMethods.GetTotalInstrumentVolume( FlowController.GetVolumeML(), 
                                                                                             parameters.Method.RequiredBallast.VolumeML(), 
                                                                                             parameters.Method.MQTValue.VolumeML(), 
                                                                                             0.0, // Extra Volume is always zero for now, until we find out if it's needed.
                                                                                             usingExtraFitting: Core.Configuration.IsExtraFittingUsed );

            return parameters;
        }
        protected override void CleanUp()
        {
            if ( IsStopped )
            {
                StepStatusController.SetStatus( "Leak Check Stopped" );
                StepStatusController.SetError( "" );
            }

            base.CleanUp();
        }
        /// <summary>
        /// Parameters are built inside the try block, so an exception while building them is
        /// reported the same way as one from the run. Always returns true.
        /// </summary>
        protected override bool PerformProcess( object obj )
        {
            try
            {
                var parameters = BuildParameters();

                InitializeDatabase( parameters );
                RunLeakCheckAndGetIsCancelled( parameters, isStandAloneLeakCheck: true );
                SetReportStopTimeAndDuration( parameters.Report );
                LoadReportIntoDatabase( parameters );
            }
            catch( Exception ex )
            {
                // Writes the exception message, followed by the current short time, to the trace
                // output.
                Trace.WriteLine(string.Format("{0} - {1}", ex.Message, DateTime.Now.ToShortTimeString()));
                StepStatusController.SetError( ex.Message );
            }

            CleanUp();

            return true;
        }
        #endregion // Methods

        #region Helpers
        /// <summary>
        /// MaxLeakRate starts at the configured maximum, and IsCS1200Only starts false, so the
        /// attached restrictor and ballast are used until changed.
        /// </summary>
        private void Initialize()
        {
            FlowController     = ManifoldVolume.FPWithCS1200E;
            CS1200SerialNumber = "No Serial Number";
            IsCS1200Only       = false;
            AttachedBallast    = BallastTypes.Ballast100cc;
            Restrictor         = RestrictorTypes.Restrictor0;
            MaxLeakRate        = Core.Configuration.MaxAllowedLeakRate;
        }
        #endregion // Helpers
    }
}
