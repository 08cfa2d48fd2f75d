/*
 * Lets the user set high and low cut levels on a per-column aggregate profile drawn in a caller's
 * chart, marks the peaks those levels define, and flattens the peak columns of a dB grid.
 * SetNewFilter loads the data, maps the chart's Y range onto both scroll bars at ten steps per
 * unit and runs the percentile-based automatic setting. Each scroll redraws the cut lines and the
 * peak overlay and rebuilds the list of peak column ranges. ApplyFilter turns those ranges into a
 * filtered copy of the grid and records inputs, scroll positions and result in a
 * ConvolutionFilter. Cancel, OK and Yes tell the caller which button closed the dialog, and
 * GetFilteredValues and GetFilterApplied return the outcome.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;

namespace FFTSpectrumViewer
{
    public partial class ConvolutionFilterForm : Form
    {
        /// <summary>
        /// Series 1 and 3 of this chart take the high and low cut lines and series 2 the peak
        /// overlay; its first chart area's Y axis sets the scroll range.
        /// </summary>
        Chart chartAggregate;
        /// <summary>
        /// One value per column; the peak search and the percentiles read it but never change it.
        /// </summary>
        float[] _actual_aggregate_values;
        /// <summary>
        /// Flattened grid the filter reads; the row length in cells is _interval /
        /// _milliseconds_per_pixel.
        /// </summary>
        float[] _values_in_db;
        /// <summary>
        /// Filter output; it is the same array as _values_in_db when no filter is applied or after
        /// Cancel.
        /// </summary>
        float[] _applied_values_in_db;
        float _interval;
        float _milliseconds_per_pixel;
        float _noise_level;
        /// <summary>
        /// Together with _rows_count this maps an aggregate value a onto the chart as (a -
        /// _min_aggregate_value) / _rows_count.
        /// </summary>
        float _min_aggregate_value;
        int _rows_count;
        /// <summary>
        /// Created by SetNewFilter and filled by ApplyFilter, so SetNewFilter has to run first.
        /// </summary>
        ConvolutionFilter _convolution_filter;

        /// <summary>
        /// Inclusive (start, end) column pairs, one per peak, rebuilt on every scroll handler run;
        /// start is greater than end when a peak wraps past the last column.
        /// </summary>
        List<KeyValuePair<int, int>> _convolution_filter_bounds = new List<KeyValuePair<int, int>>();

        /// <summary>
        /// SetNewFilter must be called before the form is shown, since the scroll and button
        /// handlers read the arrays it sets.
        /// </summary>
        public ConvolutionFilterForm(Chart p_chartAggregate)
        {
            InitializeComponent();

            chartAggregate = p_chartAggregate;
        }
        /// <summary>
        /// Reads index Length * percent / 100 of an ascending array with integer division, so 20
        /// values give index 2 for 10 and index 19 for 95. An empty array throws.
        /// </summary>
        private static float GetQuantile(int percent,float[] soreted_values)
        {
            int qIndex = soreted_values.Length * percent / 100;
            return soreted_values[qIndex];
        }
        /// <summary>
        /// Puts the low cut at the 10th percentile and the high cut midway between it and the 95th
        /// percentile; 5 and 25 give a high cut of 15. Sorting a copy keeps the profile's column
        /// order.
        /// </summary>
        private void DoAuto()
        {
            float[] sorted_values = new float[_actual_aggregate_values.Length];
            _actual_aggregate_values.CopyTo(sorted_values, 0);
            Array.Sort(sorted_values);
            float low_level = GetQuantile(10, sorted_values);
            float high_level = (GetQuantile(95, sorted_values)-low_level)/2+low_level;
            // Inverse of GetCutLevelHigh: level 15 on range 0..1000 gives value 850, which reads
            // back as (1000 - 850 + 0) / 10 = 15. A level outside the bar's range makes the Value
            // setter throw.
            vScrollFilterHigh.Value = vScrollFilterHigh.Maximum + vScrollFilterHigh.Minimum - (int)(10 * high_level);
            vScrollFilterLow.Value = vScrollFilterHigh.Maximum + vScrollFilterLow.Minimum - (int)(10 * low_level);
            // Setting Value in code raises no Scroll event, so the lines and bounds are redrawn
            // here.
            HScrollConvolutionLimit_Scroll(null, null);
        }
        /// <summary>
        /// Uses the bounds left by the last scroll handler run, so the result matches what the
        /// overlay showed.
        /// </summary>
        public void ApplyFilter()
        {
            chartAggregate.Series[1].Points.Clear();
            chartAggregate.Series[2].Points.Clear();
            chartAggregate.Series[3].Points.Clear();

            // High bar at its Minimum means the high cut is at the top of the range; that counts
            // as no filter and the input grid passes through as is.
            if (vScrollFilterHigh.Value != vScrollFilterHigh.Minimum)
            {
                _applied_values_in_db = GetValuesWithFilterApplied(_values_in_db, _actual_aggregate_values, _convolution_filter_bounds, GetCutLevelHigh(), GetCutLevelLow(), GetMinimumLevel(), _interval, _milliseconds_per_pixel);
            }
            else
            {
                _applied_values_in_db = _values_in_db;
            }

            // CRITICAL VALUES FOR RESINTERPRETATION
            _convolution_filter.MaxScrollValue = vScrollFilterHigh.Maximum;
            _convolution_filter.MinScrollValue = vScrollFilterHigh.Minimum;
            // Copies keep the stored record apart from arrays the form or caller may change later.
            float[] values_array = new float[_actual_aggregate_values.Length];
            _actual_aggregate_values.CopyTo(values_array, 0);
            _convolution_filter.PreviousAggregateValues = values_array;

            values_array = new float[_values_in_db.Length];
            _values_in_db.CopyTo(values_array, 0);
            _convolution_filter.PreviousValuesInDb = values_array;

            values_array = new float[_applied_values_in_db.Length];
            _applied_values_in_db.CopyTo(values_array, 0);
            _convolution_filter.AfterFilterValuesInDb = values_array;

            _convolution_filter.Interval = _interval;
            _convolution_filter.HighScrollValue = vScrollFilterHigh.Value;
            _convolution_filter.LowScrollValue = vScrollFilterLow.Value;

            values_array = new float[_applied_values_in_db.Length];
            _applied_values_in_db.CopyTo(values_array, 0);
            _convolution_filter.AfterFilterValuesInDb = values_array;

            // A copy, since the scroll handler clears and refills the form's list.
            _convolution_filter.ConvolutionFilterBounds = new List<KeyValuePair<int, int>>(_convolution_filter_bounds);
        }

        /// <summary>
        /// Setting DialogResult closes the modal dialog; the filtered result is dropped and the
        /// chart overlay removed.
        /// </summary>
        private void buttonCancel_Click(object sender, EventArgs e)
        {
            chartAggregate.Series[1].Points.Clear();
            chartAggregate.Series[2].Points.Clear();
            chartAggregate.Series[3].Points.Clear();

            _applied_values_in_db = _values_in_db;
            this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
        }

        /// <summary>
        /// Both apply buttons run the same filter; only the reported result differs, OK here and
        /// Yes for buttonOKAuto.
        /// </summary>
        private void buttonOKNoAuto_Click(object sender, EventArgs e)
        {
            this.ApplyFilter();
            this.DialogResult = System.Windows.Forms.DialogResult.OK;
        }

        private void buttonOKAuto_Click(object sender, EventArgs e)
        {
            this.ApplyFilter();
            this.DialogResult = System.Windows.Forms.DialogResult.Yes;
        }
        /// <summary>
        /// Chart Y maps back to the aggregate scale as y * rows_count + min_aggregate_value, times
        /// 10 for one-decimal steps: a Y axis of 0..50 with 4 rows and minimum 2 gives a range of
        /// 20..2020.
        /// </summary>
        public void SetNewFilter(float[] values_in_db, float[] aggregaet_values, float interval, float milliseconds_per_pixel, float noise_level, float min_aggregate_value, int rows_count)
        {

            _actual_aggregate_values = aggregaet_values;
            _values_in_db = values_in_db;
            _interval = interval;
            _milliseconds_per_pixel = milliseconds_per_pixel;
            _noise_level = noise_level;
            _min_aggregate_value = min_aggregate_value;
            _rows_count = rows_count;

            vScrollFilterHigh.Minimum = (int)(((((double)chartAggregate.ChartAreas[0].AxisY.Minimum) * rows_count) + min_aggregate_value) * 10);
            vScrollFilterHigh.Maximum = (int)(((((double)chartAggregate.ChartAreas[0].AxisY.Maximum) * rows_count) + min_aggregate_value) * 10);
            // High cut starts at the top and low cut at the bottom, so the first redraw covers the
            // whole range before DoAuto moves both bars.
            vScrollFilterHigh.Value = vScrollFilterHigh.Minimum;
            vScrollFilterLow.Minimum = vScrollFilterHigh.Minimum;
            vScrollFilterLow.Maximum = vScrollFilterHigh.Maximum;
            vScrollFilterLow.Value = vScrollFilterLow.Maximum;
            HScrollConvolutionLimit_Scroll(null, null);

            _convolution_filter = new ConvolutionFilter();
            this.DoAuto();
        }
        /// <summary>
        /// May return the caller's own input array when nothing was filtered.
        /// </summary>
        public float[] GetFilteredValues()
        {
            return _applied_values_in_db;
        }
        public ConvolutionFilter GetFilterApplied()
        {
            return _convolution_filter;
        }

        /// <summary>
        /// Bars read inverted so that the top means highest: level = (Max - Value + Min) / 10, and
        /// Min 20, Max 2020, Value 20 give 202.0.
        /// </summary>
        private float GetCutLevelHigh()
        {
            return (float)(vScrollFilterHigh.Maximum - vScrollFilterHigh.Value + vScrollFilterHigh.Minimum) / 10;
        }
        /// <summary>
        /// Takes the high bar's Maximum; SetNewFilter gives both bars one range, so this equals the
        /// low bar's own.
        /// </summary>
        private float GetCutLevelLow()
        {
            return (float)(vScrollFilterHigh.Maximum - vScrollFilterLow.Value + vScrollFilterLow.Minimum) / 10;
        }
        /// <summary>
        /// Lowest level the bars can reach; the filter floor is never below it.
        /// </summary>
        private float GetMinimumLevel()
        {
            return (float)(vScrollFilterHigh.Minimum) / 10;
        }
        /// <summary>
        /// Draws both cut lines, finds every peak the levels mark by a circular scan of the
        /// profile, stores their ranges and plots the peak overlay.
        /// </summary>
        private void HScrollConvolutionLimit_Scroll(object sender, ScrollEventArgs e)
        {
            float high_cut_level = GetCutLevelHigh();
            float low_cut_level = GetCutLevelLow();

            // With minimum 2 and 4 rows, a cut level of 102 is drawn at chart level 25.
            float high_cut_chart_level = (high_cut_level - _min_aggregate_value) / _rows_count;
            float low_cut_chart_level = (low_cut_level - _min_aggregate_value) / _rows_count;

            labelFilterHighLevel.Text = high_cut_chart_level.ToString("F1");
            labelFilterLowLevel.Text = low_cut_chart_level.ToString("F1");

            _convolution_filter_bounds.Clear();

            chartAggregate.Series[1].Points.Clear();
            chartAggregate.Series[1].Points.Add(new DataPoint(0, high_cut_chart_level));
            chartAggregate.Series[1].Points.Add(new DataPoint(_actual_aggregate_values.Length - 1, high_cut_chart_level));

            chartAggregate.Series[3].Points.Clear();
            chartAggregate.Series[3].Points.Add(new DataPoint(0, low_cut_chart_level));
            chartAggregate.Series[3].Points.Add(new DataPoint(_actual_aggregate_values.Length - 1, low_cut_chart_level));

            chartAggregate.Series[2].Points.Clear();

            // No peak can exist when the high cut is not above the low cut, so bounds and overlay
            // stay empty.
            if (high_cut_level <= low_cut_level)
            {
                return;
            }

            // The walk starts at the first column below the high cut, so it never begins inside a
            // peak; if no column is below it, nothing is marked.
            int scan_start = -1;
            for (int i = 0; i < _actual_aggregate_values.Length; i++)
            {
                if (_actual_aggregate_values[i] < high_cut_level)
                {
                    scan_start = i;
                    break;
                }
            }
            int scan_pos = scan_start + 1;
            if (scan_start == -1)
            {
                return;
            }
            // Walks the profile circularly from just after scan_start. Each value above the high cut
            // starts a peak, which is grown in both directions.
            while(true)
            {
                if (scan_pos == _actual_aggregate_values.Length)
                {
                    scan_pos = 0;
                }
                if (scan_start == scan_pos)
                {
                    break;
                }
                // A peak grows left from here while values keep falling away, stopping at a rise
                // or a value below the low cut, with wrap past index 0. A full lap with no stop
                // leaves peak_start at -1 and the peak is skipped.
                if (_actual_aggregate_values[scan_pos] > high_cut_level)
                {
                    int back_index = scan_pos - 1;
                    int prev = scan_pos;
                    int peak_start = -1;
                    int peak_end = -1;
                    for (; back_index != scan_pos; back_index--)
                    {
                        if (back_index <0)
                        {
                            back_index = _actual_aggregate_values.Length - 1;
                        }

                        if (_actual_aggregate_values[back_index] > _actual_aggregate_values[prev] || _actual_aggregate_values[back_index]< low_cut_level)
                        {
                            peak_start = prev;
                            break;
                        }
                        prev = back_index;
                    }

                    // Right growth goes on while values fall or stay above the high cut. For
                    // [0,2,8,3,1], high 5, low 0.5: left growth stops at column 1, right growth
                    // wraps to column 0, which is below 0.5, giving bounds (1,4).
                    int forward_index = scan_pos + 1;
                    prev = scan_pos;
                    bool scan_start_passed = false;
                    for (; forward_index!=scan_pos; forward_index++)
                    {
                        if (forward_index== _actual_aggregate_values.Length)
                        {
                            forward_index = 0;
                        }
                        if (forward_index==scan_start)
                        {
                            scan_start_passed = true;
                        }
                        if (_actual_aggregate_values[forward_index] < high_cut_level && _actual_aggregate_values[forward_index] > _actual_aggregate_values[prev] || _actual_aggregate_values[forward_index] < low_cut_level)
                        {
                            peak_end = prev;
                            break;
                        }
                        prev = forward_index;
                    }
                    if (peak_start!=-1 && peak_end!=-1)
                    {
                        _convolution_filter_bounds.Add(new KeyValuePair<int, int>(peak_start, peak_end));
                    }
                    // Reaching scan_start means the whole lap is done; otherwise the scan resumes
                    // just after this peak.
                    if (peak_end==scan_start || scan_start_passed) //scan_start_passed for the case of high_cut_level>low_cut_level
                    {
                        break;
                    }
                    scan_pos = peak_end+1;
                }
                else
                {
                    scan_pos++;
                }
            }
            // Columns outside peaks get _min_aggregate_value, which plots at chart level 0; peak
            // columns keep their aggregate.
            float[] values = new float[_actual_aggregate_values.Length];
            for (int j=0;j<values.Length;j++)
            {
                values[j] = _min_aggregate_value;
            }
            foreach (KeyValuePair<int,int> pair in _convolution_filter_bounds)
            {
                int i = pair.Key;
                while(true)
                {
                    values[i] = _actual_aggregate_values[i];
                    if (i==pair.Value)
                    {
                        break;
                    }
                    i++;
                    if(i==_actual_aggregate_values.Length)
                    {
                        i = 0;
                    }
                }
            }
            for (int j = 0; j < values.Length; j++)
            {
                chartAggregate.Series[2].Points.AddXY(j, (values[j]- _min_aggregate_value) / _rows_count);
            }
        }

        /// <summary>
        /// Returns a copy of values_in_db where every cell of each peak column, in each full row,
        /// is set to a floor level; the input is not changed.
        /// </summary>
        static float[] GetValuesWithFilterApplied(float[] values_in_db, float[] actual_aggregate_values, List<KeyValuePair<int, int>> convolution_filter_bounds, float cut_level_high, float cut_level_low, float cut_level_minimum, float interval, float milliseconds_per_pixel)
        {
            // row_length is the column count per grid row and may be fractional. For example, interval
            // 10 and 4 ms per pixel give row_length 2.5, columns_count 2 and a residue of 0.5. Row 1 then
            // starts at index 2, truncated from 2.5.
            float row_length = interval / milliseconds_per_pixel;
            // columns_count limits the columns visited in each row, and rows_count counts only
            // full rows.
            int columns_count = (int)(row_length);
            int rows_count = (int)(values_in_db.Length / row_length);
            float row_length_fraction = (float)(row_length - Math.Truncate((double)row_length));

            // The floor is the larger of the low cut and the minimum level divided by this row
            // count: low 12, minimum 3 and 4 rows give 3.
            float min_cut_level = (cut_level_low > cut_level_minimum ? cut_level_low : cut_level_minimum) / rows_count;
            float[] peak_aggregate_values = new float[actual_aggregate_values.Length];
            // NaN equals nothing, so a column outside the peaks never counts as filtered, even
            // where its aggregate is 0.
            for (int i = 0; i < peak_aggregate_values.Length; i++)
            {
                peak_aggregate_values[i] = float.NaN;
            }

            // Peak columns take their aggregate value; ranges with start above end wrap past the
            // last column as in the overlay.
            foreach (KeyValuePair<int, int> pair in convolution_filter_bounds)
            {
                int i = pair.Key;
                while (true)
                {
                    peak_aggregate_values[i] = actual_aggregate_values[i];
                    if (i == pair.Value)
                    {
                        break;
                    }
                    i++;
                    if (i == actual_aggregate_values.Length)
                    {
                        i = 0;
                    }
                }
            }

            float[] filtered_values = new float[values_in_db.Length];
            float[] stage_3 = new float[values_in_db.Length];
            values_in_db.CopyTo(filtered_values, 0);
            for (int i = 0; i < rows_count; i++)
			{
			    float row_offset_fraction = row_length_fraction * i - (float)Math.Truncate((double)(row_length_fraction * i));

                int row_start = (int)(i * row_length);

                for (int j = 0; j < columns_count; j++)
                {
                    if (actual_aggregate_values[j]== peak_aggregate_values[j])
                    {
                        if (filtered_values[row_start + j] < min_cut_level)
                        {
                            stage_3[row_start + j] += (min_cut_level - filtered_values[row_start + j]);
                        }
                    }
                }
            }

            // Each row starts at the truncated i * row_length; a column counts as a peak where its
            // aggregate equals the marked copy.
            for (int i = 0; i < rows_count; i++)
            {
                float row_offset_fraction = row_length_fraction * i - (float)Math.Truncate((double)(row_length_fraction * i));
                int row_start = (int)(i * row_length);
                for (int j = 0; j < columns_count; j++)
                {
                    if (actual_aggregate_values[j] == peak_aggregate_values[j])
                    {
                        filtered_values[row_start + j] = min_cut_level;
                        
                        // A row that starts at a fractional position gets the next cell set too:
                        // with row_length 2.5, row 1 has offset 0.5 and sets both row_start + j
                        // and row_start + j + 1, while row 2 has offset 0.
                        if (row_offset_fraction > 0)
                        {
                            filtered_values[row_start + j + 1] = min_cut_level;
                        }
                    }
                }
            }

            return filtered_values;
        }

		private void ConvolutionFilterForm_FormClosing(object sender, FormClosingEventArgs e)
		{
			// Closing through a DialogResult button reports CloseReason.None (Mono reports UserClosing,
			// with the button's OK or Yes already set). Any other close, such as the window's close box,
			// is treated as Cancel.
			if (e.CloseReason != CloseReason.None && DialogResult != DialogResult.OK && DialogResult != DialogResult.Yes)
				buttonCancel_Click(null, null);
		}

		/// <summary>
		/// Designer components are disposed only on an explicit Dispose call, not from the
		/// finalizer; the base class releases the rest.
		/// </summary>
		protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }
    }

    /// <summary>
    /// Record of one filter run, filled by ApplyFilter with copies of the profile, the grid before
    /// and after, the interval, the scroll positions and the peak ranges.
    /// </summary>
    public class ConvolutionFilter 
    {
        /// <summary>
        /// Raw scroll positions; the cut levels follow as (MaxScrollValue - value + MinScrollValue)
        /// / 10.
        /// </summary>
        public int MaxScrollValue;
        public int MinScrollValue;
        public int HighScrollValue;
        public int LowScrollValue;
        public float Interval;
        public float[] PreviousValuesInDb;
        public float[] AfterFilterValuesInDb;
        public float[] PreviousAggregateValues;
        public List<KeyValuePair<int, int>> ConvolutionFilterBounds;
    }

    class ConvolutionFilterStack
    {
    }
}
