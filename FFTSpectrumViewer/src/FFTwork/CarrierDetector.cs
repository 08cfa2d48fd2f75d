/*
 * Flags spectrum bins that hold a steady narrow peak across successive frames. AddValues, V2, V3
 * and V4 each mark which bins are local peaks in a frame and write those marks into a 100-row ring
 * buffer at _history_row. They then recount peaks per bin over all rows and flag a bin that peaked
 * in more than 90 rows; V2 and V3 also require a small mean frame-to-frame change. AddValuesV5
 * instead keeps 50 raw frames, compares each bin's mean with its neighbours using on and off
 * thresholds, and sets a second, sensitive flag. All variants share _history_row and the flag
 * arrays, and IsCarrier and IsCarrierSensitive read what the last call left.
 */
using System;
using System.Collections.Generic;
using System.Linq; 


namespace FFTwork
{
    public class CarrierDetector
    {
        int _size;
        /// <summary>
        /// Depth of the peak history used by AddValues through V4, in frames.
        /// </summary>
        const int _iterations = 100;
        /// <summary>
        /// A bin needs more than this many peak frames, so at least 91 of the last 100. Unwritten
        /// rows are false, so no bin can be flagged by peak counts before the 91st call.
        /// </summary>
        const int _iterations_for_carrier = 90;
        /// <summary>
        /// Peak marks indexed as [frame slot, bin].
        /// </summary>
        bool[,] _matrix;
        /// <summary>
        /// The next slot to write. V1 to V4 wrap it at 100 and V5 wraps it at 50, and every variant
        /// on one instance uses this same index.
        /// </summary>
        int _history_row;

        /// <summary>
        /// Rebuilt on each call, only for the bins the calling variant evaluates.
        /// </summary>
        int[] _peak_counts;
        bool[] _is_carrier;
        /// <summary>
        /// Written only by AddValuesV5.
        /// </summary>
        bool[] _is_carrier_sensitive;

        /// <summary>
        /// size is the number of bins per frame, and every frame passed in later must hold at least
        /// size values.
        /// </summary>
        public CarrierDetector(int size)
        {
            _size = size;
            _matrix = new bool[_iterations,_size];
            _matrix_delta = new List<double[]>();
            for (int i = 0; i < size; ++i)
            {
                _matrix_delta.Add(new double[_iterations]);
            }
            _peak_counts = new int[_size];
            _is_carrier = new bool[_size];
            _is_carrier_sensitive = new bool[_size];
            _matrix_v5 = new double[_values_for_averaging, _size];
        }

        /// <summary>
        /// Marks bin i as a peak when it is strictly above both immediate neighbours. Bins 0 and
        /// size-1 are never evaluated and keep their flags.
        /// </summary>
        public void AddValues(double[] power_values)
        {
            for (int i = 1;i<_size-1;++i)
            {
                if (power_values[i] > power_values[i - 1] && power_values[i] > power_values[i + 1])
                {
                    _matrix[_history_row,i] = true;
                }
                else
                {
                    _matrix[_history_row, i] = false;
                }
            }

            for(int i = 1;i<_size-1;++i)
            {
                _peak_counts[i] = 0;
            }

            // The counts are rebuilt from all 100 slots on every call. A sum does not depend on
            // slot order, so the oldest-first traversal has no effect on the result.
            for (int i = 0; i < _iterations; ++i)
            {

                int back_line = _history_row + i;
                if (back_line >= _iterations)
                {
                    back_line -= _iterations;
                }


                for (int j = 1; j < _size - 1; ++j)
                {
                    if (_matrix[i,j] == true)
                    {
                        ++_peak_counts[j];
                    }
                }
            }

            for (int i = 1; i < _size - 1; ++i)
            {
                if (_peak_counts[i] > _iterations_for_carrier)
                {
                    _is_carrier[i] = true;
                }
                else
                {
                    _is_carrier[i] = false;
                }
            }

            // Advancing after the write makes the next call overwrite the oldest frame.
            ++_history_row;
            if (_history_row == _iterations)
            {
                _history_row = 0;
            }

        }

        /// <summary>
        /// Holds the previous V2 to V4 frame for the change test.
        /// </summary>
        double[] _last_values;

        /// <summary>
        /// Upper limit on a bin's mean absolute change between consecutive frames, used in V2 and
        /// V3.
        /// </summary>
        const double _average_for_carrier = 10.0;
        /// <summary>
        /// One array per bin with one slot per history row, holding the absolute change from the
        /// previous frame.
        /// </summary>
        List<double[]> _matrix_delta;

        /// <summary>
        /// Number of frames AddValuesV5 keeps for its per-bin mean.
        /// </summary>
        const int _values_for_averaging = 50;
        /// <summary>
        /// The peak test requires the sum of bin i and its two neighbours to exceed both the sum of
        /// bins i-2 to i-4 and the sum of bins i+2 to i+4, which is a peak on a three-bin scale.
        /// Only bins 4 to size-5 are evaluated.
        /// </summary>
        public void AddValuesV2(double[] power_values_in_db)
        {
            for (int i = 4; i < _size - 4; ++i)
            {
                if (power_values_in_db[i] + power_values_in_db[i - 1] + power_values_in_db[i + 1] > power_values_in_db[i - 2] + power_values_in_db[i - 3] + power_values_in_db[i - 4] &&
                    power_values_in_db[i] + power_values_in_db[i - 1] + power_values_in_db[i + 1] > power_values_in_db[i + 2] + power_values_in_db[i + 3] + power_values_in_db[i + 4])
                {
                    _matrix[_history_row, i] = true;
                }
                else
                {
                    _matrix[_history_row, i] = false;
                }
            }

            // The first call has no previous frame, so it records no change. Unwritten delta slots
            // stay 0 and pull the mean down until every slot has been written.
            if (_last_values != null)
            {
                for (int i = 4; i < _size - 4; ++i)
                {
                    _matrix_delta[i][_history_row] = Math.Abs(power_values_in_db[i] - _last_values[i]);  
                }
            }

            for (int i = 4; i < _size - 4; ++i)
            {
                _peak_counts[i] = 0;
            }

            for (int i = 0; i < _iterations; ++i)
            {

                int back_line = _history_row + i;
                if (back_line >= _iterations)
                {
                    back_line -= _iterations;
                }


                for (int j = 4; j < _size - 4; ++j)
                {
                    if (_matrix[i, j] == true)
                    {
                        ++_peak_counts[j];
                    }
                }
            }

            for (int i = 4; i < _size - 4; ++i)
            {
                // A bin is flagged only when it had more than 90 peak frames and a mean change
                // below 10 over its 100 delta slots.
                if (_peak_counts[i] > _iterations_for_carrier && _matrix_delta[i].Average() < _average_for_carrier)
                {
                    _is_carrier[i] = true;
                }
                else
                {
                    _is_carrier[i] = false;
                }
            }

            ++_history_row;
            if (_history_row == _iterations)
            {
                _history_row = 0;
            }

            // Stores a reference to the caller's array, not a copy, so the next change test sees
            // whatever that array holds at that time.
            _last_values = power_values_in_db;
        }

        /// <summary>
        /// Differs from V2 only in the peak test: the single bin must exceed the mean of three bins
        /// on each side, starting two bins away.
        /// </summary>
        public void AddValuesV3(double[] power_values_in_db)
        {
            for (int i = 4; i < _size - 4; ++i)
            {
                if (power_values_in_db[i] > (power_values_in_db[i - 2] + power_values_in_db[i - 3] + power_values_in_db[i - 4]) / 3.0 &&
                    power_values_in_db[i] > (power_values_in_db[i + 2] + power_values_in_db[i + 3] + power_values_in_db[i + 4]) / 3.0)
                {
                    _matrix[_history_row, i] = true;
                }
                else
                {
                    _matrix[_history_row, i] = false;
                }
            }

            if (_last_values != null)
            {
                for (int i = 4; i < _size - 4; ++i)
                {
                    _matrix_delta[i][_history_row] = Math.Abs(power_values_in_db[i] - _last_values[i]);
                }
            }

            for (int i = 4; i < _size - 4; ++i)
            {
                _peak_counts[i] = 0;
            }

            for (int i = 0; i < _iterations; ++i)
            {

                int back_line = _history_row + i;
                if (back_line >= _iterations)
                {
                    back_line -= _iterations;
                }


                for (int j = 4; j < _size - 4; ++j)
                {
                    if (_matrix[i, j] == true)
                    {
                        ++_peak_counts[j];
                    }
                }
            }

            for (int i = 4; i < _size - 4; ++i)
            {
                if (_peak_counts[i] > _iterations_for_carrier && _matrix_delta[i].Average() < _average_for_carrier)
                {
                    _is_carrier[i] = true;
                }
                else
                {
                    _is_carrier[i] = false;
                }
            }

            ++_history_row;
            if (_history_row == _iterations)
            {
                _history_row = 0;
            }

            _last_values = power_values_in_db;

        }

        /// <summary>
        /// Counts how many of the side_for_comapare bins on each side, beyond blind_side skipped
        /// bins, are no higher than bin i. The bin is a peak when at least total_sides_for_true of
        /// the 2*side_for_comapare comparisons pass; the defaults 4, 0 and 6 give 8 comparisons
        /// with 6 needed. No change test is applied here. Bins are evaluated from side+blind up to
        /// size-side-blind-1.
        /// </summary>
        public void AddValuesV4(double[] power_values_in_db, int side_for_comapare = 4, int blind_side = 0, int total_sides_for_true = 6)
        {

            for (int i = side_for_comapare + blind_side; i < _size - side_for_comapare - blind_side; ++i)
            {
                int count = 0;
                for (int j = 0; j < side_for_comapare; ++j)
                {
                    // The nearest compared bins lie just past the blind ones, so bin i is never
                    // compared with itself.
                    if (power_values_in_db[i] >= power_values_in_db[i - blind_side - j - 1])
                    {
                        ++count;
                    }
                    if (power_values_in_db[i] >= power_values_in_db[i + blind_side + j + 1])
                    {
                        ++count;
                    }
                }

                if (count >= total_sides_for_true)
                {
                    _matrix[_history_row, i] = true;
                }
                else
                {
                    _matrix[_history_row, i] = false;
                }
            }


            for (int i = side_for_comapare + blind_side; i < _size - side_for_comapare - blind_side; ++i)
            {
                _peak_counts[i] = 0;
            }

            for (int i = 0; i < _iterations; ++i)
            {

                int back_line = _history_row + i;
                if (back_line >= _iterations)
                {
                    back_line -= _iterations;
                }


                for (int j = side_for_comapare + blind_side; j < _size - side_for_comapare - blind_side; ++j)
                {
                    if (_matrix[i, j] == true)
                    {
                        ++_peak_counts[j];
                    }
                }
            }

            for (int i = side_for_comapare + blind_side; i < _size - side_for_comapare - blind_side; ++i)
            {
                if (_peak_counts[i] > _iterations_for_carrier)
                {
                    _is_carrier[i] = true;
                }
                else
                {
                    _is_carrier[i] = false;
                }
            }

            ++_history_row;
            if (_history_row == _iterations)
            {
                _history_row = 0;
            }

            _last_values = power_values_in_db;
        }


        /// <summary>
        /// The last 50 raw frames, indexed as [slot, bin].
        /// </summary>
        double [,] _matrix_v5;
        /// <summary>
        /// Per-bin mean over the stored frames, allocated on the first V5 call.
        /// </summary>
        double[] _average_values;
        /// <summary>
        /// Set when _history_row first wraps at 50, so averaging starts on the 51st call, when all
        /// rows hold data.
        /// </summary>
        bool _can_calculate_average_v5 = false;

        /// <summary>
        /// Flags bin i when its 50-frame mean is at least as high as each bin within blind_side and
        /// exceeds, by bias, consecutive neighbours beyond them. Counting stops on each side at the
        /// first neighbour that fails. bias is bias_for_off while the bin is already flagged and
        /// bias_for_on otherwise, so a flag once set is easier to keep than to gain.
        /// </summary>
        public void AddValuesV5(float[] power_values_in_db, int blind_side = 1, int side_for_comapare = 3, int total_sides_for_true = 4, float bias_for_on = 5.0f, float bias_for_off = 0.5f, 
            int side_for_comapare_sensitive = 6, int total_sides_for_true_sensitive = 10, float bias_for_on_sensitive = 1.0f, float bias_for_off_sensitive = 0.2f)
        {
            if(_average_values == null)
            {
                _average_values = new double[_size];
            }
            // Every bin is stored, since the sensitive test reads neighbours down to the edges.
            for (int i = 0; i < _size; ++i)
            {
                _matrix_v5[_history_row,i] = power_values_in_db[i];                
            }

            if (_can_calculate_average_v5)
            {
                for (int j = 0; j < _size; ++j)
                {
                    _average_values[j] = 0.0;
                }

                double[] bin_history = new double[_values_for_averaging];
                for (int i = 0; i < _size; ++i)
                {
                    for (int k = 0; k < _values_for_averaging; ++k)
                    {
                        bin_history[k] = 0.0;
                    }

                    for (int j = 0; j < _values_for_averaging; ++j)
                    {
                        int back_line = _history_row + j;
                        if (back_line >= _values_for_averaging)
                        {
                            back_line -= _values_for_averaging;
                        }
                        bin_history[j] = _matrix_v5[back_line,i];
                    }

                    Array.Sort(bin_history);

                    int count = 0;
                    // With 50 frames the bound j < 49.5 admits all 50 sorted values, so count is
                    // 50 and the result is the mean of the whole history.
                    for (int j = 0; j < _values_for_averaging * 0.99; ++j)
                    {
                        _average_values[i] += bin_history[j];
                        ++count;
                    }

                    _average_values[i] = _average_values[i] / count;
                }
                // The range is set by the sensitive width, so side_for_comapare must not exceed
                // side_for_comapare_sensitive or reads go out of bounds. Bins outside this range
                // keep their flags.
                for (int i = side_for_comapare_sensitive + blind_side; i < _size - side_for_comapare_sensitive - blind_side; ++i)
                { 
                    int count = 0;

                    bool can_comapare = true;
                    // Bin i must be at least as high as every bin within blind_side; the
                    // comparisons below skip those bins.
                    for(int j = 0; j < blind_side; ++j)
                    {
                        if(_average_values[i] < _average_values[i-j-1] ||
                            _average_values[i] < _average_values[i+j+1])
                        {
                            can_comapare = false;
                            break;
                        }
                    }

                    if(can_comapare)
                    {
                        bool is_compare_past = true;
                        bool is_compare_future = true;
                        // Example with the defaults: mean 20, past neighbours 10, 14, 16 and
                        // future neighbours 12, 18, 10. With bias 5, two past checks and one
                        // future check pass, and 3 < 4 fails; with bias 0.5 all three on each side
                        // pass, and 6 ≥ 4 holds.
                        double bias = _is_carrier[i] ? bias_for_off : bias_for_on;
                        for (int j = 0; j < side_for_comapare; ++j)
                        {
                            if (is_compare_past && _average_values[i] >= bias + _average_values[i - blind_side - j - 1])
                            {
                                ++count;
                            }
                            else
                            {
                                is_compare_past = false;
                            }

                            if (is_compare_future && _average_values[i] >= bias + _average_values[i + blind_side + j + 1])
                            {
                                ++count;
                            }
                            else
                            {
                                is_compare_future = false;
                            }
                        }

                        _is_carrier[i] = (count >= total_sides_for_true);

                        // The sensitive flag is cleared every time. It can be true only when the
                        // normal test fails and the wider test passes. Its hysteresis looks at
                        // the flag from the previous call.
                        bool was_sensitive = _is_carrier_sensitive[i];
                        _is_carrier_sensitive[i] = false;
                        if (!_is_carrier[i])
                        {
                            // With the defaults, 0.2 keeps a sensitive flag and 1.0 sets a new
                            // one, and 10 of the 12 comparisons over six bins per side must pass.
                            bias = was_sensitive ? bias_for_off_sensitive : bias_for_on_sensitive;
                            count = 0;
                            is_compare_past = true;
                            is_compare_future = true;
                            for (int j = 0; j < side_for_comapare_sensitive; ++j)
                            {
                                if (is_compare_past && _average_values[i] >= bias + _average_values[i - blind_side - j - 1])
                                {
                                    ++count;
                                }
                                else
                                {
                                    is_compare_past = false;
                                }

                                if (is_compare_future && _average_values[i] >= bias + _average_values[i + blind_side + j + 1])
                                {
                                    ++count;
                                }
                                else
                                {
                                    is_compare_future = false;
                                }
                            }

                            _is_carrier_sensitive[i] = (count >= total_sides_for_true_sensitive);
                        }

                    }
                    else
                    {
                        // No longer a peak over its blind neighbours: neither flag stays on.
                        _is_carrier[i] = false;
                        _is_carrier_sensitive[i] = false;
                    }
                }
            }

            // V5 wraps the shared index at 50, not 100.
            ++_history_row;
            if(_history_row == _values_for_averaging)
            {
                _history_row = 0;
                _can_calculate_average_v5 = true;
            }
        }


        /// <summary>
        /// Returns the flag left by the last AddValues call; n must be a bin index from 0 to
        /// size-1.
        /// </summary>
        public bool IsCarrier(int n)
        {
            return _is_carrier[n];
        }

        public bool IsCarrierSensitive(int n)
        {
            // Stays false on any instance where AddValuesV5 has not yet reached its averaging
            // stage.
            return _is_carrier_sensitive[n];
        }
    }
}
