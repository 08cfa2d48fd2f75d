/*
 * Searches candidate repetition intervals, in milliseconds, for the one at which a level trace
 * repeats most strongly. Each candidate becomes a fractional length in pixels, the trace is cut
 * into consecutive periods of that length, and each period is read with linear interpolation so
 * that fractional starts line up. Two public methods score a candidate by correlating neighbouring
 * periods or neighbouring four-period blocks. The third folds all periods onto one profile and
 * scores its level contrast, with one parallel task per candidate. Each can plot every score on
 * the chart's first series, and returns the best interval with its score as an out value.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms.DataVisualization.Charting;

namespace FFTSpectrumViewer
{
    /// <summary>
    /// Static methods only; calls share nothing but the arrays and chart passed in.
    /// </summary>
    class AutoIntervalFunctions
    {
        /// <summary>
        /// Scores each candidate by the mean of Correlation.GetPearsonCorrelation over each period
        /// and the next one, scaled by 100. correlation_results is filled in step order as far as
        /// its length allows, and it may be null, as may chart. A new best must beat the old one
        /// strictly, starting at 0. Ties therefore keep the earlier interval, and if no score is
        /// above 0 the method returns 0 with max_correl_value 0.
        /// </summary>
        public static float GetAutoIntervalByPearson(float[] values_in_db, float milliseconds_per_pixel, float from_millis, float to_millis, float step_millis, Chart chart, float[] correlation_results, out float max_correl_value)
        {
            float max_mean_correlation = 0.0f;
            float best_interval = 0.0f;
            max_correl_value = 0.0f;
            int step_index = 0;
            // Candidates come from repeated float addition of step_millis, so whether to_millis
            // itself is tested depends on the rounding of that sum.
            for (float currentInterval = from_millis; currentInterval <= to_millis; currentInterval += step_millis)
            {
                // Fractional period length in pixels: for example, 1025 ms at 100 ms per pixel
                // gives 10.25. pixel_count (10) is then the slice length, and intervals_count is
                // the number of whole periods that fit in the trace.
                float pixel_count_in_interval = (float)(currentInterval / milliseconds_per_pixel);

                Int32 pixel_count = (Int32)pixel_count_in_interval;
                Int32 intervals_count = (Int32)(values_in_db.Length / pixel_count_in_interval);

                // Fractional part of the period length (0.25 in the example). Period j starts at j
                // × 10.25, whose fractional part equals that of j × 0.25.
                float biasFactor = pixel_count_in_interval - (float)Math.Truncate(pixel_count_in_interval);

                float[] slice_earlier = new float[pixel_count];
                float[] slice_later = new float[pixel_count];

                float mean_correlation = 0.0f;

                for (int j = 0; j < intervals_count; j++)//--категория SLC
                {
                    // Worked example: j = 3 starts at 30.75, so start_left_index is 30 and bias is
                    // 0.75. Each slice value is then 0.25 × sample[30+k] + 0.75 × sample[31+k].
                    float bias = (biasFactor * j) - (float)Math.Truncate(biasFactor * j);
                    float factor_for_earlier = 1.0f - bias;
                    int start_left_index = (int)(j * pixel_count_in_interval);

                    // Even periods go to slice_earlier and odd ones to slice_later. After period j
                    // is written, the two buffers hold periods j−1 and j, which are the pair
                    // correlated below.
                    float[] slice = (j % 2 == 0) ? slice_earlier : slice_later;

                    for (int k = 0; k < pixel_count; k++) //--категория AVR
                    {
                        float accumulate = values_in_db[start_left_index + k] * factor_for_earlier;
                        if (bias > 0.0f)
                        {
                            accumulate += values_in_db[start_left_index + k + 1] * bias;
                        }
                        slice[k] = accumulate;
                    }

                    // Period 0 has no predecessor, so the sum covers intervals_count − 1 pairs,
                    // which is the divisor used after the loop.
                    if (j > 0)
                    {
                        mean_correlation += Correlation.GetPearsonCorrelation(slice_earlier, slice_later); ;
                    }
                }
                mean_correlation = (mean_correlation / (intervals_count - 1)) * 100f;
                if (chart != null)
                {
                    chart.Series[0].Points.Add(new DataPoint(currentInterval, mean_correlation));
                }

                if (correlation_results != null && step_index < correlation_results.Length)
                {
                    correlation_results[step_index] = mean_correlation;
                }

                if (mean_correlation > max_mean_correlation)
                {
                    max_mean_correlation = mean_correlation;
                    best_interval = currentInterval;
                    max_correl_value = mean_correlation;
                }

                step_index++;
            }
            return best_interval;
        }

        /// <summary>
        /// Works like GetAutoIntervalByPearson, but groups periods into blocks of four. For each
        /// block after the first, it correlates all 16 pairs between its periods and those of the
        /// previous block. Periods after the last full block are unused: 10 periods give two
        /// blocks, covering periods 0 to 7. Both out arrays are always allocated. The best starts
        /// at float.MinValue, so a negative score can win, and ties keep the earlier interval.
        /// </summary>
        public static float GetAutoIntervalByPearsonV2(float[] values_in_db, float milliseconds_per_pixel, float from_millis, float to_millis, float step_millis, Chart chart, out float[] correlation_results, out float[] intervals_for_correlation_results, out float max_correl_value)
        {
            float max_mean_correlation = float.MinValue;
            float best_interval = 0.0f;
            max_correl_value = float.MinValue;
            int step_index = 0;

            // Size example: a range of 500 to 1500 ms with step 100 gives 11 slots. Each
            // candidate is computed from its index, so the loop fills exactly this many.
            int n_intervals = (int)((to_millis - from_millis) / step_millis) + 1;
            intervals_for_correlation_results = new float[n_intervals];
            correlation_results = new float[n_intervals];

            for (float currentInterval = from_millis; step_index < n_intervals; currentInterval = from_millis + step_index * step_millis)
            {
                float pixel_count_in_interval = (float)(currentInterval / milliseconds_per_pixel);

                Int32 pixel_count = (Int32)pixel_count_in_interval;
                Int32 intervals_count = (Int32)(values_in_db.Length / pixel_count_in_interval);

                float biasFactor = pixel_count_in_interval - (float)Math.Truncate(pixel_count_in_interval);

                // Four buffers per side. Even blocks fill slice_earlier and odd blocks fill
                // slice_later, so the two sides always hold neighbouring blocks.
                float[][] slice_earlier = new float[4][];
                float[][] slice_later = new float[4][];

                for (int i = 0; i < 4; i++)
                {
                    slice_earlier[i] = new float[pixel_count];
                    slice_later[i] = new float[pixel_count];
                }

                float mean_correlation = 0.0f;
                int pairs_count = 0;

                for (int j = 0; j < intervals_count / 4; j++)//--категория SLC
                {
                    float[][] slice = (j % 2 == 0) ? slice_earlier : slice_later;

                    for (int q = j * 4; q < j * 4 + 4; q++)
                    {

                        // Interpolation uses the global period index q, so each fractional start
                        // matches the one in the single-period method.
                        float bias = (biasFactor * q) - (float)Math.Truncate(biasFactor * q);
                        float factor_for_earlier = 1.0f - bias;
                        int start_left_index = (int)(q * pixel_count_in_interval);

                        float[] slice_values = slice[q - j * 4];

                        for (int k = 0; k < pixel_count; k++) //--категория AVR
                        {
                            float accumulate = values_in_db[start_left_index + k] * factor_for_earlier;
                            if (bias > 0.0f)
                            {
                                accumulate += values_in_db[start_left_index + k + 1] * bias;
                            }
                            slice_values[k] = accumulate;
                        }
                    }

                    if (j > 0)
                    {
                        mean_correlation += Correlation.GetPearsonCorrelation(slice_earlier[0], slice_later[0]);
                        mean_correlation += Correlation.GetPearsonCorrelation(slice_earlier[0], slice_later[1]);
                        mean_correlation += Correlation.GetPearsonCorrelation(slice_earlier[0], slice_later[2]);
                        mean_correlation += Correlation.GetPearsonCorrelation(slice_earlier[0], slice_later[3]);

                        mean_correlation += Correlation.GetPearsonCorrelation(slice_earlier[1], slice_later[0]);
                        mean_correlation += Correlation.GetPearsonCorrelation(slice_earlier[1], slice_later[1]);
                        mean_correlation += Correlation.GetPearsonCorrelation(slice_earlier[1], slice_later[2]);
                        mean_correlation += Correlation.GetPearsonCorrelation(slice_earlier[1], slice_later[3]);

                        mean_correlation += Correlation.GetPearsonCorrelation(slice_earlier[2], slice_later[0]);
                        mean_correlation += Correlation.GetPearsonCorrelation(slice_earlier[2], slice_later[1]);
                        mean_correlation += Correlation.GetPearsonCorrelation(slice_earlier[2], slice_later[2]);
                        mean_correlation += Correlation.GetPearsonCorrelation(slice_earlier[2], slice_later[3]);

                        mean_correlation += Correlation.GetPearsonCorrelation(slice_earlier[3], slice_later[0]);
                        mean_correlation += Correlation.GetPearsonCorrelation(slice_earlier[3], slice_later[1]);
                        mean_correlation += Correlation.GetPearsonCorrelation(slice_earlier[3], slice_later[2]);
                        mean_correlation += Correlation.GetPearsonCorrelation(slice_earlier[3], slice_later[3]);

                        // With fewer than eight periods there is no second block, so pairs_count
                        // stays 0 and the score remains 0.
                        pairs_count += 16;
                    }
                }

                // The sum over 16 pairs per block is divided by intervals_count, not by pairs_count.
                // The scale therefore differs from a plain mean of the pairs. Scores are
                // comparable only between candidates of this method.
                mean_correlation = (pairs_count > 0) ? (mean_correlation / intervals_count * 100f) : mean_correlation;
                if (chart != null)
                {
                    chart.Series[0].Points.Add(new DataPoint(currentInterval, mean_correlation));
                }

                intervals_for_correlation_results[step_index] = currentInterval;
                correlation_results[step_index] = mean_correlation;

                if (mean_correlation > max_mean_correlation)
                {
                    max_mean_correlation = mean_correlation;
                    best_interval = currentInterval;
                    max_correl_value = mean_correlation;
                }

                step_index++;
            }
            return best_interval;
        }

        /// <summary>
        /// Scores one candidate without correlation. Every period is interpolated as in the other
        /// methods and added into folded_profile, so positions that repeat the same level pile up.
        /// The sorted profile gives a high level and a low level, each reduced to a mean per period
        /// and per value. Their difference is then scaled down for longer intervals. Only local
        /// arrays are written, so the parallel calls from GetAutoIntervalInMillis share nothing but
        /// the input array.
        /// </summary>
        private static float GetCorrelationValueByPSKOV_NDB(float interval, float[] values_in_db, float milliseconds_per_pixel)
        {
            float pixel_count_in_interval = (float)(interval / milliseconds_per_pixel);

            Int32 pixel_count = (Int32)pixel_count_in_interval;
            Int32 intervals_count = (Int32)(values_in_db.Length / pixel_count_in_interval);

            float[] folded_profile = new float[pixel_count];
            float biasFactor = pixel_count_in_interval - (float)Math.Truncate(pixel_count_in_interval);
            for (int j = 0; j < intervals_count; j++)//--категория SLC
            {
                float bias = (biasFactor * j) - (float)Math.Truncate(biasFactor * j);
                float factor_for_earlier = 1.0f - bias;
                int start_left_index = (int)(j * pixel_count_in_interval);


                for (int k = 0; k < pixel_count; k++) //--категория AVR
                {
                    float accumulate = values_in_db[start_left_index + k] * factor_for_earlier;
                    if (bias > 0.0f)
                    {
                        accumulate += values_in_db[start_left_index + k + 1] * bias;
                    }
                    folded_profile[k] += accumulate;
                }
            }

            float low_level = 0.0f;
            float high_level = 0.0f;

            Array.Sort(folded_profile);
            // p3 is 3 % of the profile length. For example, 400 pixels gives p3 = 12. The "low_level"
            // sum then runs over sorted indices 24 to 119, which is 8 × p3 values; this is why it
            // is later divided by 8. The "high_level" sum runs over p3 values just below the top p3.
            // Below 34 pixels p3 is 0, and the divisions by p3 give NaN or infinity.
            int p3 = (folded_profile.Length * 3) / 100;
            for (int i = p3 * 2; i < p3 * 10; ++i)
            {
                low_level += folded_profile[i];
            }
            // Takes p3 values counting down from index Length−1−p3, which leaves out the top p3
            // values. With 400 pixels this is indices 387 down to 376.
            for (int i = folded_profile.Length - 1 - p3; i > folded_profile.Length - 1 - p3 * 2; --i)
            {
                high_level += folded_profile[i];
            }
            // Dividing by intervals_count turns the summed folds into per-period levels, and
            // dividing by p3 then gives a mean per value.
            high_level = high_level / intervals_count;
            low_level = low_level / intervals_count;
            high_level = high_level / p3;
            low_level = low_level / p3;
            low_level = low_level / 8;
            float delta = high_level - low_level;
            const float w = 1.5f;
            // The divisor is 1 at 1500 ms, leaving delta unchanged, and 2 at 6000 ms, halving it.
            // Longer intervals therefore need more contrast to win.
            float sqrt_dw = (float)Math.Sqrt(interval / 1000f / w);
            return delta / sqrt_dw;
        }

        /// <summary>
        /// Scores every candidate with GetCorrelationValueByPSKOV_NDB, one task per candidate, and
        /// waits for all of them before touching any result. The chart is filled and the best
        /// interval chosen on the calling thread, in interval order. The best starts at 0 and must
        /// be beaten strictly, so if no score is positive the method returns 0 with
        /// max_correl_value 0.
        /// </summary>
        public static float GetAutoIntervalInMillis(float[] values_in_db, float milliseconds_per_pixel, float from_millis, float to_millis, float step_millis, Chart chart, out float[] correlation_results, out float[] intervals_for_correlation_results, out float max_correl_value)
        {
            float max_mean_correlation = 0.0f;
            float best_interval = 0.0f;
            max_correl_value = 0.0f;

            int n_intervals = (int)((to_millis - from_millis) / step_millis) + 1;
            intervals_for_correlation_results = new float[n_intervals];
            correlation_results = new float[n_intervals];


            Task<float>[] score_tasks=new Task<float>[n_intervals];
            int interval_index = 0;

            // Intervals are precomputed on this thread, so each task captures its own copied
            // value. Each is computed from its index, so there are exactly n_intervals.
            for (float currentInterval = from_millis; interval_index < n_intervals; currentInterval = from_millis + interval_index * step_millis)
            {
                intervals_for_correlation_results[interval_index] = currentInterval;
                interval_index++;
            }

            for (int interval_index_1 = 0; interval_index_1 < n_intervals; interval_index_1++)
            {
                // A fresh local per iteration, so each lambda captures its own interval rather
                // than the shared loop counter.
                float interval = intervals_for_correlation_results[interval_index_1];
                score_tasks[interval_index_1] = Task<float>.Factory.StartNew(() => GetCorrelationValueByPSKOV_NDB(interval, values_in_db, milliseconds_per_pixel));
            }
            // If any task throws, WaitAll rethrows an AggregateException and the reporting loop
            // below is not reached.
            Task.WaitAll(score_tasks);

            for (int i = 0; i < n_intervals; i++)
            {
                float interval = intervals_for_correlation_results[i];
                float val = score_tasks[i].Result;
                correlation_results[i] = val;
                if (chart != null)
                {
                    // Points are added only after all tasks have finished, so the chart is touched
                    // only from the calling thread.
                    chart.Series[0].Points.Add(new DataPoint(interval, val));
                }
                if (val > max_mean_correlation)
                {
                    max_mean_correlation = val;
                    best_interval = interval;
                }
            }
            max_correl_value = max_mean_correlation;
            return best_interval;
        }
    }
}
