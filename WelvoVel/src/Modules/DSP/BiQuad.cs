using System;

namespace WelvoVel.Modules.DSP
{
    /// <summary>
    /// A second-order (biquad) IIR filter in direct form I:
    /// y[n] = A0*x[n] + A1*x[n-1] + A2*x[n-2] - B1*y[n-1] - B2*y[n-2].
    /// A subclass computes the coefficients from SampleRate, Frequency and Q.
    /// </summary>
    public abstract class BiQuad
    {
        private double _X1, _X2, _Y1, _Y2;

        protected BiQuad(int sampleRate, double frequency)
        {
            SampleRate = sampleRate;
            Frequency = frequency;
            Q = 1 / Math.Sqrt(2);
            CalculateBiQuadCoefficients();
        }

        public int SampleRate { get; private set; }

        public double Frequency { get; private set; }

        public double Q { get; private set; }

        protected double A0 { get; set; }

        protected double A1 { get; set; }

        protected double A2 { get; set; }

        protected double B1 { get; set; }

        protected double B2 { get; set; }

        protected abstract void CalculateBiQuadCoefficients();

        public float Process(float input)
        {
            double output = A0 * input + A1 * _X1 + A2 * _X2 - B1 * _Y1 - B2 * _Y2;
            _X2 = _X1;
            _X1 = input;
            _Y2 = _Y1;
            _Y1 = output;
            return (float)output;
        }
    }
}
