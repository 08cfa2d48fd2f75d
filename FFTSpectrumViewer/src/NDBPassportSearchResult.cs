/*
 * Plain data holders with no logic: the outer object keeps overall maxima, a best interval index
 * and a best slot result, plus a list of per-slot results. The inner object keeps a slot number
 * and several arrays.
 */
using System.Collections.Generic;

namespace FFTSpectrumViewer
{
    internal class NDBPassportSearchResult
    {
        public float overall_max_qrg;
        public float overall_max_interval;
        /// <summary>
        /// Starts at float.MinValue, so the first correlation found always replaces it, even a
        /// negative one.
        /// </summary>
        public float overall_max_correlation = float.MinValue;
        public int best_interval_index;
        public NDBPassportSearchResultForQRG best_result;
        /// <summary>
        /// Each entry pairs a float key with one slot's result; the list starts empty, never null.
        /// </summary>
        public List<KeyValuePair<float, NDBPassportSearchResultForQRG>> ResultsForDifferentQRG =
            new List<KeyValuePair<float, NDBPassportSearchResultForQRG>>();
    }

    internal class NDBPassportSearchResultForQRG
    {
        public int qrg_slot_num;

         /// <summary>
         /// These arrays start null, so whoever fills this object must allocate them before
         /// indexing.
         /// </summary>
         public float[][] aggregates_for_different_intervals;
        public int[] intervals_count_for_aggregates;
        public float[] intervals_for_aggregates;
         public float[] interval_deltas_for_aggregates;

        public float[] level5_95_for_different_intervals;
        public float[] correlation_for_different_intervals;
        public int[] bias_for_different_intervals;

        /// <summary>
        /// Starts at 1.0, unlike the other fields, which start at their type defaults of 0 or null.
        /// </summary>
        public float bias_koeff = 1.0f;
    }
}
