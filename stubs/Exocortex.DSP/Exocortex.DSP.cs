// Stand-in for the Exocortex.DSP library (not served by a registry): the complex number and the
// forward FFT that the beat detection calls, handed on to the FftSharp package.
using System;

namespace Exocortex.DSP
{
    public enum FourierDirection { Forward = 1, Backward = -1 }

    public struct ComplexF
    {
        public float Re;
        public float Im;

        public ComplexF(float real, float imaginary)
        {
            Re = real;
            Im = imaginary;
        }

        public float GetModulus()
        {
            return (float)Math.Sqrt(Re * Re + Im * Im);
        }
    }

    public static class Transforms
    {
        /// <summary>In-place transform of the first length values (a power of two).</summary>
        public static void FFT(ComplexF[] data, int length, FourierDirection direction)
        {
            System.Numerics.Complex[] values = new System.Numerics.Complex[length];
            for (int i = 0; i < length; i++)
                values[i] = new System.Numerics.Complex(data[i].Re, data[i].Im);
            if (direction == FourierDirection.Forward)
                FftSharp.FFT.Forward(values);
            else
                FftSharp.FFT.Inverse(values);
            for (int i = 0; i < length; i++)
                data[i] = new ComplexF((float)values[i].Real, (float)values[i].Imaginary);
        }
    }
}
