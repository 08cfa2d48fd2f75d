/*
 * Matches stored passports against a recording by sweeping trial intervals over the recording's
 * slot values near each passport's QRG and scoring every convolution aggregate by its best Pearson
 * correlation with the passport's aggregate at any circular bias. SetData supplies the recording
 * (QRG per slot, milliseconds per pixel, slot values, a callback that moves the main view, start
 * time) and ClearData drops it; both rebuild the main grid, whose N column holds the passport's
 * index into the mechanics list and stays the key for every handler even after sorting. A search
 * runs one task per passport, blocks until all finish and keeps the tasks in _search_tasks at that
 * same index. Selecting a row fills the per-QRG grid, which selects its best row and fills the
 * per-interval grid, whose selection draws the recording's convolution image and invokes the
 * callback. Other buttons select rows by score, save good/double/bad marks, show a map or build
 * REU entries from selected results.
 */
using FFTSpectrumViewer.Properties;
using SpectrumBuilder;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace FFTSpectrumViewer
{
    public partial class PassportSearch : Form
    {
        /// <summary>
        /// The DataSet is kept only for FindREU_ROW and buttonMakeREU_Click, which read and create
        /// rows in its first table.
        /// </summary>
        public PassportSearch(DataSet REU_BASE)
        {
            InitializeComponent();

            _REU_BASE = REU_BASE;
        }
        /// <summary>
        /// QRG in hertz of each slot, parallel to _slot_values; ShowAllPassports treats the first
        /// and last entries as the lower and upper bound of the recording.
        /// </summary>
        float[] _qrg_values;
        /// <summary>
        /// Time covered by one slot value; it scales the convolution and turns aggregate-step
        /// biases into pixel biases.
        /// </summary>
        float _milliseconds_per_pixel;
        /// <summary>
        /// One array of values per QRG slot, indexed the same way as _qrg_values.
        /// </summary>
        float[][] _slot_values;
        /// <summary>
        /// Callback that moves the main view to a slot and interval; null until SetData runs, and
        /// the search-detail views stay empty while it is null.
        /// </summary>
        SetNewFFTFrameAndIntervalDelegate _set_frame_delegate;

        /// <summary>
        /// One task per passport, indexed by passport number (the N column), rebuilt on every
        /// search; slots for skipped passports get tasks that return null.
        /// </summary>
        Task<NDBPassportSearchResult>[] _search_tasks;

        /// <summary>
        /// Start of the recording; buttonMakeREU_Click writes its date, time and millisecond
        /// timestamp into each REU entry.
        /// </summary>
        DateTime _hdsdr_start_time;

        DataSet _REU_BASE;
        /// <summary>
        /// Created in PassportSearch_Load, so every method that lists or searches passports needs
        /// the form to have loaded first.
        /// </summary>
        PassportSearch_Mechanics _PassportSearch_Mechanics;

        /// <summary>
        /// Drops the recording and disables Search All; the grid is rebuilt with every passport, so
        /// search scores and Select ticks return to their initial values.
        /// </summary>
        public void ClearData()
        {
            _qrg_values = null;
            // Reset to 50 rather than 0, so any later division by it cannot divide by zero.
            _milliseconds_per_pixel = 50;
            _slot_values = null;
            _set_frame_delegate = null;

            buttonSearch.Enabled = false;

            ShowAllPassports();
        }

        /// <summary>
        /// Stores the recording, enables Search All and lists only passports whose QRG lies within
        /// the recording's range; earlier search scores and ticks are lost because the grid is
        /// rebuilt.
        /// </summary>
        public void SetData(float[] qrg_values, float milliseconds_per_pixel, float[][] slot_values, SetNewFFTFrameAndIntervalDelegate set_frame_delegate, DateTime hdsdr_start_time)
        {
            _hdsdr_start_time = hdsdr_start_time;
            _qrg_values = qrg_values;
            _milliseconds_per_pixel = milliseconds_per_pixel;
            _slot_values = slot_values;
            _set_frame_delegate = set_frame_delegate;

            buttonSearch.Enabled = true;

            ShowPassportsWithinQRGs();
        }

        /// <summary>
        /// Column positions in dataGridView1, matching the order of the AddRange call in
        /// InitializeComponent; reordering grid columns means changing these, since cells are read
        /// and cast by these numbers.
        /// </summary>
        const int Column_Num_N = 0;
        const int Column_Num_REU = 1;
        const int Column_Num_REU_Last = 2;
        const int Column_Num_REU_Total = 3;
        const int Column_Num_REU_Heard = 4;
        const int Column_Num_From = 5;
        const int Column_Num_KHZ = 6;
        const int Column_Num_ID = 7;
        const int Column_Num_ITU = 8;
        const int Column_Num_Azimuth = 9;
        const int Column_Num_Distance = 10;
        const int Column_Num_QRG = 11;
        const int Column_Num_BestCorrel = 12;
        const int Column_Num_BestQRG = 13;
        const int Column_Num_BestSec = 14;
        const int Column_Num_Offset = 15;
        const int Column_Num_Sec = 16;
        const int Column_Num_LastRec = 17;
        const int Column_Num_Select = 18;
        const int Column_Num_GoodPass = 19;
        const int Column_Num_DoublePass = 20;
        const int Column_Num_BadPass = 21;
        const int Column_Num_Path = 22;

        /// <summary>
        /// Rebuilds dataGridView1 from the mechanics passport list, optionally keeping only
        /// passports inside the recording's QRG range, and joins each with its REU reader row when
        /// one exists.
        /// </summary>
        private void ShowAllPassports(bool show_within_qrgs = false)
        {
            // Rows are cleared first, so an early return below leaves the grid empty.
            dataGridView1.Rows.Clear();

            if (show_within_qrgs)
            {
                // Filtering needs a lower and an upper QRG, so with no recording or a single slot
                // nothing is listed.
                if (_qrg_values == null || _qrg_values.Length < 2)
                {
                    return;
                }
            }

            string loggings_dir = CommonFunctions.GetLoggingsDirectory();

            for (int i = 0; i < _PassportSearch_Mechanics.NDBPassports.Count; i++)
            {
                NDBPassport p = _PassportSearch_Mechanics.NDBPassports[i];

                if (show_within_qrgs)
                {
                    // Inclusive range check: with slot QRGs 400..1100, passports at 400 and 1100
                    // are listed and one at 1101 is not.
                    if (p.QRG_Hertz < _qrg_values[0] || p.QRG_Hertz > _qrg_values[_qrg_values.Length - 1])
                    {
                        continue;
                    }
                }

                // Shown in the REU column as KHZ_ID_ITU_Offset, with the first three parts
                // trimmed.
                string qrg_khz_id_itu = string.Format("{0}_{1}_{2}_{3}", p.KHZ.Trim(), p.ID.Trim(), p.ITU.Trim(), p.Offset);

                string last_log = "";
                string logs = "";
                string heard_in = "";

                // Cuts the loggings directory and the separator after it, so the path must start
                // with that directory and be longer than it; otherwise Substring throws.
                string path_in_loggings = p.Path.Substring(loggings_dir.Length + 1);

                {
                    // The REU lookup uses the lowercased KHZ_ID_ITU key without the offset, so
                    // passports differing only by offset share one REU row.
                    string reu_key = string.Format("{0}_{1}_{2}", p.KHZ.Trim(), p.ID.Trim(), p.ITU.Trim());

                    // A Hashtable indexer returns null for a missing key, which leaves the three
                    // REU cells empty.
                    object reu_row_index = _PassportSearch_Mechanics.REUReader._row_index_by_station[reu_key.ToLower()];
                    if (reu_row_index != null)
                    {
                        var row = _PassportSearch_Mechanics.REUReader._reu_list[(int)reu_row_index];

                        last_log = row[(int)_PassportSearch_Mechanics.REUReader._column_names_hash["last logged"]];
                        logs = row[(int)_PassportSearch_Mechanics.REUReader._column_names_hash["logs"]];
                        heard_in = row[(int)_PassportSearch_Mechanics.REUReader._column_names_hash["heard in"]];
                    }
                }

                // Values must follow the column constants. N holds i, the index into NDBPassports;
                // the three search cells start as float 0 and the check-box cells as bool, because
                // later code casts them to exactly those types.
                dataGridView1.Rows.Add(new object[]
                {
                    i,//Column_Num_N
                    qrg_khz_id_itu,
                    last_log,
                    logs,
                    heard_in,//Column_Num_REU_Heard
                    path_in_loggings,//from
                    p.KHZ,
                    p.ID,
                    p.ITU,
                    p.Azimuth,
                    p.Distance,
                    p.QRG_Hertz,
                    0f,//Correlation
                    0f,//BestQRG
                    0f,//BestSec
                    p.Offset,
                    p.Interval_Ms / 1000f,
                    p.LastReceptionDateTime,
                    false,
                    p.PassportMarkedAsGood,
                    p.PassportMarkedAsDouble,
                    p.PassportMarkedAsBad,
                    p.Path
                });
            }

            // Applied after every rebuild so "Show only selected" and the user-mode hiding of bad
            // passports take effect on the new rows.
            UpdateShowOnlySelected();
        }

        private void ShowPassportsWithinQRGs()
        {
            ShowAllPassports(true);
        }

        /// <summary>
        /// In user mode the mark editing, map and From controls are hidden before the passport list
        /// is created.
        /// </summary>
        private void PassportSearch_Load(object sender, EventArgs e)
        {
            if (Program.IsUserMode())
            {
                buttonSaveGoodBadMarks.Visible = false;
                checkDontUseBad.Visible = false;
                buttonShowMap.Visible = false;

                dataGridView1.Columns[Column_Num_From].Visible = false;
                dataGridView1.Columns[Column_Num_BadPass].Visible = false;
                dataGridView1.Columns[Column_Num_DoublePass].Visible = false;
                dataGridView1.Columns[Column_Num_GoodPass].Visible = false;
            }

            _PassportSearch_Mechanics = new PassportSearch_Mechanics();
        }

        /// <summary>
        /// Closing only hides the form, so the same instance keeps its data, tasks and grid state
        /// and can be shown again.
        /// </summary>
        private void PassportSearch_FormClosing(object sender, FormClosingEventArgs e)
        {
            this.Hide();
            e.Cancel = true;
        }

        private void dataGridView1_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
        {
        }

        /// <summary>
        /// Rows ticked in the Select column are skipped. Their earlier task results are dropped,
        /// because _search_tasks is replaced on every search.
        /// </summary>
        private void buttonSearchUnselected_Click(object sender, EventArgs e)
        {
            // The fresh scores are sorted highest first, so the best matches appear at the top.
            SearchPassports(true, checkDontUseBad.Checked);
            dataGridView1.Sort(BestCorrel, ListSortDirection.Descending);
        }

        public void buttonSearch_Click(object sender, EventArgs e)
        {
            SearchPassports(false, checkDontUseBad.Checked);
            dataGridView1.Sort(BestCorrel, ListSortDirection.Descending);
        }

        /// <summary>
        /// Searches every listed passport (optionally skipping ticked or Bad-marked rows) against
        /// the recording, then writes the best correlation, QRG offset and interval offset into
        /// each row and colours it.
        /// </summary>
        void SearchPassports(bool use_only_unselected, bool do_not_use_bad_passports)
        {
            // Cached detail selections point into the previous results, so they are cleared before
            // _search_tasks is replaced.
            _current_selected_passport_result = null;
            _current_selected_passport_result_for_qrg = null;

            // Sized to the whole passport list, not to the grid, so passport numbers from column N
            // index it directly.
            _search_tasks = new Task<NDBPassportSearchResult>[_PassportSearch_Mechanics.NDBPassports.Count];
            // The search window is fixed by these four values: QRG within ±25 Hz, 1 ms interval
            // steps within ±100 ms, and 3 ms steps out to ±300 ms.
            int qrg_deviation_hertz = 25;
            int interval_deviation_ms = 100;
            int wide_deviation_ms = 300;
            int wide_deviation_step = 3;



            for (int i = 0; i < dataGridView1.Rows.Count; i++)
            {
                // Rows without an N value, such as the grid's empty new-row line, are skipped here
                // and in every other row loop.
                if (dataGridView1[Column_Num_N, i].Value != null)
                {
                    bool checked_by_user = (bool)dataGridView1[Column_Num_Select, i].Value;
                    bool important_passport = (bool)dataGridView1[Column_Num_GoodPass, i].Value;
                    bool important_bad_passport = (bool)dataGridView1[Column_Num_BadPass, i].Value;

                    if (use_only_unselected)
                    {
                        if (checked_by_user)
                        {
                            continue;
                        }
                    }

                    if (do_not_use_bad_passports)
                    {
                        if (important_bad_passport)
                        {
                            continue;
                        }
                    }

                    // The N cell, not the row index, picks the passport, because the grid may have
                    // been sorted.
                    int passport_num = (int)dataGridView1[Column_Num_N, i].Value;

                    // Declared inside the loop body, so each task's lambda captures its own
                    // passport rather than the last one of the loop.
                    NDBPassport passport_to_search = _PassportSearch_Mechanics.NDBPassports[passport_num];

                    if (passport_to_search.AggregateValues == null)
                    {
                        //передача которой не было. Пропускаем
                        //тут нужно сообщение, т.к. скорее всего испортились агрегаты при сжатии
                        MessageBox.Show(passport_to_search.Path);
                        continue;
                    }

                    // The task reads _qrg_values, _slot_values and _milliseconds_per_pixel from a
                    // worker thread; the UI thread waits in Task.WaitAll, so SetData cannot change
                    // them while tasks run.
                    _search_tasks[passport_num] = Task<NDBPassportSearchResult>.Factory.StartNew(() =>
                    {
                        NDBPassportSearchResult search_result = new NDBPassportSearchResult();

                        int qrg_hertz_current = passport_to_search.QRG_Hertz;
                        float interval_ms_current = passport_to_search.Interval_Ms;
                        float ms_per_aggregate_value = 1.0f;
                        for (int qrg_iterator = 0; qrg_iterator < _qrg_values.Length; qrg_iterator++)
                        {
                            // Strict bounds: for a passport at 1000 Hz, slots at 976..1024 Hz are
                            // tried and slots at 975 or 1025 Hz are not.
                            if (_qrg_values[qrg_iterator] < qrg_hertz_current + qrg_deviation_hertz && _qrg_values[qrg_iterator] > qrg_hertz_current - qrg_deviation_hertz)
                            {
                                NDBPassportSearchResultForQRG result_for_qrg = new NDBPassportSearchResultForQRG();

                                // With wide_deviation_ms 300 this gives 601 and arrays of 1203
                                // entries; only indices 0..600 (delta + 300) are written, and the
                                // rest keep null aggregates, which the null checks below and in
                                // the detail views skip.
                                int interval_offsets_count = wide_deviation_ms * 2 + 1;
                                result_for_qrg.aggregates_for_different_intervals = new float[interval_offsets_count * 2 + 1][];
                                result_for_qrg.intervals_count_for_aggregates = new int[interval_offsets_count * 2 + 1];
                                result_for_qrg.intervals_for_aggregates = new float[interval_offsets_count * 2 + 1];
                                result_for_qrg.interval_deltas_for_aggregates = new float[interval_offsets_count * 2 + 1];
                                result_for_qrg.level5_95_for_different_intervals = new float[interval_offsets_count * 2 + 1];
                                result_for_qrg.correlation_for_different_intervals = new float[interval_offsets_count * 2 + 1];
                                result_for_qrg.bias_for_different_intervals = new int[interval_offsets_count * 2 + 1];
                                result_for_qrg.qrg_slot_num = qrg_iterator;

                                float max_aggregate_level = float.MinValue;

                                // Sweeps interval deltas from −300 ms: 3 ms steps up to −102, 1 ms
                                // steps from −102 to 100, then 3 ms steps from 100 to 298 (the
                                // next value, 301, ends the loop). That is 67 + 202 + 66 = 335
                                // trial intervals.
                                int interval_deviation_iterator = -wide_deviation_ms;
                                while (interval_deviation_iterator <= wide_deviation_ms)
                                {
                                    int result_for_qrg_iterator = interval_deviation_iterator + wide_deviation_ms;
                                    float interval_to_try = interval_ms_current + interval_deviation_iterator;

                                    result_for_qrg.intervals_for_aggregates[result_for_qrg_iterator] = interval_to_try;
                                    result_for_qrg.interval_deltas_for_aggregates[result_for_qrg_iterator] = interval_deviation_iterator;

                                    // Also returns how many intervals went into the aggregate and
                                    // the milliseconds one aggregate value covers; the latter is
                                    // overwritten on every call, so the bias conversion below uses
                                    // the value from the last interval tried.
                                    result_for_qrg.aggregates_for_different_intervals[result_for_qrg_iterator] =
                                        ConvolutionFunctions.GetConvolutionByTimeDividedValuesWithNormalization(_slot_values[qrg_iterator], interval_to_try, _milliseconds_per_pixel, NDBPassport.MillisecondsPerFrameCONST, interval_ms_current, out result_for_qrg.intervals_count_for_aggregates[result_for_qrg_iterator], out ms_per_aggregate_value);

                                    result_for_qrg.level5_95_for_different_intervals[result_for_qrg_iterator] =
                                        ConvolutionFunctions.GetDBLevelFor5_95_Quantile(
                                        result_for_qrg.aggregates_for_different_intervals[result_for_qrg_iterator]
                                        );
                                    if (result_for_qrg.level5_95_for_different_intervals[result_for_qrg_iterator] > max_aggregate_level)
                                    {
                                        max_aggregate_level = result_for_qrg.level5_95_for_different_intervals[result_for_qrg_iterator];
                                    }

                                    // The lower bound is −100 − 3 = −103, so delta −102 is the
                                    // first to step by 1; delta 99 steps to 100, and 100 is the
                                    // first to step by 3 again.
                                    if (interval_deviation_iterator > -interval_deviation_ms - wide_deviation_step
                                        && interval_deviation_iterator < interval_deviation_ms)
                                    {
                                        interval_deviation_iterator++;
                                    }
                                    else
                                    {
                                        interval_deviation_iterator += wide_deviation_step;
                                    }
                                }

                                for (int interval_iterator = 0; interval_iterator < result_for_qrg.level5_95_for_different_intervals.Length; interval_iterator++)
                                {
                                    if (result_for_qrg.aggregates_for_different_intervals[interval_iterator] != null)
                                    {
                                        // Starting at float.MinValue ensures the first bias tried
                                        // always sets the maximum, even for negative correlations.
                                        result_for_qrg.correlation_for_different_intervals[interval_iterator] = float.MinValue;

                                        // Each circular bias of the passport aggregate is tried;
                                        // with strict >, ties keep the smallest bias.
                                        for (int bias = 0; bias < passport_to_search.AggregateValues.Length; bias++)
                                        {
                                            float cor = Correlation.GetPearsonCorrelationWithBias(passport_to_search.AggregateValues, result_for_qrg.aggregates_for_different_intervals[interval_iterator], bias);

                                            if (cor > result_for_qrg.correlation_for_different_intervals[interval_iterator])
                                            {
                                                result_for_qrg.correlation_for_different_intervals[interval_iterator] = cor;
                                                result_for_qrg.bias_for_different_intervals[interval_iterator] = bias;
                                            }
                                        }
                                        // This converts the best bias from reference-aggregate
                                        // steps into x-axis units of the recording. For example,
                                        // with ms_per_aggregate_value 100 and 50 ms per pixel the factor
                                        // is 2. With an aggregate of 40 values and a best bias of
                                        // 10, the stored value is round(2 × (40 − 10)) = 60.
                                        float pixels_per_aggregate_value = ms_per_aggregate_value / _milliseconds_per_pixel;
                                        float bias_in_x_axes = pixels_per_aggregate_value * (passport_to_search.AggregateValues.Length - result_for_qrg.bias_for_different_intervals[interval_iterator]);

                                        result_for_qrg.bias_for_different_intervals[interval_iterator] = (int)Math.Round(bias_in_x_axes);
                                        // bias_koeff is the same for every interval of this QRG;
                                        // the interval view divides the pixel bias by it to get
                                        // back to aggregate steps.
                                        result_for_qrg.bias_koeff = pixels_per_aggregate_value;
                                    }
                                }

                                // Scans all 1203 entries; unfilled ones keep correlation 0. Strict
                                // > means that, on ties, the earliest QRG and the smallest
                                // interval index win.
                                for (int interval_iterator = 0; interval_iterator < result_for_qrg.correlation_for_different_intervals.Length; interval_iterator++)
                                {
                                    if (result_for_qrg.correlation_for_different_intervals[interval_iterator] > search_result.overall_max_correlation)
                                    {
                                        search_result.overall_max_correlation = result_for_qrg.correlation_for_different_intervals[interval_iterator];
                                        search_result.overall_max_qrg = _qrg_values[qrg_iterator];
                                        search_result.overall_max_interval = result_for_qrg.intervals_for_aggregates[interval_iterator];
                                        search_result.best_interval_index = interval_iterator;
                                        search_result.best_result = result_for_qrg;
                                    }
                                }

                                // Results are added in _qrg_values order only for QRGs inside the
                                // window, so the per-QRG grid indexes this list, not the slot
                                // array.
                                search_result.ResultsForDifferentQRG.Add(new KeyValuePair<float, NDBPassportSearchResultForQRG>(_qrg_values[qrg_iterator], result_for_qrg));
                            }
                        }

                        return search_result;
                    }
                    );
                }
            }

            // Task.WaitAll rejects null elements, and later code reads .Result by passport number,
            // so every empty slot gets a task that returns null.
            for (int i = 0; i < _search_tasks.Length; i++)
            {
                if (_search_tasks[i] == null)
                {
                    _search_tasks[i] = Task<NDBPassportSearchResult>.Factory.StartNew(() => { return null; });
                }
            }

            // Blocks the UI thread until every passport has been searched.
            Task.WaitAll(_search_tasks);

            for (int i = 0; i < dataGridView1.Rows.Count; i++)
            {
                if (dataGridView1[Column_Num_N, i].Value != null)
                {
                    int passport_num = (int)dataGridView1[Column_Num_N, i].Value;
                    // Each task in the array has finished, so .Result returns at once.
                    NDBPassportSearchResult search_result = _search_tasks[passport_num].Result;
                    NDBPassport current_passport = _PassportSearch_Mechanics.NDBPassports[passport_num];

                    if (search_result == null)
                    {
                        // Skipped passports get zeros; their row colour is left as it was.
                        dataGridView1[Column_Num_BestCorrel, i].Value = 0f;
                        dataGridView1[Column_Num_BestQRG, i].Value = 0f;
                        dataGridView1[Column_Num_BestSec, i].Value = 0f;
                    }
                    else
                    {
                        dataGridView1[Column_Num_BestCorrel, i].Value = search_result.overall_max_correlation;
                        float delta_qrg = search_result.overall_max_qrg - current_passport.QRG_Hertz;
                        dataGridView1[Column_Num_BestQRG, i].Value = delta_qrg;

                        // Divided by 1000 and multiplied back, the BestMs cell holds the delta in
                        // milliseconds: a passport interval of 5000 ms and best interval of 5012
                        // ms gives 0.012 s and then 12.
                        float delta_interval = (search_result.overall_max_interval - current_passport.Interval_Ms) / 1000.0f;
                        dataGridView1[Column_Num_BestSec, i].Value = delta_interval * 1000;

                        UpdateRowColor(search_result.overall_max_correlation, dataGridView1.Rows[i]);
                    }
                }
            }
        }

        /// <summary>
        /// Colours every cell of a row by score band: ≥0.85 forest green with white text, ≥0.7
        /// green-yellow, ≥0.6 pale goldenrod, ≥0.5 light yellow, otherwise white; for example 0.72
        /// falls in the green-yellow band.
        /// </summary>
        void UpdateRowColor(float correlation, DataGridViewRow row)
        {
            Color fore_color;
            Color back_color;

            if (correlation >= 0.85f)
            {
                back_color = Color.ForestGreen;
                fore_color = Color.White;
            }
            else if (correlation >= 0.7f)
            {
                back_color = Color.GreenYellow;
                fore_color = Color.Black;
            }
            else if (correlation >= 0.6f)
            {
                back_color = Color.PaleGoldenrod;
                fore_color = Color.Black;
            }
            else if (correlation >= 0.5f)
            {
                back_color = Color.LightYellow;
                fore_color = Color.Black;
            }
            else
            {
                back_color = Color.White;
                fore_color = Color.Black;
            }

            foreach (DataGridViewCell cell in row.Cells)
            {
                cell.Style.ForeColor = fore_color;
                cell.Style.BackColor = back_color;
            }
        }

        /// <summary>
        /// The passport result and per-QRG result currently shown in the detail grids; the interval
        /// and QRG handlers read them, so they must be set before those handlers run.
        /// </summary>
        NDBPassportSearchResult _current_selected_passport_result;
        NDBPassportSearchResultForQRG _current_selected_passport_result_for_qrg;

        /// <summary>
        /// Shows the passport for the one selected cell and, once a search result and the frame
        /// callback exist, refills the per-QRG chart and grid and selects the QRG with the highest
        /// correlation.
        /// </summary>
        private void dataGridView1_CellStateChanged(object sender, DataGridViewCellStateChangedEventArgs e)
        {
            if (dataGridView1.SelectedCells.Count != 1)
            {
                return;
            }

            // Under Mono a click can select the new cell before it clears the old one, so the last
            // change is the old cell's: the cell shown is the one left selected.
            DataGridViewCell cell = dataGridView1.SelectedCells[0];
            if (cell.Selected)
            {
                if (cell.RowIndex >= 0 && cell.RowIndex < dataGridView1.Rows.Count && dataGridView1[Column_Num_N, cell.RowIndex].Value != null)
                {
                    int passport_num = (int)dataGridView1[Column_Num_N, cell.RowIndex].Value;
                    // The passport's own sonogram and aggregate are shown even before any search
                    // has run.
                    ShowPassport(passport_num);

                    if (_set_frame_delegate != null)
                    {
                        if (_search_tasks != null)
                        {
                            if (_search_tasks[passport_num] != null)
                            {
                                if (_search_tasks[passport_num].Result != null)
                                {
                                    NDBPassportSearchResult search_result = _search_tasks[passport_num].Result;

                                    _current_selected_passport_result = search_result;

                                    // Clearing and adding rows can raise selection changes in
                                    // dataGridQRGCorrel; the flag makes its handler ignore them
                                    // until the refill is done.
                                    prevent_from_QRGCorrel_CellStateChanged = true;
                                    chartCorrelByQRG.Series[0].Points.Clear();
                                    chartCorrelByQRG.Series[1].Points.Clear();
                                    dataGridQRGCorrel.Rows.Clear();
                                    int num_with_max_cor = 0;
                                    float max_cor = 0;
                                    for (int i = 0; i < search_result.ResultsForDifferentQRG.Count; i++)
                                    {
                                        float qrg = search_result.ResultsForDifferentQRG[i].Key;
                                        NDBPassportSearchResultForQRG r = search_result.ResultsForDifferentQRG[i].Value;

                                        // Starting at 0 makes any QRG whose correlations are all
                                        // negative show as 0 and never become the best row.
                                        float max_for_qrg = 0;
                                        for (int j = 0; j < r.correlation_for_different_intervals.Length; j++)
                                        {
                                            if (r.correlation_for_different_intervals[j] > max_for_qrg)
                                            {
                                                max_for_qrg = r.correlation_for_different_intervals[j];
                                            }
                                        }

                                        // The first cell stores i, the index into
                                        // ResultsForDifferentQRG, which
                                        // dataGridQRGCorrel_CellStateChanged uses to fetch the
                                        // result.
                                        dataGridQRGCorrel.Rows.Add(new object[] { i, (int)Math.Round(qrg), max_for_qrg });

                                        chartCorrelByQRG.Series[0].Points.AddXY((int)Math.Round(qrg), max_for_qrg);

                                        // Points at the first and last QRG only, forming a flat
                                        // 0.7 reference line across the chart.
                                        if (i == 0 || i == search_result.ResultsForDifferentQRG.Count - 1)
                                        {
                                            chartCorrelByQRG.Series[1].Points.AddXY((int)Math.Round(qrg), 0.7f);
                                        }

                                        if (max_for_qrg > max_cor)
                                        {
                                            max_cor = max_for_qrg;
                                            num_with_max_cor = i;
                                        }
                                    }
                                    prevent_from_QRGCorrel_CellStateChanged = false;
                                    // Under Mono, Rows[i].Selected = false leaves the cell the refill
                                    // selected, and the handler then sees two selected cells.
                                    dataGridQRGCorrel.ClearSelection();

                                    for (int i = 0; i < dataGridQRGCorrel.Rows.Count; i++)
                                    {
                                        if (i == num_with_max_cor)
                                        {
                                            // Selecting the QRG cell of the best row raises
                                            // dataGridQRGCorrel_CellStateChanged, which fills the
                                            // interval view.
                                            dataGridQRGCorrel.Rows[i].Cells[1].Selected = true;
                                        }
                                        else
                                        {
                                            dataGridQRGCorrel.Rows[i].Selected = false;
                                        }
                                    }

                                    // Row 0 also gets a direct call to the detail handler; its own
                                    // single-cell check still applies, so it redraws only when
                                    // exactly one cell is selected.
                                    if (num_with_max_cor == 0)
                                    {
                                        dataGridQRGCorrel_CellStateChanged(null, new DataGridViewCellStateChangedEventArgs(dataGridQRGCorrel.Rows[num_with_max_cor].Cells[1], DataGridViewElementStates.Selected));
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Set while a detail grid is being refilled so its CellStateChanged handler returns at
        /// once.
        /// </summary>
        bool prevent_from_QRGCorrel_CellStateChanged = false;
        bool prevent_from_IntervalCorrel_CellStateChanged = false;

        /// <summary>
        /// For the selected QRG row, lists every computed interval with its correlation, charts
        /// correlation against interval delta and selects the best interval.
        /// </summary>
        private void dataGridQRGCorrel_CellStateChanged(object sender, DataGridViewCellStateChangedEventArgs e)
        {
            if (prevent_from_QRGCorrel_CellStateChanged)
            {
                return;
            }

            if (dataGridQRGCorrel.SelectedCells.Count != 1)
            {
                return;
            }

            // The cell left selected, as in dataGridView1_CellStateChanged.
            DataGridViewCell cell = dataGridQRGCorrel.SelectedCells[0];
            if (cell.Selected)
            {
                if (cell.RowIndex >= 0 && cell.RowIndex < dataGridQRGCorrel.Rows.Count && dataGridQRGCorrel[0, cell.RowIndex].Value != null)
                {
                    // Hidden column 0 holds the index into ResultsForDifferentQRG written by
                    // dataGridView1_CellStateChanged.
                    int correl_by_qrg_num = (int)dataGridQRGCorrel[0, cell.RowIndex].Value;
                    NDBPassportSearchResultForQRG search_result_for_qrg = _current_selected_passport_result.ResultsForDifferentQRG[correl_by_qrg_num].Value;

                    _current_selected_passport_result_for_qrg = search_result_for_qrg;

                    prevent_from_IntervalCorrel_CellStateChanged = true;
                    chartCorrelByInterval.Series[0].Points.Clear();
                    chartCorrelByInterval.Series[1].Points.Clear();
                    dataGridIntervalCorrel.Rows.Clear();

                    float max_for_qrg = 0;
                    int num_with_max_cor = 0;
                    int count = 0;
                    for (int j = 0; j < search_result_for_qrg.correlation_for_different_intervals.Length; j++)
                    {
                        // Only computed intervals become rows, so row numbers and array indices
                        // differ; column 0 keeps the array index j, and num_with_max_cor counts
                        // rows.
                        if (search_result_for_qrg.aggregates_for_different_intervals[j] != null)
                        {
                            float interval_delta = search_result_for_qrg.interval_deltas_for_aggregates[j];
                            float cor_val = search_result_for_qrg.correlation_for_different_intervals[j];

                            chartCorrelByInterval.Series[0].Points.AddXY(interval_delta, cor_val);

                            if (j == 0 || j == search_result_for_qrg.correlation_for_different_intervals.Length - 1)
                            {
                                chartCorrelByInterval.Series[1].Points.AddXY(interval_delta, 0.7f);
                            }

                            dataGridIntervalCorrel.Rows.Add(new object[] { j, interval_delta, cor_val });

                            // Starting at 0, only positive correlations can move the selection off
                            // the first row.
                            if (cor_val > max_for_qrg)
                            {
                                max_for_qrg = cor_val;
                                num_with_max_cor = count;
                            }
                            count++;
                        }

                    }
                    prevent_from_IntervalCorrel_CellStateChanged = false;
                    dataGridIntervalCorrel.ClearSelection();

                    for (int i = 0; i < dataGridIntervalCorrel.Rows.Count; i++)
                    {
                        if (i == num_with_max_cor)
                        {
                            dataGridIntervalCorrel.Rows[i].Cells[1].Selected = true;
                        }
                        else
                        {
                            dataGridIntervalCorrel.Rows[i].Selected = false;
                        }
                    }

                    if (num_with_max_cor == 0)
                    {
                        // Same direct call as for the QRG grid when the best interval is the first
                        // row.
                        dataGridIntervalCorrel_CellStateChanged(null, new DataGridViewCellStateChangedEventArgs(dataGridIntervalCorrel.Rows[num_with_max_cor].Cells[1], DataGridViewElementStates.Selected));
                    }
                }
            }
        }

        /// <summary>
        /// For the selected interval, draws the recording slot's convolution image shifted by the
        /// stored pixel bias, plots the interval's aggregate rotated to line up with the passport,
        /// and moves the main view there.
        /// </summary>
        private void dataGridIntervalCorrel_CellStateChanged(object sender, DataGridViewCellStateChangedEventArgs e)
        {
            if (prevent_from_IntervalCorrel_CellStateChanged)
            {
                return;
            }

            if (dataGridIntervalCorrel.SelectedCells.Count != 1)
            {
                return;
            }

            // The cell left selected, as in dataGridView1_CellStateChanged.
            DataGridViewCell cell = dataGridIntervalCorrel.SelectedCells[0];
            if (cell.Selected)
            {
                if (cell.RowIndex >= 0 && cell.RowIndex < dataGridIntervalCorrel.Rows.Count && dataGridIntervalCorrel[0, cell.RowIndex].Value != null)
                {
                    // Column 0 holds the index into the per-QRG arrays, not the row number.
                    int interval_index = (int)dataGridIntervalCorrel[0, cell.RowIndex].Value;
                    float interval = _current_selected_passport_result_for_qrg.intervals_for_aggregates[interval_index];

                    int qrg_slot_num = _current_selected_passport_result_for_qrg.qrg_slot_num;
                    float[] values = _slot_values[qrg_slot_num];
                    // The stored bias is in pixels (x-axis units), as converted in
                    // SearchPassports, so it can shift the raw slot values directly.
                    int bias_for_levels = _current_selected_passport_result_for_qrg.bias_for_different_intervals[interval_index];
                    float[] biased_levels = CommonFunctions.GetBiasedLevels(values, bias_for_levels);
                    float noise_level = LevelStatController.GetNoiseLevelFromLevels(biased_levels);

                    DirectBitmap dbmp = DrawingUtils.GetConvolutionImage(biased_levels, interval, noise_level, _milliseconds_per_pixel, float.MaxValue, float.MinValue, true, 10, 5);

                    // Keeps the picture's bottom inside the panel: with top 80, panel height 181
                    // and a 150-pixel bitmap, 80 + 150 > 181, so the height becomes 101.
                    pictureSonogramNDB.Height = (pictureSonogramNDB.Top + dbmp.Height > splitContainer3.Panel1.Height) ? splitContainer3.Panel1.Height - pictureSonogramNDB.Top : dbmp.Height;
                    pictureSonogramNDB.Image = dbmp.Bitmap;

                    float[] aggregate_values = _current_selected_passport_result_for_qrg.aggregates_for_different_intervals[interval_index];
                    chartAggregateNDB.Series[0].Points.Clear();

                    // Turns the pixel bias back into aggregate steps: a pixel bias of 60 with
                    // bias_koeff 2 gives 30.
                    int bias = (int)Math.Round(bias_for_levels / _current_selected_passport_result_for_qrg.bias_koeff);

                    // Rotates the aggregate right by bias: with 40 values and bias 30, point 5
                    // reads index 5 − 30 + 40 = 15. Only one length is added, so the bias must not
                    // exceed the aggregate's length.
                    for (int i = 0; i < aggregate_values.Length; i++)
                    {
                        int j = i - bias;
                        if (j < 0)
                        {
                            j += aggregate_values.Length;
                        }
                        chartAggregateNDB.Series[0].Points.AddXY(i, aggregate_values[j]);
                    }

                    _set_frame_delegate?.Invoke(_current_selected_passport_result_for_qrg.qrg_slot_num, interval);
                }
            }
        }

        /// <summary>
        /// Shows the passport's stored sonogram, looked up by hash, and its aggregate values in
        /// Series[0] of the passport chart.
        /// </summary>
        private void ShowPassport(int n)
        {
            pictureSonogramPassport.Image = DrawingUtils.GetConvolutionSonogramForLoadedLogging(_PassportSearch_Mechanics.NDBPassports[n].Hash, true, 20, 5, 0f).Bitmap;

            float[] aggregate_values = _PassportSearch_Mechanics.NDBPassports[n].AggregateValues;
            chartAggregatePassport.Series[0].Points.Clear();
            for (int i = 0; i < aggregate_values.Length; i++)
            {
                chartAggregatePassport.Series[0].Points.AddXY(i, aggregate_values[i]);
            }
        }

        /// <summary>
        /// Moves the main view for each slot whose QRG equals the given value exactly; float
        /// equality means the value must be one taken from _qrg_values.
        /// </summary>
        void UpdateNDBOneForm(float qrg, float interval)
        {
            if (_set_frame_delegate == null)
            {
                return;
            }

            for (int i = 0; i < _qrg_values.Length; i++)
            {
                if (_qrg_values[i] == qrg)
                {
                    _set_frame_delegate.Invoke(i, interval);
                }
            }
        }

        /// <summary>
        /// Returns the first row of the base's first table matching KHZ, ID and ITU, or null. ID
        /// and ITU are lowercased here, but khz is compared as passed against a lowercased cell, so
        /// it must already be lowercase to match text.
        /// </summary>
        DataRow FindREU_ROW(string khz, string id, string itu, string s_p)
        {
            string id_search = id.ToLower();
            string itu_search = itu.ToLower();

            foreach (DataRow row in _REU_BASE.Tables[0].Rows)
            {
                if (row["KHZ"].ToString().ToLower() != khz)
                {
                    continue;
                }

                if (row["ID"].ToString().ToLower() != id_search)
                {
                    continue;
                }

                if (row["ITU"].ToString().ToLower() != itu_search)
                {
                    continue;
                }

                return row;
            }

            return null;
        }

        /// <summary>
        /// Builds one entry per ticked row that has a search result, filling station columns from
        /// the REU base (or blank ones for an unknown station) plus receiver settings, times,
        /// measured interval, QRG and signal levels, and hands the list to REU_LIST.
        /// </summary>
        private void buttonMakeREU_Click(object sender, EventArgs e)
        {
            string receiver = Settings.Default.Receiver;
            string antenna = Settings.Default.Antenna;
            string qth = Settings.Default.QTHLocator;
            // The log time is the current UTC time; date, time and IQ start come from the
            // recording start.
            string log_time = DateTime.UtcNow.ToString("dd.MM.yyyy HH:mm:ss");
            string iq_time_start = _hdsdr_start_time.ToString("dd.MM.yyyy HH:mm:ss.fff");
            string date = _hdsdr_start_time.ToString("dd.MM.yyyy");
            string time = _hdsdr_start_time.ToString("HH:mm");

            string milliseconds_per_pixel = _milliseconds_per_pixel.ToString();

            List<Hashtable> rows = new List<Hashtable>();

            for (int i = 0; i < dataGridView1.Rows.Count; i++)
            {
                if (dataGridView1[Column_Num_N, i].Value != null)
                {
                    if ((bool)dataGridView1[Column_Num_Select, i].Value == false)
                    {
                        continue;
                    }

                    int n = (int)dataGridView1[Column_Num_N, i].Value;

                    var ndb = _PassportSearch_Mechanics.NDBPassports[n];

                    // Rows ticked without a search, or whose passport was skipped, are left out.
                    if (_search_tasks == null || _search_tasks[n] == null)
                    {
                        continue;
                    }

                    var search_result = _search_tasks[n].Result;

                    if (search_result == null || search_result.best_result == null)
                    {
                        continue;
                    }

                    NDBPassportSearchResultForQRG search_result_for_qrg = search_result.best_result;

                    int interval_iter = search_result.best_interval_index;

                    var row = FindREU_ROW(ndb.KHZ, ndb.ID, ndb.ITU, ndb.S_P);

                    if (row == null)
                    {
                        // A new row from NewRow is not added to the table; it only supplies column
                        // names and empty values for the entry.
                        row = _REU_BASE.Tables[0].NewRow();
                        row["KHZ"] = ndb.KHZ;
                        row["ITU"] = ndb.ITU;
                        row["QTH"] = "";
                        row["ID"] = ndb.ID;
                    }

                    Hashtable table = new Hashtable();

                    // Keys are lowercased column names. Hashtable.Add throws on a duplicate key,
                    // so the base table must not have a column whose lowercased name is one of the
                    // keys added below.
                    foreach (DataColumn col in row.Table.Columns)
                    {
                        table.Add(col.ColumnName.ToLower(), row[col.ColumnName].ToString());
                    }

                    table.Add("rxqth", qth);
                    table.Add("antenna", antenna);
                    table.Add("receiver", receiver);
                    table.Add("date", date);
                    table.Add("time", time);
                    table.Add("iqtimestart", iq_time_start);
                    table.Add("logtime", log_time);
                    // Stored in seconds: a best interval of 5012 ms is written as 5.012.
                    table.Add("measuredinterval", (search_result.overall_max_interval / 1000.0f).ToString());
                    table.Add("comment", "");

                    table.Add("qrg", ((int)Math.Round(search_result.overall_max_qrg)).ToString());

                    float minimum = 0;
                    float minimum_5_95 = 0;

                    float[] aggregate = search_result_for_qrg.aggregates_for_different_intervals[interval_iter];

                    // The level function works on a copy, so whatever it does to its array leaves
                    // the stored aggregate that the interval view plots unchanged.
                    float[] aggregate_copy = new float[aggregate.Length];
                    aggregate.CopyTo(aggregate_copy, 0);

                    CommonFunctions.GetLevelsForSortedAggregateValues(aggregate_copy, search_result_for_qrg.intervals_count_for_aggregates[interval_iter], out float signal_level, out float signal_level_5_95, out minimum, out minimum_5_95);

                    table.Add("signaldb", signal_level.ToString("F2"));
                    table.Add("signaldb_5_95", signal_level_5_95.ToString("F2"));

                    rows.Add(table);
                }
            }

            REU_LIST reu_list = new REU_LIST(rows);
        }

        /// <summary>
        /// Ticks rows scoring ≥0.85, the forest-green band; other ticks are kept. The cast requires
        /// the cell to hold a float, which ShowAllPassports and SearchPassports both ensure.
        /// </summary>
        private void buttonSelectOver08_Click(object sender, EventArgs e)
        {
            for (int i = 0; i < dataGridView1.Rows.Count; i++)
            {
                if (dataGridView1[Column_Num_N, i].Value != null)
                {
                    if ((float)dataGridView1[Column_Num_BestCorrel, i].Value >= 0.85f)
                    {
                        dataGridView1[Column_Num_Select, i].Value = true;
                    }
                }
            }
        }

        /// <summary>
        /// Ticks rows in 0.7 ≤ score &lt; 0.85, the green-yellow band, without clearing other
        /// ticks.
        /// </summary>
        private void buttonSelect07_08_Click(object sender, EventArgs e)
        {
            for (int i = 0; i < dataGridView1.Rows.Count; i++)
            {
                if (dataGridView1[Column_Num_N, i].Value != null)
                {
                    if ((float)dataGridView1[Column_Num_BestCorrel, i].Value < 0.85f && (float)dataGridView1[Column_Num_BestCorrel, i].Value >= 0.7f)
                    {
                        dataGridView1[Column_Num_Select, i].Value = true;
                    }
                }
            }
        }

        /// <summary>
        /// Ticks passports whose last reception is the default DateTime, adding to existing ticks.
        /// </summary>
        private void buttonSelectNew_Click(object sender, EventArgs e)
        {
            for (int i = 0; i < dataGridView1.Rows.Count; i++)
            {
                if (dataGridView1[Column_Num_N, i].Value != null)
                {
                    DateTime dt = (DateTime)dataGridView1[Column_Num_LastRec, i].Value;

                    if (dt == default(DateTime))
                    {
                        dataGridView1[Column_Num_Select, i].Value = true;
                    }
                }
            }
        }

        private void buttonUnselectAll_Click(object sender, EventArgs e)
        {
            for (int i = 0; i < dataGridView1.Rows.Count; i++)
            {
                if (dataGridView1[Column_Num_N, i].Value != null)
                {
                    dataGridView1[Column_Num_Select, i].Value = false;
                }
            }
        }

        /// <summary>
        /// Collects azimuth and distance of every ticked row and shows them in a modal map window.
        /// </summary>
        private void buttonShowMap_Click(object sender, EventArgs e)
        {
            List<KeyValuePair<int, int>> list = new List<KeyValuePair<int, int>>();

            for (int i = 0; i < dataGridView1.Rows.Count; i++)
            {
                if (dataGridView1[Column_Num_N, i].Value != null)
                {
                    if ((bool)dataGridView1[Column_Num_Select, i].Value == false)
                    {
                        continue;
                    }

                    int n = (int)dataGridView1[Column_Num_N, i].Value;

                    var ndb = _PassportSearch_Mechanics.NDBPassports[n];

                    list.Add(new KeyValuePair<int, int>(ndb.Azimuth, ndb.Distance));
                }
            }

            new MapViewer(list).ShowDialog();
        }

        private void checkShowOnlySelected_CheckedChanged(object sender, EventArgs e)
        {
            UpdateShowOnlySelected();
        }

        /// <summary>
        /// Applies "Show only selected" to every row; in user mode, rows marked Bad are hidden
        /// afterwards whatever the other rules say.
        /// </summary>
        void UpdateShowOnlySelected()
        {
            for (int i = 0; i < dataGridView1.Rows.Count; i++)
            {
                if (dataGridView1[Column_Num_N, i].Value != null)
                {
                    bool selected = (bool)dataGridView1[Column_Num_Select, i].Value;

                    if (checkShowOnlySelected.Checked && !selected)
                    {
                        dataGridView1.Rows[i].Visible = false;
                    }
                    else
                    {
                        dataGridView1.Rows[i].Visible = true;
                    }

                    if (Program.IsUserMode() && (bool)dataGridView1[Column_Num_BadPass, i].Value)
                    {
                        dataGridView1.Rows[i].Visible = false;
                    }
                }
            }
        }

        /// <summary>
        /// Synchronises the three saved mark lists with the check boxes of the rows now listed,
        /// keyed by lowercased file name without extension, then saves all three.
        /// </summary>
        private void buttonSaveGoodBadMarks_Click(object sender, EventArgs e)
        {
            HashSet<String> list_good = PassportSearch_Mechanics.LoadGoodPassportsList();
            HashSet<String> list_double = PassportSearch_Mechanics.LoadDoublesPassportsList();
            HashSet<String> list_bad = PassportSearch_Mechanics.LoadBadPassportsList();

            for (int i = 0; i < dataGridView1.Rows.Count; i++)
            {
                if (dataGridView1[Column_Num_N, i].Value != null)
                {
                    bool checked_good = (bool)dataGridView1[Column_Num_GoodPass, i].Value;
                    bool checked_double = (bool)dataGridView1[Column_Num_DoublePass, i].Value;
                    bool checked_bad = (bool)dataGridView1[Column_Num_BadPass, i].Value;

                    string path = (string)dataGridView1[Column_Num_Path, i].Value;
                    // For example, a path ending in "Foo.Bar.txt" gives "foo.bar"; only the last
                    // extension is removed.
                    path = Path.GetFileNameWithoutExtension(path).Trim().ToLower();

                    // Each list is updated only for passports in the grid; names of passports not
                    // listed keep their current entries.
                    if (list_good.Contains(path))
                    {
                        if (!checked_good)
                        {
                            list_good.Remove(path);
                        }
                    }
                    else
                    {
                        if (checked_good)
                        {
                            list_good.Add(path);
                        }
                    }



                    if (list_double.Contains(path))
                    {
                        if (!checked_double)
                        {
                            list_double.Remove(path);
                        }
                    }
                    else
                    {
                        if (checked_double)
                        {
                            list_double.Add(path);
                        }
                    }



                    if (list_bad.Contains(path))
                    {
                        if (!checked_bad)
                        {
                            list_bad.Remove(path);
                        }
                    }
                    else
                    {
                        if (checked_bad)
                        {
                            list_bad.Add(path);
                        }
                    }
                }
            }

            PassportSearch_Mechanics.SaveGoodPassportsList(list_good);
            PassportSearch_Mechanics.SaveDoublesPassportsList(list_double);
            PassportSearch_Mechanics.SaveBadPassportsList(list_bad);
        }

        /// <summary>
        /// Outside user mode, unscored rows are recoloured using the row order at the time of the
        /// click.
        /// </summary>
        private void dataGridView1_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (!Program.IsUserMode())
                UpdateBackColorsForNonCalculatedRows();
        }

        /// <summary>
        /// Colours rows whose score is exactly 0 (never searched or skipped), switching between
        /// white and beige whenever the station changes from the previous such row; scored rows
        /// keep their colours and do not reset the comparison.
        /// </summary>
        void UpdateBackColorsForNonCalculatedRows()
        {
            NDBPassport prev = null;
            Color c = Color.White;
            for (int i = 0; i < dataGridView1.Rows.Count; i++)
            {
                if (dataGridView1[Column_Num_N, i].Value != null)
                {
                    float cor = (float)dataGridView1[Column_Num_BestCorrel, i].Value;

                    if (cor == 0)
                    {
                        int n = (int)dataGridView1[Column_Num_N, i].Value;
                        NDBPassport current = _PassportSearch_Mechanics.NDBPassports[n];

                        if (prev == null)
                        {
                            prev = current;
                        }
                        else
                        {
                            // For consecutive unscored stations A, A, B, A the colours are white,
                            // white, beige, white.
                            if (!prev.IsPassportForSameREU_NDB(current))
                            {
                                c = c == Color.White ? Color.Beige : Color.White;
                            }
                        }

                        prev = current;

                        foreach (var cell in dataGridView1.Rows[i].Cells)
                        {
                            ((DataGridViewCell)cell).Style.BackColor = c;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Lists every passport regardless of the recording's QRG range; scores and Select ticks
        /// are reset by the rebuild.
        /// </summary>
        private void buttonShowPassportsList_Click(object sender, EventArgs e)
        {
            ShowAllPassports(false);
        }
    }
}
