using System;
using System.Collections;

namespace FFTSpectrumViewer
{
    static class DrawingUtils
    {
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
