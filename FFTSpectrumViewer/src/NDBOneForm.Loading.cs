/*
 * Opens spectrum files and loads a chosen frequency range of them into the form's waterfall and
 * level views, and saves and restores the window layout. OpenFile opens a reader, adds it to the
 * shared _spectrum_reader, shows a summary of the file and rebuilds the bandwidth and zoom
 * choices. LoadFrequencyRange then reads the selected slots on a pool thread while a modal wait
 * form shows progress. EndLoadFile hands the rows to the level statistics, may set the contrast,
 * redraws and closes the wait form, which ends the modal loop. The remaining handlers redraw the
 * levels or change chart series line widths when their controls change.
 */
namespace FFTSpectrumViewer
{
    using System;
    using System.Drawing.Imaging;
    using System.IO;
    using System.Linq;
    using System.Text;
    using System.Threading.Tasks;
    using System.Windows.Forms;

    public partial class NDBOneForm : Form
    {
        /// <summary>
        /// Load specified path
        /// </summary>
        private void OpenFile(string path)
        {
            // Open must run before any Properties or slot queries below, since the summary is read
            // from the opened reader.
            FFTwork.NewFileReader3 reader = new FFTwork.NewFileReader3(path);
            reader.Open();

            StringBuilder sb = new StringBuilder();
            // The start time is shown as day.month.year with leading zeros, e.g. 5.3.2021 becomes
            // "05.03.2021".
            sb.AppendLine(string.Format("Date: {0:D2}.{1:D2}.{2:D4}", reader.Properties.HDSDRStartTime.Day, reader.Properties.HDSDRStartTime.Month, reader.Properties.HDSDRStartTime.Year));
            sb.AppendLine(string.Format("Time: {0:D2}:{1:D2}.{2:D2}", reader.Properties.HDSDRStartTime.Hour, reader.Properties.HDSDRStartTime.Minute, reader.Properties.HDSDRStartTime.Second));
            int first_qrg_in_herz = reader.GetQRGInHerzForSlotNum(0);
            int last_qrg_in_herz = reader.GetQRGInHerzForSlotNum(reader.GetQRGSlotsCount() - 1);
            // Frequencies in Hz are shown as kHz with three decimals through integer division and
            // remainder, e.g. 7040500 Hz gives "7040.500".
            sb.AppendLine(string.Format("Frequency range: {0}.{1:D3} .. {2}.{3:D3}", first_qrg_in_herz / 1000, first_qrg_in_herz % 1000, last_qrg_in_herz / 1000, last_qrg_in_herz % 1000));
            sb.AppendLine(string.Format("FFT resolution: {0:F2} Hz/frame", reader.GetFFTResolutionInHerzPerFrame()));
            sb.AppendLine(string.Format("Time resolution: {0:F2} points / 1 second", reader.GetTimeResolutionInPointsPerSecond()));
            sb.AppendLine(string.Format("Time resolution: {0:F1} ms / 1 poit", reader.GetTimeResolutionInSecondsPerPoint() * 1000));
            sb.AppendLine(string.Format("{0} ({1}, {2})", reader.Properties.FFTWindowFunction, reader.Properties.Param, reader.Properties.Param2));
            sb.AppendLine();
            sb.AppendLine("Select \"Visible bandwidth\" and \"Selected range\"");

            // The reader is added before the bandwidth and zoom lists are rebuilt, because those
            // methods read through _spectrum_reader rather than through this reader.
            _spectrum_reader.AddOpenedFile(reader);

            comboVisibleBandwidth.Items.Clear();
            // The selected range list is only emptied here and is not refilled in this method.
            comboSelectedRange.Items.Clear();

            UpdateVisibleBandwidth(reader.Properties);
            UpdateVisibleZoom();

            labelOpenedFileProperties.Top = 10;
            labelOpenedFileProperties.Left = 10;
            labelOpenedFileProperties.Text = sb.ToString();
            labelOpenedFileProperties.Visible = true;

            // The passport search form is handed the same shared reader, now holding the new file.
            _passport_search_form_new.SetSpectrumReader(_spectrum_reader, null);

            UpdateLoadedFilesLabel();
            buttonAppendFile.Enabled = true;
            buttonShowSkimmer.Enabled = true;
            DisableConvolutionControls();

            // Both slot bounds are reset; LoadFrequencyRangeProc sets them again when a range is
            // loaded.
            _last_slot_num = 0;
            _first_slot_num = 0;
        }

        /// <summary>
        /// Load specified frequency range from all opened file readers for this form
        /// </summary>
        private void LoadFrequencyRange(int from_hz_inclusive, int to_hz_inclusive)
        {
            // The bar is reset because the wait form is reused for every load.
            _wait_form.progressBar1.Value = 0;

            // The load runs on a pool thread while ShowDialog blocks this method with a modal
            // loop; the worker closes the wait form when done, which lets ShowDialog return and
            // the code below run. A failed load closes it too, and its error is shown instead.
            _load_thread = Task.Factory.StartNew(() =>
            {
                try
                {
                    LoadFrequencyRangeProc(from_hz_inclusive, to_hz_inclusive);
                }
                catch
                {
                    // The wait form belongs to the UI thread, so it is closed through Invoke;
                    // without this, ShowDialog would never return. The rethrow keeps the exception
                    // on the task so that Wait can report it.
                    this.Invoke(new MethodInvoker(() => _wait_form.Close()));
                    throw;
                }
            });
            _wait_form.ShowDialog();
            // The worker may still be between closing the wait form and ending.
            try
            {
                // Wait rethrows a worker failure wrapped in AggregateException, whose
                // InnerException is the original error shown to the user.
                _load_thread.Wait();
            }
            catch (AggregateException ex)
            {
                MessageBox.Show("Can't load the range: " + ex.InnerException.Message);
                return;
            }

            // The bar is set to 100 directly, because the worker's integer ticks do not have to
            // add up to exactly 100.
            _wait_form.progressBar1.Value = 100;
            // The time resolution is multiplied by 1000 and shown with two decimals, followed by
            // the overlap, e.g. 0.0512 and 50 give "51.20Hz / 50%".
            labelFFTProps.Text = (_spectrum_reader.FirstReader.GetTimeResolutionInSecondsPerPoint() * 1000).ToString("F2") + "Hz / " + _spectrum_reader.FirstReader.Properties.FFTOverlapInPercents.ToString() + "%";

            pictureQRGScale.Visible = true;
            panelWaterflow.Visible = true;
            // The waterfall is shown both in this form and in the separate spectrum window.
            _spectrum_window.panelWaterflow.Visible = true;

            // The file summary and its prompt to pick a range are hidden once data is on screen.
            labelOpenedFileProperties.Visible = false;
            DisableConvolutionControls();

            numericContrastPoint.Enabled = true;
        }

        /// <summary>
        /// Runs on the worker thread, so each control access in this method and in EndLoadFile goes
        /// through Invoke. Both range ends are mapped to the nearest slots of the first reader and
        /// are included.
        /// </summary>
        private void LoadFrequencyRangeProc(int from_hz_inclusive, int to_hz_inclusive)
        {
            _first_slot_num = _spectrum_reader.FirstReader.GetSlotNNearestToQRGInHerz(from_hz_inclusive);
            _last_slot_num = _spectrum_reader.FirstReader.GetSlotNNearestToQRGInHerz(to_hz_inclusive);

            // Both ends are included, e.g. slots 100 to 1049 give 950. If the upper end maps below
            // the lower one, the count is zero or negative, and a negative size makes the
            // allocation below throw, which LoadFrequencyRange reports.
            _fft_slots_count = _last_slot_num - _first_slot_num + 1;

            // About 95 progress ticks come from the slot loop, leaving room for the ticks
            // EndLoadFile adds. With 950 slots, slots_per_tick is 10 and the bar steps on slots 0, 10,
            // 20 and so on. Under 95 slots slots_per_tick is 0 and the loop adds no ticks, so the bar
            // only reaches 100 after the dialog closes.
            int slots_per_tick = _fft_slots_count / 95;

            // Rows are indexed from 0, at the offset from _first_slot_num, not by slot number, and
            // each row is whatever GetValuesForSlotNum returns for that slot.
            _slot_values_in_db = new float[_fft_slots_count][];

            int cur_slot_i = 0;
            for (int cur_slot = _first_slot_num; cur_slot <= _last_slot_num; cur_slot++)
            {
                _slot_values_in_db[cur_slot_i] = _spectrum_reader.GetValuesForSlotNum(cur_slot);

                // Далее - чтобы "полоска загрузки" на экране росла равномерно.
                if (slots_per_tick != 0 && cur_slot_i % slots_per_tick == 0) this.Invoke(new MethodInvoker(() => _wait_form.progressBar1.Increment(1)));

                cur_slot_i++;
            }

            // EndLoadFile runs on this same worker thread once every row is filled.
            EndLoadFile();
        }

        /// <summary>
        /// Вызывается когда файл уже загружен
        /// </summary>
        private void EndLoadFile()
        {
            // This runs on the worker thread; SetFileData runs the callback, which touches the
            // progress bar, through the chart's Invoke.
            _level_stat_controller.SetFileData(_slot_values_in_db, () => _wait_form.progressBar1.Increment(1));

            // With auto contrast checked or indeterminate, the contrast point is set to the file's
            // noise level and an indeterminate box becomes checked; unchecked leaves the manual
            // value alone.
            this.Invoke(new MethodInvoker(() =>
            {
                if (checkAutoContrast.CheckState != CheckState.Unchecked)
                {
                    numericContrastPoint.Value = (decimal)_level_stat_controller.NoiseLevelForFile;
                    checkAutoContrast.CheckState = CheckState.Checked;
                }
            }));

            // Drawing follows the contrast update and still runs on the worker thread.
            ReDrawBitmap();
            DrawQRGScale();
            DrawTimeScale();

            // Closing the wait form is the last step; it lets ShowDialog in LoadFrequencyRange
            // return.
            this.Invoke(new MethodInvoker(() => _wait_form.Close()));
        }

        private void UpdateLoadedFilesLabel()
        {
            // One file gets the singular wording, any other count the plural.
            if (_spectrum_reader.Count == 1)
            {
                labelLoadedFiles.Text = string.Format("1 file loaded");
            }
            else
            {
                labelLoadedFiles.Text = string.Format("{0} files loaded", _spectrum_reader.Count);
            }

            // The tooltip lists each opened file's path on its own line, in the order the files
            // were added.
            StringBuilder builder = new StringBuilder();
            for (int i = 0; i < _spectrum_reader.Count; i++)
            {
                builder.AppendLine(_spectrum_reader.GetPathForOpenedFile(i));
            }
            toolTip1.SetToolTip(labelLoadedFiles, builder.ToString());
        }

        private void UpdateVisibleBandwidth(FFTwork.SpectrumFileProperties props)
        {
            comboVisibleBandwidth.Items.Clear();
            // The offered ranges depend only on the first reader: its FFT resolution, its overlap,
            // the span in Hz between its first and last slots, and the forced overnight flag.
            foreach (string s in BandwithRangeBuilder.GetAvailableRanges(_spectrum_reader.FirstReader.GetFFTResolutionInHerzPerFrame(), 
                _spectrum_reader.FirstReader.Properties.FFTOverlapInPercents,
                (float)(_spectrum_reader.FirstReader.GetQRGInHerzForSlotNumDouble(_spectrum_reader.FirstReader.GetQRGSlotsCount() - 1) - _spectrum_reader.FirstReader.GetQRGInHerzForSlotNumDouble(0)),
                _force_overnight_plot_mode))
            {
                comboVisibleBandwidth.Items.Add(s);
            }


            // The fourth entry is selected when there are at least four, otherwise the last one;
            // an empty list leaves nothing selected.
            for (int i = 3; i >= 0; i--)
            {
                if (comboVisibleBandwidth.Items.Count > i)
                {
                    comboVisibleBandwidth.SelectedIndex = i;
                    break;
                }
            }
        }

        private void UpdateVisibleZoom()
        {
            long total_values_per_slot = 0;
            // The current zoom is read before the list is rebuilt, so that it can be selected
            // again. A null SelectedItem would throw when unboxed, so an item must already be
            // selected.
            long zoom = (int)comboVerticalShrink.SelectedItem;

            for (int i = 0; i < _spectrum_reader.Count; i++)
            {
                // Values per slot are summed over every opened reader, not only the first.
                total_values_per_slot += _spectrum_reader.GetReader(i).GetNumOfValuesInOneQRGSlot();
            }

            // E.g. three files with 4000 values each give 12000 / 20 = 600, so the choices are the
            // powers of two from 1 to 512.
            long max_allowed = total_values_per_slot / 20;

            comboVerticalShrink.Items.Clear();
            // The int.MaxValue bound keeps the cast to int valid for very large totals.
            for (long i = 1; i <= max_allowed && i <= int.MaxValue; i *= 2)
            {
                comboVerticalShrink.Items.Add((int)i);
            }

            // Fewer than 20 values in total give a limit of 0 and an empty loop, so 1 is added as
            // the only choice.
            if (comboVerticalShrink.Items.Count == 0)
                comboVerticalShrink.Items.Add(1);

            // The previous zoom is kept if it is still offered; otherwise index 0, which is zoom
            // 1, is selected.
            int selected_index = 0;
            for (int i = 0; i < comboVerticalShrink.Items.Count; i++)
                if ((int)comboVerticalShrink.Items[i] == zoom)
                {
                    selected_index = i;
                    break;
                }
            comboVerticalShrink.SelectedIndex = selected_index;
        }

        private void SaveFormParameters()
        {
            FFTSpectrumViewer.Properties.Settings.Default.FTop = this.Top;
            FFTSpectrumViewer.Properties.Settings.Default.FLeft = this.Left;
            FFTSpectrumViewer.Properties.Settings.Default.FWidth = this.Width;
            FFTSpectrumViewer.Properties.Settings.Default.FHeight = this.Height;

            FFTSpectrumViewer.Properties.Settings.Default.Split1 = splitContainer1.SplitterDistance;
            FFTSpectrumViewer.Properties.Settings.Default.Split2 = splitContainer2.SplitterDistance;
            FFTSpectrumViewer.Properties.Settings.Default.Split3 = splitContainer3.SplitterDistance;
            FFTSpectrumViewer.Properties.Settings.Default.Split4 = splitContainer4.SplitterDistance;

            // Column widths are packed into one string by CommonFunctions and read back with
            // GetColumnWidthProperties on load.
            FFTSpectrumViewer.Properties.Settings.Default.REUTable = CommonFunctions.GetColumnWidthPropertiesString(dataGridView1);

            // Save writes all the values assigned above in one call.
            FFTSpectrumViewer.Properties.Settings.Default.Save();
        }

        private void NDBOneForm_Load(object sender, EventArgs e)
        {
            // Any failure while restoring, such as an out-of-range splitter distance, is
            // swallowed, and the assignments after the failing one are skipped.
            try
            {
                this.Top = FFTSpectrumViewer.Properties.Settings.Default.FTop;
                this.Left = FFTSpectrumViewer.Properties.Settings.Default.FLeft;
                this.Width = FFTSpectrumViewer.Properties.Settings.Default.FWidth;
                this.Height = FFTSpectrumViewer.Properties.Settings.Default.FHeight;

                int[] column_widths = CommonFunctions.GetColumnWidthProperties(FFTSpectrumViewer.Properties.Settings.Default.REUTable);
                // Saved widths are applied only when their count matches the grid's columns, so a
                // changed column set keeps the designer widths.
                if (column_widths != null)
                    if (column_widths.Length == dataGridView1.Columns.Count)
                    {
                        for (int i = 0; i < column_widths.Length; i++)
                            dataGridView1.Columns[i].Width = column_widths[i];
                    }

                splitContainer1.SplitterDistance = FFTSpectrumViewer.Properties.Settings.Default.Split1;
                splitContainer2.SplitterDistance = FFTSpectrumViewer.Properties.Settings.Default.Split2;
                splitContainer3.SplitterDistance = FFTSpectrumViewer.Properties.Settings.Default.Split3;
                splitContainer4.SplitterDistance = FFTSpectrumViewer.Properties.Settings.Default.Split4;
            }
            catch
            {
            }

            panelLevelsChart.Top = 0;
            panelLevelsChart.Left = 0;
            // The levels chart panel is sized to fill its parent.
            panelLevelsChart.Width = panelLevelsChart.Parent.Width;
            panelLevelsChart.Height = panelLevelsChart.Parent.Height;

            // The order matters: checkbox i switches chart series i in
            // checkLevels1_CheckedChanged.
            _levels_checkboxes.Add(checkLevels1);
            _levels_checkboxes.Add(checkLevels2);
            _levels_checkboxes.Add(checkLevels3);
            _levels_checkboxes.Add(checkLevels4);
            _levels_checkboxes.Add(checkLevels5);
            _levels_checkboxes.Add(checkLevels6);
            _levels_checkboxes.Add(checkLevels7);
            _levels_checkboxes.Add(checkLevels8);
            _levels_checkboxes.Add(checkLevels9);
            _levels_checkboxes.Add(checkLevels10);
            _levels_checkboxes.Add(checkLevels11);
            _levels_checkboxes.Add(checkLevels12);
            _levels_checkboxes.Add(checkLevels13);
            _levels_checkboxes.Add(checkLevels14);
            _levels_checkboxes.Add(checkLevels15);
            _levels_checkboxes.Add(checkLevels16);
            _levels_checkboxes.Add(checkLevels17);

            // The boxes are stacked 20 pixels apart: noise below max, the first level box below
            // noise, and each next box below the previous one, aligned with the first.
            int vertical_delta = 20;

            checkLevelsNoise.Top = checkLevelsMax.Top + vertical_delta;

            _levels_checkboxes[0].Top = checkLevelsNoise.Top + vertical_delta;
            for (int i = 1; i < _levels_checkboxes.Count; i++)
            {
                _levels_checkboxes[i].Left = _levels_checkboxes[0].Left;
                _levels_checkboxes[i].Top = _levels_checkboxes[i-1].Top + vertical_delta;
            }
        }

        private void numericLevelsMaxCount_ValueChanged(object sender, EventArgs e)
        {
            // Each level option handler redraws the current slot through ShowLevels, passing its
            // own pair of flags.
            ShowLevels(_current_slot_num, true, true);
        }

        private void numericLevelsPlusMinusHz_ValueChanged(object sender, EventArgs e)
        {
            ShowLevels(_current_slot_num, false, true);
        }

        private void numericLevelsNoiseFloorPercent_ValueChanged(object sender, EventArgs e)
        {
            ShowLevels(_current_slot_num, false, false);
        }

        private void checkLevelsNormalizeByNoise_CheckedChanged(object sender, EventArgs e)
        {
            ShowLevels(_current_slot_num, true, false);
        }

        private void checkLevels1_CheckedChanged(object sender, EventArgs e)
        {
            // The first series is drawn 3 pixels wide and the others 1 pixel wide; a width of 0
            // hides a series.
            chartLevels.Series[0].BorderWidth = _levels_checkboxes[0].Checked ? 3 : 0;
            // The last two series belong to the max and noise lines and are kept out of this loop,
            // e.g. with 19 series, i runs up to 16.
            for (int i = 1; i < _levels_checkboxes.Count && i < chartLevels.Series.Count - 2; i++)
            {
                chartLevels.Series[i].BorderWidth = _levels_checkboxes[i].Checked ? 1 : 0;
            }
        }

        private void numericLevelsIgnoreNearby_ValueChanged(object sender, EventArgs e)
        {
            // The cursor is redrawn before the levels are shown again.
            DrawCursor(_current_slot_num);
            ShowLevels(_current_slot_num, true, true);
        }

        private void checkLevelsMax_CheckedChanged(object sender, EventArgs e)
        {
            // The second-to-last series is the max line, the last one is the noise line.
            chartLevels.Series[chartLevels.Series.Count - 2].BorderWidth = checkLevelsMax.Checked ? 2 : 0;
        }

        private void checkLevelsNoise_CheckedChanged(object sender, EventArgs e)
        {
            chartLevels.Series[chartLevels.Series.Count - 1].BorderWidth = checkLevelsNoise.Checked ? 2 : 0;
        }

        private void buttonLevelsSaveToCSV_Click(object sender, EventArgs e)
        {
            if (_db_vals_for_total_max == null) return;
            double qrg = _spectrum_reader.FirstReader.GetQRGInHerzForSlotNumDouble(_current_slot_num);

            // The suggested name carries the current slot's frequency with two decimals, e.g.
            // 7040123.456 Hz gives "dB_levels_7040123.46.CSV".
            saveLevelsToCSV.FileName = string.Format("dB_levels_{0:F2}.CSV", qrg);
            if (saveLevelsToCSV.ShowDialog() != DialogResult.OK)
                return;

            // The file is overwritten rather than appended to, and each value goes on its own
            // line.
            using (StreamWriter sw = new StreamWriter(saveLevelsToCSV.FileName, false))
            {
                for (int i = 0; i < _db_vals_for_selected_slot.Length; i++)
                {
                    sw.WriteLine(_db_vals_for_selected_slot[i].ToString());
                }
            }
        }

        private void numericLevelChartMax_ValueChanged(object sender, EventArgs e)
        {
            // The spinner values are applied directly as the chart's Y-axis limits.
            chartLevels.ChartAreas[0].AxisY.Maximum = (double)numericLevelChartMax.Value;
        }

        private void numericLevelChartMin_ValueChanged(object sender, EventArgs e)
        {
            chartLevels.ChartAreas[0].AxisY.Minimum = (double)numericLevelChartMin.Value;
        }

        private void numericRedLevel_ValueChanged(object sender, EventArgs e)
        {
            ReDrawBitmap();
        }

        protected override void Dispose(bool disposing)
        {
            // components holds the designer-created components; they are disposed only on an
            // explicit Dispose, not from a finalizer.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
