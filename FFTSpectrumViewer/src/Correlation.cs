/*
 * Computes the Pearson correlation coefficient of two float series, either pairwise or with the
 * second series rotated by a fixed offset. Both methods make one pass of running sums and derive
 * population standard deviations and covariance from those sums.
 */
using System;

namespace FFTSpectrumViewer
{
    class Correlation
    {
        /// <summary>
        /// Pairs only the first min(Xs.Length, Ys.Length) elements. It uses the one-pass forms
        /// E[x²]-E[x]² and E[xy]-E[x]E[y], accumulated in float. A constant series or empty input
        /// divides by zero in float arithmetic, which gives NaN or infinity rather than an
        /// exception.
        /// </summary>
        public static float GetPearsonCorrelation(float[] Xs, float[] Ys)
        {
            float sumX = 0;
            float sumX2 = 0;
            float sumY = 0;
            float sumY2 = 0;
            float sumXY = 0;
            int n = Xs.Length < Ys.Length ? Xs.Length : Ys.Length;
            for (int i = 0; i < n; ++i)
            {
                float x= Xs[i], y = Ys[i];
                sumX += x;
                sumX2 += x * x;
                sumY += y;
                sumY2 += y * y;
                sumXY += x * y;
            }
            float stdX= (float)Math.Sqrt(sumX2 / n - sumX * sumX / n / n);
            float stdY = (float)Math.Sqrt(sumY2 / n - sumY * sumY / n / n);
            float covariance = (sumXY / n - sumX * sumY / n / n);
            return covariance / stdX / stdY;
        }
        /// <summary>
        /// Correlates Xs[i] with Ys[(i+bias) mod n], a circular shift; series of different lengths
        /// return 0. The wrap subtracts n only once, so bias must lie between 0 and n. Example:
        /// with n 5 and bias 2, Xs[3] pairs with Ys[0] and Xs[4] with Ys[1].
        /// </summary>
        public static float GetPearsonCorrelationWithBias(float[] Xs, float[] Ys, int bias)
        {
            float sumX = 0;
            float sumX2 = 0;
            float sumY = 0;
            float sumY2 = 0;
            float sumXY = 0;
            int n = Xs.Length;
            if (n != Ys.Length)
            {
                return 0;
            }
            for (int i = 0; i < n; ++i)
            {
                int bias_ind = i + bias;
                if(bias_ind >= n)
                {
                    bias_ind -= n;
                }
                float x = Xs[i], y = Ys[bias_ind];
                sumX += x;
                sumX2 += x * x;
                sumY += y;
                sumY2 += y * y;
                sumXY += x * y;
            }
            float stdX = (float)Math.Sqrt(sumX2 / n - sumX * sumX / n / n);
            float stdY = (float)Math.Sqrt(sumY2 / n - sumY * sumY / n / n);
            float covariance = (sumXY / n - sumX * sumY / n / n);
            return covariance / stdX / stdY;
        }
    }
}
