/*
 * Recursive radix-2 FFT over System.Numerics.Complex, plus a half-swap helper for complex and real
 * arrays. fft splits the input into even and odd samples, transforms each half, and joins them
 * with twiddle factors from w. Complex2 is a plain pair of floats.
 */
using System;
using System.Numerics;

namespace FFTwork
{
    public struct Complex2
    {
        public float X, Y;

        public Complex2(float x, float y)
        {
            X = x;
            Y = y;
        }
    }
    public class FFT
    {
        /// <summary>
        /// Twiddle e^(-2πik/N); multiples of N return exactly 1 instead of a rounded cosine and
        /// sine.
        /// </summary>
        private static Complex w(int k, int N)
        {
            if (k % N == 0) return 1;
            double arg = -2 * Math.PI * k / N;
            return new Complex(Math.Cos(arg), Math.Sin(arg));
        }

        /// <summary>
        /// Length must be a power of two of at least 2, since each level halves N and only N = 2
        /// stops. Example: {1, 1} gives {2, 0}.
        /// </summary>
        public static Complex[] fft(Complex[] x)
        {
            int N = x.Length;

            // base case
            if (N == 2)
            {
                Complex[] tmp = new Complex[2];
                tmp[0] = x[0] + x[1];
                tmp[1] = x[0] - x[1];
                return tmp;
            }

            // radix 2 Cooley-Tukey FFT
            Complex[] even = new Complex[N / 2];
            Complex[] odd = new Complex[N / 2];
            for (int i = 0; i < N / 2; i++)
            {
                even[i] = x[2 * i];
                odd[i] = x[2 * i + 1];
            }
            Complex[] even_fft = fft(even);
            Complex[] odd_fft = fft(odd);

            Complex[] y = new Complex[N];
            for (int k = 0; k < N / 2; k++)
            {
                y[k] = even_fft[k] + w(k, N) * odd_fft[k];
                y[k + N / 2] = even_fft[k] - w(k, N) * odd_fft[k];
            }
            return y;
        }

        /// <summary>
        /// Swaps the two halves, so {a, b, c, d} becomes {c, d, a, b} and bin 0 moves to the
        /// middle.
        /// </summary>
        public static Complex[] fftshift(Complex[] X)
        {
            var N = X.Length;
            Complex[] shifted = new Complex[N];
            for (var i = 0; i < (N >> 1); ++i)
            {
                shifted[i] = X[(N >> 1) + i];
                shifted[(N >> 1) + i] = X[i];
            }
            return shifted;
        }

        public static double[] fftshift(double[] X)
        {
            var N = X.Length;
            double[] shifted = new double[N];
            for (var i = 0; i < (N >> 1); ++i)
            {
                shifted[i] = X[(N >> 1) + i];
                shifted[(N >> 1) + i] = X[i];
            }
            return shifted;
        }
    }
}
