/*
 * Turns a one-dimensional stream of level values into a grid of rows, each covering one time
 * interval, and reduces that grid to per-column profiles. GetConvolution resamples each row by
 * linear interpolation, replaces values outside a level window, passes every cell to optional
 * callbacks and returns raw column sums. The two normalizing overloads instead split each interval
 * into time buckets weighted by fractional sample coverage, then shift the minimum to zero and
 * average over whole rows; GetFullIntervalsCount supplies the row count for the stretched one.
 * GetDBLevelFor5_95_Quantile measures the spread of such a profile between its 5th and 95th
 * percentiles.
 */
using SpectrumBuilder;
using System;

namespace FFTSpectrumViewer
{
    public class ConvolutionFunctions
    {
        /// <summary>
        /// Called once per grid cell with the column, the row, the filtered level and the
        /// noise_level that was passed to GetConvolution.
        /// </summary>
        public delegate void SetPixelDelegate(int x, int y, float val, float noise_level);
        /// <summary>
        /// Called once with the grid size, before any SetPixelDelegate call.
        /// </summary>
        public delegate void MakeConvolutionPictureObjectDelegate(int columns_count, int rows_count);
        /// <summary>
        /// Builds a grid whose rows each span interval milliseconds and whose columns are input
        /// values of milliseconds_per_pixel ms each. Per column, the result holds the sum of
        /// filtered levels over all rows, not their mean. Example: interval 10 and
        /// milliseconds_per_pixel 4 give 2.5 input values per row, so 2 columns, and 10 input
        /// values give 4 rows.
        /// </summary>
        public static float[] GetConvolution(float[] values_in_db, float milliseconds_per_pixel, float interval, float noise_level, float filter_low, float filter_high, float min_value, SetPixelDelegate set_pix_delegate,MakeConvolutionPictureObjectDelegate make_convolution_picture_object_delegate, out bool level_filter_applied_low, out bool level_filter_applied_high, out int columns_count, out int rows_count)
        {
            // The out values are set first, so the early null return still leaves them false and
            // zero.
            level_filter_applied_low = false;
            level_filter_applied_high = false;
            columns_count = 0;
            rows_count = 0;

            // Null or empty input returns null without calling either delegate.
            if (values_in_db == null || values_in_db.Length == 0)
            {
                return null;
            }

            float row_size_in_input_values = interval / milliseconds_per_pixel;
            // Only whole rows count, so a trailing partial interval is dropped. Columns use the
            // truncated row width, so a row's fractional leftover sample never becomes a column of
            // its own.
            rows_count = (int)(values_in_db.Length / row_size_in_input_values);
            columns_count = (int)row_size_in_input_values;

            // The part of a row width beyond whole samples. It makes row starts drift off sample
            // boundaries, and the interpolation below corrects for that drift.
            float fract = row_size_in_input_values - (float)Math.Truncate(row_size_in_input_values);

            if (make_convolution_picture_object_delegate != null)
            {
                make_convolution_picture_object_delegate(columns_count, rows_count);
            }

            float[] aggregate_levels = new float[columns_count];

            // A fixed seed makes the substituted noise the same on every run for the same input.
            Random rnd = new Random(0);

            for (int row = 0; row < rows_count; ++row)
            {
                // frac(fract*row) equals the fractional part of row*row_size_in_input_values,
                // because the whole part of the width only adds integers. With width 2.5, row 1
                // starts at 2.5, giving start_pos 2 and second_fract 0.5, so each cell averages
                // two neighbouring samples. Row 2 starts at 5.0 and reads single samples.
                float second_fract = fract * row - (float)Math.Truncate(fract * row);
                float first_fract = 1.0f - second_fract;
                int start_pos = (int)(row * row_size_in_input_values);
                for (int col = 0; col < columns_count; ++col)
                {
                    // Linear interpolation at position start_pos+col+second_fract. The next sample
                    // is read only when that offset is non-zero.
                    float pow_in_point = values_in_db[start_pos + col] * first_fract;
                    if (second_fract > 0)
                    {
                        pow_in_point += values_in_db[start_pos + col + 1] * second_fract;
                    }


                    // The two tests run in order, so a low value replaced by min_value is then
                    // also tested against filter_high.
                    if (pow_in_point < filter_low)
                    {
                        pow_in_point = min_value;
                        level_filter_applied_low = true;
                    }
                    if (pow_in_point > filter_high)
                    {
                        // Values above filter_high are replaced. When noise_level is more than 20
                        // above min_value, the replacement is noise_level minus a random amount in
                        // [0, 6); otherwise it is min_value.
                        pow_in_point = noise_level - 20 > min_value ? noise_level - (float)(rnd.NextDouble() * 6) : min_value;
                        level_filter_applied_high = true;
                    }
                    // Column sums take the replaced values, not the raw ones.
                    aggregate_levels[col] += pow_in_point;
                    if (set_pix_delegate != null)
                    {
                        set_pix_delegate(col, row, pow_in_point, noise_level);
                    }                    
                }
            }
            return aggregate_levels;
        }

         

        /// <summary>
        /// Splits each interval into columns of about nearest_milliseconds_per_one_out_value ms
        /// each. It sums fractional sample coverage per column over all rows, then shifts the
        /// minimum to 0 and divides by rows_count, taken as 1 when no whole row fits.
        /// </summary>
        public static float[] GetConvolutionByTimeDividedValuesWithNormalization(float[] values_in_db, float interval, float milliseconds_per_pixel, float nearest_milliseconds_per_one_out_value)
        {
            // The column width is snapped so that a whole number of columns fills the interval.
            // Example: interval 100 with 30 requested gives round(3.33) = 3 columns of 33.3 ms.
            int columns_count = (int)Math.Round(interval / nearest_milliseconds_per_one_out_value);
            float cur_milliseconds_per_one_out_value = interval / columns_count;

            float row_size_in_input_values = interval / milliseconds_per_pixel;
            int rows_count = (int)(values_in_db.Length / row_size_in_input_values);

            float[] result_values = new float[columns_count];

            // Input samples per column, usually fractional. Each column covers the sample
            // positions from start to stop.
            float number_of_pixels_for_one_out_value = cur_milliseconds_per_one_out_value / milliseconds_per_pixel;

            for (int row = 0; row < rows_count; ++row)
            {
                
                for (int col = 0; col < columns_count; ++col)
                {
                    float start = row * row_size_in_input_values + number_of_pixels_for_one_out_value * col;
                    float stop = start + number_of_pixels_for_one_out_value;
                    if (start > values_in_db.Length)
                    {
                        start = values_in_db.Length;
                    }
                    if (stop > values_in_db.Length)
                    {
                        stop = values_in_db.Length;
                    }

                    // Samples lying wholly inside the window count with weight 1. The partial
                    // samples at each end are added below, so the total weight equals stop -
                    // start. Example: start 2.25 and stop 4.5 add v[3], then 0.75*v[2] and
                    // 0.5*v[4].
                    for (int dot = (int)start + 1;dot < (int)stop;++dot)
                    {
                        result_values[col] += values_in_db[dot];
                    }
                    // When the window lies inside one sample, that sample counts by the window's
                    // width. Example: 2.25 to 2.75 adds 0.5*v[2].
                    if ((int)start == (int)stop)
                    {
                        float fract = (float)(stop - start);
                        result_values[col] += values_in_db[(int)start] * fract;
                    }
                    else
                    {
                        float first_k = (int)start + 1 - start;
                        float last_k = stop - (int)stop;
                        result_values[col] += values_in_db[(int)start] * first_k;
                        // When stop equals the array length, its weight is zero and its index is
                        // past the end, so that read is skipped.
                        if ((int)stop < values_in_db.Length)
                        {
                            result_values[col] += values_in_db[(int)stop] * last_k;
                        }
                    }
                }
            }

            // The minimum is taken over the sums before division, so subtracting it makes the
            // smallest column exactly 0.
            float min = Single.MaxValue;
            for(int i = 0;i<columns_count;++i)
            {
                if(result_values[i] < min)
                {
                    min = result_values[i];
                }                
            }
            for (int i = 0; i < columns_count; ++i)
            {
                result_values[i] -= min;
                result_values[i] /= Math.Max(rows_count, 1);
            }

            return result_values;
        }

        /// <summary>
        /// Returns how many whole intervals fit in values_count samples and gives the interval
        /// width in samples. Example: interval 100 and milliseconds_per_pixel 8 give 12.5 samples,
        /// and 60 samples then hold 4 whole intervals.
        /// </summary>
        public static int GetFullIntervalsCount(float interval, float milliseconds_per_pixel, int values_count, out float row_size_in_input_values)
        {
            row_size_in_input_values = interval / milliseconds_per_pixel;
            return (int)(values_count / row_size_in_input_values);
        }

        /// <summary>
        /// Each row still spans interval, but the column count comes from stretch_to_interval. The
        /// row's samples are split into as many columns as stretch_to_interval holds nearest-sized
        /// steps, and real_milliseconds_per_one_out_value reports the step actually used. Example:
        /// stretch 200 and nearest 30 give 7 columns of 28.57 ms; with 12.5 samples per interval,
        /// each column covers about 1.79 samples.
        /// </summary>
        public static float[] GetConvolutionByTimeDividedValuesWithNormalization(float[] values_in_db, float interval, float milliseconds_per_pixel, float nearest_milliseconds_per_one_out_value, float stretch_to_interval, out int full_intervals_count, out float real_milliseconds_per_one_out_value)
        {
            int columns_count = (int)Math.Round( stretch_to_interval / nearest_milliseconds_per_one_out_value);
            real_milliseconds_per_one_out_value = stretch_to_interval / columns_count;

            float row_size_in_input_values;
            full_intervals_count = GetFullIntervalsCount(interval, milliseconds_per_pixel, values_in_db.Length, out row_size_in_input_values);

            float[] result_values = new float[columns_count];

            // The column width comes from the interval in samples, so the columns together span
            // exactly one interval.
            float number_of_pixels_for_one_out_value = row_size_in_input_values / columns_count;

            // Only whole intervals are read, and unlike the overload above, the window ends are
            // not clamped to the array length.
            for (int row = 0; row < full_intervals_count; ++row)
            {

                for (int col = 0; col < columns_count; ++col)
                {
                    float start = row * row_size_in_input_values + number_of_pixels_for_one_out_value * col;
                    float stop = start + number_of_pixels_for_one_out_value;


                    for (int dot = (int)start + 1; dot < (int)stop; ++dot)
                    {
                        result_values[col] += values_in_db[dot];
                    }
                    if ((int)start == (int)stop)
                    {
                        float fract = (float)(stop - start);
                        result_values[col] += values_in_db[(int)start] * fract;
                    }
                    else
                    {
                        float first_k = (int)start + 1 - start;
                        float last_k = stop - (int)stop;
                        result_values[col] += values_in_db[(int)start] * first_k;
                        if ((int)stop < values_in_db.Length)
                        {
                            result_values[col] += values_in_db[(int)stop] * last_k;
                        }
                    }
                }
            }

            float min = Single.MaxValue;
            for (int i = 0; i < columns_count; ++i)
            {
                if (result_values[i] < min)
                {
                    min = result_values[i];
                }
            }
            for (int i = 0; i < columns_count; ++i)
            {
                result_values[i] -= min;
                // Dividing by at least 1 leaves the shifted sums unscaled when no whole interval
                // fits.
                result_values[i] /= Math.Max(full_intervals_count, 1);
            }

            return result_values;
        }

        /// <summary>
        /// Expects values sorted ascending. The index uses truncating integer math, so with 40
        /// values 5 percent reads index 2 and 95 percent reads index 38. The array must be
        /// non-empty and percent below 100.
        /// </summary>
        public static float GetQuantile(int percent, float[] soreted_values)
        {
            int q_index = soreted_values.Length * percent / 100;
            return soreted_values[q_index];
        }

        /// <summary>
        /// Works on a sorted copy, so aggregate_levels keeps its order. The result is the
        /// 95th-percentile value minus the 5th-percentile value.
        /// </summary>
        public static float GetDBLevelFor5_95_Quantile(float[] aggregate_levels)
        {
            float[] arr_for_sort = new float[aggregate_levels.Length];
            Array.Copy(aggregate_levels, arr_for_sort, aggregate_levels.Length);
            Array.Sort(arr_for_sort);
            float dbLevel_quantile5 = GetQuantile(5, arr_for_sort);
            float dbLevel_quantile95 = GetQuantile(95, arr_for_sort);
            return (dbLevel_quantile95 - dbLevel_quantile5);
        }
    }
}
