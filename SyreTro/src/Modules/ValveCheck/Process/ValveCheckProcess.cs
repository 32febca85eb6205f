/*
 * Runs one stand-alone valve leak check per PerformProcess call, with parameters built fresh each
 * time. The report records the calibration atmosphere and the start time. The method carries the
 * configured maximum leak rate, formatted as text, with no MQT and no ballast. Any exception is
 * traced and shown as the step error, and cleanup follows in every case. CleanUp writes the
 * stopped status only when the process was stopped.
 */
using System;
using System.Diagnostics;
using SyreTro.Infrastructure.Models;
using SyreTro.Modules.Reports.Models;
using SyreTro.Modules.ValveCheck.Process.Parameters;
using WelvoVel.Enums;
using WelvoVel.Extensions;
using WelvoVel.Models.Common;
using WelvoVel.Modules.Methods.Models;
using WelvoVel.Utils;

namespace SyreTro.Modules.ValveCheck.Process
{
    /// <summary>
    /// Leak check of the valve alone: the stand-alone leak check evacuates the manifold (no ballast
    /// or MQT volume counted), closes the valve and measures the leak rate against the configured
    /// maximum; it does not prompt to cap the inlet.
    /// </summary>
    internal sealed class ValveCheckProcess : FPProcessBase<ValveCheckParameters>
    {
        internal ValveCheckProcess(Infrastructure.Models.Core.Core core) : base(core)
        {
        }

        protected override ValveCheckParameters BuildParameters()
        {
            var parameters = new ValveCheckParameters
            {
                Report = new ReportModel
                {
                    CalibrationAtm  = Core.CalibrationAtmospherePsia,
                    DecayFailReason = "N/A",
                    RunStartTime    = DateTime.Now
                },
                Method = new MethodModel
                {
                    MaxLeakRate     = FlowRateFormatter.Format( Core.Configuration.MaxAllowedLeakRate, false ),
                    MQTValue        = MQTTypes.NoMQT,
                    RequiredBallast = BallastTypes.NoBallast
                },
                ExpectedRateOfChange = Core.Configuration.ExpectedRateOfChange
            };
            // This is set after the initializer because it reads parameters.Method, which exists
            // only once the object is built. The volume combines the CS1200E manifold volume, the
            // ballast and MQT volumes for the types chosen above, and the extra-fitting setting.
            parameters.TotalVolumeML = FlowProfessorMethods.GetTotalInstrumentVolume( ManifoldVolume.FPWithCS1200E.GetVolumeML(),
                                                                                      parameters.Method.RequiredBallast.VolumeML(),
                                                                                      parameters.Method.MQTValue.VolumeML(),
                                                                                      0.0,
                                                                                      Core.Configuration.IsExtraFittingUsed );
            return parameters;
        }

        protected override void CleanUp()
        {
            // A finished or failed run skips this and keeps whatever status and error the leak
            // check left.
            if ( IsStopped )
            {
                StepStatusController.SetStatus( "Valve Check Stopped" );
                StepStatusController.SetError( "" );
            }
            base.CleanUp();
        }

        protected override bool PerformProcess( object obj )
        {
            try
            {
                // The cancelled flag returned here is not used. A stop shows up later through
                // IsStopped in CleanUp.
                RunLeakCheckAndGetIsCancelled( BuildParameters(), isStandAloneLeakCheck: true );
            }
            catch( Exception ex )
            {
                // For example, it writes "Port closed - 10:42 AM": the message followed by the
                // short time.
                Trace.WriteLine( string.Format( "{0} - {1}", ex.Message, DateTime.Now.ToShortTimeString() ) );
                StepStatusController.SetError( ex.Message );
            }
            // The catch above swallows every exception, so cleanup runs after both success and
            // failure, and the method returns true either way.
            CleanUp();
            return true;
        }
    }
}
