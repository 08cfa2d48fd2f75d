/*
 * Helpers for a passport search. IntervalIteratorIncline yields candidate intervals alternating
 * above and below a base interval. NDBPassportSearchTemporaryData fills a table with one stretched
 * aggregate array per candidate interval for one passport. It frees that table by reference
 * counting through AddPointer and RemovePointer, while a shared GlobalCounter counts instances
 * created and not yet cleared.
 */
using System.Collections;

namespace FFTSpectrumViewer
{
    class GlobalCounter
    {
        public int counter;
    }
    class IntervalIteratorIncline
    {
        private float _interval, _deviation, _wide_deviation, _incline_ms, _wide_incline_ms;
        private int _values_count;
        private float _milliseconds_per_pixel;
        private float _step, _wide_step;

        private bool _next_is_minus;

        private float _iterator_minus, _iterator_plus;

        public IntervalIteratorIncline(int values_count, float interval, float milliseconds_per_pixel, float deviation, float wide_deviation, float incline_ms, float wide_incline_ms)
        {
            _values_count = values_count;
            _milliseconds_per_pixel = milliseconds_per_pixel;

            _interval = interval;
            _deviation = deviation;
            _wide_deviation = wide_deviation;
            _incline_ms = incline_ms;
            _wide_incline_ms = wide_incline_ms;
            float dx;
            int count = ConvolutionFunctions.GetFullIntervalsCount(interval, milliseconds_per_pixel, values_count, out dx);
            // The incline totals are spread over the gaps between full intervals. With count 11
            // and incline_ms 5 the step is 0.5. Fewer than two full intervals leave no gap, and the
            // whole incline is one step.
            _step = incline_ms / System.Math.Max(count - 1, 1);
            _wide_step = wide_incline_ms / System.Math.Max(count - 1, 1);
        }

        /// <summary>
        /// Resets both cursors to the base interval and returns it; call before GetNext.
        /// </summary>
        public float StartGetFirst()
        {
            _next_is_minus = false;
            _iterator_minus = _interval;
            _iterator_plus = _interval;
            return _interval;
        }
        /// <summary>
        /// Yields the plus side first, then alternates. Each side moves by _step inside _deviation
        /// and by _wide_step beyond it, and returns false once it is past _wide_deviation. The
        /// limit is checked before stepping, so the last value can overshoot by one step. With base
        /// 100, deviation 1, wide 3, step 0.5 and wide step 1, the plus side gives 100.5, 101,
        /// 101.5, 102.5 and 103.5, then false. On false the out value repeats that side's last
        /// value.
        /// </summary>
        public bool GetNext(out float interval)
        {
            bool ret = false;
            if (_next_is_minus)
            {
                if (_iterator_minus < _interval - _wide_deviation)
                {
                    //no more
                    ret = false;
                }
                else if (_iterator_minus < _interval - _deviation)
                {
                    _iterator_minus -= _wide_step;
                    ret = true;
                }
                else
                {
                    _iterator_minus -= _step;
                    ret = true;
                }
                interval = _iterator_minus;
                _next_is_minus = false;
            }
            else
            {
                if (_iterator_plus > _interval + _wide_deviation)
                {
                    //no more
                    ret = false;
                }
                else if (_iterator_plus > _interval + _deviation)
                {
                    _iterator_plus += _wide_step;
                    ret = true;
                }
                else
                {
                    _iterator_plus += _step;
                    ret = true;
                }
                interval = _iterator_plus;
                _next_is_minus = true;
            }
            return ret;
        }
    }
    class NDBPassportSearchTemporaryData
    {
        private NDBPassport _passport;

        private GlobalCounter _passport_temporary_data_global_counter;

        /// <summary>
        /// Number of holders registered through AddPointer; starts at 0.
        /// </summary>
        private int _counter;

        /// <summary>
        /// Keys are absolute intervals boxed as float, and values are the aggregate arrays. A
        /// duplicate key makes Add throw.
        /// </summary>
        public Hashtable _passport_stretched_aggregate_values = new Hashtable();
 
        public NDBPassportSearchTemporaryData(NDBPassport passport, GlobalCounter passport_temporary_data_global_counter)
        {
            _passport = passport;
            _passport_temporary_data_global_counter = passport_temporary_data_global_counter;
            // Counts this instance on the shared counter; Clear takes it off again.
            _passport_temporary_data_global_counter.counter++;
        }

        /// <summary>
        /// values_count and milliseconds_per_pixel are used only by the incline path. Both paths
        /// convolve with the passport's own Interval_Ms and MsPerPix.
        /// </summary>
        public void FillStretchedAggregates(int values_count, float milliseconds_per_pixel, int deviation_ms, float deviation_step, int wide_deviation_ms, int wide_deviation_step, bool old_style_step)
        {
            float[] spectrum_values = _passport.GetNotStoreSpectrumValues();
            if (old_style_step)
            {
                //old not incline step
                for (float stretch_interval_ms = -wide_deviation_ms; stretch_interval_ms <= wide_deviation_ms; )
                {
                    float interval = _passport.Interval_Ms + stretch_interval_ms;
                    int full_intervals_count;
                    float ms_per_out_value;
                    float[] vals = ConvolutionFunctions.GetConvolutionByTimeDividedValuesWithNormalization(spectrum_values, _passport.Interval_Ms,
                        _passport.MsPerPix, NDBPassport.MillisecondsPerFrameCONST, interval, out full_intervals_count, out ms_per_out_value);
                    NDBPassport.MeandrizePassportAggregateVals(vals);
                    _passport_stretched_aggregate_values.Add(interval, vals);
                    // The wide threshold sits one wide step below -deviation_ms so that the last
                    // wide step lands on -deviation_ms. With wide 3, deviation 1, step 0.5 and
                    // wide step 1, the offsets are -3, -2, -1, -0.5, 0, 0.5, 1, 2 and 3.
                    if (stretch_interval_ms <= -deviation_ms - wide_deviation_step || stretch_interval_ms >= deviation_ms)
                    {
                        stretch_interval_ms = stretch_interval_ms + wide_deviation_step;
                    }
                    else
                    {
                        stretch_interval_ms = stretch_interval_ms + deviation_step;
                    }
                }
                return;
            }
            // deviation_step and wide_deviation_step enter as incline totals, so the real step is
            // each total divided by the full interval count minus one.
            IntervalIteratorIncline iter = new IntervalIteratorIncline(values_count, _passport.Interval_Ms,milliseconds_per_pixel,
                deviation_ms, wide_deviation_ms, deviation_step, wide_deviation_step);
            // The base interval is always stored first. Storing stops at the first false from
            // GetNext on either side, and that value is not stored.
            float interval_temp = iter.StartGetFirst();
            do
            {
                int full_intervals_count;
                float ms_per_out_value;
                float[] vals = ConvolutionFunctions.GetConvolutionByTimeDividedValuesWithNormalization(spectrum_values, _passport.Interval_Ms,
                        _passport.MsPerPix, NDBPassport.MillisecondsPerFrameCONST, interval_temp, out full_intervals_count, out ms_per_out_value);
                NDBPassport.MeandrizePassportAggregateVals(vals);
                _passport_stretched_aggregate_values.Add(interval_temp, vals);
            }
            while (iter.GetNext(out interval_temp));
            return;
        }

        /// <summary>
        /// After this the instance cannot be refilled, since the table and passport are null.
        /// </summary>
        private void Clear()
        {
            _passport_stretched_aggregate_values.Clear();
            _passport_stretched_aggregate_values = null;
            _passport = null;
            _passport_temporary_data_global_counter.counter--;
        }

        public void AddPointer()
        {
            _counter++;
        }
        /// <summary>
        /// Each call should pair with an AddPointer; the instance clears when the count drops to
        /// exactly zero.
        /// </summary>
        public void RemovePointer()
        {
            _counter--;
            if (_counter == 0)
            {
                Clear();
            }
        }
    }
}
