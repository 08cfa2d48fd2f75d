namespace FFTwork
{
    static class FastFourierTransform
    {
        /// <summary>
        /// Swaps the two halves in place so bin 0 moves to the middle, e.g. [a b c d] becomes
        /// [c d a b]. On interleaved re,im pairs of an even bin count the pairs stay together.
        /// </summary>
        public static void fftshift(float[] values)
        {
            int half = values.Length >> 1;
            for (int i = 0; i < half; i++)
            {
                float t = values[i];
                values[i] = values[half + i];
                values[half + i] = t;
            }
        }
    }
}
