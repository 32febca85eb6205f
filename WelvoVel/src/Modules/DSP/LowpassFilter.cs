/*
 * Supplies the biquad base with second-order low-pass coefficients from the bilinear transform,
 * prewarping the cutoff by tan(pi*Frequency/SampleRate); only that ratio matters, so the units
 * cancel.
 */
using System;

namespace WelvoVel.Modules.DSP
{
    public class LowpassFilter : BiQuad
    {
        public LowpassFilter(int sampleRate, double frequency) : base(sampleRate, frequency)
        {
        }

        protected override void CalculateBiQuadCoefficients()
        {
            double
                v = Math.Tan(Math.PI*Frequency/SampleRate),
                v2 = v*v,
                f = 1/(1 + v/Q + v2);
            A0 = v2*f;
            A1 = 2*A0;
            A2 = A0;
            B1 = 2*(v2 - 1)*f;
            B2 = (1 - v/Q + v2)*f;
        }
    }
}
