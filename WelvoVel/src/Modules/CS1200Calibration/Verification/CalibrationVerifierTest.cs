/*
 * Runs a calibration verification as soon as it is constructed over a flow profile, with no
 * real-time flow-by-vacuum list, and writes the average flow, drop-off fail reason and drop-off
 * point to Trace.
 */
using WelvoVel.Modules.FlowProfile;
using System.Diagnostics;

namespace WelvoVel.Modules.CS1200Calibration.Verification
{
    public class CalibrationVerifierTest
    {
        private readonly CalibrationVerifier _Verifier;

        public CalibrationVerifierTest(FlowProfileCollection flowProfile)
        {
            _Verifier = new CalibrationVerifier(flowProfile, null);
            _Verifier.TryVerifyCalibration();
            Trace.WriteLine(ToString());
        }

        public override string ToString()
        {
            if (_Verifier != null)
            {
                // Lines are separated by \r, and both numbers use the N2 format.
                return $"Avg. Flow: {_Verifier.AverageFlowRate.ToString("N2")}\rDrop Off Fail Reason: {_Verifier.DropOffFailReason}\rDrop Off Point: {_Verifier.DropOffPoint.ToString("N2")}";
            }
            return string.Empty;
        }
    }
}
