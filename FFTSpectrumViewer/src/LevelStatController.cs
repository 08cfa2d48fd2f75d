/*
 * Builds a histogram of dB levels for one spectrum line or for a whole file of frequency slots,
 * plots it in Series[0] of a chart and keeps the fullest bin, the lowest level and the highest
 * level. Three scroll bars hold a noise level, a low limit and a high limit in tenths of a dB.
 * Series[1] to [3] mark these as single points, and any scroll raises LimitsChangedEvent. SetData
 * fills the shared statistics, and UpdateChart, run on the chart's thread, finds the mode, so the
 * Reset methods need a Set*Data call first.
 */
using System;
using System.Windows.Forms.DataVisualization.Charting;
using System.Windows.Forms;

namespace FFTSpectrumViewer
{
    class LevelStatController
    {
        /// <summary>
        /// Four series are used: 0 for the histogram and 1 to 3 for the noise, low and high
        /// markers.
        /// </summary>
        private System.Windows.Forms.DataVisualization.Charting.Chart _chartLevelStat;
        private NumericUpDown _numericResolution;
        private HScrollBar _hScrollNoiseLevel;
        private HScrollBar _hScrollLimitLow;
        private HScrollBar _hScrollLimitHigh;

        /// <summary>
        /// Edge of the fullest histogram bin from the last SetData, in dB;
        /// _most_frequent_value_frequency holds that bin's count and serves as the marker height.
        /// </summary>
        private float _most_frequent_value = 0;
        /// <summary>
        /// Copy of the mode taken right after SetFileData, so a later SetLineData does not
        /// overwrite it.
        /// </summary>
        private float _most_frequent_value_for_file = 0;
        private float _most_frequent_value_frequency = 0;
        /// <summary>
        /// Lowest and highest level from the last SetData; they start at float.MaxValue and
        /// float.MinValue and stay there when no value is counted.
        /// </summary>
        private float _minimum_value = 0;
        private float _maximum_value = 0;

        /// <summary>
        /// Arguments are scroll values divided by 10, so a bar value of -873 arrives as -87.3 dB.
        /// </summary>
        public delegate void LimitsChangedEventHandler(float noise_level, float limit_low, float limit_high);
        public event LimitsChangedEventHandler LimitsChangedEvent;

        public LevelStatController(System.Windows.Forms.DataVisualization.Charting.Chart chartLevelStat,
            NumericUpDown numericResolution, HScrollBar hScrollNoiseLevel, HScrollBar hScrollLimitLow, HScrollBar hScrollLimitHigh)
        {
            _chartLevelStat = chartLevelStat;
            _numericResolution = numericResolution;
            _hScrollNoiseLevel = hScrollNoiseLevel;
            _hScrollLimitLow = hScrollLimitLow;
            _hScrollLimitHigh = hScrollLimitHigh;

            // One handler serves all three bars, so moving any of them redraws all three markers
            // and raises the event once.
            hScrollNoiseLevel.Scroll += HScrollLevel_Scroll;
            hScrollLimitLow.Scroll += HScrollLevel_Scroll;
            hScrollLimitHigh.Scroll += HScrollLevel_Scroll;
        }

        private void HScrollLevel_Scroll(object sender, ScrollEventArgs e)
        {
            // Each marker series holds one point at the bar's position in dB, with the fullest
            // bin's count as its height.
            _chartLevelStat.Series[1].Points.Clear();
            _chartLevelStat.Series[1].Points.Add(new DataPoint(_hScrollNoiseLevel.Value / 10f, _most_frequent_value_frequency));

            _chartLevelStat.Series[2].Points.Clear();
            _chartLevelStat.Series[2].Points.Add(new DataPoint(_hScrollLimitLow.Value / 10f, _most_frequent_value_frequency));

            _chartLevelStat.Series[3].Points.Clear();
            _chartLevelStat.Series[3].Points.Add(new DataPoint(_hScrollLimitHigh.Value / 10f, _most_frequent_value_frequency));

            RaiseLimitsChangedEvent();
        }

        private void RaiseLimitsChangedEvent()
        {
            // With no handler attached nothing is raised.
            if (LimitsChangedEvent != null)
            {
                LimitsChangedEvent(_hScrollNoiseLevel.Value / 10f, _hScrollLimitLow.Value / 10f, _hScrollLimitHigh.Value / 10f);
            }
        }

        public float NoiseLevel
        {
            get
            {
                return _hScrollNoiseLevel.Value / 10f;
            }
        }

        public float NoiseLevelForFile
        {
            get
            {
                return _most_frequent_value_for_file;
            }
        }

        public float LimitLow
        {
            get
            {
                return _hScrollLimitLow.Value / 10f;
            }
        }

        public float LimitHigh
        {
            get
            {
                return _hScrollLimitHigh.Value / 10f;
            }
        }

        /// <summary>
        /// MinValue and MaxValue give the noise bar's range in dB, as ResetNoiseScroll set it from
        /// the data range.
        /// </summary>
        public float MinValue
        {
            get
            {
                return _hScrollNoiseLevel.Minimum / 10f;
            }
        }

        public float MaxValue
        {
            get
            {
                return _hScrollNoiseLevel.Maximum / 10f;
            }
        }

        public void ResetNoiseScroll()
        {
            // The cast truncates toward zero, so -87.36 dB becomes -873. The fullest bin's edge
            // can lie just outside the data, as 71.0 for a lowest level of 71.34, so it is kept
            // within the range.
            _hScrollNoiseLevel.Minimum = (int)(_minimum_value * 10);
            _hScrollNoiseLevel.Maximum = (int)(_maximum_value * 10);
            _hScrollNoiseLevel.Value = Math.Max(_hScrollNoiseLevel.Minimum, Math.Min(_hScrollNoiseLevel.Maximum, (int)(_most_frequent_value * 10)));
        }

        /// <summary>
        /// The low and high bars get one tenth of a dB of room on each side: a lowest level of
        /// -87.36 gives Minimum -874. The low bar starts at its Minimum and the high bar at its
        /// Maximum, so at first no level is cut. The markers go at the exact mode, minimum and
        /// maximum, not at the truncated bar values.
        /// </summary>
        public void ResetContrastScrolls()
        {
            ResetNoiseScroll();

            _hScrollLimitLow.Minimum = (int)(_minimum_value * 10) - 1;
            _hScrollLimitLow.Maximum = (int)(_maximum_value * 10) + 1;
            _hScrollLimitLow.Value = _hScrollLimitLow.Minimum;

            _hScrollLimitHigh.Minimum = (int)(_minimum_value * 10) - 1;
            _hScrollLimitHigh.Maximum = (int)(_maximum_value * 10) + 1;
            _hScrollLimitHigh.Value = _hScrollLimitHigh.Maximum;

            _chartLevelStat.Series[1].Points.Clear();
            _chartLevelStat.Series[1].Points.Add(new DataPoint(_most_frequent_value, _most_frequent_value_frequency));

            _chartLevelStat.Series[2].Points.Clear();
            _chartLevelStat.Series[2].Points.Add(new DataPoint(_minimum_value, _most_frequent_value_frequency));

            _chartLevelStat.Series[3].Points.Clear();
            _chartLevelStat.Series[3].Points.Add(new DataPoint(_maximum_value, _most_frequent_value_frequency));
        }

        /// <summary>
        /// Установить данные для отображения по одной линии частот
        /// </summary>
        /// <param name="values_in_db"></param>
        public void SetLineData(float[] values_in_db)
        {
            // A single line is wrapped as one slot, and slot_stride 1 counts every value.
            SetData(new float[][] { values_in_db }, null, 1);
            // Control.Invoke waits for its delegate, so UpdateChart inside SetData has already
            // stored the new statistics before the bars are shown and reset.
            _hScrollLimitHigh.Visible = true;
            _hScrollLimitLow.Visible = true;
            _hScrollNoiseLevel.Visible = true;

            ResetContrastScrolls();
        }

        /// <summary>
        /// Every chart and control access here goes through Invoke, so this can run off the UI
        /// thread. Only every 100th slot is counted. Invoke waits, so the mode is stored before it
        /// is copied into _most_frequent_value_for_file. The bars are then hidden and the markers
        /// cleared, but the noise bar's range is still reset.
        /// </summary>
        public void SetFileData(float[][] slot_values_in_db, MethodInvoker progress_invoker)
        {
            SetData(slot_values_in_db, progress_invoker, 100);
            _most_frequent_value_for_file = _most_frequent_value;
            _chartLevelStat.Invoke(new MethodInvoker(
            delegate ()
            {
                _hScrollLimitHigh.Visible = false;
                _hScrollLimitLow.Visible = false;
                _hScrollNoiseLevel.Visible = false;
                _chartLevelStat.Series[1].Points.Clear();
                _chartLevelStat.Series[2].Points.Clear();
                _chartLevelStat.Series[3].Points.Clear();

                ResetNoiseScroll();
            }
            ));
        }

        /// <summary>
        /// Returns the edge of the fullest 0.5 dB bin, or -1 when nothing is counted, as for an
        /// empty array. Infinite values count as -100. Bins floor the magnitude, so a negative bin
        /// reports its edge nearer zero: -80.2 and -80.4 both fall in key 160 and report -80. For
        /// {-80.2, -80.4, -79.9, 10}, the negative scan finds count 2 at -80, and positive bin 20
        /// with count 1 does not beat it, so -80 is returned.
        /// </summary>
        public static float GetNoiseLevelFromLevels(float[] levels_in_db)
        {
            float max = 300; // область значений +-300 дБ
            float resolution = 0.5f;
            // 600 bins per sign cover magnitudes below 300 dB.
            var stats = new int[(int)(max / resolution)];
            var stats_minus = new int[(int)(max / resolution)];
            float min_value = float.MaxValue;
            float max_value = float.MinValue;

            for (int i = 0; i < levels_in_db.Length; i++)
            {
                float value = levels_in_db[i];
                if (float.IsInfinity(value)) value = -100;
                var key = (int)(((float)Math.Abs(value)) / resolution); // абсолютное число, квантованное с шагом 0,5дБ
                if (value < 0)
                {
                    stats_minus[key]++;
                }
                else
                {
                    stats[key]++;
                }

                if (value > max_value)
                {
                    max_value = value;
                }
                if (value < min_value)
                {
                    min_value = value;
                }
            }

            int min_key = (int)(((float)Math.Abs(min_value)) / resolution);
            int max_key = (int)(((float)Math.Abs(max_value)) / resolution);

            int most_frequent_value_count = 0;
            float most_frequent_value = -1;
            // Negative bins are scanned from the most negative toward zero. The scan stops at key
            // 1 when positive values exist, or at the largest value's key when all are negative.
            // The strict test gives ties to the more negative bin.
            if (min_value < 0)
            {
                int min_value_from = 1;
                if (max_value < 0) min_value_from = max_key; // если весь набор слева от ноля, то начинать вести отсчёт справа кверху
                for (int i = min_key; i >= min_value_from; i--)
                {
                    if (stats_minus[i] > most_frequent_value_count)
                    {
                        most_frequent_value_count = stats_minus[i];
                        most_frequent_value = 0 - i * resolution;
                    }
                }
            }

            if (max_value > 0)
            {

                int max_value_from = min_key;
                if (min_value < 0) max_value_from = 0; // если весь набор справа от ноля, то начинать вести отсчёт слева кверху
                // Positive bins run up to and including the bin of the largest value.
                // Because the test is strict, a positive bin must beat every negative bin to win,
                // and on ties the first bin reached wins.
                for (int i = max_value_from; i <= max_key; i++)
                {
                    if (stats[i] > most_frequent_value_count)
                    {
                        most_frequent_value_count = stats[i];
                        most_frequent_value = i * resolution;
                    }
                }
            }

            return most_frequent_value;
        }

        /// <summary>
        /// Counts levels into bins as wide as _numericResolution, with separate arrays for negative
        /// and non-negative values, and records the lowest and highest level. UpdateChart then runs
        /// on the chart's thread through Invoke. slot_stride applies to slot indexes: with 100,
        /// only slots 0, 100, 200 and so on are read, each in full.
        /// </summary>
        private void SetData(float[][] slot_values_in_db, MethodInvoker progress_invoker, int slot_stride)
        {
            decimal max = 300; // область значений +-300 дБ
            // 300 divided by the resolution gives the bin count per sign, for example 600 bins at
            // 0.5 dB.
            var stats = new int[(int)(max / _numericResolution.Value)];
            var stats_minus = new int[(int)(max / _numericResolution.Value)];
            _maximum_value = float.MinValue;
            _minimum_value = float.MaxValue;

            // для отрисовки прогрессбара
            long progress_count = slot_values_in_db.Length / 5;
            long progress = 0;

            foreach (var one_frequency_slot_values_in_db in slot_values_in_db)
            {
                // progress_count is a fifth of the slot count, so the callback fires at slots 0,
                // n/5, 2n/5 and so on, five or six times. With fewer than five slots
                // progress_count is 0 and it never fires.
                if ((progress_count > 0) && ((progress % (progress_count)) == 0))
                {
                    _chartLevelStat.Invoke(new MethodInvoker(delegate ()
                    {
                        if (progress_invoker != null) progress_invoker();
                    }
                   ));
                }

                for (int i = 0; i < one_frequency_slot_values_in_db.Length; i++)
                {
                    // реагируем каждый slot_stride-й замер, если не ставить этого условия то прицеле анализа
                    // минимум в сотни раз увеличится длительность одного хода программы, что скажется и на 
                    // отрисовке формы
                    if (progress % slot_stride == 0)
                    {
                        float value = one_frequency_slot_values_in_db[i];
                        if (float.IsInfinity(value))
                        {
                            // The infinity is replaced in the caller's array as well, so later
                            // reads of that slot also see -100.
                            one_frequency_slot_values_in_db[i] = -100;
                            value = -100;
                        }
                        // At 0.5 dB resolution, -87.36 gives 174.72, truncated to key 174 in
                        // stats_minus.
                        var key = (int)(((float)Math.Abs(value)) / (float)_numericResolution.Value); // абсолютное число, квантованное с шагом разрешения
                        if (value < 0)
                        {
                            stats_minus[key]++;
                        }
                        else
                        {
                            stats[key]++;
                        }

                        if (value > _maximum_value)
                        {
                            _maximum_value = value;
                        }
                        if (value < _minimum_value)
                        {
                            _minimum_value = value;
                        }
                    }
                }
                // progress counts slots, not values, and drives both the progress callback and the
                // stride test.
                progress++;
            }

            _chartLevelStat.Invoke(new MethodInvoker(delegate ()
            {
                UpdateChart(_minimum_value, _maximum_value, stats, stats_minus);
            }
            ));
        }

        /// <summary>
        /// Draws the histogram into Series[0] using the same scans as GetNoiseLevelFromLevels, but
        /// at the current resolution, and with 0 as the mode when no bin is counted. Each point has
        /// the bin edge nearer zero as x and its count as y. It touches the chart, so it must run
        /// on the chart's thread, as SetData arranges.
        /// </summary>
        private void UpdateChart(float min_value, float max_value,
            int[] stats, int[] stats_minus)
        {
            _chartLevelStat.Series[0].Points.Clear();
            int min_key = (int)(((float)Math.Abs(min_value)) / (float)_numericResolution.Value);
            int max_key = (int)(((float)Math.Abs(max_value)) / (float)_numericResolution.Value);

            int most_frequent_value_count = 0;
            float most_frequent_value = 0;
            if (min_value < 0)
            {
                int min_value_from = 1;
                if (max_value < 0) min_value_from = max_key; // если весь набор слева от ноля, то начинать вести отсчёт справа кверху
                for (int i = min_key; i >= min_value_from; i--)
                {
                    _chartLevelStat.Series[0].Points.Add(new DataPoint(0 - i * (float)_numericResolution.Value, stats_minus[i]));
                    if (stats_minus[i] > most_frequent_value_count)
                    {
                        most_frequent_value_count = stats_minus[i];
                        most_frequent_value = 0 - i * (float)_numericResolution.Value;
                    }
                }
            }

            if (max_value > 0)
            {

                int max_value_from = min_key;
                if (min_value < 0) max_value_from = 0; // если весь набор справа от ноля, то начинать вести отсчёт слева кверху
                for (int i = max_value_from; i <= max_key; i++)
                {
                    _chartLevelStat.Series[0].Points.Add(new DataPoint(i * (float)_numericResolution.Value, stats[i]));
                    if (stats[i] > most_frequent_value_count)
                    {
                        most_frequent_value_count = stats[i];
                        most_frequent_value = i * (float)_numericResolution.Value;
                    }
                }
            }

            // These two fields set the marker heights and the noise bar's starting value in the
            // Reset methods.
            _most_frequent_value_frequency = most_frequent_value_count;
            _most_frequent_value = most_frequent_value;
        }
    }
}
