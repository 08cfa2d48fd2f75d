/*
 * Loads one or more spectrum files into a multi-file reader, draws the loaded frequency range as a
 * waterfall bitmap with one pixel column per frequency slot, and lets the user pick a slot by
 * mouse, keys or search windows. Every selection goes through SetNewFFTFrame. It either plots
 * level-over-time curves for the slot and its neighbours or hands the slot's dB values to
 * NDBViewController for interval analysis and tells the client pipe. The window bounds
 * _first_slot_num, _last_slot_num and _fft_slots_count are shared by all these methods.
 * _slot_values_in_db is always indexed by slot minus _first_slot_num. DrawCursor saves the pixels
 * it overwrites so the next call can restore them, and ReDrawBitmap resets that state whenever it
 * replaces the bitmap. The drawing methods may be called from the loading thread and marshal
 * themselves onto the UI thread.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using SpectrumBuilder;

namespace FFTSpectrumViewer
{
    public partial class NDBOneForm : Form
    {
        /// <summary>
        /// Holds the first opened file plus any appended ones; FirstReader supplies the properties
        /// and the slot-to-frequency mapping used everywhere below.
        /// </summary>
        private MultipleFilesReader _spectrum_reader;
        /// <summary>
        /// One checkbox per levels chart series; ShowLevels matches them to series by index and
        /// copies each series' colour and name onto its checkbox.
        /// </summary>
        private List<CheckBox> _levels_checkboxes;
        private LevelStatController _level_stat_controller;
        private ConvolutionFilterForm _convolution_filter_form;
        private NDBViewController _ndb_view_controller;
        private CorrelativeSignalsForm _correlative_form;
        private SpectrumWindow _spectrum_window;
        private WaitForm _wait_form;
        private DataSet _reu_base;
        private PassportSearchNew _passport_search_form_new;
        /// <summary>
        /// When set, it is told of every new analysis frame and is closed with the form.
        /// </summary>
        private NDBClientPipe _client_pipe;
        private NDBServerPipe _server_pipe;

        /// <summary>
        /// Waterfall picture whose x coordinate is the slot number minus _first_slot_num, as
        /// pictureWaterflow_MouseDown and DrawCursor both assume.
        /// </summary>
        private DirectBitmap _spectrum_view_bmp;
        /// <summary>
        /// Bitmap column of the last drawn left cursor line, or -1 when there is none to restore.
        /// </summary>
        private int _previous_cursor_pos_left;
        private int _previous_cursor_pos_right;
        /// <summary>
        /// Original colours of the columns under the cursor lines, one per bitmap row, written back
        /// by the next DrawCursor call.
        /// </summary>
        private System.Drawing.Color[] _previous_under_cursor_left;
        private System.Drawing.Color[] _previous_under_cursor_right;

        /// <summary>
        /// Passed to CommonFunctions.IsOvernightPlotMode as its third argument.
        /// </summary>
        private bool _force_overnight_plot_mode;
        private bool is_in_autosearch_state;
        /// <summary>
        /// Set by Escape, but only while is_in_autosearch_state is true.
        /// </summary>
        private bool stop_auto_search;
        private Task _load_thread;

        /// <summary>
        /// Absolute slot number of the selection; -1 until one is chosen, which ShowLevels treats
        /// as nothing to draw.
        /// </summary>
        private int _current_slot_num;
        private int _first_slot_num;
        private int _last_slot_num;
        /// <summary>
        /// Number of slots in the loaded window; buttonFindKnownSignals sizes its frequency array
        /// with it.
        /// </summary>
        private int _fft_slots_count;
        private int _saved_splitter_distance;
        /// <summary>
        /// One array per loaded slot holding its dB values over time, one value per record, indexed
        /// by slot minus _first_slot_num.
        /// </summary>
        private float[][] _slot_values_in_db;
        /// <summary>
        /// Per record, the highest dB over the neighbouring slots that ShowLevels gathered within
        /// the plus-minus Hz width.
        /// </summary>
        private float[] _db_vals_for_total_max;
        /// <summary>
        /// Per record, the highest dB over the selected slot and its immediate neighbours as set by
        /// numericLevelsIncludeNearby.
        /// </summary>
        private float[] _db_vals_for_selected_slot;
        /// <summary>
        /// Per-record noise floor; it is kept between ShowLevels calls when keep_noise_calculations
        /// is true.
        /// </summary>
        private float[] _noise_floor_db_values;

        /// <summary>
        /// Opens paths[0] and appends the other spectrum files to it.
        /// </summary>
        public NDBOneForm(string[] paths)
        {
            InitializeComponent();

            _spectrum_reader = new MultipleFilesReader();
            _levels_checkboxes = new List<CheckBox>();
            _level_stat_controller = new LevelStatController(chartLevelStat, numericResolution, hScrollNoiseLevel, hScrollLimitLow, hScrollLimitHigh);
            _convolution_filter_form = new ConvolutionFilterForm(chartAggregate);
            _correlative_form = new CorrelativeSignalsForm();
            _spectrum_window = new SpectrumWindow();
            // The handler cancels the close, so this window is only ever hidden and can be shown
            // again.
            _spectrum_window.FormClosing += Spectrum_window_FormClosing;
            _wait_form = new WaitForm();

            // The base must exist before the grid and PassportSearchNew receive it.
            _reu_base = LoadREUBase(CommonFunctions.GetREUBaseFile());
            dataGridView1.DataSource = _reu_base.Tables[0];
            _passport_search_form_new = new PassportSearchNew(_reu_base);
            _ndb_view_controller = new NDBViewController(pictureSonogram, pictureSonogramSum, pictureReceivedSonogram, chartAggregate, dataReceived, labelConvolutionStat, labelBestCorrelation, numericVerticalZoom, _level_stat_controller);

            // No slot is chosen and no cursor drawn yet.
            _current_slot_num = -1;
            _previous_cursor_pos_left = -1;
            _previous_cursor_pos_right = -1;

            // Default selections; ReDrawBitmap reads comboVerticalShrink.SelectedItem as an int.
            comboVerticalShrink.SelectedIndex = 0;
            comboCorrelativeSignalsFindBandwidth.SelectedIndex = 1;
            // Analysis controls stay off until SetNewFFTFrame enables them outside overnight mode.
            DisableConvolutionControls();

            // The first path becomes FirstReader; every later file is checked against it, so the
            // order of paths matters.
            if (paths.Length > 0)
                OpenFile(paths[0]);
            for (int i = 1; i < paths.Length; i++)
                OpenAppendFile(paths[i]);
        }

        /// <summary>
        /// Reads the REU base: tab-separated text whose first line holds the column names; every
        /// column is a string column. Without the file the table is empty.
        /// </summary>
        private static DataSet LoadREUBase(string path)
        {
            DataSet reu_base = new DataSet();
            DataTable table = reu_base.Tables.Add();
            // Without a file the table has no columns at all, not even Distance and Azimuth.
            if (!File.Exists(path))
                return reu_base;

            string[] lines = File.ReadAllLines(path);
            // The header line fixes the column order; each later line is split on tabs and added
            // positionally.
            foreach (string column_name in lines[0].Split('\t'))
                table.Columns.Add(column_name);
            for (int i = 1; i < lines.Length; i++)
            {
                // Empty lines are skipped so they do not become blank rows.
                if (lines[i].Length > 0)
                    table.Rows.Add(lines[i].Split('\t'));
            }

            // Distance (km) and Azimuth (degrees) from the receiver QTH to a 6-character GSQ, as
            // NDBPassport computes them: Log keeps them and the REU report reads them from the log.
            table.Columns.Add("Distance");
            table.Columns.Add("Azimuth");
            // A table without a GSQ column still gets the two new columns, left empty in every
            // row.
            bool has_gsq = table.Columns.Contains("GSQ");
            T3DPoint receiver = QTHLocator.QTHLocatorToCoordinates(Properties.Settings.Default.QTHLocator);
            foreach (DataRow row in table.Rows)
            {
                string gsq = has_gsq ? row["GSQ"].ToString() : "";
                // Only six-character locators are converted; rows with any other length keep
                // Distance and Azimuth unset.
                if (gsq.Length == 6)
                {
                    double distance_m;
                    double azimuth_deg;
                    GEOUtils3.ReversGeoTask(receiver, QTHLocator.QTHLocatorToCoordinates(gsq), out distance_m, out azimuth_deg);
                    // Metres to whole kilometres, e.g. 1234567 m gives "1235".
                    row["Distance"] = ((int)Math.Round(distance_m / 1000.0)).ToString();
                    row["Azimuth"] = ((int)Math.Round(azimuth_deg)).ToString();
                }
            }
            return reu_base;
        }

        /// <summary>
        /// Mirrors EnableConvolutionControls control for control; appending a file calls it so
        /// stale analysis cannot be used.
        /// </summary>
        private void DisableConvolutionControls()
        {
            DisableQRGControls();
            DisableLevelsControls();
            hScrollLimitHigh.Enabled = false;
            hScrollLimitLow.Enabled = false;
            hScrollNoiseLevel.Enabled = false;
            buttonConvolutionFilter.Enabled = false;
            labelBestCorrelation.Visible = false;
            panelNDBViewTools.Enabled = false;
            labelFFTProps.Visible = false;
            labelConvolutionStat.Visible = false;
            dataReceived.Visible = false;
            buttonShowCorrelativeSignals.Enabled = false;
            buttonAutoConvolution.Enabled = false;
            comboCorrelativeSignalsFindBandwidth.Enabled = false;
            numericVerticalZoom.Enabled = false;
            numericContrastPoint.Enabled = false;
            buttonLogUNID.Enabled = false;
            buttonShowIntervalsPalette.Enabled = false;
        }
        private void EnableConvolutionControls()
        {
            EnableQRGControls();
            EnableLevelsControls();
            hScrollLimitHigh.Enabled = true;
            hScrollLimitLow.Enabled = true;
            hScrollNoiseLevel.Enabled = true;
            buttonConvolutionFilter.Enabled = true;
            labelBestCorrelation.Visible = true;
            panelNDBViewTools.Enabled = true;
            labelFFTProps.Visible = true;
            labelConvolutionStat.Visible = true;
            dataReceived.Visible = true;
            buttonShowCorrelativeSignals.Enabled = true;
            buttonAutoConvolution.Enabled = true;
            comboCorrelativeSignalsFindBandwidth.Enabled = true;
            numericVerticalZoom.Enabled = true;
            numericContrastPoint.Enabled = true;
            buttonLogUNID.Enabled = true;
            buttonShowIntervalsPalette.Enabled = true;
        }
        /// <summary>
        /// slot_num is absolute. force_interval goes to the view controller. A caller may pass
        /// force_vals with qrg_in_herz to analyse values that are not the loaded slot's own.
        /// </summary>
        private void SetNewFFTFrame(int slot_num, float force_interval, float[] force_vals = null, int qrg_in_herz = 0)
        {
            // The slot is stored and the cursor moved before either display branch runs.
            _current_slot_num = slot_num;
            DrawCursor(slot_num);

            // The mode depends on the first file's overlap and frequency resolution unless the
            // force flag decides it.
            if (CommonFunctions.IsOvernightPlotMode(_spectrum_reader.FirstReader.Properties.FFTOverlapInPercents, _spectrum_reader.FirstReader.GetFFTResolutionInHerzPerFrame(), _force_overnight_plot_mode))
            {
                double qrg_double = _spectrum_reader.FirstReader.GetQRGInHerzForSlotNumDouble(slot_num);
                // Formats the frequency as kHz, a three-digit Hz part and two hundredths digits,
                // rounded as a whole. For example, 7012345.678 gives "7012 345.68 Hz".
                long qrg_in_hundredths = (long)Math.Round(qrg_double * 100);
                labelQRG.Text = string.Format("{0} {1:D3}.{2:D2} Hz", qrg_in_hundredths / 100000, qrg_in_hundredths / 100 % 1000, qrg_in_hundredths % 100);
                // Noise is recomputed and the series checkboxes are reset each time a slot is
                // chosen in this mode.
                ShowLevels(slot_num, false, true);
                panelLevelsChart.Visible = true;
                return;//в режиме ночного КВ уровни строем
            }
            else //иначе строим заполнение булы
            {
                panelLevelsChart.Visible = false;
                // Loaded slot values are relative to the window, hence the subtraction.
                float[] fft_cropped_vals = force_vals != null ? force_vals : _slot_values_in_db[slot_num - _first_slot_num];
                EnableConvolutionControls();

                // With forced values the caller's whole-hertz frequency is used instead of the
                // slot's own.
                double qrg_double = force_vals == null ? _spectrum_reader.FirstReader.GetQRGInHerzForSlotNumDouble(slot_num) : qrg_in_herz;
                _ndb_view_controller.SetData(fft_cropped_vals, (float)qrg_double, _spectrum_reader.FirstReader.GetTimeResolutionInSecondsPerPoint() * 1000, _spectrum_reader.FirstReader.Properties.HDSDRStartTime, _spectrum_reader.FirstReader.GetFFTResolutionInHerzPerFrame(), _spectrum_reader.FirstReader.Properties.FFTOverlapInPercents, _spectrum_reader.FirstReader.Properties.FFTWindowFunction, _spectrum_reader.FirstReader.Properties.Param, _spectrum_reader.FirstReader.Properties.Param2, force_interval);
                // The pipe gets the interval after SetData, so it sees whatever the controller
                // settled on for this frame.
                if (_client_pipe != null)
                {
                    _client_pipe.SetNewFrame(slot_num, _ndb_view_controller.CurrentInterval);
                }
            }
        }
        /// <summary>
        /// Draws two dashed vertical lines at plus_minus columns either side of the slot, colouring
        /// rows 0 and 1 of every ten rows and leaving the rest untouched.
        /// </summary>
        private void DrawCursor(int slot_num)
        {
            if (_spectrum_view_bmp == null)
                return;

            // Width grows with the nearby count, e.g. a nearby count of 2 gives 5, so slot column
            // 100 puts the lines at columns 95 and 105.
            int plus_minus = 3 + (int)numericLevelsIncludeNearby.Value;
            int current_slot_num_in_window = slot_num - _first_slot_num;

            DirectBitmap bmp = _spectrum_view_bmp;

            // Puts back the pixels under the previous lines before new ones are drawn, so cursors
            // never accumulate.
            if (_previous_cursor_pos_left >= 0)
            {
                for (int j = 0; j < _previous_under_cursor_left.Length; j++)
                {
                    bmp.SetPixel(_previous_cursor_pos_left, j, _previous_under_cursor_left[j]);
                }
            }
            // The right line is also checked against the width before its pixels are written back.
            if (_previous_cursor_pos_right < bmp.Width && _previous_cursor_pos_right >= 0)
            {
                for (int j = 0; j < _previous_under_cursor_right.Length; j++)
                {
                    bmp.SetPixel(_previous_cursor_pos_right, j, _previous_under_cursor_right[j]);
                }
            }

            // Buffers are resized to the current bitmap height, since a redraw may change it.
            if (_previous_under_cursor_left == null || _previous_under_cursor_left.Length != bmp.Height)
                _previous_under_cursor_left = new System.Drawing.Color[bmp.Height];

            if (_previous_under_cursor_right == null || _previous_under_cursor_right.Length != bmp.Height)
                _previous_under_cursor_right = new System.Drawing.Color[bmp.Height];

            // Each line is drawn only if its column lies inside the bitmap, so near an edge just
            // one line may appear.
            if (current_slot_num_in_window - plus_minus >= 0 && current_slot_num_in_window < bmp.Width)
            {
                for (int j = 0; j < bmp.Height; j++)
                {
                    _previous_under_cursor_left[j] = bmp.GetPixel(current_slot_num_in_window - plus_minus, j);
                    if (j % 10 == 0)
                        bmp.SetPixel(current_slot_num_in_window - plus_minus, j, System.Drawing.Color.Fuchsia);
                    else if (j % 10 == 1)
                        bmp.SetPixel(current_slot_num_in_window - plus_minus, j, System.Drawing.Color.Cyan);
                }
                _previous_cursor_pos_left = current_slot_num_in_window - plus_minus;
            }

            if (current_slot_num_in_window + plus_minus < bmp.Width && current_slot_num_in_window >= 0)
            {
                for (int j = 0; j < bmp.Height; j++)
                {
                    _previous_under_cursor_right[j] = bmp.GetPixel(current_slot_num_in_window + plus_minus, j);
                    if (j % 10 == 0)
                        bmp.SetPixel(current_slot_num_in_window + plus_minus, j, System.Drawing.Color.Fuchsia);
                    else if (j % 10 == 1)
                        bmp.SetPixel(current_slot_num_in_window + plus_minus, j, System.Drawing.Color.Cyan);
                }
                _previous_cursor_pos_right = current_slot_num_in_window + plus_minus;
            }

            // Pixels were changed in place, so the picture box must be repainted to show them.
            pictureWaterflow.Refresh();
        }
        /// <summary>
        /// Rates every slot within the Hz width of the selection by its summed dB. It plots the
        /// selection, the highest-rated slots, the per-record maximum and a noise floor averaged
        /// from the lowest-rated slots. All curves can be shifted by the mean floor.
        /// </summary>
        private void ShowLevels(int slot_num, bool keep_noise_calculations, bool clear_checkboxes)
        {
            if (slot_num == -1)
                return;
            EnableQRGControls();
            EnableLevelsControls();
            panelLevelsChart.Visible = true;
            long total_ffts_count = _spectrum_reader.GetTotalValuesCount();
            double one_fft_duration_in_seconds = _spectrum_reader.FirstReader.GetTimeResolutionInSecondsPerPoint();
            // Half a pixel per second of recording, e.g. 7200 records of 0.5 s give 1800 px, but
            // never narrower than the panel.
            int chart_width_px = (int)(total_ffts_count * one_fft_duration_in_seconds / 2);
            chartLevels.Width = panelLevelsChart.Width < chart_width_px ? chart_width_px : panelLevelsChart.Width; ;

            int plus_minus_width = (int)numericLevelsPlusMinusHz.Value;
            int best_slots_count = (int)numericLevelsMaxCount.Value;
            double current_qrg = _spectrum_reader.FirstReader.GetQRGInHerzForSlotNumDouble(slot_num);
            List<KeyValuePair<int, double>> slots_ratings = new List<KeyValuePair<int, double>>();
            List<int> near_slots = new List<int>();
            // Offsets alternate outward: with a nearby count of 2 they run +3, -3, +4, -4 and so
            // on. Slots within the nearby count are skipped, and the loop ends once the positive
            // offset reaches the slot count.
            for (int i = (int)numericLevelsIncludeNearby.Value + 1; i < _fft_slots_count; i = i >= 0 ? -i : -i + 1)
            {
                int cur_slot = slot_num + i;
                // Only slots inside the loaded window have values to rate.
                if (cur_slot >= _first_slot_num && cur_slot <= _last_slot_num)
                {
                    double qrg = _spectrum_reader.FirstReader.GetQRGInHerzForSlotNumDouble(cur_slot);
                    if (Math.Abs(current_qrg - qrg) < plus_minus_width)
                    {
                        near_slots.Add(cur_slot);
                    }
                }
            }
            // Sorted by slot number so rating and max-building walk slots in frequency order.
            near_slots.Sort();
            //проходим по выбранному слоту и заполняем максимальные уровни для него
            _db_vals_for_total_max = new float[_slot_values_in_db[0].Length];
            for (int i = 0; i < _db_vals_for_total_max.Length; i++)
                _db_vals_for_total_max[i] = float.MinValue;


            //проходим по слотам и формируем рейтинги для них
            for (int i = 0; i < near_slots.Count; i++)
            {
                int cur_slot = near_slots[i];
                float[] cur_vals = _slot_values_in_db[cur_slot - _first_slot_num];
                // A slot's rating is the sum of its dB values over all records, so steadily strong
                // slots rank highest.
                double rating = 0;
                for (int j = 0; j < cur_vals.Length; j++)
                {
                    float cur_val = cur_vals[j];
                    rating += cur_val;
                    if (_db_vals_for_total_max[j] < cur_val)
                        _db_vals_for_total_max[j] = cur_val;
                }
                slots_ratings.Add(new KeyValuePair<int, double>(cur_slot, rating));
            }

            // e.g. 40 rated slots at 10 % give 4 noise slots; rounding to 0 is raised to 1.
            int noise_floor_slots = (int)Math.Round(slots_ratings.Count * ((float)numericLevelsNoiseFloorPercent.Value / 100));
            if (noise_floor_slots == 0)
                noise_floor_slots = 1;

            //выбираем необходимое количество лучших слотов
            List<KeyValuePair<int, double>> slots_to_show = new List<KeyValuePair<int, double>>();
            // The selected slot goes first with a placeholder rating, so it becomes series 0
            // below.
            slots_to_show.Add(new KeyValuePair<int, double>(slot_num, 0));
            // Each pass takes the highest remaining rating and removes it, so no slot is picked
            // twice; passes after the list empties add nothing.
            for (int i = 0; i < best_slots_count; i++)
            {
                double max_rating = Double.MinValue;
                KeyValuePair<int, double> best = new KeyValuePair<int, double>();
                int index = -1;
                for (int j = 0; j < slots_ratings.Count; j++)
                {
                    KeyValuePair<int, double> cur = slots_ratings[j];
                    if (cur.Value > max_rating)
                    {
                        max_rating = cur.Value;
                        best = cur;
                        index = j;
                    }
                }
                if (index >= 0)
                {
                    slots_to_show.Add(best);
                    slots_ratings.RemoveAt(index);
                }

            }
            //выбираем худшие слоты (count * noisefloor заполняет самых худших)
            Task[] tasks = new Task[16];
            int points_per_task = noise_floor_slots / 16 + 1;
            List<KeyValuePair<int, double>> slots_to_calc_noise = new List<KeyValuePair<int, double>>();
            // Noise slots are drawn from what is left after the best slots were removed, lowest
            // rating first.
            for (int i = 0; i < noise_floor_slots; i++)
            {
                double lowest_rating = Double.MaxValue;
                KeyValuePair<int, double> lowest = new KeyValuePair<int, double>();

                foreach (KeyValuePair<int, double> item in slots_ratings)
                {
                    if (item.Value < lowest_rating)
                    {
                        lowest_rating = item.Value;
                        lowest = item;
                    }
                }
                // A pair with rating 0, which is also what an empty list yields, is not taken.
                if (lowest.Value != 0)
                {
                    slots_to_calc_noise.Add(lowest);
                    slots_ratings.Remove(lowest);
                }
            }

            // When keep_noise_calculations is true the previous floor is reused as is.
            if (!keep_noise_calculations)
            {
                _noise_floor_db_values = new float[_slot_values_in_db[0].Length];
                // Records are split over 16 tasks, e.g. 1000 records give 63 per task and the last
                // task covers 945 to 999.
                points_per_task = _noise_floor_db_values.Length / 16 + 1;
                for (int t = 0; t < tasks.Length; t++)
                {
                    int task_num = t;
                    // Each task writes only its own range of the floor array and only reads the
                    // slot values, so the tasks do not overlap.
                    tasks[t] = Task.Factory.StartNew(() =>
                    {
                        for (int j = task_num * points_per_task; j < (task_num + 1) * points_per_task && j < _noise_floor_db_values.Length; j++)
                        {
                            double sum_db = 0;
                            foreach (var item in slots_to_calc_noise)
                            {
                                sum_db += _slot_values_in_db[item.Key - _first_slot_num][j];
                            }
                            // Averages in dB over the weakest slots. If none were gathered, the
                            // floor is 0, so normalizing leaves the levels as they are.
                            _noise_floor_db_values[j] = slots_to_calc_noise.Count == 0 ? 0 : (float)(sum_db / slots_to_calc_noise.Count);
                        }
                    });
                }

                // The floor must be complete before it is averaged and plotted below.
                Task.WaitAll(tasks);
            }

            // The offset is subtracted from every plotted point: the mean floor when normalizing,
            // otherwise 0.
            float noise_offset_db = float.MaxValue;
            if (checkLevelsNormalizeByNoise.Checked)
            {
                double sum = 0;
                for (int i = 0; i < _noise_floor_db_values.Length; i++)
                {
                    sum += _noise_floor_db_values[i];
                }

                noise_offset_db = (float)(sum / _noise_floor_db_values.Length);
            }
            else noise_offset_db = 0;
            //draw
            System.Windows.Forms.DataVisualization.Charting.Series new_first = chartLevels.Series[0];
            chartLevels.Series.Clear();

            new_first.Name = String.Format("{0} - {1:F2}", slots_to_show[0].Key, _spectrum_reader.FirstReader.GetQRGInHerzForSlotNumDouble(slots_to_show[0].Key));
            chartLevels.Series.Add(new_first);
            foreach (var cur_slot_rating in slots_to_show)
            {
                if (cur_slot_rating.Key != slot_num)
                {
                    double cur_qrg = _spectrum_reader.FirstReader.GetQRGInHerzForSlotNumDouble(cur_slot_rating.Key);
                    // Colour repeats every 10 Hz: the frequency is scaled to 1536 steps of six
                    // 256-step ramps. e.g. 1002.5 Hz gives 384, so r=127, g=255, b=0.
                    int hue = ((int)(cur_qrg * 153.6)) % 1536;
                    int r, g, b;
                    if (hue < 256)
                    {
                        r = 255;
                        g = hue;
                        b = 0;
                    }
                    else if (hue < 512)
                    {
                        r = 511 - hue;
                        g = 255;
                        b = 0;
                    }
                    else if (hue < 768)
                    {
                        r = 0;
                        g = 255;
                        b = hue - 512;
                    }
                    else if (hue < 1024)
                    {
                        r = 0;
                        g = 1023 - hue;
                        b = 255;
                    }
                    else if (hue < 1280)
                    {
                        r = hue - 1024;
                        g = 0;
                        b = 255;
                    }
                    else
                    {
                        r = 255;
                        g = 0;
                        b = 1535 - hue;
                    }

                    chartLevels.Series.Add(String.Format("{0} - {1:F2}", cur_slot_rating.Key, cur_qrg));
                    chartLevels.Series[chartLevels.Series.Count - 1].ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Line;
                    chartLevels.Series[chartLevels.Series.Count - 1].Color = System.Drawing.Color.FromArgb(r, g, b);
                    chartLevels.Series[chartLevels.Series.Count - 1].Points.Clear();
                    float[] cur_fft_vals = _slot_values_in_db[cur_slot_rating.Key - _first_slot_num];
                    for (int i = 0; i < cur_fft_vals.Length; i++)
                    {
                        // The x value is the record's timestamp from the reader, so all series
                        // share one time axis.
                        DateTime ts = _spectrum_reader.GetDateTimeForSlotValueNum(i);
                        chartLevels.Series[chartLevels.Series.Count - 1].Points.AddXY(ts, cur_fft_vals[i] - noise_offset_db);
                    }
                }
                else
                {
                    // The selection's curve takes, per record, the maximum over the slot and its
                    // nearby slots, clipped to the loaded window.
                    chartLevels.Series[chartLevels.Series.Count - 1].Color = checkLevels1.ForeColor;
                    chartLevels.Series[chartLevels.Series.Count - 1].Points.Clear();
                    int first = cur_slot_rating.Key - _first_slot_num - (int)numericLevelsIncludeNearby.Value;
                    if (first < 0)
                        first = 0;
                    int last = cur_slot_rating.Key - _first_slot_num + (int)numericLevelsIncludeNearby.Value;
                    if (last > _slot_values_in_db.Length - 1)
                        last = _slot_values_in_db.Length - 1;

                    _db_vals_for_selected_slot = new float[_slot_values_in_db[cur_slot_rating.Key - _first_slot_num].Length];
                    for (int j = 0; j < _db_vals_for_selected_slot.Length; j++)
                    {
                        float max = float.MinValue;
                        for (int i = first; i <= last; i++)
                        {
                            if (_slot_values_in_db[i][j] > max)
                            {
                                max = _slot_values_in_db[i][j];
                            }
                        }
                        _db_vals_for_selected_slot[j] = max;
                    }

                    for (int i = 0; i < _db_vals_for_selected_slot.Length; i++)
                    {
                        DateTime ts = _spectrum_reader.GetDateTimeForSlotValueNum(i);
                        chartLevels.Series[chartLevels.Series.Count - 1].Points.AddXY(ts, _db_vals_for_selected_slot[i] - noise_offset_db);
                    }
                }
            }

            chartLevels.Series.Add("maximum");
            chartLevels.Series[chartLevels.Series.Count - 1].ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Line;
            // Unchecked hides the series by zero border width, so the series count stays fixed.
            chartLevels.Series[chartLevels.Series.Count - 1].BorderWidth = checkLevelsMax.Checked ? 2 : 0;
            chartLevels.Series[chartLevels.Series.Count - 1].Color = checkLevelsMax.ForeColor;
            for (int i = 0; i < _db_vals_for_total_max.Length; i++)
            {
                DateTime ts = _spectrum_reader.GetDateTimeForSlotValueNum(i);
                chartLevels.Series[chartLevels.Series.Count - 1].Points.AddXY(ts, _db_vals_for_total_max[i] - noise_offset_db);
            }

            chartLevels.Series.Add("noise floor");
            chartLevels.Series[chartLevels.Series.Count - 1].ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Line;
            chartLevels.Series[chartLevels.Series.Count - 1].BorderWidth = checkLevelsNoise.Checked ? 2 : 0;
            chartLevels.Series[chartLevels.Series.Count - 1].Color = checkLevelsNoise.ForeColor;
            for (int i = 0; i < _noise_floor_db_values.Length; i++)
            {
                DateTime ts = _spectrum_reader.GetDateTimeForSlotValueNum(i);
                chartLevels.Series[chartLevels.Series.Count - 1].Points.AddXY(ts, _noise_floor_db_values[i] - noise_offset_db);
            }

            if (clear_checkboxes)
            {
                // The last two series, maximum and noise floor, get no checkbox; checkboxes map to
                // the other series by index.
                for (int i = 0; i < _levels_checkboxes.Count && i < chartLevels.Series.Count - 2; i++)
                {
                    _levels_checkboxes[i].Visible = true;
                    _levels_checkboxes[i].ForeColor = chartLevels.Series[i].Color;
                    _levels_checkboxes[i].Checked = true;
                    _levels_checkboxes[i].Text = chartLevels.Series[i].Name;
                }
                // Checkboxes beyond the current series count are hidden.
                for (int i = chartLevels.Series.Count - 2; i < _levels_checkboxes.Count; i++)
                {
                    _levels_checkboxes[i].Visible = false;
                }
            }
            chartLevels.ChartAreas[0].AxisY.Maximum = (double)numericLevelChartMax.Value;
            chartLevels.ChartAreas[0].AxisY.Minimum = (double)numericLevelChartMin.Value;
        }
        private void pictureWaterflow_MouseDown(object sender, MouseEventArgs e)
        {
            // The click's x is a window column, so the first loaded slot is added to get the
            // absolute slot.
            int slot_num = e.X + _first_slot_num;

            SetNewFFTFrame(slot_num, 0);
        }
        private void panel3_Scroll(object sender, ScrollEventArgs e)
        {
            if (e.ScrollOrientation == ScrollOrientation.HorizontalScroll)
            {
                // Keeps the summed sonogram horizontally aligned with the main sonogram as the
                // panel scrolls.
                pictureSonogramSum.Left = pictureSonogram.Left;
            }
        }
        private void NDBOneForm_KeyDown(object sender, KeyEventArgs e)
        {
            // Ctrl+Left and Ctrl+Right step the selection, by 10 with Shift and by 100 with Alt.
            if (e.KeyCode == Keys.Left && e.Control)
            {
                QRGPlusMinus(false, e.Shift, e.Alt);
                e.Handled = true;
            }

            if (e.KeyCode == Keys.Right && e.Control)
            {
                QRGPlusMinus(true, e.Shift, e.Alt);
                e.Handled = true;
            }

            if (e.KeyCode == Keys.Escape)
            {
                if (is_in_autosearch_state)
                    stop_auto_search = true;
                e.Handled = true;
            }
            // Insert or NumPad0 and Delete or Decimal run the automatic interval search with false
            // and true respectively.
            if (e.KeyCode == Keys.Insert || e.KeyCode == Keys.NumPad0)
            {
                _ndb_view_controller.DoAutoFindInterval(false);
                e.Handled = true;
            }
            if (e.KeyCode == Keys.Delete || e.KeyCode == Keys.Decimal)
            {
                _ndb_view_controller.DoAutoFindInterval(true);
                e.Handled = true;
            }
            // Ctrl+Up and Ctrl+Down step through the controller's ranked intervals.
            if (e.KeyCode == Keys.Up && e.Control)
            {
                _ndb_view_controller.StepNextBestInterval();
                e.Handled = true;
            }
            if (e.KeyCode == Keys.Down && e.Control)
            {
                _ndb_view_controller.StepPrevBestInterval();
                e.Handled = true;
            }
        }
        private void comboVerticalShrink_KeyDown(object sender, KeyEventArgs e)
        {
            // The combo swallows its keys, so arrow keys meant for slot stepping do not change the
            // row shrink.
            e.Handled = true;
        }
        private void comboVerticalShrink_KeyPress(object sender, KeyPressEventArgs e)
        {
            e.Handled = true;
        }
        private void comboVerticalShrink_KeyUp(object sender, KeyEventArgs e)
        {
            e.Handled = true;
        }
        private void checkTwoWindowsMode_CheckedChanged(object sender, EventArgs e)
        {
            // Moves the waterfall, rulers, received sonogram and data grid into the separate
            // window. Adding a control to another container removes it from its old one.
            if (checkTwoWindowsMode.Checked)
            {
                splitContainer4.Visible = false;
                splitContainer1.Panel1MinSize = 0;
                // The splitter position is saved so unchecking can restore it.
                _saved_splitter_distance = splitContainer1.SplitterDistance;
                splitContainer1.SplitterDistance = 0;
                pictureQRGScale.Top = 0;

                // Scroll positions in both windows are reset to 0 before the controls move.
                splitContainer4.Panel1.VerticalScroll.Value = 0;
                splitContainer4.Panel1.HorizontalScroll.Value = 0;
                _spectrum_window.splitContainer1.Panel1.VerticalScroll.Value = 0;
                _spectrum_window.splitContainer1.Panel1.HorizontalScroll.Value = 0;

                ((ISupportInitialize)pictureWaterflow).BeginInit();
                ((ISupportInitialize)pictureTimeScaleLeft).BeginInit();
                ((ISupportInitialize)pictureQRGScale).BeginInit();
                ((ISupportInitialize)pictureReceivedSonogram).BeginInit();
                dataReceived.BeginInit();

                _spectrum_window.splitContainer1.Panel1.Controls.Add(pictureReceivedSonogram);
                _spectrum_window.splitContainer1.Panel1.Controls.Add(pictureQRGScale);
                _spectrum_window.panelWaterflow.Controls.Add(pictureTimeScaleLeft);
                _spectrum_window.panelWaterflow.Controls.Add(pictureWaterflow);
                _spectrum_window.splitContainer1.Panel2.Controls.Add(dataReceived);

                ((ISupportInitialize)pictureReceivedSonogram).EndInit();
                ((ISupportInitialize)pictureQRGScale).EndInit();
                ((ISupportInitialize)pictureWaterflow).EndInit();
                ((ISupportInitialize)pictureTimeScaleLeft).EndInit();
                dataReceived.EndInit();

                _spectrum_window.Show();

                pictureQRGScale.Top = 0;
            }
            else
            {
                splitContainer4.Panel1.VerticalScroll.Value = 0;
                splitContainer4.Panel1.HorizontalScroll.Value = 0;
                _spectrum_window.splitContainer1.Panel1.VerticalScroll.Value = 0;
                _spectrum_window.splitContainer1.Panel1.HorizontalScroll.Value = 0;

                pictureQRGScale.Top = 0;
                _spectrum_window.Hide();

                //Добавляем обратно все контролы
                ((ISupportInitialize)pictureWaterflow).BeginInit();
                ((ISupportInitialize)pictureTimeScaleLeft).BeginInit();
                ((ISupportInitialize)pictureQRGScale).BeginInit();
                ((ISupportInitialize)pictureReceivedSonogram).BeginInit();
                dataReceived.BeginInit();

                splitContainer4.Panel1.Controls.Add(pictureReceivedSonogram);
                splitContainer4.Panel1.Controls.Add(pictureQRGScale);
                panelWaterflow.Controls.Add(pictureTimeScaleLeft);
                panelWaterflow.Controls.Add(pictureWaterflow);
                splitContainer4.Panel2.Controls.Add(dataReceived);

                ((ISupportInitialize)pictureQRGScale).EndInit();
                ((ISupportInitialize)pictureWaterflow).EndInit();
                ((ISupportInitialize)pictureTimeScaleLeft).EndInit();
                ((ISupportInitialize)pictureReceivedSonogram).EndInit();
                dataReceived.EndInit();
                splitContainer1.SplitterDistance = _saved_splitter_distance;
                splitContainer1.Panel1MinSize = 25;
                splitContainer4.Visible = true;
            }
        }
        private void Spectrum_window_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Unchecking moves the controls back and hides the window; the close itself is
            // cancelled.
            checkTwoWindowsMode.Checked = false;
            e.Cancel = true;
        }
        private void buttonShowIntervalsPalette_Click(object sender, EventArgs e)
        {
            _ndb_view_controller.ShowIntervalsPalette();
        }
        private void buttonConvolutionFilter_Click(object sender, EventArgs e)
        {
            //Это нужно! Само из дизайнера не убирается
            chartAggregate.BeginInit();
            _convolution_filter_form.splitContainer1.Panel2.Controls.Add(chartAggregate);
            chartAggregate.EndInit();

            _ndb_view_controller.ShowConvolutionFilterForm(_convolution_filter_form);

            //Это нужно! Само из дизайнера не убирается
            chartAggregate.BeginInit();
            splitContainer3.Panel2.Controls.Add(chartAggregate);
            chartAggregate.EndInit();
        }
        private void NDBOneForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Pipes are closed before form settings are saved.
            if(_client_pipe != null)
                _client_pipe.Close();
            if (_server_pipe != null)
                _server_pipe.Close();
            SaveFormParameters();
        }
        private void buttonAutoConvolution_Click(object sender, EventArgs e)
        {
            _ndb_view_controller.DoAutoConvolution(_convolution_filter_form);
        }
        /// <summary>
        /// Takes a window-relative index, unlike SetSlotByItsNum, which takes an absolute slot;
        /// both keep the current interval.
        /// </summary>
        private void SetFrameByItsNum(int slot_index_in_window)
        {
            SetNewFFTFrame(slot_index_in_window + _first_slot_num, _ndb_view_controller.CurrentInterval);
        }
        private void SetSlotByItsNum(int slot_num)
        {
            SetNewFFTFrame(slot_num, _ndb_view_controller.CurrentInterval);
        }
        private void buttonFindKnownSignals_Click(object sender, EventArgs e)
        {
            // One frequency per loaded window column, matching the order of _slot_values_in_db.
            float[] qrg_values = new float[_fft_slots_count];
            for (int i = 0; i < _fft_slots_count; i++)
                qrg_values[i] = (float)_spectrum_reader.FirstReader.GetQRGInHerzForSlotNumDouble(i + _first_slot_num);

            // The passports are read when the window loads, so it is shown before SetData. Its
            // slot numbers count from the first loaded slot.
            PassportSearch passport_search = new PassportSearch(_reu_base);
            passport_search.Show();
            passport_search.SetData(qrg_values, (float)(_spectrum_reader.FirstReader.GetTimeResolutionInSecondsPerPoint() * 1000), _slot_values_in_db,
                (slot_num, interval) => SetNewFFTFrame(slot_num + _first_slot_num, interval), _spectrum_reader.FirstReader.Properties.HDSDRStartTime);
        }
        private void numericContrastPoint_ValueChanged(object sender, EventArgs e)
        {
            // A manual contrast change sets auto contrast to indeterminate.
            checkAutoContrast.CheckState = CheckState.Indeterminate;
            ReDrawBitmap();
            // ReDrawBitmap produces a picture without the cursor, so it is drawn again.
            DrawCursor(_current_slot_num);
        }
        private void buttonAbout_Click(object sender, EventArgs e)
        {
            new About().ShowDialog();
        }

        private void buttonShowSkimmer_Click(object sender, EventArgs e)
        {
            // The search window gets the reader and SetNewFFTFrame as its selection callback.
            _passport_search_form_new.SetSpectrumReader(_spectrum_reader, SetNewFFTFrame);
            _passport_search_form_new.Show();
        }
        private void comboVisibleBandwidth_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The waterfall stays hidden until a range is chosen from the refilled list.
            pictureQRGScale.Visible = false;
            panelWaterflow.Visible = false;
            _spectrum_window.panelWaterflow.Visible = false;
            labelOpenedFileProperties.Visible = true;
            comboSelectedRange.Items.Clear();
            // Ranges are built for the chosen bandwidth between the first and last slot
            // frequencies of the first file.
            foreach (string range in BandwithRangeBuilder.GetRangesForSelected((string)comboVisibleBandwidth.SelectedItem, (float)_spectrum_reader.FirstReader.GetQRGInHerzForSlotNumDouble(0), (float)_spectrum_reader.FirstReader.GetQRGInHerzForSlotNumDouble(_spectrum_reader.FirstReader.GetQRGSlotsCount() - 1)))
            {
                comboSelectedRange.Items.Add(range);
            }
        }
        private void comboSelectedRange_SelectedIndexChanged(object sender, EventArgs e)
        {
            int bot, top;
            // Parses the item's lower and upper bounds and loads that range.
            BandwithRangeBuilder.GetQRGRangeFromComboboxItem(comboSelectedRange.SelectedItem, out bot, out top);
            LoadFrequencyRange(bot, top);
        }

        private void OpenAppendFile(string path)
        {
            FFTwork.NewFileReader3 new_reader = new FFTwork.NewFileReader3(path);
            // Open is outside the try, so a failure there reaches the caller rather than the
            // message below.
            new_reader.Open();
            try
            {
                // Appending requires the same central frequency, bandwidth, FFT size and overlap
                // as the first file; on a mismatch the new reader is closed and nothing is added.
                if (_spectrum_reader.FirstReader.Properties.CentralQRGinHerz != new_reader.Properties.CentralQRGinHerz)
                {
                    MessageBox.Show("Can't append spectrum with different central QRG");
                    new_reader.Close();
                }
                else
                if (_spectrum_reader.FirstReader.Properties.Banwidth != new_reader.Properties.Banwidth)
                {
                    MessageBox.Show("Can't append spectrum with different bandwidth");
                    new_reader.Close();
                }
                else if (_spectrum_reader.FirstReader.Properties.FFTSize != new_reader.Properties.FFTSize)
                {
                    MessageBox.Show("Can't append spectrum with different fft size");
                    new_reader.Close();
                }
                else if (_spectrum_reader.FirstReader.Properties.FFTOverlapInPercents != new_reader.Properties.FFTOverlapInPercents)
                {
                    MessageBox.Show("Can't append spectrum with different overlap");
                    new_reader.Close();
                }
                else
                {
                    _spectrum_reader.AddOpenedFile(new_reader);
                    UpdateVisibleZoom();
                    UpdateLoadedFilesLabel();
                    // Appending disables analysis until a slot is chosen again.
                    DisableConvolutionControls();
                    if (comboSelectedRange.SelectedIndex >= 0)
                    {
                        // If a range was already selected it is reloaded by calling the handler
                        // directly, so the new data is included.
                        comboSelectedRange_SelectedIndexChanged(null, null);
                    }
                }
            }
            catch
            {
                MessageBox.Show("something goes wrong...");
            }
        }

        private void buttonAppendFile_Click(object sender, EventArgs e)
        {
            using (OpenFileDialog dialog = new OpenFileDialog())
            {
                // Only .vvv2 files are offered.
                dialog.Filter = "Spectrum files (*.vvv2)|*.vvv2";
                if (dialog.ShowDialog() == DialogResult.OK)
                    OpenAppendFile(dialog.FileName);
            }
        }

        /// <summary>
        /// Draws the loaded range into _spectrum_view_bmp and shows it. numericContrastPoint gives
        /// the noise level, numericRedLevel the red level and comboVerticalShrink how many records
        /// make one picture row. The received levels' strip beside it takes its height, so that
        /// both run down in time alike. The loading thread calls it too, so it moves to the UI
        /// thread.
        /// </summary>
        private void ReDrawBitmap()
        {
            // Invoke runs the method again on the UI thread and waits for it.
            if (InvokeRequired)
            {
                Invoke(new MethodInvoker(ReDrawBitmap));
                return;
            }
            // Nothing is drawn before any range has been loaded.
            if (_slot_values_in_db == null)
                return;

            // The old bitmap is disposed only after the picture box shows the new one.
            DirectBitmap old_bmp = _spectrum_view_bmp;
            _spectrum_view_bmp = NDBWaterflowDrawning.DrawWaterfall(_slot_values_in_db, (int)comboVerticalShrink.SelectedItem, (float)numericContrastPoint.Value, (float)numericRedLevel.Value,
                System.Drawing.Color.FromArgb(0, 128, 255), System.Drawing.Color.FromArgb(255, 0, 0), System.Drawing.Color.FromArgb(255, 255, 0), false);
            // The new picture has no cursor on it, so there is nothing to restore.
            _previous_cursor_pos_left = -1;
            _previous_cursor_pos_right = -1;
            pictureWaterflow.Image = _spectrum_view_bmp.Bitmap;
            pictureReceivedSonogram.Height = _spectrum_view_bmp.Height;
            if (old_bmp != null)
                old_bmp.Dispose();
        }

        /// <summary>
        /// The frequency ruler starts left of the waterfall by the width of the time ruler.
        /// </summary>
        private void DrawQRGScale()
        {
            if (InvokeRequired)
            {
                Invoke(new MethodInvoker(DrawQRGScale));
                return;
            }
            // The ruler is drawn for the loaded window only, from _first_slot_num for
            // _fft_slots_count slots.
            pictureQRGScale.Image = NDBWaterflowDrawning.DrawQRGScale(_spectrum_reader, pictureWaterflow.Left, pictureQRGScale.Height, _fft_slots_count, _first_slot_num).Bitmap;
        }

        private void DrawTimeScale()
        {
            if (InvokeRequired)
            {
                Invoke(new MethodInvoker(DrawTimeScale));
                return;
            }
            // Uses the same records-per-row value as the waterfall so both rulers match its rows.
            pictureTimeScaleLeft.Image = NDBWaterflowDrawning.DrawTimeScale(_spectrum_reader, (int)comboVerticalShrink.SelectedItem, pictureWaterflow.Left).Bitmap;
        }

        /// <summary>
        /// Steps the selected slot down or up by one slot, by 10 with Shift, by 100 with Alt, and
        /// stays within the loaded range.
        /// </summary>
        private void QRGPlusMinus(bool plus, bool shift, bool alt)
        {
            // Stepping needs loaded values.
            if (_slot_values_in_db == null)
                return;

            int step = alt ? 100 : shift ? 10 : 1;
            // e.g. with nothing selected (-1) a step of 1 gives 0, which is then raised to the
            // first loaded slot.
            int slot_num = plus ? _current_slot_num + step : _current_slot_num - step;
            if (slot_num < _first_slot_num)
                slot_num = _first_slot_num;
            if (slot_num > _last_slot_num)
                slot_num = _last_slot_num;

            SetNewFFTFrame(slot_num, _ndb_view_controller.CurrentInterval);
        }

        /// <summary>
        /// When the loaded range does not hold qrg_in_herz, picks the first listed range that does,
        /// which loads it. Returns false when no listed range holds it.
        /// </summary>
        private bool CheckAndLoadAppropriateQRGRange(int qrg_in_herz)
        {
            // Returns true at once when the frequency is already in the loaded window.
            if (_slot_values_in_db != null
                && qrg_in_herz >= _spectrum_reader.FirstReader.GetQRGInHerzForSlotNumDouble(_first_slot_num)
                && qrg_in_herz <= _spectrum_reader.FirstReader.GetQRGInHerzForSlotNumDouble(_last_slot_num))
                return true;

            for (int i = 0; i < comboSelectedRange.Items.Count; i++)
            {
                int bot, top;
                BandwithRangeBuilder.GetQRGRangeFromComboboxItem(comboSelectedRange.Items[i], out bot, out top);
                if (qrg_in_herz >= bot && qrg_in_herz <= top)
                {
                    // Setting SelectedIndex fires comboSelectedRange_SelectedIndexChanged, which
                    // does the loading.
                    comboSelectedRange.SelectedIndex = i;
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// The controls that act on the selected frequency in both display modes: its caption and
        /// the count of nearby slots, which also sets the cursor width.
        /// </summary>
        private void EnableQRGControls()
        {
            labelQRG.Enabled = true;
            numericLevelsIncludeNearby.Enabled = true;
        }

        private void DisableQRGControls()
        {
            labelQRG.Enabled = false;
            numericLevelsIncludeNearby.Enabled = false;
        }

        /// <summary>
        /// The controls of the levels chart panel.
        /// </summary>
        private void EnableLevelsControls()
        {
            SetLevelsControlsEnabled(true);
        }

        private void DisableLevelsControls()
        {
            SetLevelsControlsEnabled(false);
        }

        /// <summary>
        /// Shared by the enable and disable pair so both always cover the same controls, including
        /// every series checkbox.
        /// </summary>
        private void SetLevelsControlsEnabled(bool enabled)
        {
            numericLevelsMaxCount.Enabled = enabled;
            numericLevelsPlusMinusHz.Enabled = enabled;
            numericLevelsNoiseFloorPercent.Enabled = enabled;
            numericLevelChartMax.Enabled = enabled;
            numericLevelChartMin.Enabled = enabled;
            checkLevelsNormalizeByNoise.Enabled = enabled;
            checkLevelsMax.Enabled = enabled;
            checkLevelsNoise.Enabled = enabled;
            buttonLevelsSaveToCSV.Enabled = enabled;
            foreach (CheckBox box in _levels_checkboxes)
                box.Enabled = enabled;
        }
    }
}
