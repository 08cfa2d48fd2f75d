using System;
using System.Collections;
using System.Drawing;

namespace FFTSpectrumViewer
{
    /// <summary>
    /// Pictures of a beacon's levels: the convolution, one interval per row.
    /// </summary>
    static class DrawingUtils
    {
        /// <summary>
        /// Draws the convolution of levels at interval_ms: one pixel column per point of the interval
        /// and vertical_zoom pixel rows per interval. Levels above limit_high or below limit_low are
        /// replaced as GetConvolution does, the low ones by limit_low; float.MaxValue and
        /// float.MinValue replace nothing. The brightness runs from black at max_gradient_delta dB
        /// below noise_level to full at max_gradient_delta dB above it.
        /// </summary>
        public static DirectBitmap GetConvolutionImage(float[] levels, float interval_ms, float noise_level, float ms_per_pixel, float limit_high, float limit_low, bool grey_scale, int max_gradient_delta, int vertical_zoom)
        {
            DirectBitmap bmp = null;
            bool level_filter_applied_low, level_filter_applied_high;
            int columns_count, rows_count;
            ConvolutionFunctions.GetConvolution(levels, ms_per_pixel, interval_ms, noise_level, limit_low, limit_high, limit_low,
                (x, y, val, noise) =>
                {
                    Color c = GetColorForLevel(val, noise, grey_scale, max_gradient_delta);
                    for (int i = 0; i < vertical_zoom; i++)
                        bmp.SetPixel(x, y * vertical_zoom + i, c);
                },
                (columns, rows) => bmp = new DirectBitmap(columns, rows * vertical_zoom),
                out level_filter_applied_low, out level_filter_applied_high, out columns_count, out rows_count);
            return bmp;
        }

        /// <summary>
        /// Grey, or the waterfall's orange, from black at max_gradient_delta dB below noise_level to
        /// full at max_gradient_delta dB above it; the noise level itself is at half.
        /// </summary>
        public static Color GetColorForLevel(float level, float noise_level, bool grey_scale, int max_gradient_delta)
        {
            int v = (int)((level - noise_level + max_gradient_delta) * 255 / (2 * max_gradient_delta));
            v = v < 0 ? 0 : (v > 255 ? 255 : v);
            return grey_scale ? Color.FromArgb(v, v, v) : Color.FromArgb(v, v * 4 / 5, 0);
        }

        /// <summary>
        /// Draws a saved logging as GetConvolutionImage draws a slot: its .spectrum levels cut into
        /// rows of its MeasuredInterval, at the MsPerPix and against the NoiseLevel of its
        /// SpectrumProps, with no level limits. shift_part_of_interval moves the rows right by that
        /// part of the interval (0.25 of a 4 s interval is 1 s), to line the logging up with a
        /// match found at a bias. PassportSearchNew passes 0 for max_gradient_delta and
        /// vertical_zoom, which would draw nothing; 0 stands for the 20 dB and 5 rows the other
        /// callers pass.
        /// </summary>
        public static DirectBitmap GetConvolutionSonogramForLoadedLogging(Hashtable logging, bool grey_scale, int max_gradient_delta, int vertical_zoom, float shift_part_of_interval)
        {
            if (max_gradient_delta == 0)
                max_gradient_delta = 20;
            if (vertical_zoom == 0)
                vertical_zoom = 5;

            float[] levels = CommonFunctions.GetLevelsDataFromLogging(CommonFunctions.GetPathToSpectrumFileByPathToLogFile((string)logging["path"]));
            float interval_ms = 1000.0f * Convert.ToSingle((string)logging["measuredinterval"]);
            string spectrum_props = (string)logging["spectrumprops"];
            float milliseconds_per_pixel = Log.GetMsPerPixFromLoggingString(spectrum_props);
            float noise_level = Log.GetNoiseLevelFromLoggingString(spectrum_props);

            int shift = (int)Math.Round(shift_part_of_interval * interval_ms / milliseconds_per_pixel);
            levels = CommonFunctions.GetBiasedLevels(levels, shift);

            return GetConvolutionImage(levels, interval_ms, noise_level, milliseconds_per_pixel, float.MaxValue, float.MinValue, grey_scale, max_gradient_delta, vertical_zoom);
        }
    }
}
