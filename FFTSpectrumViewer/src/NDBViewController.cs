using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;

namespace FFTSpectrumViewer
{
    /// <summary>
    /// The NDB view of the main window: the chosen slot's levels cut into rows of one interval each
    /// (the convolution), their column sums (the aggregate), the received levels, the interval search
    /// and the convolution filters applied to the levels.
    /// </summary>
    class NDBViewController
    {
        // The interval search runs over 1 to 60 seconds, and up to half the recording.
        private const float MIN_INTERVAL_MS = 1000;
        private const float MAX_INTERVAL_MS = 60000;
        // The pictures go from black at 10 dB below the noise level to full at 10 dB above it.
        private const int MAX_GRADIENT_DELTA = 10;

        private PictureBox _pictureSonogram;
        private PictureBox _pictureSonogramSum;
        private PictureBox _pictureReceivedSonogram;
        private Chart _chartAggregate;
        private Chart _dataReceived;
        private Label _labelConvolutionStat;
        private Label _labelBestCorrelation;
        private NumericUpDown _numericVerticalZoom;
        private LevelStatController _level_stat_controller;

        private Form _palette_form;
        private Chart _palette_chart;

        private float[] _values_in_db;
        private float _qrg;
        private float _milliseconds_per_point;
        private DateTime _start_time;
        private float _hz_per_frame;
        private int _overlap;
        private FFTwork.EFFTWindowing _window_function;
        private double _param;
        private double _param2;

        private float _interval;
        private float _noise_level;
        private float _limit_low;
        private float _limit_high;
        private List<ConvolutionFilter> _convolution_filters;

        private float[] _aggregate;
        private int _rows_count;
        private bool _level_filter_applied_low;
        private bool _level_filter_applied_high;
        private float _signal_delta;
        private float _signal_delta_5_95;
        private DirectBitmap _sonogram_bmp;
        private DirectBitmap _sum_bmp;
        private DirectBitmap _received_bmp;

        // The intervals of the last search, best first, and the one shown.
        private float[] _ranked_intervals;
        private float[] _ranked_correlations;
        private int _ranked_index;

        public NDBViewController(PictureBox pictureSonogram, PictureBox pictureSonogramSum, PictureBox pictureReceivedSonogram, Chart chartAggregate, Chart dataReceived, Label labelConvolutionStat, Label labelBestCorrelation, NumericUpDown numericVerticalZoom, LevelStatController level_stat_controller)
        {
            _pictureSonogram = pictureSonogram;
            _pictureSonogramSum = pictureSonogramSum;
            _pictureReceivedSonogram = pictureReceivedSonogram;
            _chartAggregate = chartAggregate;
            _dataReceived = dataReceived;
            _labelConvolutionStat = labelConvolutionStat;
            _labelBestCorrelation = labelBestCorrelation;
            _numericVerticalZoom = numericVerticalZoom;
            _level_stat_controller = level_stat_controller;

            _level_stat_controller.LimitsChangedEvent += LevelStatController_LimitsChanged;
            _numericVerticalZoom.ValueChanged += NumericVerticalZoom_ValueChanged;

            // The palette is a small window of its own; closing it only hides it, so that it can be
            // shown again.
            _palette_chart = new Chart();
            _palette_chart.ChartAreas.Add(new ChartArea());
            _palette_chart.Series.Add(new Series());
            _palette_chart.Series[0].ChartType = SeriesChartType.Line;
            _palette_chart.Dock = DockStyle.Fill;
            _palette_form = new Form();
            _palette_form.Text = "Intervals palette";
            _palette_form.Size = new Size(600, 300);
            _palette_form.Controls.Add(_palette_chart);
            _palette_form.FormClosing += (sender, e) =>
            {
                e.Cancel = true;
                _palette_form.Hide();
            };
        }

        public float CurrentInterval
        {
            get { return _interval; }
        }

        public float[] GetCurrentValuesInDb()
        {
            return _values_in_db;
        }

        /// <summary>
        /// Shows a new slot. A force_interval of 0 keeps the interval shown, or searches one when
        /// there is none yet. The noise level and the limits start from the slot's own levels.
        /// </summary>
        public void SetData(float[] values_in_db, float qrg, double ms_per_point, DateTime start_time, float hz_per_frame, int overlap, FFTwork.EFFTWindowing window_function, double param, double param2, float force_interval)
        {
            _values_in_db = values_in_db;
            _qrg = qrg;
            _milliseconds_per_point = (float)ms_per_point;
            _start_time = start_time;
            _hz_per_frame = hz_per_frame;
            _overlap = overlap;
            _window_function = window_function;
            _param = param;
            _param2 = param2;
            _convolution_filters = new List<ConvolutionFilter>();
            _ranked_intervals = null;

            _level_stat_controller.SetLineData(values_in_db);
            _noise_level = _level_stat_controller.NoiseLevel;
            _limit_low = _level_stat_controller.LimitLow;
            _limit_high = _level_stat_controller.LimitHigh;

            if (force_interval != 0)
                _interval = force_interval;
            if (_interval == 0)
                DoAutoFindInterval(false);
            else
                ReDraw();
        }

        /// <summary>
        /// Finds the interval and redraws. Without around_current it first searches the whole range
        /// one point apart, folding the rows onto one profile, whose score (divided by the root of the
        /// interval) puts the period before its multiples; with around_current it starts from the
        /// interval shown. Then the mean Pearson correlation of neighbouring rows, which favours
        /// neither shorter nor longer intervals, places it within two points either side, in steps
        /// that move the last row by one point.
        /// </summary>
        public void DoAutoFindInterval(bool around_current)
        {
            if (_values_in_db == null)
                return;
            float max_correl_value;

            _palette_chart.Series[0].Points.Clear();
            if (!around_current)
            {
                float[] correlations, intervals;
                float to = Math.Max(MIN_INTERVAL_MS, Math.Min(MAX_INTERVAL_MS, _values_in_db.Length * _milliseconds_per_point / 2));
                _interval = AutoIntervalFunctions.GetAutoIntervalInMillis(_values_in_db, _milliseconds_per_point, MIN_INTERVAL_MS, GetSearchEnd(MIN_INTERVAL_MS, to, _milliseconds_per_point), _milliseconds_per_point,
                    _palette_chart, out correlations, out intervals, out max_correl_value);
                // 0: no score above 0, as with levels that never change; there is nothing to show.
                if (_interval == 0)
                    return;
                RankIntervals(intervals, correlations);
            }

            float step = _interval / _values_in_db.Length;
            float from = _interval - 2 * _milliseconds_per_point;
            float end = GetSearchEnd(from, _interval + 2 * _milliseconds_per_point, step);
            float[] fine_intervals = Enumerable.Range(0, (int)((end - from) / step) + 1).Select(i => from + i * step).ToArray();
            float[] fine_correlations = new float[fine_intervals.Length];
            float refined = AutoIntervalFunctions.GetAutoIntervalByPearson(_values_in_db, _milliseconds_per_point, from, end, step, around_current ? _palette_chart : null, fine_correlations, out max_correl_value);
            if (refined > 0)
                _interval = refined;
            // Stepping back to the best comes back to the refined interval.
            if (around_current)
                RankIntervals(fine_intervals, fine_correlations);
            else
                _ranked_intervals[0] = _interval;
            ReDraw();
        }

        /// <summary>
        /// The Pearson search counts its steps in float and may take one more than (to - from) / step + 1
        /// for its array; an end half a step past the last whole step keeps them equal.
        /// </summary>
        private static float GetSearchEnd(float from, float to, float step)
        {
            return from + ((int)((to - from) / step) + 0.5f) * step;
        }

        private void RankIntervals(float[] intervals, float[] correlations)
        {
            int[] order = Enumerable.Range(0, intervals.Length).ToArray();
            // Descending; CompareTo puts NaN scores last.
            Array.Sort(order, (a, b) => correlations[b].CompareTo(correlations[a]));
            _ranked_intervals = order.Select(i => intervals[i]).ToArray();
            _ranked_correlations = order.Select(i => correlations[i]).ToArray();
            _ranked_index = 0;
        }

        public void StepNextBestInterval()
        {
            StepBestInterval(1);
        }

        public void StepPrevBestInterval()
        {
            StepBestInterval(-1);
        }

        private void StepBestInterval(int step)
        {
            if (_ranked_intervals == null || _ranked_index + step < 0 || _ranked_index + step >= _ranked_intervals.Length)
                return;
            _ranked_index += step;
            _interval = _ranked_intervals[_ranked_index];
            ReDraw();
        }

        public void ShowIntervalsPalette()
        {
            _palette_form.Show();
        }

        /// <summary>
        /// Yes from the dialog asks for the interval to be searched again on the filtered levels.
        /// </summary>
        public void ShowConvolutionFilterForm(ConvolutionFilterForm form)
        {
            form.SetNewFilter(_values_in_db, _aggregate, _interval, _milliseconds_per_point, _noise_level, _aggregate.Min(), _rows_count);
            // Mono keeps the result of the dialog shown before, which the form's closing would take
            // for its OK.
            form.DialogResult = DialogResult.None;
            DialogResult result = form.ShowDialog();
            if (result == DialogResult.OK || result == DialogResult.Yes)
                TakeFilteredValues(form);
            if (result == DialogResult.Yes)
                DoAutoFindInterval(false);
        }

        /// <summary>
        /// Applies the filter with the bounds the form finds by itself.
        /// </summary>
        public void DoAutoConvolution(ConvolutionFilterForm form)
        {
            form.SetNewFilter(_values_in_db, _aggregate, _interval, _milliseconds_per_point, _noise_level, _aggregate.Min(), _rows_count);
            form.ApplyFilter();
            TakeFilteredValues(form);
        }

        private void TakeFilteredValues(ConvolutionFilterForm form)
        {
            _values_in_db = form.GetFilteredValues();
            _convolution_filters.Add(form.GetFilterApplied());
            ReDraw();
        }

        /// <summary>
        /// Opens the log of the beacon shown, for the REU table's row of its station.
        /// </summary>
        public void ShowLog(DataRow row)
        {
            using (Log log = new Log())
            using (DirectBitmap aggregate_chart = GetChartBitmap(_chartAggregate))
            using (DirectBitmap correlation_chart = GetChartBitmap(_palette_chart))
            {
                log.ShowDialog(row, _sonogram_bmp, _sum_bmp, aggregate_chart, correlation_chart, _interval, _values_in_db, _noise_level, _limit_low, _limit_high,
                    (int)Math.Round(_qrg), _milliseconds_per_point, _start_time, _hz_per_frame, _overlap, _window_function, _param, _param2,
                    _convolution_filters, _level_filter_applied_low, _level_filter_applied_high, _signal_delta, _signal_delta_5_95);
            }
        }

        private static DirectBitmap GetChartBitmap(Chart chart)
        {
            DirectBitmap bmp = new DirectBitmap(chart.Width, chart.Height);
            chart.DrawToBitmap(bmp.Bitmap, new Rectangle(0, 0, chart.Width, chart.Height));
            return bmp;
        }

        private void LevelStatController_LimitsChanged(float noise_level, float limit_low, float limit_high)
        {
            _noise_level = noise_level;
            _limit_low = limit_low;
            _limit_high = limit_high;
            ReDraw();
        }

        private void NumericVerticalZoom_ValueChanged(object sender, EventArgs e)
        {
            if (_values_in_db != null)
                ReDraw();
        }

        private void ReDraw()
        {
            int columns_count;
            _aggregate = ConvolutionFunctions.GetConvolution(_values_in_db, _milliseconds_per_point, _interval, _noise_level, _limit_low, _limit_high, _limit_low, null, null,
                out _level_filter_applied_low, out _level_filter_applied_high, out columns_count, out _rows_count);

            DirectBitmap old_sonogram = _sonogram_bmp, old_sum = _sum_bmp, old_received = _received_bmp;

            _sonogram_bmp = DrawingUtils.GetConvolutionImage(_values_in_db, _interval, _noise_level, _milliseconds_per_point, _limit_high, _limit_low, false, MAX_GRADIENT_DELTA, (int)_numericVerticalZoom.Value);
            _pictureSonogram.Image = _sonogram_bmp.Bitmap;

            // The aggregate picture shows each column's mean level.
            _sum_bmp = new DirectBitmap(columns_count, _pictureSonogramSum.Height);
            for (int x = 0; x < columns_count; x++)
            {
                Color c = DrawingUtils.GetColorForLevel(_aggregate[x] / _rows_count, _noise_level, false, MAX_GRADIENT_DELTA);
                for (int y = 0; y < _sum_bmp.Height; y++)
                    _sum_bmp.SetPixel(x, y, c);
            }
            _pictureSonogramSum.Image = _sum_bmp.Bitmap;

            // The chart shows the column sums over their minimum, per row; ConvolutionFilterForm maps
            // its levels back the same way.
            float min_aggregate = _aggregate.Min();
            _chartAggregate.Series[0].Points.Clear();
            for (int x = 0; x < columns_count; x++)
                _chartAggregate.Series[0].Points.AddXY(x, (_aggregate[x] - min_aggregate) / _rows_count);

            // The received levels run down the strip beside the waterfall, as time does in it.
            _received_bmp = new DirectBitmap(1, _values_in_db.Length);
            _dataReceived.Series[0].Points.Clear();
            for (int i = 0; i < _values_in_db.Length; i++)
            {
                _dataReceived.Series[0].Points.AddXY(i, _values_in_db[i]);
                _received_bmp.SetPixel(0, i, DrawingUtils.GetColorForLevel(_values_in_db[i], _noise_level, false, MAX_GRADIENT_DELTA));
            }
            _pictureReceivedSonogram.Image = _received_bmp.Bitmap;

            // The pictures replaced are let go only once the boxes show the new ones.
            if (old_sonogram != null)
            {
                old_sonogram.Dispose();
                old_sum.Dispose();
                old_received.Dispose();
            }

            float[] sorted_aggregate = (float[])_aggregate.Clone();
            Array.Sort(sorted_aggregate);
            float min_5percent_quantile, max_95percent_quantile;
            CommonFunctions.GetLevelsForSortedAggregateValues(sorted_aggregate, _rows_count, out _signal_delta, out _signal_delta_5_95, out min_5percent_quantile, out max_95percent_quantile);

            _labelConvolutionStat.Text = string.Format("{0} intervals x {1} points; signal {2:F1} dB, 5-95%: {3:F1} dB; filters: {4}{5}{6}", _rows_count, columns_count,
                _signal_delta, _signal_delta_5_95, _convolution_filters.Count, _level_filter_applied_low ? "; low limit" : "", _level_filter_applied_high ? "; high limit" : "");
            _labelBestCorrelation.Text = _ranked_intervals == null ? string.Format("{0:F3} s", _interval / 1000) :
                string.Format("{0:F3} s: {1} of {2} ({3:F1})", _interval / 1000, _ranked_index + 1, _ranked_intervals.Length, _ranked_correlations[_ranked_index]);
        }
    }
}
