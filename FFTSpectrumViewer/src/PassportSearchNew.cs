/*
 * Lets the user filter a list of NDB passports by frequency, distance-azimuth sectors and "new"
 * status, correlate the chosen passports against an open spectrum recording on a worker thread,
 * and review the matches. The constructor builds the search mechanics in a task that Load waits
 * for. SetSpectrumReader, Load and the option controls then call SetNumericsBounds and
 * UpdateSearchOptions, which clamp the kHz range and rebuild _selected_for_search_passports. A
 * Search click hands that list to the search along with a modal progress form, and
 * PassportSearchDone drops failed results, groups the rest, fills the grid and closes the progress
 * form. Grid rows, _results and the passport array are tied together by the passport number in
 * column N, which row selection uses to draw labels, sonograms and charts and to move the main
 * view through the frame delegate. Ticked, visible rows can be exported as REU log entries, and
 * closing saves layout and history, then only hides the form.
 */
using System;
using System.Windows.Forms;
using System.Data;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Text;
using System.Threading.Tasks;
using System.Drawing;
using FFTSpectrumViewer.Properties;

namespace FFTSpectrumViewer
{
    /// <summary>
    /// The same instance is reused after closing, because FormClosing cancels and hides. Grid rows,
    /// _results and _selected_for_search_passports from the last search therefore stay in place
    /// until the next search clears the grid.
    /// </summary>
    internal class PassportSearchNew : Form
    {
        /// <summary>
        /// Only table 0 is read here: row by row in FindREU_ROW, and whole when passed to the
        /// letter search. Rows made with NewRow for the export are not added to the table.
        /// </summary>
        private DataSet _REU_BASE;

        /// <summary>
        /// Null until the constructor's task has run. SetNumericsBounds and UpdateSearchOptions
        /// return early while it is null. It supplies the passport array and the REU reader used
        /// for the REU columns.
        /// </summary>
        private PassportSearch_Mechanics _PassportSearch_Mechanics;
        /// <summary>
        /// Indices into NDBPassports chosen by the filter. UpdateSearchOptions replaces the whole
        /// list. The search receives this same list object, and PassportSearchDone then removes
        /// failed entries and reorders it in place, so afterwards it holds one entry per grid row.
        /// </summary>
        private List<int> _selected_for_search_passports;
        /// <summary>
        /// Null until SetSpectrumReader is called. Both search buttons and the REU export check it
        /// before doing anything. Only its FirstReader is read in this form, for slot frequencies,
        /// the slot count, the time resolution and the start time.
        /// </summary>
        private MultipleFilesReader _spectrum_reader;
        /// <summary>
        /// May be null. When set, selecting a row calls it with the matched slot number, interval,
        /// slot values and frequency.
        /// </summary>
        private SetNewFFTFrameAndIntervalAndValsDelegate _set_frame_delegate;
        /// <summary>
        /// Starts empty, so the first UpdateSearchOptions call appends the first entry instead of
        /// replacing one.
        /// </summary>
        private List<string> _Range_Azimuth_List = new List<string>();

        /// <summary>
        /// Indexed by passport number and replaced as a whole by each passport search. Handlers
        /// only reach it through a row's N value, and rows only come from PassportSearchDone.
        /// </summary>
        private NDBPassportSearchResultData[] _results;
        private List<LetterNDBSearchResult> _letter_results;

        private Task _load_task;
        /// <summary>
        /// A new progress form is made for each search. Both completion callbacks and both error
        /// handlers call CloseAfterDone on whichever instance this field holds at that moment.
        /// </summary>
        private PassportSearchProgressForm _progress_frm;


        /// <summary>
        /// REU_BASE is stored by reference. Later lookups therefore see any change made to the same
        /// DataSet elsewhere.
        /// </summary>
        public PassportSearchNew(DataSet REU_BASE)
        {
            // The search mechanics are built on a worker thread while the designer controls are
            // created. PassportSearchNew_Load waits for this task before any code touches
            // _PassportSearch_Mechanics.
            _load_task = Task.Factory.StartNew(() =>
            {
                _PassportSearch_Mechanics = new PassportSearch_Mechanics();
            });
            // Runs at the same time as the mechanics task, so nothing it triggers may touch
            // _PassportSearch_Mechanics. Any value-changed event that reaches UpdateSearchOptions
            // here returns early, because the reader is still null.
            InitializeComponent();

            _REU_BASE = REU_BASE;

            // These labels get text in the designer. It is cleared here so that nothing shows
            // until a row is selected.
            labelPassLSBUSB.Text = "";
            labelPassKM.Text = "";
            labelPassITU.Text = "";
            labelPassID.Text = "";
            labelPassCorr.Text = "";
            labelPassAzi.Text = "";
        }

        private void PassportSearchNew_Load(object sender, EventArgs e)
        {
            // In user mode the mark-saving and map buttons and the REU, mark and path columns are
            // hidden. Columns are looked up by name, so renaming one in the designer makes this
            // line throw.
            if (Program.IsUserMode())
                buttonSaveGoodBadMarks.Visible = false;
            else
                buttonSaveGoodBadMarks.Visible = true;
            if (Program.IsUserMode())
                buttonShowMap.Visible = false;
            else
                buttonShowMap.Visible = true;

            if (Program.IsUserMode())
            {
                dataGridView1.Columns["REU"].Visible=false;
                dataGridView1.Columns["REU_Last"].Visible = false;
                dataGridView1.Columns["REU_Logs"].Visible = false;
                dataGridView1.Columns["Heard"].Visible = false;
                dataGridView1.Columns["Bad"].Visible = false;
                dataGridView1.Columns["Double"].Visible = false;
                dataGridView1.Columns["Good"].Visible = false;
                dataGridView1.Columns["Path"].Visible = false;
            }

            // A failure while restoring layout, such as a missing setting or an out-of-range
            // splitter distance, is swallowed. Values assigned before the failing line stay
            // applied, and the rest keep their designer values.
            try
            {
                this.Top = Settings.Default.SkimmerTop;
                this.Left = Settings.Default.SkimmerLeft;
                this.Width = Settings.Default.SkimmerWidth;
                this.Height = Settings.Default.SkimmerHeight;
                splitContainer1.SplitterDistance = Settings.Default.SkimmerSplit1;
                splitContainer2.SplitterDistance = Settings.Default.SkimmerSplit2;
                splitContainer3.SplitterDistance = Settings.Default.SkimmerSplit3;

                // Saved widths are applied only when their count equals the current column count.
                // Adding or removing a column therefore drops the saved widths instead of shifting
                // them onto the wrong columns.
                int[] column_widths = CommonFunctions.GetColumnWidthProperties(Settings.Default.SkimmerTable);
                if (column_widths != null)
                    if (column_widths.Length == dataGridView1.Columns.Count)
                    {
                        for (int i = 0; i < column_widths.Length; i++)
                            dataGridView1.Columns[i].Width = column_widths[i];
                    }
            }
            catch { }

            // SaveSettings stores the history as one '/'-separated string. Empty pieces are
            // dropped when the string is split back.
            comboRangeAzimuth.Items.Clear();
            try
            {
                // If the setting is null, Split throws, and the catch leaves the combo empty.
                string[] saved_entries = Settings.Default.SkimmerRangeAzimuth.Split(new char[]{'/'}, StringSplitOptions.RemoveEmptyEntries);
                foreach (string entry in saved_entries)
                    comboRangeAzimuth.Items.Add(entry);
            }
            catch { }

            // Blocks the UI thread until the mechanics object exists. SetNumericsBounds and
            // UpdateSearchOptions return early while it is null.
            _load_task.Wait();

            // If SetSpectrumReader ran before Load, its bounds and filter calls were skipped
            // because the mechanics were still null. They are run again here.
            SetNumericsBounds();

            // Setting this to false fires checkOldStyleDeviation_CheckedChanged, because the
            // designer starts it checked. That switches the step controls to their incline ranges
            // and defaults.
            checkOldStyleDeviation.Checked = false;
            // Rebuilds the passport selection with the restored controls and the deviation mode
            // that has just been switched.
            UpdateSearchOptions();            

            // The search button is enabled once SetSpectrumReader has given a reader, before or
            // after the form was loaded.
            if (_spectrum_reader == null)
            {
                buttonSearch.Enabled = false;
            }
            else
            {
                buttonSearch.Enabled = true;
            }

        }

        /// <summary>
        /// May be called before or after the form loads. Bounds and filters are applied now, and
        /// applied again on load once the mechanics are ready.
        /// </summary>
        public void SetSpectrumReader(MultipleFilesReader spectrum_reader,SetNewFFTFrameAndIntervalAndValsDelegate setNewFFTFrameAndIntervalAndValsDelegate)
        {
            _spectrum_reader = spectrum_reader;
            _set_frame_delegate = setNewFFTFrameAndIntervalAndValsDelegate;
            // Passing null disables Search, and the two update calls that follow then return
            // without changing the bounds or the filter.
            buttonSearch.Enabled = _spectrum_reader != null;
            SetNumericsBounds();
            UpdateSearchOptions();
        }

        /// <summary>
        /// Completion callback for the letter search. It only stores the list; rows are not added
        /// here.
        /// </summary>
        private void LetterSearchDone(List<LetterNDBSearchResult> results)
        {
            _letter_results = results;
            for (int i = 0; i < _letter_results.Count; i++)
            {
                LetterNDBSearchResult lr = _letter_results[i];
            }

            // Sorts by the Group column and reapplies the display filters to whatever rows the
            // grid already holds.
            dataGridView1.Sort(Group, ListSortDirection.Descending);
            UpdateShowRows();

            _progress_frm.CloseAfterDone();
        }



        /// <summary>
        /// Completion callback for the passport search. _results is indexed by passport number, the
        /// same index held in _selected_for_search_passports and in the grid's "N" column.
        /// </summary>
        private void PassportSearchDone(NDBPassportSearchResultData[] results)
        {
            // The new array replaces any earlier results. Rows from an earlier search were already
            // cleared by the click handler before this run began.
            _results = results;

            // remove calculation errors
            int i = 0;
            // Drops failed results from the selection in place. The index only advances when
            // nothing is removed, because RemoveAt shifts the next entry into slot i. A
            // correlation of -2 counts as failed along with any missing aggregate or slot array,
            // so later steps can read those arrays without checking them.
            while (i < _selected_for_search_passports.Count)
            {
                // _results must be at least as long as the largest index in the selection, or this
                // lookup throws.
                NDBPassportSearchResultData result = _results[_selected_for_search_passports[i]];
                if ( result == null 
                    || result.Correlation == -2f 
                    || result.PassportAggregate == null 
                    || result.SlotAggregate == null 
                    || result.SlotValues == null)
                    _selected_for_search_passports.RemoveAt(i);
                else
                    i++;
            }

            // With no passport to list, none applied or none with a result, the progress window
            // still closes.
            if (_selected_for_search_passports.Count == 0)
            {
                _progress_frm.CloseAfterDone();
                return;
            }

            // group results
            ResultComparer comparer = new ResultComparer(_PassportSearch_Mechanics);
            // After this sort, passports that the comparer treats as equal sit next to each other.
            // The grouping loop below depends on that: it only compares each entry with its left
            // neighbour.
            _selected_for_search_passports.Sort(comparer);
            int side_band;
            // Seeds the first group from entry 0. The sign of the computed side band picks which
            // best-index slot it fills: zero or positive goes to USB, negative goes to LSB.
            CommonFunctions.GetSideBandInHerz(_PassportSearch_Mechanics.NDBPassports[_selected_for_search_passports[0]].KHZ, _results[_selected_for_search_passports[0]].QRG_In_Herz, out side_band);
            // The first group's maximum starts from entry 0's correlation. Members that compare
            // equal to it can raise it.
            float group_max_correlation = _results[_selected_for_search_passports[0]].Correlation;
            // -1 means the current group has no row of that side band yet.
            int best_USB_index = -1;
            int best_LSB_index = -1;
            if (side_band >= 0)
                best_USB_index = 0;
            else
                best_LSB_index = 0;
            // group_start is the first sorted position of the open group. group_num numbers the
            // groups from 0 in sorted order.
            int group_start = 0;
            int group_num = 0;
            // Walks one step past the end of the sorted list so that the last group is closed by
            // the same code that closes the earlier ones. At i == Count nothing is compared and
            // the loop falls straight through to the group write-back, then breaks.
            for (i = 1; i <= _selected_for_search_passports.Count; i++)
            {
                // Example with sorted entries A, A, B. At i = 1 the entries match and the loop
                // continues. At i = 2 they differ, so [0, 2) is closed as group 0 and B opens
                // group 1. At i = 3 this check fails, and [2, 3) is closed as group 1 before the
                // break.
                if (i < _selected_for_search_passports.Count)
                {
                    // compare neighbours
                    CommonFunctions.GetSideBandInHerz(_PassportSearch_Mechanics.NDBPassports[_selected_for_search_passports[i]].KHZ, _results[_selected_for_search_passports[i]].QRG_In_Herz, out side_band);
                    // Same group as the previous entry. The group's maximum correlation is
                    // updated, along with the best index for this entry's side band. The other
                    // side band's best index is left alone, so a group can mark up to two rows as
                    // best.
                    if (comparer.Compare(_selected_for_search_passports[i], _selected_for_search_passports[i - 1]) == 0)
                    {
                        if (_results[_selected_for_search_passports[i]].Correlation > group_max_correlation)
                            group_max_correlation = _results[_selected_for_search_passports[i]].Correlation;
                        if (side_band >= 0)
                        {
                            // A tie keeps the earlier entry, because only a strictly greater
                            // correlation replaces the current best.
                            if (best_USB_index == -1 || _results[_selected_for_search_passports[i]].Correlation > _results[_selected_for_search_passports[best_USB_index]].Correlation)
                                best_USB_index = i;
                        }
                        else
                            if (best_LSB_index == -1 || _results[_selected_for_search_passports[i]].Correlation > _results[_selected_for_search_passports[best_LSB_index]].Correlation)
                            best_LSB_index = i;

                        // The loop guard already makes this condition true here, so a matching
                        // neighbour always skips the group write-back.
                        if (i < _selected_for_search_passports.Count)
                            continue;
                    }
                }

                // Closes the group [group_start, i). Every member gets the group maximum and the group
                // number. For example, correlations 0.9, 0.7, 0.8 in one group all get
                // MaxCorrelationForThisNDB = 0.9.
                for (int z = group_start; z < i; z++)
                {
                    _results[_selected_for_search_passports[z]].MaxCorrelationForThisNDB = group_max_correlation;
                    _results[_selected_for_search_passports[z]].NDBGroupNum = group_num;
                }
                // The flag is only ever set to true in this method and never cleared. A result
                // keeps whatever value it came back with from the search, plus these marks.
                if (best_USB_index >= 0)
                    _results[_selected_for_search_passports[best_USB_index]].IsBestLSBUSBValue = true;

                if (best_LSB_index >= 0)
                    _results[_selected_for_search_passports[best_LSB_index]].IsBestLSBUSBValue = true;

                // Once the final group has been written, there is no next entry to open a new
                // group with.
                if (i >= _selected_for_search_passports.Count)
                    break;

                // Entry i starts a new group. Its correlation becomes the new maximum, and only
                // the best index for its own side band is set. The other is reset to -1 so the
                // previous group's best row is not carried over.
                group_max_correlation = _results[_selected_for_search_passports[i]].Correlation;
                if (side_band >= 0)
                {
                    best_USB_index = i;
                    best_LSB_index = -1;
                }
                else
                {
                    best_USB_index = -1;
                    best_LSB_index = i;
                }

                group_start = i;
                group_num++;
            }


            // sort list by group
            ResultGroupComparer group_comparer = new ResultGroupComparer(_results);
            // Re-sorts by the group fields just written. The row order and the running counter group_order
            // below then follow the group order, not the order of the passport comparer.
            _selected_for_search_passports.Sort(group_comparer);


            // update the result in the main table
            int group_order = 0;
            // Looked up by name so that moving grid columns in the designer does not break the
            // colour lookup below.
            int col_corre_index = dataGridView1.Columns["Correlation"].Index;
            foreach (int passport_num in _selected_for_search_passports)
            {
                NDBPassport passport = _PassportSearch_Mechanics.NDBPassports[passport_num];
                // Goes into the REU column. KHZ, ID and ITU are trimmed, and the offset is
                // appended as string.Format renders it.
                string NDB_Name = string.Format("{0}_{1}_{2}_{3}", passport.KHZ.Trim(), passport.ID.Trim(), passport.ITU.Trim(), passport.Offset);

                string reu_last = "";
                string reu_logs = "";
                string heard = "";
                string reu_key = string.Format("{0}_{1}_{2}", passport.KHZ.Trim(), passport.ID.Trim(), passport.ITU.Trim());
                // The lookup key is KHZ_ID_ITU in lower case, without the offset that NDB_Name
                // carries. If no entry is found, the three REU columns stay empty.
                object reu_row_index = _PassportSearch_Mechanics.REUReader._row_index_by_station[reu_key.ToLower()];
                if (reu_row_index != null)
                {
                    // Each REU entry is a string array. Positions come from the reader's
                    // name-to-index table, keyed by these lower-case header names, and a missing
                    // header makes the cast throw.
                    string[] row = _PassportSearch_Mechanics.REUReader._reu_list[(int)reu_row_index];
                    reu_last = row[(int)_PassportSearch_Mechanics.REUReader._column_names_hash["last logged"]];
                    reu_logs = row[(int)_PassportSearch_Mechanics.REUReader._column_names_hash["logs"]];
                    heard = row[(int)_PassportSearch_Mechanics.REUReader._column_names_hash["heard in"]];
                }

                float signal_delta, signal_delta_5_95;
                // Runs a fresh convolution for each row. Only the 5/95 value is put into the grid.
                GetDbValues(_results[passport_num], out signal_delta, out signal_delta_5_95);

                // The argument order must match the designer column order exactly, from N through
                // Path. Adding or moving a column means changing this list too.
                int row_ind = dataGridView1.Rows.Add(
                    passport_num,
                    passport.KHZ,
                    passport.ID,
                    passport.ITU,
                    passport.S_P,
                    passport.Distance,
                    passport.Azimuth,
                    signal_delta_5_95,
                    (_results[passport_num].QRG_In_Herz / 1000) + "." + string.Format("{0:D3}", _results[passport_num].QRG_In_Herz % 1000),
                    CommonFunctions.GetOffset(passport.KHZ, _results[passport_num].QRG_In_Herz) + " / " + passport.Offset,
                    _results[passport_num].QRG_In_Herz - (passport.QRG_Hertz),
                    (_results[passport_num].IntervalMs / 1000f) + " / " + (passport.Interval_Ms / 1000f),
                    (int)(_results[passport_num].IntervalMs - passport.Interval_Ms),
                    group_order,
                    (float)Math.Round(_results[passport_num].Correlation, 2),
                    passport.LastReceptionDateTime,
                    false,
                    passport.PassportMarkedAsGood,
                    passport.PassportMarkedAsDouble,
                    passport.PassportMarkedAsBad,
                    passport.Path.Substring(CommonFunctions.GetLoggingsDirectory().Length+1),
                    NDB_Name,
                    reu_last,
                    reu_logs,
                    heard,
                    passport.Path
                    );

                // Reads the correlation back from the grid cell, so the colour bands use the same
                // rounded value that the select buttons compare against.
                UpdateRowColor(((float)dataGridView1[col_corre_index, row_ind].Value), dataGridView1.Rows[row_ind]);
                // Advanced only after the row is added, so the first row added gets 0.
                group_order++;
            }

            // sorting
            dataGridView1.Sort(Group, ListSortDirection.Descending);
            // Under Mono the cell selected before the refill stays selected, and the first row the
            // user then chooses gives two selected cells, which dataGridView1_CellStateChanged
            // ignores.
            dataGridView1.ClearSelection();
            UpdateShowRows();

            _progress_frm.CloseAfterDone();
        }

        /// <summary>
        /// The lower bound of each band is inclusive. For example, 0.72 and 0.84 both get
        /// GreenYellow, and 0.85 gets ForestGreen. Colours are set on each cell's own style, so a
        /// row keeps its colour when the grid is re-sorted.
        /// </summary>
        private void UpdateRowColor(float correlation, DataGridViewRow row)
        {
            Color fore;
            Color back;
            // These thresholds (0.85, 0.72, 0.65, 0.55) match the detail label colours and the
            // "Select > 0.85" and "Select 0.72 .. 0.85" buttons. Change them together.
            if (correlation >= 0.85f)
            {
                // forest green
                back = Color.ForestGreen;
                fore = Color.White;
            }
            else if (correlation >= 0.72f)
            {
                // green yellow
                back = Color.GreenYellow;
                fore = Color.Black;
            }
            else if (correlation >= 0.65f)
            {
                back = Color.PaleGoldenrod;
                fore = Color.Black;
            }
            else if (correlation >= 0.55f)
            {
                back = Color.LightYellow;
                fore = Color.Black;
            }
            else
            {
                back = Color.White;
                fore = Color.Black;
            }

            foreach (DataGridViewCell cell in row.Cells)
            {
                cell.Style.ForeColor = fore;
                cell.Style.BackColor = back;
            }
        }      

        private void buttonSearch_Click(object sender, EventArgs e)
        {
            // Keeps the combo as a most-recent-first list without duplicates, capped at 15
            // entries. The current text moves to the top.
            int index = comboRangeAzimuth.Items.IndexOf(comboRangeAzimuth.Text);
            if (index != -1)
                comboRangeAzimuth.Items.RemoveAt(index);
            comboRangeAzimuth.Items.Insert(0, comboRangeAzimuth.Text);
            // For example, 15 entries plus a new text make 16 after the insert, and the loop
            // removes the one at index 15, the oldest.
            while (comboRangeAzimuth.Items.Count > 15)
                comboRangeAzimuth.Items.RemoveAt(15);

            // Settings are saved before the reader check, so the history is kept even when no file
            // is open.
            SaveSettings();

            if (_spectrum_reader == null)
            {
                MessageBox.Show("No data for search. Open file.");
                return;
            }

            // Rows from the previous run are cleared before the new run fills the grid through
            // PassportSearchDone.
            dataGridView1.Rows.Clear();

            // The same cancel object is given to the progress form and to the search routine.
            CancelSkimmerObject cancel_obj = new CancelSkimmerObject();
            _progress_frm = new PassportSearchProgressForm(cancel_obj);            
            _progress_frm.Text = "Start";
            // The search runs on a worker thread. Exceptions are marshalled to the UI thread with
            // Invoke before they are shown.
            Task.Factory.StartNew(() =>
            {
                try
                {
                    // The search gets _selected_for_search_passports itself, not a copy, and
                    // reports back through PassportSearchDone. kHz values are converted to hertz
                    // by multiplying by 1000. The step goes as a float because old-style steps are
                    // fractional.
                    PassportSearch_MechanicsSearch.SearchPassports(_PassportSearch_Mechanics.NDBPassports, _selected_for_search_passports, _spectrum_reader, (int)numericFromKHZ.Value * 1000, (int)numericToKHZ.Value * 1000, (int)numericDeviationHz.Value, (int)numericDeviationMs.Value, (float)numericDeviationStep.Value, (int)numericWideDeviationMs.Value, (int)numericWideDeviationStep.Value, checkOldStyleDeviation.Checked, this, _progress_frm, PassportSearchDone, cancel_obj);
                }
                catch( Exception ex)
                {
                    this.Invoke((MethodInvoker)(() =>
                    {                        
                        MessageBox.Show("Something went wrong: " + ex.Message);                        
                        _progress_frm.CloseAfterDone();
                    }));
                }

            });
            // show progress form
            _progress_frm.ShowDialog();
            
        }


        private void SetNumericsBounds()
        {
            if (_PassportSearch_Mechanics == null)
                return;
            if (_spectrum_reader == null)
                return;

            // Slot 0 is taken as the lowest frequency in the recording, and the last slot as the
            // highest.
            int spectrum_minimum_qrg = _spectrum_reader.FirstReader.GetQRGInHerzForSlotNum(0);
            int spectrum_maximum_qrg = _spectrum_reader.FirstReader.GetQRGInHerzForSlotNum(_spectrum_reader.FirstReader.GetQRGSlotsCount() - 1);

            int passports_minimum_qrg;
            int passports_maximum_qrg;

            // The lowest and highest frequency over the whole passport list, in hertz.
            PassportsFilter.GetFrequencyBounds(_PassportSearch_Mechanics.NDBPassports, out passports_minimum_qrg, out passports_maximum_qrg);      
            // The From/To range is the overlap of the recording and the passports, in whole kHz.
            // One is added to the upper bound so that integer division does not cut off the last
            // partial kHz. For example, 1055600 Hz gives 1055 + 1 = 1056.
            numericFromKHZ.Minimum = Math.Max(spectrum_minimum_qrg, passports_minimum_qrg) / 1000;           
            numericToKHZ.Maximum = 1+ Math.Min(spectrum_maximum_qrg, passports_maximum_qrg) / 1000;           
            // Both controls share the same [min, max] so that either end can be set anywhere
            // inside the overlap.
            numericFromKHZ.Maximum = numericToKHZ.Maximum;
            // Changing Minimum or Maximum clamps a control's Value into the new range. A clamp
            // raises ValueChanged, and so reruns UpdateSearchOptions.
            numericToKHZ.Minimum = numericFromKHZ.Minimum;
        }

        /// <summary>
        /// Runs on nearly every option change. It rewrites the live range-azimuth entry, rebuilds
        /// the passport selection and refreshes both "applied" labels.
        /// </summary>
        private void UpdateSearchOptions()
        {
            if (_PassportSearch_Mechanics == null)
                return;
            if (_spectrum_reader == null)
                return;

            // The last list entry always mirrors the current range and azimuth controls, so it is
            // replaced rather than appended. Earlier entries are fixed once "Add range-azimuth"
            // pushes a new empty slot.
            if(_Range_Azimuth_List.Count>0)
                _Range_Azimuth_List.RemoveAt(_Range_Azimuth_List.Count - 1);
            // Example entry: "0-12000 km | 0-360 °; ". The combo box shows all entries joined, and
            // the same list of strings goes to the filter.
            _Range_Azimuth_List.Add(string.Format("{0}-{1} km | {2}-{3} °; ", (int)numericKilometersRange.Value, (int)numericKilometersRangeMax.Value, (int)numericAzimuthFrom.Value, (int)numericAzimuthTo.Value));
            StringBuilder sb = new StringBuilder();
            foreach(string s in _Range_Azimuth_List)
                sb.Append(s);
            comboRangeAzimuth.Text = sb.ToString();

            // Clamps the kHz controls to the frequencies actually present in the first reader's
            // slots, in hertz.
            int start_qrg = Math.Max((int)numericFromKHZ.Value * 1000, _spectrum_reader.FirstReader.GetQRGInHerzForSlotNum(0));
            // For example, To = 1100 kHz with the last slot at 1096000 Hz gives stop_qrg =
            // 1096000. With From = 100 kHz and slot 0 at 150000 Hz, start_qrg is 150000.
            int stop_qrg = Math.Min((int)numericToKHZ.Value * 1000, _spectrum_reader.FirstReader.GetQRGInHerzForSlotNum(_spectrum_reader.FirstReader.GetQRGSlotsCount() - 1));

            // Replaces the selection list each time, so a running search must not be started after
            // the options change mid-way.
            _selected_for_search_passports = PassportsFilter.FilterBySearchParams(_PassportSearch_Mechanics.NDBPassports, checkOnlyNew.Checked, checkIgnoreRangeForNew.Checked, start_qrg, stop_qrg, _Range_Azimuth_List);

            // Shows the selected count over the count GetCountOfGoodPassports returns for the
            // whole passport list.
            labelPassportsApplied.Text = string.Format("{0} / {1}", _selected_for_search_passports.Count, PassportsFilter.GetCountOfGoodPassports(_PassportSearch_Mechanics.NDBPassports));
            // Shows the distinct NDBs in the selection over the distinct NDBs among all passports.
            labelNDBsApplied.Text = string.Format("{0} / {1}", PassportsFilter.GetCountOfDifferentNDBs(_PassportSearch_Mechanics.NDBPassports, _selected_for_search_passports), PassportsFilter.GetCountOfDifferentNDBs(_PassportSearch_Mechanics.NDBPassports));
            
        }

        
        /// <summary>
        /// Also wired to checkIgnoreRangeForNew, so either check box reruns the filter. When the
        /// second box was ticked, clearing it re-enters this handler, and UpdateSearchOptions then
        /// runs twice.
        /// </summary>
        private void checkOnlyNew_CheckedChanged(object sender, EventArgs e)
        {
            if (checkOnlyNew.Checked)
            {
                // "Only new" and "ignore range for new" are mutually exclusive. The second is
                // cleared and locked while the first is checked.
                checkIgnoreRangeForNew.Checked = false;
                checkIgnoreRangeForNew.Enabled = false;
            }
            else
                checkIgnoreRangeForNew.Enabled = true;
            UpdateSearchOptions();
        }

        /// <summary>
        /// Also wired to numericKilometersRangeMax, so both distance bounds rebuild the live
        /// range-azimuth entry.
        /// </summary>
        private void numericKilometersRange_ValueChanged(object sender, EventArgs e)
        {
            UpdateSearchOptions();
        }

        private void numericFromKHZ_ValueChanged(object sender, EventArgs e)
        {
            UpdateSearchOptions();
        }

        private void numericToKHZ_ValueChanged(object sender, EventArgs e)
        {
            UpdateSearchOptions();
        }

        private void dataGridView1_CellStateChanged(object sender, DataGridViewCellStateChangedEventArgs e)
        {
            if (dataGridView1.SelectedCells.Count != 1) return;
            // Row index 0 holds the passport number, and it is null on the grid's empty new row.
            // Nothing is shown while several cells are selected. Under Mono a click can select the
            // new cell before it clears the old one, so the last change is the old cell's: the
            // cell shown is the one left selected.
            DataGridViewCell cell = dataGridView1.SelectedCells[0];
            if (cell.RowIndex >= 0 && cell.RowIndex < dataGridView1.Rows.Count && dataGridView1[0, cell.RowIndex].Value != null)
            {
                int passport_num = (int)dataGridView1[0, cell.RowIndex].Value;

                // Leading and trailing zeros are trimmed first, then the dot. For example,
                // "1055.500" becomes "1055.5".
                labelPassID.Text = _PassportSearch_Mechanics.NDBPassports[passport_num].KHZ.Trim(new char[] { '0' }).Trim(new char[] { '.' }) + "-" + _PassportSearch_Mechanics.NDBPassports[passport_num].ID;
                labelPassITU.Text = (_PassportSearch_Mechanics.NDBPassports[passport_num].ITU);
                // The S/P value is appended with a dash only when it is not empty.
                if (_PassportSearch_Mechanics.NDBPassports[passport_num].S_P != "")
                    labelPassITU.Text = labelPassITU.Text + "-" + _PassportSearch_Mechanics.NDBPassports[passport_num].S_P;
                labelPassKM.Text = (_PassportSearch_Mechanics.NDBPassports[passport_num].Distance) + " km";
                // Distance bands in km, highest first: above 5000, above 3700, above 2500, above
                // 1800, and the rest.
                if (_PassportSearch_Mechanics.NDBPassports[passport_num].Distance > 5000)
                {
                    labelPassKM.ForeColor = Color.Red;
                }
                else if (_PassportSearch_Mechanics.NDBPassports[passport_num].Distance > 3700)
                {
                    labelPassKM.ForeColor = Color.PaleVioletRed;
                }
                else if (_PassportSearch_Mechanics.NDBPassports[passport_num].Distance > 2500)
                {
                    labelPassKM.ForeColor = Color.Orange;
                }
                else if (_PassportSearch_Mechanics.NDBPassports[passport_num].Distance > 1800)
                {
                    labelPassKM.ForeColor = Color.Teal;
                }
                else
                {
                    labelPassKM.ForeColor = Color.MidnightBlue;
                }

                labelPassAzi.Text = (_PassportSearch_Mechanics.NDBPassports[passport_num].Azimuth) + "°";

                float corr = (_results[passport_num].Correlation);
                labelPassCorr.Text = corr.ToString("F2");
                if (corr >= 0.85f)
                {                    
                    labelPassCorr.ForeColor = Color.Green;
                }
                else if (corr >= 0.72f)
                {                    
                    labelPassCorr.ForeColor = Color.LimeGreen;
                }
                else if (corr >= 0.65f)
                {                    
                    labelPassCorr.ForeColor = Color.Goldenrod;
                }
                else if (corr >= 0.55f)
                {                    
                    labelPassCorr.ForeColor = Color.PaleGoldenrod;
                }
                else
                {                   
                    labelPassCorr.ForeColor = Color.Gainsboro;
                }

                int side_band;
                // The sign picks the label. A positive value gets a '+' prefix, a negative value
                // already carries '-', and zero shows "0".
                CommonFunctions.GetSideBandInHerz(_PassportSearch_Mechanics.NDBPassports[passport_num].KHZ, _results[passport_num].QRG_In_Herz, out side_band);
                if (side_band > 0)
                {                    
                    labelPassLSBUSB.Text = "+" + side_band;
                    labelPassLSBUSB.ForeColor = Color.Maroon;
                }
                else if (side_band < 0)
                {                    
                    labelPassLSBUSB.Text = side_band.ToString();
                    labelPassLSBUSB.ForeColor = Color.Indigo;
                }
                else
                {                    
                    labelPassLSBUSB.Text = "0";
                    labelPassLSBUSB.ForeColor = Color.White;
                }


                int bias = _results[passport_num].Bias;
                float[] passport_aggregate = _results[passport_num].PassportAggregate;
                // Scales the stored passport sonogram by the match bias. For example, bias 25 over
                // 100 aggregate points gives 0.25.
                float multiplier = bias / (float)passport_aggregate.Length;
                DirectBitmap passport_sonogram = DrawingUtils.GetConvolutionSonogramForLoadedLogging(_PassportSearch_Mechanics.NDBPassports[passport_num].Hash, true, 0, 0, multiplier);
                pictureSonogramPassport.Image = passport_sonogram.Bitmap;
                chartAggregatePassport.Series[0].Points.Clear();
                for (int i = 0; i < passport_aggregate.Length; i++)
                {
                    // Rotates the passport aggregate right by bias, wrapping negative indices.
                    // With 100 points and bias 25, point 0 shows passport_aggregate[75]. This needs 0 <= bias <
                    // passport_aggregate.Length.
                    int index = i - bias;
                    if (index < 0)
                        index += passport_aggregate.Length;
                    chartAggregatePassport.Series[0].Points.AddXY(i, passport_aggregate[index]);

                }

                float interval_ms = _results[passport_num].IntervalMs;
                float[] slot_values = _results[passport_num].SlotValues;
                float noise_level = LevelStatController.GetNoiseLevelFromLevels(slot_values);
                // The time resolution is converted from seconds per point to milliseconds, the
                // same conversion GetDbValues uses.
                DirectBitmap ndb_sonogram = DrawingUtils.GetConvolutionImage(slot_values, interval_ms, noise_level, (float)_spectrum_reader.FirstReader.GetTimeResolutionInSecondsPerPoint()*1000f, float.MaxValue, float.MinValue, true, 10, 5);
                // The sonogram picture is shrunk to fit the panel when the bitmap would extend
                // past its bottom. Otherwise it takes the bitmap's own height.
                int sonogram_bottom= pictureSonogramNDB.Top + ndb_sonogram.Height;
                if (sonogram_bottom > splitContainer3.Panel1.Height)
                    pictureSonogramNDB.Height = splitContainer3.Panel1.Height - pictureSonogramNDB.Top;
                else
                    pictureSonogramNDB.Height = ndb_sonogram.Height;
                pictureSonogramNDB.Image = ndb_sonogram.Bitmap;

                float[] slot_aggregate_values = _results[passport_num].SlotAggregate;
                
                chartAggregateNDB.Series[0].Points.Clear();
                
                for (int i = 0; i < slot_aggregate_values.Length; i++)
                {
                    chartAggregateNDB.Series[0].Points.AddXY(i, slot_aggregate_values[i]);

                }
                // Moves the main spectrum view to the matched slot, interval and frequency when a
                // handler was supplied.
                if (_set_frame_delegate != null)
                    _set_frame_delegate(_results[passport_num].SlotNum, interval_ms, _results[passport_num].SlotValues, _results[passport_num].QRG_In_Herz);
            }
        }

        /// <summary>
        /// Writes the form position and size, the splitter distances, the column widths and the
        /// range-azimuth history, then saves at once. It is called on every Search click and on
        /// close.
        /// </summary>
        private void SaveSettings()
        {
            Settings.Default.SkimmerTop = this.Top;
            Settings.Default.SkimmerLeft = this.Left;
            Settings.Default.SkimmerWidth = this.Width;
            Settings.Default.SkimmerHeight = this.Height;
            Settings.Default.SkimmerSplit1 = splitContainer1.SplitterDistance;
            Settings.Default.SkimmerSplit2 = splitContainer2.SplitterDistance;
            Settings.Default.SkimmerSplit3 = splitContainer3.SplitterDistance;
            Settings.Default.SkimmerTable = CommonFunctions.GetColumnWidthPropertiesString(dataGridView1);
            StringBuilder sb = new StringBuilder();
            // Every entry is followed by '/'. Load splits with RemoveEmptyEntries, so the trailing
            // separator adds no empty item.
            foreach (string s in comboRangeAzimuth.Items)
            {
                sb.Append(s);
                sb.Append('/');
            }
            Settings.Default.SkimmerRangeAzimuth = sb.ToString();
            Settings.Default.Save();
        }

        private void PassportSearchNew_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Closing only hides the form. Its state and last results are kept for the next time
            // it is shown.
            this.Hide();
            e.Cancel = true;
            SaveSettings();
        }

        private void buttonShowPassportsList_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// From &gt; To denotes a sector crossing north, here 315 to 45 degrees.
        /// </summary>
        private void buttonAzN_Click(object sender, EventArgs e)
        {
            // Each assignment that changes a value raises ValueChanged. The filter is therefore
            // rebuilt once with the new From and the old To, then again with both new values.
            numericAzimuthFrom.Value = 315;
            numericAzimuthTo.Value = 45;
        }

        private void buttonAzNE_Click(object sender, EventArgs e)
        {
            numericAzimuthFrom.Value = 0;
            numericAzimuthTo.Value = 90;
        }

        private void buttonAzE_Click(object sender, EventArgs e)
        {
            numericAzimuthFrom.Value = 45;
            numericAzimuthTo.Value = 135;
        }

        private void buttonAzSE_Click(object sender, EventArgs e)
        {
            numericAzimuthFrom.Value = 90;
            numericAzimuthTo.Value = 180;
        }

        private void buttonAzS_Click(object sender, EventArgs e)
        {
            numericAzimuthFrom.Value = 135;
            numericAzimuthTo.Value = 225;
        }

        private void buttonAzSW_Click(object sender, EventArgs e)
        {
            numericAzimuthFrom.Value = 180;
            numericAzimuthTo.Value = 270;
        }

        private void buttonAzW_Click(object sender, EventArgs e)
        {
            numericAzimuthFrom.Value = 225;
            numericAzimuthTo.Value = 315;
        }

        /// <summary>
        /// The NW preset ends at 360, not 0, so From &lt; To and the wraparound case used by the N
        /// preset (315 to 45) is avoided.
        /// </summary>
        private void buttonAzNW_Click(object sender, EventArgs e)
        {
            numericAzimuthFrom.Value = 270;
            numericAzimuthTo.Value = 360;
        }

        private void buttonAzAll_Click(object sender, EventArgs e)
        {
            // The full circle with From below To, so no wraparound sector is used.
            numericAzimuthFrom.Value = 0;
            numericAzimuthTo.Value = 360;
        }

        private void numericAzimuthFrom_ValueChanged(object sender, EventArgs e)
        {
            UpdateSearchOptions();
        }

        private void numericAzimuthTo_ValueChanged(object sender, EventArgs e)
        {
            UpdateSearchOptions();
        }

        private void checkIgnoreAzimuthForNew_CheckedChanged(object sender, EventArgs e)
        {
            UpdateSearchOptions();
        }

        /// <summary>
        /// Rows whose N cell is null, such as the grid's new row, are skipped. Hidden rows are
        /// ticked too. Ticks are only added, so rows already ticked stay ticked.
        /// </summary>
        private void buttonSelectOver08_Click(object sender, EventArgs e)
        {
            int select_col_index = dataGridView1.Columns["Select"].Index;
            int num_col_index = dataGridView1.Columns["N"].Index;
            int col_corre_index = dataGridView1.Columns["Correlation"].Index;

            for (int i = 0; i < dataGridView1.Rows.Count; i++)
            {
                if (dataGridView1[num_col_index, i].Value != null)
                {
                    if ((float)dataGridView1[col_corre_index, i].Value >= 0.85f)
                    {
                        dataGridView1[select_col_index, i].Value = true;
                    }
                }
            }
        }

        /// <summary>
        /// 0.85 is excluded and 0.72 included, the same bounds as the second colour band in
        /// UpdateRowColor.
        /// </summary>
        private void buttonSelect07_08_Click(object sender, EventArgs e)
        {
            int select_col_index = dataGridView1.Columns["Select"].Index;
            int num_col_index = dataGridView1.Columns["N"].Index;
            int col_corre_index = dataGridView1.Columns["Correlation"].Index;

            for (int i = 0; i < dataGridView1.Rows.Count; i++)
            {
                if (dataGridView1[num_col_index, i].Value != null)
                {
                    if ((float)dataGridView1[col_corre_index, i].Value < 0.85f && (float)dataGridView1[col_corre_index, i].Value >= 0.72f)
                    {
                        dataGridView1[select_col_index, i].Value = true;
                    }
                }
            }
        }

        private void buttonSelectNew_Click(object sender, EventArgs e)
        {
            // Default DateTime (01.01.0001) marks a passport that has never been logged. Rows with
            // that Last_Log value count as new.
            DateTime never_logged = new DateTime();
            int select_col_index = dataGridView1.Columns["Select"].Index;
            int num_col_index = dataGridView1.Columns["N"].Index;
            int date_col_index = dataGridView1.Columns["Last_Log"].Index;

            for (int i = 0; i < dataGridView1.Rows.Count; i++)
            {
                if (dataGridView1[num_col_index, i].Value != null)
                {
                    if ((DateTime)dataGridView1[date_col_index, i].Value == never_logged)
                    {
                        dataGridView1[select_col_index, i].Value = true;
                    }
                }
            }
        }

        /// <summary>
        /// Unticks every data row, whether visible or not.
        /// </summary>
        private void buttonUnselectAll_Click(object sender, EventArgs e)
        {
            int select_col_index = dataGridView1.Columns["Select"].Index;
            int num_col_index = dataGridView1.Columns["N"].Index;

            for (int i = 0; i < dataGridView1.Rows.Count; i++)
            {
                if (dataGridView1[num_col_index, i].Value != null)
                {
                    dataGridView1[select_col_index, i].Value = false;
                }
            }
        }

        /// <summary>
        /// Called after each search and when the "only selected" box or either show-mode radio
        /// button changes.
        /// </summary>
        private void UpdateShowRows()
        {
            int select_col_index = dataGridView1.Columns["Select"].Index;
            int num_col_index = dataGridView1.Columns["N"].Index;

            // Checks "Show only selected" first. "One best" mode then hides any remaining row that
            // is not its group's best LSB or USB match.
            for (int i = 0; i < dataGridView1.Rows.Count; i++)
            {
                if (dataGridView1[num_col_index, i].Value != null)
                {
                    int passport_num = (int)dataGridView1[num_col_index, i].Value;
                    // The cast needs the Select cell to hold a bool, which PassportSearchDone puts
                    // there as false for each row.
                    bool is_selected = ((bool)dataGridView1[select_col_index, i].Value);
                    if ((checkShowOnlySelected.Checked && !is_selected))
                        dataGridView1.Rows[i].Visible = false;
                    else
                        dataGridView1.Rows[i].Visible = true;
                    // _results is indexed by the N value, so this test only applies to rows from
                    // the most recent passport search.
                    if (radioShowModeOneBest.Checked && dataGridView1.Rows[i].Visible && !_results[passport_num].IsBestLSBUSBValue)
                        dataGridView1.Rows[i].Visible = false;
                }
            }
        }


        private void checkShowOnlySelected_CheckedChanged(object sender, EventArgs e)
        {
            UpdateShowRows();
        }

        /// <summary>
        /// Scans table 0 row by row and returns the first match, or null when no row matches.
        /// </summary>
        private System.Data.DataRow FindREU_ROW(string khz, string id, string itu, string s_p)
        {
            string check_id = id.ToLower();
            string check_itu = itu.ToLower();
            foreach (System.Data.DataRow row in _REU_BASE.Tables[0].Rows)
            {
                // Only KHZ is compared without lower-casing the argument, and s_p is not used. The
                // first row matching on KHZ, ID and ITU is returned.
                if(row["KHZ"].ToString().ToLower()!=khz)
                    continue;
                if (row["ID"].ToString().ToLower() != check_id)
                    continue;
                if (row["ITU"].ToString().ToLower() != check_itu)
                    continue;
                return row;
            }
            return null;
        }

        /// <summary>
        /// Computes the signal levels again from the slot values and the measured interval. The
        /// aggregate is copied before sorting, so the sorted order does not change the array
        /// GetConvolution returned.
        /// </summary>
        private void GetDbValues(NDBPassportSearchResultData result, out float signal_delta_in_db, out float signal_delta_5_95_in_db)
        {
            float min_5percent_quantile;
            float max_95percent_quantile;
            bool level_filter_applied_low;
            bool level_filter_applied_high;
            int columns_count;
            int rows_count;
            // The level arguments are float.MinValue and float.MaxValue, the widest range a float
            // allows. rows_count from this call is passed on to the level calculation.
            float[] aggregate = ConvolutionFunctions.GetConvolution(result.SlotValues, (float)_spectrum_reader.FirstReader.GetTimeResolutionInSecondsPerPoint() * 1000f, result.IntervalMs, 0f, float.MinValue, float.MaxValue, 0f, null, null, out level_filter_applied_low, out level_filter_applied_high, out columns_count, out rows_count);
            float[] sorted_aggregate = new float[aggregate.Length];
            aggregate.CopyTo(sorted_aggregate, 0);
            Array.Sort(sorted_aggregate);
            CommonFunctions.GetLevelsForSortedAggregateValues(sorted_aggregate, rows_count, out signal_delta_in_db, out signal_delta_5_95_in_db, out min_5percent_quantile, out max_95percent_quantile);
        }

        /// <summary>
        /// Builds one hashtable per ticked, visible row and hands the list to REU_LIST. Receiver,
        /// antenna, QTH and all time fields are the same for every entry.
        /// </summary>
        private void buttonMakeREU_Click(object sender, EventArgs e)
        {
            if (_spectrum_reader == null)
            {
                MessageBox.Show("No data for search. Open file.");
                return;
            }

            string receiver = Settings.Default.Receiver;
            string antenna = Settings.Default.Antenna;
            string qth = Settings.Default.QTHLocator;
            // The log creation time is the current UTC time. The start date and time come from the
            // first reader's recorded start time, formatted day-month-year.
            string log_created_time = DateTime.UtcNow.ToString("dd.MM.yyyy HH:mm:ss");
            string iq_start_time = _spectrum_reader.FirstReader.Properties.HDSDRStartTime.ToString("dd.MM.yyyy HH:mm:ss.fff");
            string start_date = _spectrum_reader.FirstReader.Properties.HDSDRStartTime.ToString("dd.MM.yyyy");
            string start_time = _spectrum_reader.FirstReader.Properties.HDSDRStartTime.ToString("HH:mm");

            int num_col_index = dataGridView1.Columns["N"].Index;
            int select_col_index = dataGridView1.Columns["Select"].Index;            

            List<Hashtable> loggings = new List<Hashtable>();
            for (int i = 0; i < dataGridView1.Rows.Count; i++)
            {
                // Only rows that are visible and ticked are exported, so the display filters
                // narrow the log too.
                if (dataGridView1[num_col_index, i].Value != null && dataGridView1[num_col_index, i].Visible==true && (bool)dataGridView1[select_col_index, i].Value)
                {
                    int passport_num = (int)dataGridView1[num_col_index, i].Value;
                    NDBPassport passport = _PassportSearch_Mechanics.NDBPassports[passport_num];
                    NDBPassportSearchResultData result = _results[passport_num];


                    // find in reu_base
                    DataRow row = FindREU_ROW(passport.KHZ,passport.ID,passport.ITU,passport.S_P);
                    // Beacons not found in the REU base get a new row that is not added to the
                    // table. It only supplies the column names and KHZ, ITU, QTH and ID.
                    if (row == null)
                    {
                        row = _REU_BASE.Tables[0].NewRow();
                        row["KHZ"] = passport.KHZ;
                        row["ITU"] = passport.ITU;
                        row["QTH"] = "";
                        row["ID"] = passport.ID;
                    }

                    Hashtable logging = new Hashtable();
                    // Hash keys are the base column names in lower case. The fixed keys added
                    // below must not repeat any of them, or Hashtable.Add throws.
                    foreach (DataColumn c in row.Table.Columns)
                    {
                        // Every value is stored as a string. DBNull fields, such as those of a new
                        // unsaved row, become empty strings through ToString.
                        logging.Add(c.ColumnName.ToLower(), row[c.ColumnName].ToString());
                    }

                    // calculate signaldb values
                    float signal_delta;
                    float signal_delta_5_95;
                    GetDbValues(result, out signal_delta, out signal_delta_5_95);

                    logging.Add("rxqth", qth);
                    logging.Add("antenna", antenna);
                    logging.Add("receiver", receiver);
                    logging.Add("date", start_date);
                    logging.Add("time", start_time);
                    logging.Add("iqtimestart", iq_start_time);
                    logging.Add("logtime", log_created_time);
                    // Milliseconds are converted to seconds, for example 30500 ms gives "30.5".
                    // ToString uses the current culture.
                    logging.Add("measuredinterval", (result.IntervalMs / 1000f).ToString());
                    logging.Add("comment", "");
                    // The frequency in hertz as an integer string, without the dot used in the
                    // grid.
                    logging.Add("qrg", result.QRG_In_Herz.ToString());
                    logging.Add("signaldb", signal_delta.ToString("F2"));
                    logging.Add("signaldb_5_95", signal_delta_5_95.ToString("F2"));
                    
                    loggings.Add(logging);
                }
            }

            // REU_LIST receives the list through its constructor, and no reference to the instance
            // is kept here.
            new REU_LIST(loggings);
        }





        /// <summary>
        /// Switching modes raises CheckedChanged on both radio buttons, so rows are filtered twice
        /// with the same final result.
        /// </summary>
        private void radioShowModeOneBest_CheckedChanged(object sender, EventArgs e)
        {
            UpdateShowRows();
        }

        private void radioShowModeAll_CheckedChanged(object sender, EventArgs e)
        {
            UpdateShowRows();
        }

        /// <summary>
        /// Follows the same worker and modal progress pattern as the passport search, but takes the
        /// REU base instead of the passport selection. The From/To kHz range is converted to hertz,
        /// and the other two limits are fixed constants. The designer hides this button.
        /// </summary>
        private void buttonExperimentalSearch_Click(object sender, EventArgs e)
        {
            if (_spectrum_reader == null)
            {
                MessageBox.Show("No data for search. Open file.");
                return;
            }

            dataGridView1.Rows.Clear();

            CancelSkimmerObject cancel_obj = new CancelSkimmerObject();
            _progress_frm = new PassportSearchProgressForm(cancel_obj);
            _progress_frm.Text = "Start";
            Task.Factory.StartNew(() =>
            {
                try
                {
                    LetterNDBSearch_Mechanics.SearchByREUBase(_REU_BASE, _spectrum_reader, (int)numericFromKHZ.Value * 1000, (int)numericToKHZ.Value * 1000, 3000, 31000, this, _progress_frm, LetterSearchDone, cancel_obj);
                }
                catch (Exception ex)
                {
                    this.Invoke((MethodInvoker)(() =>
                    {
                        MessageBox.Show("Something went wrong: " + ex.Message);
                        _progress_frm.CloseAfterDone();
                    }));
                }

            });
            // show progress form
            _progress_frm.ShowDialog();
        }

        private void checkOldStyleDeviation_CheckedChanged(object sender, EventArgs e)
        {
            if (checkOldStyleDeviation.Checked)
            {
                labelDeviationStep.Text = "Deviation step";
                labelWideDeviationStep.Text = "Wide deviation step";
                // Old style uses a fractional deviation step (0.02 to 3.0) and a small wide step
                // (1 to 20). The new style switches both controls to whole-millisecond incline
                // steps.
                numericDeviationStep.Minimum = 0.02m;
                numericDeviationStep.Maximum = 3.0m;
                numericDeviationStep.Increment = 0.02m;
                numericDeviationStep.DecimalPlaces = 2;
                numericDeviationStep.Value = 0.5m;
                numericWideDeviationStep.Minimum = 1;
                numericWideDeviationStep.Maximum = 20;
                numericWideDeviationStep.Increment = 1;
                numericWideDeviationStep.DecimalPlaces = 0;
                numericWideDeviationStep.Value = 2;
            }
            else
            {
                labelDeviationStep.Text = "Incline step, ms";
                labelWideDeviationStep.Text = "Wide incline step";
                // Bounds are set before Value. Assigning 50 while the old maximum of 3 is still in
                // place would throw, whereas changing the bounds first only clamps the old value.
                numericDeviationStep.Minimum = 10;
                numericDeviationStep.Maximum = 200;
                numericDeviationStep.Increment = 5;
                numericDeviationStep.DecimalPlaces = 0;
                numericDeviationStep.Value = 50;
                numericWideDeviationStep.Minimum = 10;
                numericWideDeviationStep.Maximum = 400;
                numericWideDeviationStep.Increment = 10;
                numericWideDeviationStep.DecimalPlaces = 0;
                numericWideDeviationStep.Value = 200;
            }
        }

        private void buttonAddRangeAzimuth_Click(object sender, EventArgs e)
        {
            // Appends an empty slot. UpdateSearchOptions then overwrites it with the current
            // controls, which fixes the previous entry in the list.
            _Range_Azimuth_List.Add("");
            UpdateSearchOptions();
        }

        private void buttonClearRangeAzimuth_Click(object sender, EventArgs e)
        {
            // One empty slot is kept after clearing, so that UpdateSearchOptions replaces it and
            // the list never ends up empty.
            _Range_Azimuth_List.Clear();
            _Range_Azimuth_List.Add("");
            UpdateSearchOptions();
        }

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Disposes the components container when present, then lets the base form dispose its
        /// controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates the controls and wires their events. The column order added to dataGridView1
        /// here is the order Rows.Add in PassportSearchDone must follow. checkOldStyleDeviation
        /// starts checked and its handler is attached afterwards, so the old-style step ranges stay
        /// in place until Load clears the box.
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataVisualization.Charting.ChartArea chartArea1 = new System.Windows.Forms.DataVisualization.Charting.ChartArea();
            System.Windows.Forms.DataVisualization.Charting.Series series1 = new System.Windows.Forms.DataVisualization.Charting.Series();
            System.Windows.Forms.DataVisualization.Charting.Series series2 = new System.Windows.Forms.DataVisualization.Charting.Series();
            System.Windows.Forms.DataVisualization.Charting.Series series3 = new System.Windows.Forms.DataVisualization.Charting.Series();
            System.Windows.Forms.DataVisualization.Charting.Series series4 = new System.Windows.Forms.DataVisualization.Charting.Series();
            System.Windows.Forms.DataVisualization.Charting.ChartArea chartArea2 = new System.Windows.Forms.DataVisualization.Charting.ChartArea();
            System.Windows.Forms.DataVisualization.Charting.Series series5 = new System.Windows.Forms.DataVisualization.Charting.Series();
            System.Windows.Forms.DataVisualization.Charting.Series series6 = new System.Windows.Forms.DataVisualization.Charting.Series();
            System.Windows.Forms.DataVisualization.Charting.Series series7 = new System.Windows.Forms.DataVisualization.Charting.Series();
            System.Windows.Forms.DataVisualization.Charting.Series series8 = new System.Windows.Forms.DataVisualization.Charting.Series();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.N = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.KHZ = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ITU = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.col_SP = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Distance = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Azimuth = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.col_DB = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.QRG = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Offset = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.QRG_Delta = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Sec = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Ms_Delta = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Group = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Correlation = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Last_Log = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Select = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.Good = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.Double = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.Bad = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.From = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.REU = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.REU_Last = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.REU_Logs = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Heard = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Path = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.panel1 = new System.Windows.Forms.Panel();
            this.radioShowModeAll = new System.Windows.Forms.RadioButton();
            this.radioShowModeOneBest = new System.Windows.Forms.RadioButton();
            this.buttonShowPassportsList = new System.Windows.Forms.Button();
            this.buttonSelectNew = new System.Windows.Forms.Button();
            this.checkShowOnlySelected = new System.Windows.Forms.CheckBox();
            this.buttonSaveGoodBadMarks = new System.Windows.Forms.Button();
            this.buttonUnselectAll = new System.Windows.Forms.Button();
            this.buttonShowMap = new System.Windows.Forms.Button();
            this.buttonMakeREU = new System.Windows.Forms.Button();
            this.buttonSelect07_08 = new System.Windows.Forms.Button();
            this.buttonSelectOver08 = new System.Windows.Forms.Button();
            this.splitContainer2 = new System.Windows.Forms.SplitContainer();
            this.panel2 = new System.Windows.Forms.Panel();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.panel8 = new System.Windows.Forms.Panel();
            this.checkOldStyleDeviation = new System.Windows.Forms.CheckBox();
            this.numericDeviationStep = new System.Windows.Forms.NumericUpDown();
            this.labelDeviationStep = new System.Windows.Forms.Label();
            this.numericWideDeviationStep = new System.Windows.Forms.NumericUpDown();
            this.labelWideDeviationStep = new System.Windows.Forms.Label();
            this.numericWideDeviationMs = new System.Windows.Forms.NumericUpDown();
            this.labelWideDeviationMs = new System.Windows.Forms.Label();
            this.numericDeviationMs = new System.Windows.Forms.NumericUpDown();
            this.numericDeviationHz = new System.Windows.Forms.NumericUpDown();
            this.label11 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.buttonExperimentalSearch = new System.Windows.Forms.Button();
            this.panel5 = new System.Windows.Forms.Panel();
            this.label2 = new System.Windows.Forms.Label();
            this.labelNDBsApplied = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.labelPassportsApplied = new System.Windows.Forms.Label();
            this.buttonSearch = new System.Windows.Forms.Button();
            this.checkIgnoreRangeForNew = new System.Windows.Forms.CheckBox();
            this.panel4 = new System.Windows.Forms.Panel();
            this.comboRangeAzimuth = new System.Windows.Forms.ComboBox();
            this.label9 = new System.Windows.Forms.Label();
            this.buttonAddRangeAzimuth = new System.Windows.Forms.Button();
            this.numericKilometersRangeMax = new System.Windows.Forms.NumericUpDown();
            this.numericKilometersRange = new System.Windows.Forms.NumericUpDown();
            this.label1 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.numericAzimuthFrom = new System.Windows.Forms.NumericUpDown();
            this.numericAzimuthTo = new System.Windows.Forms.NumericUpDown();
            this.panel3 = new System.Windows.Forms.Panel();
            this.numericToKHZ = new System.Windows.Forms.NumericUpDown();
            this.label4 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.numericFromKHZ = new System.Windows.Forms.NumericUpDown();
            this.label5 = new System.Windows.Forms.Label();
            this.checkOnlyNew = new System.Windows.Forms.CheckBox();
            this.panel7 = new System.Windows.Forms.Panel();
            this.labelPassLSBUSB = new System.Windows.Forms.Label();
            this.labelPassCorr = new System.Windows.Forms.Label();
            this.labelPassAzi = new System.Windows.Forms.Label();
            this.labelPassKM = new System.Windows.Forms.Label();
            this.labelPassITU = new System.Windows.Forms.Label();
            this.labelPassID = new System.Windows.Forms.Label();
            this.splitContainer3 = new System.Windows.Forms.SplitContainer();
            this.pictureSonogramPassport = new System.Windows.Forms.PictureBox();
            this.pictureSonogramNDB = new System.Windows.Forms.PictureBox();
            this.chartAggregateNDB = new System.Windows.Forms.DataVisualization.Charting.Chart();
            this.chartAggregatePassport = new System.Windows.Forms.DataVisualization.Charting.Chart();
            this.buttonClearRangeAzimuth = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer2)).BeginInit();
            this.splitContainer2.Panel1.SuspendLayout();
            this.splitContainer2.Panel2.SuspendLayout();
            this.splitContainer2.SuspendLayout();
            this.panel2.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.panel8.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericDeviationStep)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericWideDeviationStep)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericWideDeviationMs)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericDeviationMs)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericDeviationHz)).BeginInit();
            this.panel5.SuspendLayout();
            this.panel4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericKilometersRangeMax)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericKilometersRange)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericAzimuthFrom)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericAzimuthTo)).BeginInit();
            this.panel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericToKHZ)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericFromKHZ)).BeginInit();
            this.panel7.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer3)).BeginInit();
            this.splitContainer3.Panel1.SuspendLayout();
            this.splitContainer3.Panel2.SuspendLayout();
            this.splitContainer3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureSonogramPassport)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureSonogramNDB)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chartAggregateNDB)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chartAggregatePassport)).BeginInit();
            this.SuspendLayout();
            // 
            // splitContainer1
            // 
            this.splitContainer1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Location = new System.Drawing.Point(0, 0);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Panel1.Controls.Add(this.dataGridView1);
            this.splitContainer1.Panel1.Controls.Add(this.panel1);
            this.splitContainer1.Panel2.Controls.Add(this.splitContainer2);
            this.splitContainer1.Size = new System.Drawing.Size(1358, 741);
            this.splitContainer1.SplitterDistance = 776;
            this.splitContainer1.TabIndex = 39;
            // 
            // dataGridView1
            // 
            this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView1.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.N,
            this.KHZ,
            this.ID,
            this.ITU,
            this.col_SP,
            this.Distance,
            this.Azimuth,
            this.col_DB,
            this.QRG,
            this.Offset,
            this.QRG_Delta,
            this.Sec,
            this.Ms_Delta,
            this.Group,
            this.Correlation,
            this.Last_Log,
            this.Select,
            this.Good,
            this.Double,
            this.Bad,
            this.From,
            this.REU,
            this.REU_Last,
            this.REU_Logs,
            this.Heard,
            this.Path});
            this.dataGridView1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridView1.Location = new System.Drawing.Point(0, 62);
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.RowHeadersVisible = false;
            this.dataGridView1.Size = new System.Drawing.Size(772, 675);
            this.dataGridView1.TabIndex = 0;
            this.dataGridView1.CellStateChanged += new System.Windows.Forms.DataGridViewCellStateChangedEventHandler(this.dataGridView1_CellStateChanged);
            // 
            // N
            // 
            this.N.HeaderText = "N";
            this.N.Name = "N";
            this.N.Width = 30;
            // 
            // KHZ
            // 
            this.KHZ.HeaderText = "KHZ";
            this.KHZ.Name = "KHZ";
            this.KHZ.Width = 60;
            // 
            // ID
            // 
            this.ID.HeaderText = "ID";
            this.ID.Name = "ID";
            this.ID.Width = 50;
            // 
            // ITU
            // 
            this.ITU.HeaderText = "ITU";
            this.ITU.Name = "ITU";
            this.ITU.Width = 50;
            // 
            // col_SP
            // 
            this.col_SP.HeaderText = "S/P";
            this.col_SP.Name = "col_SP";
            this.col_SP.Width = 35;
            // 
            // Distance
            // 
            this.Distance.HeaderText = "Distance";
            this.Distance.Name = "Distance";
            this.Distance.Width = 50;
            // 
            // Azimuth
            // 
            this.Azimuth.HeaderText = "Azimuth";
            this.Azimuth.Name = "Azimuth";
            this.Azimuth.Width = 50;
            // 
            // col_DB
            // 
            dataGridViewCellStyle1.Format = "F1";
            this.col_DB.DefaultCellStyle = dataGridViewCellStyle1;
            this.col_DB.HeaderText = "dB 5/95";
            this.col_DB.Name = "col_DB";
            this.col_DB.Width = 40;
            // 
            // QRG
            // 
            this.QRG.HeaderText = "QRG";
            this.QRG.Name = "QRG";
            this.QRG.Width = 60;
            // 
            // Offset
            // 
            this.Offset.HeaderText = "Offset / Pass.Offset";
            this.Offset.Name = "Offset";
            this.Offset.Width = 90;
            // 
            // QRG_Delta
            // 
            dataGridViewCellStyle2.Format = "F0";
            this.QRG_Delta.DefaultCellStyle = dataGridViewCellStyle2;
            this.QRG_Delta.HeaderText = "QRG Delta";
            this.QRG_Delta.Name = "QRG_Delta";
            this.QRG_Delta.Width = 40;
            // 
            // Sec
            // 
            dataGridViewCellStyle3.Format = "F3";
            this.Sec.DefaultCellStyle = dataGridViewCellStyle3;
            this.Sec.HeaderText = "Interval / Pass.Int";
            this.Sec.Name = "Sec";
            // 
            // Ms_Delta
            // 
            dataGridViewCellStyle4.Format = "F0";
            this.Ms_Delta.DefaultCellStyle = dataGridViewCellStyle4;
            this.Ms_Delta.HeaderText = "Ms Delta";
            this.Ms_Delta.Name = "Ms_Delta";
            this.Ms_Delta.Width = 40;
            // 
            // Group
            // 
            this.Group.HeaderText = "Group";
            this.Group.Name = "Group";
            this.Group.Width = 40;
            // 
            // Correlation
            // 
            dataGridViewCellStyle5.Format = "F2";
            this.Correlation.DefaultCellStyle = dataGridViewCellStyle5;
            this.Correlation.HeaderText = "Correlation";
            this.Correlation.Name = "Correlation";
            this.Correlation.Width = 44;
            // 
            // Last_Log
            // 
            this.Last_Log.HeaderText = "Last Log";
            this.Last_Log.Name = "Last_Log";
            this.Last_Log.Width = 110;
            // 
            // Select
            // 
            this.Select.HeaderText = "Select";
            this.Select.Name = "Select";
            this.Select.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.Select.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.Select.Width = 50;
            // 
            // Good
            // 
            this.Good.HeaderText = "Good";
            this.Good.Name = "Good";
            this.Good.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.Good.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.Good.Width = 40;
            // 
            // Double
            // 
            this.Double.HeaderText = "Double";
            this.Double.Name = "Double";
            this.Double.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.Double.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.Double.Width = 40;
            // 
            // Bad
            // 
            this.Bad.HeaderText = "Bad";
            this.Bad.Name = "Bad";
            this.Bad.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.Bad.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.Bad.Width = 50;
            // 
            // From
            // 
            this.From.HeaderText = "From";
            this.From.Name = "From";
            this.From.Width = 150;
            // 
            // REU
            // 
            this.REU.HeaderText = "REU";
            this.REU.Name = "REU";
            this.REU.Width = 70;
            // 
            // REU_Last
            // 
            this.REU_Last.HeaderText = "REU Last";
            this.REU_Last.Name = "REU_Last";
            this.REU_Last.Width = 50;
            // 
            // REU_Logs
            // 
            this.REU_Logs.HeaderText = "REU Logs";
            this.REU_Logs.Name = "REU_Logs";
            this.REU_Logs.Width = 30;
            // 
            // Heard
            // 
            this.Heard.HeaderText = "Heard";
            this.Heard.Name = "Heard";
            this.Heard.Width = 50;
            // 
            // Path
            // 
            this.Path.HeaderText = "Path";
            this.Path.Name = "Path";
            // 
            // panel1
            // 
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panel1.Controls.Add(this.radioShowModeAll);
            this.panel1.Controls.Add(this.radioShowModeOneBest);
            this.panel1.Controls.Add(this.buttonShowPassportsList);
            this.panel1.Controls.Add(this.buttonSelectNew);
            this.panel1.Controls.Add(this.checkShowOnlySelected);
            this.panel1.Controls.Add(this.buttonSaveGoodBadMarks);
            this.panel1.Controls.Add(this.buttonUnselectAll);
            this.panel1.Controls.Add(this.buttonShowMap);
            this.panel1.Controls.Add(this.buttonMakeREU);
            this.panel1.Controls.Add(this.buttonSelect07_08);
            this.panel1.Controls.Add(this.buttonSelectOver08);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(772, 62);
            this.panel1.TabIndex = 1;
            // 
            // radioShowModeAll
            // 
            this.radioShowModeAll.AutoSize = true;
            this.radioShowModeAll.Checked = true;
            this.radioShowModeAll.Location = new System.Drawing.Point(685, 40);
            this.radioShowModeAll.Name = "radioShowModeAll";
            this.radioShowModeAll.Size = new System.Drawing.Size(84, 17);
            this.radioShowModeAll.TabIndex = 11;
            this.radioShowModeAll.TabStop = true;
            this.radioShowModeAll.Text = "All passports";
            this.radioShowModeAll.UseVisualStyleBackColor = true;
            this.radioShowModeAll.CheckedChanged += new System.EventHandler(this.radioShowModeAll_CheckedChanged);
            // 
            // radioShowModeOneBest
            // 
            this.radioShowModeOneBest.AutoSize = true;
            this.radioShowModeOneBest.Location = new System.Drawing.Point(546, 40);
            this.radioShowModeOneBest.Name = "radioShowModeOneBest";
            this.radioShowModeOneBest.Size = new System.Drawing.Size(133, 17);
            this.radioShowModeOneBest.TabIndex = 10;
            this.radioShowModeOneBest.Text = "One best for LSB/USB";
            this.radioShowModeOneBest.UseVisualStyleBackColor = true;
            this.radioShowModeOneBest.CheckedChanged += new System.EventHandler(this.radioShowModeOneBest_CheckedChanged);
            // 
            // buttonShowPassportsList
            // 
            this.buttonShowPassportsList.Location = new System.Drawing.Point(187, 37);
            this.buttonShowPassportsList.Name = "buttonShowPassportsList";
            this.buttonShowPassportsList.Size = new System.Drawing.Size(119, 23);
            this.buttonShowPassportsList.TabIndex = 9;
            this.buttonShowPassportsList.Text = "Show All Passports";
            this.buttonShowPassportsList.UseVisualStyleBackColor = true;
            this.buttonShowPassportsList.Visible = false;
            this.buttonShowPassportsList.Click += new System.EventHandler(this.buttonShowPassportsList_Click);
            // 
            // buttonSelectNew
            // 
            this.buttonSelectNew.Location = new System.Drawing.Point(200, 3);
            this.buttonSelectNew.Name = "buttonSelectNew";
            this.buttonSelectNew.Size = new System.Drawing.Size(200, 23);
            this.buttonSelectNew.TabIndex = 8;
            this.buttonSelectNew.Text = "Select previously not logged NDBs";
            this.buttonSelectNew.UseVisualStyleBackColor = true;
            this.buttonSelectNew.Click += new System.EventHandler(this.buttonSelectNew_Click);
            // 
            // checkShowOnlySelected
            // 
            this.checkShowOnlySelected.AutoSize = true;
            this.checkShowOnlySelected.Location = new System.Drawing.Point(3, 32);
            this.checkShowOnlySelected.Name = "checkShowOnlySelected";
            this.checkShowOnlySelected.Size = new System.Drawing.Size(118, 17);
            this.checkShowOnlySelected.TabIndex = 7;
            this.checkShowOnlySelected.Text = "Show only selected";
            this.checkShowOnlySelected.UseVisualStyleBackColor = true;
            this.checkShowOnlySelected.CheckedChanged += new System.EventHandler(this.checkShowOnlySelected_CheckedChanged);
            // 
            // buttonSaveGoodBadMarks
            // 
            this.buttonSaveGoodBadMarks.Location = new System.Drawing.Point(127, 28);
            this.buttonSaveGoodBadMarks.Name = "buttonSaveGoodBadMarks";
            this.buttonSaveGoodBadMarks.Size = new System.Drawing.Size(239, 23);
            this.buttonSaveGoodBadMarks.TabIndex = 6;
            this.buttonSaveGoodBadMarks.Text = "Save P.Good and P.Bad marks for passports";
            this.buttonSaveGoodBadMarks.UseVisualStyleBackColor = true;
            // 
            // buttonUnselectAll
            // 
            this.buttonUnselectAll.Location = new System.Drawing.Point(406, 3);
            this.buttonUnselectAll.Name = "buttonUnselectAll";
            this.buttonUnselectAll.Size = new System.Drawing.Size(90, 23);
            this.buttonUnselectAll.TabIndex = 5;
            this.buttonUnselectAll.Text = "Unselect All";
            this.buttonUnselectAll.UseVisualStyleBackColor = true;
            this.buttonUnselectAll.Click += new System.EventHandler(this.buttonUnselectAll_Click);
            // 
            // buttonShowMap
            // 
            this.buttonShowMap.Location = new System.Drawing.Point(372, 28);
            this.buttonShowMap.Name = "buttonShowMap";
            this.buttonShowMap.Size = new System.Drawing.Size(75, 23);
            this.buttonShowMap.TabIndex = 3;
            this.buttonShowMap.Text = "Show Map";
            this.buttonShowMap.UseVisualStyleBackColor = true;
            // 
            // buttonMakeREU
            // 
            this.buttonMakeREU.Location = new System.Drawing.Point(564, 1);
            this.buttonMakeREU.Name = "buttonMakeREU";
            this.buttonMakeREU.Size = new System.Drawing.Size(205, 23);
            this.buttonMakeREU.TabIndex = 2;
            this.buttonMakeREU.Text = "Make REU Log from selected lines";
            this.buttonMakeREU.UseVisualStyleBackColor = true;
            this.buttonMakeREU.Click += new System.EventHandler(this.buttonMakeREU_Click);
            // 
            // buttonSelect07_08
            // 
            this.buttonSelect07_08.Location = new System.Drawing.Point(96, 3);
            this.buttonSelect07_08.Name = "buttonSelect07_08";
            this.buttonSelect07_08.Size = new System.Drawing.Size(102, 23);
            this.buttonSelect07_08.TabIndex = 1;
            this.buttonSelect07_08.Text = "Select 0.72 .. 0.85";
            this.buttonSelect07_08.UseVisualStyleBackColor = true;
            this.buttonSelect07_08.Click += new System.EventHandler(this.buttonSelect07_08_Click);
            // 
            // buttonSelectOver08
            // 
            this.buttonSelectOver08.Location = new System.Drawing.Point(3, 3);
            this.buttonSelectOver08.Name = "buttonSelectOver08";
            this.buttonSelectOver08.Size = new System.Drawing.Size(90, 23);
            this.buttonSelectOver08.TabIndex = 0;
            this.buttonSelectOver08.Text = "Select > 0.85";
            this.buttonSelectOver08.UseVisualStyleBackColor = true;
            this.buttonSelectOver08.Click += new System.EventHandler(this.buttonSelectOver08_Click);
            // 
            // splitContainer2
            // 
            this.splitContainer2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.splitContainer2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer2.Location = new System.Drawing.Point(0, 0);
            this.splitContainer2.Name = "splitContainer2";
            this.splitContainer2.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.splitContainer2.Panel1.Controls.Add(this.panel2);
            this.splitContainer2.Panel1.Controls.Add(this.panel7);
            this.splitContainer2.Panel2.Controls.Add(this.splitContainer3);
            this.splitContainer2.Size = new System.Drawing.Size(574, 737);
            this.splitContainer2.SplitterDistance = 336;
            this.splitContainer2.TabIndex = 0;
            // 
            // panel2
            // 
            this.panel2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel2.Controls.Add(this.groupBox1);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel2.Location = new System.Drawing.Point(0, 0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(572, 223);
            this.panel2.TabIndex = 5;
            // 
            // groupBox1
            // 
            this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox1.Controls.Add(this.panel8);
            this.groupBox1.Controls.Add(this.buttonExperimentalSearch);
            this.groupBox1.Controls.Add(this.panel5);
            this.groupBox1.Controls.Add(this.buttonSearch);
            this.groupBox1.Controls.Add(this.checkIgnoreRangeForNew);
            this.groupBox1.Controls.Add(this.panel4);
            this.groupBox1.Controls.Add(this.panel3);
            this.groupBox1.Controls.Add(this.checkOnlyNew);
            this.groupBox1.Location = new System.Drawing.Point(3, 4);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(564, 214);
            this.groupBox1.TabIndex = 4;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Search options";
            // 
            // panel8
            // 
            this.panel8.Controls.Add(this.checkOldStyleDeviation);
            this.panel8.Controls.Add(this.numericDeviationStep);
            this.panel8.Controls.Add(this.labelDeviationStep);
            this.panel8.Controls.Add(this.numericWideDeviationStep);
            this.panel8.Controls.Add(this.labelWideDeviationStep);
            this.panel8.Controls.Add(this.numericWideDeviationMs);
            this.panel8.Controls.Add(this.labelWideDeviationMs);
            this.panel8.Controls.Add(this.numericDeviationMs);
            this.panel8.Controls.Add(this.numericDeviationHz);
            this.panel8.Controls.Add(this.label11);
            this.panel8.Controls.Add(this.label10);
            this.panel8.Location = new System.Drawing.Point(240, 134);
            this.panel8.Name = "panel8";
            this.panel8.Size = new System.Drawing.Size(314, 71);
            this.panel8.TabIndex = 22;
            // 
            // checkOldStyleDeviation
            // 
            this.checkOldStyleDeviation.AutoSize = true;
            this.checkOldStyleDeviation.Checked = true;
            this.checkOldStyleDeviation.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkOldStyleDeviation.Location = new System.Drawing.Point(160, 48);
            this.checkOldStyleDeviation.Name = "checkOldStyleDeviation";
            this.checkOldStyleDeviation.Size = new System.Drawing.Size(89, 17);
            this.checkOldStyleDeviation.TabIndex = 31;
            this.checkOldStyleDeviation.Text = "Old style step";
            this.checkOldStyleDeviation.UseVisualStyleBackColor = true;
            this.checkOldStyleDeviation.CheckedChanged += new System.EventHandler(this.checkOldStyleDeviation_CheckedChanged);
            // 
            // numericDeviationStep
            // 
            this.numericDeviationStep.DecimalPlaces = 2;
            this.numericDeviationStep.Increment = new decimal(new int[] {
            2,
            0,
            0,
            131072});
            this.numericDeviationStep.Location = new System.Drawing.Point(81, 43);
            this.numericDeviationStep.Maximum = new decimal(new int[] {
            3,
            0,
            0,
            0});
            this.numericDeviationStep.Minimum = new decimal(new int[] {
            2,
            0,
            0,
            131072});
            this.numericDeviationStep.Name = "numericDeviationStep";
            this.numericDeviationStep.Size = new System.Drawing.Size(50, 20);
            this.numericDeviationStep.TabIndex = 30;
            this.numericDeviationStep.Value = new decimal(new int[] {
            5,
            0,
            0,
            65536});
            // 
            // labelDeviationStep
            // 
            this.labelDeviationStep.AutoSize = true;
            this.labelDeviationStep.Location = new System.Drawing.Point(4, 48);
            this.labelDeviationStep.Name = "labelDeviationStep";
            this.labelDeviationStep.Size = new System.Drawing.Size(75, 13);
            this.labelDeviationStep.TabIndex = 29;
            this.labelDeviationStep.Text = "Deviation step";
            // 
            // numericWideDeviationStep
            // 
            this.numericWideDeviationStep.Location = new System.Drawing.Point(261, 22);
            this.numericWideDeviationStep.Maximum = new decimal(new int[] {
            20,
            0,
            0,
            0});
            this.numericWideDeviationStep.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericWideDeviationStep.Name = "numericWideDeviationStep";
            this.numericWideDeviationStep.Size = new System.Drawing.Size(50, 20);
            this.numericWideDeviationStep.TabIndex = 28;
            this.numericWideDeviationStep.Value = new decimal(new int[] {
            2,
            0,
            0,
            0});
            // 
            // labelWideDeviationStep
            // 
            this.labelWideDeviationStep.AutoSize = true;
            this.labelWideDeviationStep.Location = new System.Drawing.Point(157, 25);
            this.labelWideDeviationStep.Name = "labelWideDeviationStep";
            this.labelWideDeviationStep.Size = new System.Drawing.Size(101, 13);
            this.labelWideDeviationStep.TabIndex = 27;
            this.labelWideDeviationStep.Text = "Wide deviation step";
            // 
            // numericWideDeviationMs
            // 
            this.numericWideDeviationMs.Increment = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.numericWideDeviationMs.Location = new System.Drawing.Point(261, 2);
            this.numericWideDeviationMs.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.numericWideDeviationMs.Minimum = new decimal(new int[] {
            50,
            0,
            0,
            0});
            this.numericWideDeviationMs.Name = "numericWideDeviationMs";
            this.numericWideDeviationMs.Size = new System.Drawing.Size(50, 20);
            this.numericWideDeviationMs.TabIndex = 26;
            this.numericWideDeviationMs.Value = new decimal(new int[] {
            300,
            0,
            0,
            0});
            // 
            // labelWideDeviationMs
            // 
            this.labelWideDeviationMs.AutoSize = true;
            this.labelWideDeviationMs.Location = new System.Drawing.Point(157, 5);
            this.labelWideDeviationMs.Name = "labelWideDeviationMs";
            this.labelWideDeviationMs.Size = new System.Drawing.Size(98, 13);
            this.labelWideDeviationMs.TabIndex = 25;
            this.labelWideDeviationMs.Text = "Wide deviation, Ms";
            // 
            // numericDeviationMs
            // 
            this.numericDeviationMs.Increment = new decimal(new int[] {
            5,
            0,
            0,
            0});
            this.numericDeviationMs.Location = new System.Drawing.Point(81, 22);
            this.numericDeviationMs.Maximum = new decimal(new int[] {
            300,
            0,
            0,
            0});
            this.numericDeviationMs.Name = "numericDeviationMs";
            this.numericDeviationMs.Size = new System.Drawing.Size(50, 20);
            this.numericDeviationMs.TabIndex = 24;
            this.numericDeviationMs.Value = new decimal(new int[] {
            50,
            0,
            0,
            0});
            // 
            // numericDeviationHz
            // 
            this.numericDeviationHz.Location = new System.Drawing.Point(81, 2);
            this.numericDeviationHz.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericDeviationHz.Name = "numericDeviationHz";
            this.numericDeviationHz.Size = new System.Drawing.Size(50, 20);
            this.numericDeviationHz.TabIndex = 23;
            this.numericDeviationHz.Value = new decimal(new int[] {
            25,
            0,
            0,
            0});
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(4, 27);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(72, 13);
            this.label11.TabIndex = 22;
            this.label11.Text = "Deviation, Ms";
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(4, 5);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(71, 13);
            this.label10.TabIndex = 21;
            this.label10.Text = "Deviation, Hz";
            // 
            // buttonExperimentalSearch
            // 
            this.buttonExperimentalSearch.Location = new System.Drawing.Point(131, 182);
            this.buttonExperimentalSearch.Name = "buttonExperimentalSearch";
            this.buttonExperimentalSearch.Size = new System.Drawing.Size(97, 23);
            this.buttonExperimentalSearch.TabIndex = 20;
            this.buttonExperimentalSearch.Text = "Search by letters";
            this.buttonExperimentalSearch.UseVisualStyleBackColor = true;
            this.buttonExperimentalSearch.Visible = false;
            this.buttonExperimentalSearch.Click += new System.EventHandler(this.buttonExperimentalSearch_Click);
            // 
            // panel5
            // 
            this.panel5.Controls.Add(this.label2);
            this.panel5.Controls.Add(this.labelNDBsApplied);
            this.panel5.Controls.Add(this.label3);
            this.panel5.Controls.Add(this.labelPassportsApplied);
            this.panel5.Location = new System.Drawing.Point(6, 138);
            this.panel5.Name = "panel5";
            this.panel5.Size = new System.Drawing.Size(228, 38);
            this.panel5.TabIndex = 19;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.label2.Location = new System.Drawing.Point(3, 1);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(111, 13);
            this.label2.TabIndex = 7;
            this.label2.Text = "Passports applied:";
            // 
            // labelNDBsApplied
            // 
            this.labelNDBsApplied.AutoSize = true;
            this.labelNDBsApplied.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.labelNDBsApplied.Location = new System.Drawing.Point(115, 23);
            this.labelNDBsApplied.Name = "labelNDBsApplied";
            this.labelNDBsApplied.Size = new System.Drawing.Size(19, 13);
            this.labelNDBsApplied.TabIndex = 15;
            this.labelNDBsApplied.Text = "...";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.label3.Location = new System.Drawing.Point(3, 23);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(88, 13);
            this.label3.TabIndex = 8;
            this.label3.Text = "NDBs applied:";
            // 
            // labelPassportsApplied
            // 
            this.labelPassportsApplied.AutoSize = true;
            this.labelPassportsApplied.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.labelPassportsApplied.Location = new System.Drawing.Point(115, 1);
            this.labelPassportsApplied.Name = "labelPassportsApplied";
            this.labelPassportsApplied.Size = new System.Drawing.Size(19, 13);
            this.labelPassportsApplied.TabIndex = 14;
            this.labelPassportsApplied.Text = "...";
            // 
            // buttonSearch
            // 
            this.buttonSearch.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.buttonSearch.Location = new System.Drawing.Point(8, 182);
            this.buttonSearch.Name = "buttonSearch";
            this.buttonSearch.Size = new System.Drawing.Size(117, 23);
            this.buttonSearch.TabIndex = 1;
            this.buttonSearch.Text = "Search";
            this.buttonSearch.UseVisualStyleBackColor = true;
            this.buttonSearch.Click += new System.EventHandler(this.buttonSearch_Click);
            // 
            // checkIgnoreRangeForNew
            // 
            this.checkIgnoreRangeForNew.AutoSize = true;
            this.checkIgnoreRangeForNew.Location = new System.Drawing.Point(270, 119);
            this.checkIgnoreRangeForNew.Name = "checkIgnoreRangeForNew";
            this.checkIgnoreRangeForNew.Size = new System.Drawing.Size(267, 17);
            this.checkIgnoreRangeForNew.TabIndex = 16;
            this.checkIgnoreRangeForNew.Text = "Don\'t apply range and azimuth restrictions to \"new\"";
            this.checkIgnoreRangeForNew.UseVisualStyleBackColor = true;
            this.checkIgnoreRangeForNew.CheckedChanged += new System.EventHandler(this.checkOnlyNew_CheckedChanged);
            // 
            // panel4
            // 
            this.panel4.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panel4.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel4.Controls.Add(this.buttonClearRangeAzimuth);
            this.panel4.Controls.Add(this.comboRangeAzimuth);
            this.panel4.Controls.Add(this.label9);
            this.panel4.Controls.Add(this.buttonAddRangeAzimuth);
            this.panel4.Controls.Add(this.numericKilometersRangeMax);
            this.panel4.Controls.Add(this.numericKilometersRange);
            this.panel4.Controls.Add(this.label1);
            this.panel4.Controls.Add(this.label7);
            this.panel4.Controls.Add(this.numericAzimuthFrom);
            this.panel4.Controls.Add(this.numericAzimuthTo);
            this.panel4.Location = new System.Drawing.Point(6, 38);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(552, 76);
            this.panel4.TabIndex = 18;
            // 
            // comboRangeAzimuth
            // 
            this.comboRangeAzimuth.FormattingEnabled = true;
            this.comboRangeAzimuth.Location = new System.Drawing.Point(100, 26);
            this.comboRangeAzimuth.Name = "comboRangeAzimuth";
            this.comboRangeAzimuth.Size = new System.Drawing.Size(447, 21);
            this.comboRangeAzimuth.TabIndex = 21;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(5, 29);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(96, 13);
            this.label9.TabIndex = 19;
            this.label9.Text = "Range-azimuth list:";
            // 
            // buttonAddRangeAzimuth
            // 
            this.buttonAddRangeAzimuth.Location = new System.Drawing.Point(342, 2);
            this.buttonAddRangeAzimuth.Name = "buttonAddRangeAzimuth";
            this.buttonAddRangeAzimuth.Size = new System.Drawing.Size(111, 23);
            this.buttonAddRangeAzimuth.TabIndex = 18;
            this.buttonAddRangeAzimuth.Text = "Add range-azimuth";
            this.buttonAddRangeAzimuth.UseVisualStyleBackColor = true;
            this.buttonAddRangeAzimuth.Click += new System.EventHandler(this.buttonAddRangeAzimuth_Click);
            // 
            // numericKilometersRangeMax
            // 
            this.numericKilometersRangeMax.Increment = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.numericKilometersRangeMax.Location = new System.Drawing.Point(124, 4);
            this.numericKilometersRangeMax.Maximum = new decimal(new int[] {
            20000,
            0,
            0,
            0});
            this.numericKilometersRangeMax.Name = "numericKilometersRangeMax";
            this.numericKilometersRangeMax.Size = new System.Drawing.Size(70, 20);
            this.numericKilometersRangeMax.TabIndex = 17;
            this.numericKilometersRangeMax.Value = new decimal(new int[] {
            12000,
            0,
            0,
            0});
            this.numericKilometersRangeMax.ValueChanged += new System.EventHandler(this.numericKilometersRange_ValueChanged);
            // 
            // numericKilometersRange
            // 
            this.numericKilometersRange.Increment = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.numericKilometersRange.Location = new System.Drawing.Point(66, 4);
            this.numericKilometersRange.Maximum = new decimal(new int[] {
            10000,
            0,
            0,
            0});
            this.numericKilometersRange.Name = "numericKilometersRange";
            this.numericKilometersRange.Size = new System.Drawing.Size(57, 20);
            this.numericKilometersRange.TabIndex = 4;
            this.numericKilometersRange.ValueChanged += new System.EventHandler(this.numericKilometersRange_ValueChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(5, 7);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(62, 13);
            this.label1.TabIndex = 5;
            this.label1.Text = "Range (km)";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(196, 7);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(44, 13);
            this.label7.TabIndex = 5;
            this.label7.Text = "Azimuth";
            // 
            // numericAzimuthFrom
            // 
            this.numericAzimuthFrom.Location = new System.Drawing.Point(240, 4);
            this.numericAzimuthFrom.Maximum = new decimal(new int[] {
            360,
            0,
            0,
            0});
            this.numericAzimuthFrom.Name = "numericAzimuthFrom";
            this.numericAzimuthFrom.Size = new System.Drawing.Size(50, 20);
            this.numericAzimuthFrom.TabIndex = 4;
            this.numericAzimuthFrom.ValueChanged += new System.EventHandler(this.numericAzimuthFrom_ValueChanged);
            // 
            // numericAzimuthTo
            // 
            this.numericAzimuthTo.Location = new System.Drawing.Point(291, 4);
            this.numericAzimuthTo.Maximum = new decimal(new int[] {
            360,
            0,
            0,
            0});
            this.numericAzimuthTo.Name = "numericAzimuthTo";
            this.numericAzimuthTo.Size = new System.Drawing.Size(50, 20);
            this.numericAzimuthTo.TabIndex = 17;
            this.numericAzimuthTo.Value = new decimal(new int[] {
            360,
            0,
            0,
            0});
            this.numericAzimuthTo.ValueChanged += new System.EventHandler(this.numericAzimuthTo_ValueChanged);
            // 
            // panel3
            // 
            this.panel3.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panel3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel3.Controls.Add(this.numericToKHZ);
            this.panel3.Controls.Add(this.label4);
            this.panel3.Controls.Add(this.label6);
            this.panel3.Controls.Add(this.numericFromKHZ);
            this.panel3.Controls.Add(this.label5);
            this.panel3.Location = new System.Drawing.Point(6, 13);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(552, 26);
            this.panel3.TabIndex = 17;
            // 
            // numericToKHZ
            // 
            this.numericToKHZ.Location = new System.Drawing.Point(178, 3);
            this.numericToKHZ.Maximum = new decimal(new int[] {
            30000,
            0,
            0,
            0});
            this.numericToKHZ.Name = "numericToKHZ";
            this.numericToKHZ.Size = new System.Drawing.Size(57, 20);
            this.numericToKHZ.TabIndex = 12;
            this.numericToKHZ.Value = new decimal(new int[] {
            30000,
            0,
            0,
            0});
            this.numericToKHZ.ValueChanged += new System.EventHandler(this.numericToKHZ_ValueChanged);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(3, 5);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(90, 13);
            this.label4.TabIndex = 9;
            this.label4.Text = "Frequency range:";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(241, 5);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(26, 13);
            this.label6.TabIndex = 13;
            this.label6.Text = "kHz";
            // 
            // numericFromKHZ
            // 
            this.numericFromKHZ.Location = new System.Drawing.Point(99, 3);
            this.numericFromKHZ.Maximum = new decimal(new int[] {
            1400,
            0,
            0,
            0});
            this.numericFromKHZ.Name = "numericFromKHZ";
            this.numericFromKHZ.Size = new System.Drawing.Size(57, 20);
            this.numericFromKHZ.TabIndex = 10;
            this.numericFromKHZ.ValueChanged += new System.EventHandler(this.numericFromKHZ_ValueChanged);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(162, 5);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(10, 13);
            this.label5.TabIndex = 11;
            this.label5.Text = "-";
            // 
            // checkOnlyNew
            // 
            this.checkOnlyNew.AutoSize = true;
            this.checkOnlyNew.Location = new System.Drawing.Point(6, 119);
            this.checkOnlyNew.Name = "checkOnlyNew";
            this.checkOnlyNew.Size = new System.Drawing.Size(258, 17);
            this.checkOnlyNew.TabIndex = 6;
            this.checkOnlyNew.Text = "Search only previously not logged (\"new\") NDBs ";
            this.checkOnlyNew.UseVisualStyleBackColor = true;
            this.checkOnlyNew.CheckedChanged += new System.EventHandler(this.checkOnlyNew_CheckedChanged);
            // 
            // panel7
            // 
            this.panel7.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panel7.Controls.Add(this.labelPassLSBUSB);
            this.panel7.Controls.Add(this.labelPassCorr);
            this.panel7.Controls.Add(this.labelPassAzi);
            this.panel7.Controls.Add(this.labelPassKM);
            this.panel7.Controls.Add(this.labelPassITU);
            this.panel7.Controls.Add(this.labelPassID);
            this.panel7.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel7.Location = new System.Drawing.Point(0, 222);
            this.panel7.Name = "panel7";
            this.panel7.Size = new System.Drawing.Size(572, 112);
            this.panel7.TabIndex = 6;
            // 
            // labelPassLSBUSB
            // 
            this.labelPassLSBUSB.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.labelPassLSBUSB.AutoSize = true;
            this.labelPassLSBUSB.Font = new System.Drawing.Font("Arial Narrow", 24F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.labelPassLSBUSB.ForeColor = System.Drawing.Color.Indigo;
            this.labelPassLSBUSB.Location = new System.Drawing.Point(9, 62);
            this.labelPassLSBUSB.Name = "labelPassLSBUSB";
            this.labelPassLSBUSB.Size = new System.Drawing.Size(92, 37);
            this.labelPassLSBUSB.TabIndex = 5;
            this.labelPassLSBUSB.Text = "+2222";
            // 
            // labelPassCorr
            // 
            this.labelPassCorr.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.labelPassCorr.AutoSize = true;
            this.labelPassCorr.Font = new System.Drawing.Font("Arial Narrow", 36F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.labelPassCorr.ForeColor = System.Drawing.Color.Gainsboro;
            this.labelPassCorr.Location = new System.Drawing.Point(341, 6);
            this.labelPassCorr.Name = "labelPassCorr";
            this.labelPassCorr.Size = new System.Drawing.Size(102, 57);
            this.labelPassCorr.TabIndex = 4;
            this.labelPassCorr.Text = "0,99";
            // 
            // labelPassAzi
            // 
            this.labelPassAzi.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.labelPassAzi.AutoSize = true;
            this.labelPassAzi.Font = new System.Drawing.Font("Arial Narrow", 24F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.labelPassAzi.ForeColor = System.Drawing.Color.Gray;
            this.labelPassAzi.Location = new System.Drawing.Point(370, 62);
            this.labelPassAzi.Name = "labelPassAzi";
            this.labelPassAzi.Size = new System.Drawing.Size(75, 37);
            this.labelPassAzi.TabIndex = 3;
            this.labelPassAzi.Text = "333°";
            // 
            // labelPassKM
            // 
            this.labelPassKM.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.labelPassKM.AutoSize = true;
            this.labelPassKM.Font = new System.Drawing.Font("Arial Narrow", 24F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.labelPassKM.ForeColor = System.Drawing.Color.PaleVioletRed;
            this.labelPassKM.Location = new System.Drawing.Point(242, 62);
            this.labelPassKM.Name = "labelPassKM";
            this.labelPassKM.Size = new System.Drawing.Size(122, 37);
            this.labelPassKM.TabIndex = 2;
            this.labelPassKM.Text = "5555 km";
            // 
            // labelPassITU
            // 
            this.labelPassITU.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.labelPassITU.AutoSize = true;
            this.labelPassITU.Font = new System.Drawing.Font("Arial Narrow", 24F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.labelPassITU.ForeColor = System.Drawing.Color.DodgerBlue;
            this.labelPassITU.Location = new System.Drawing.Point(114, 62);
            this.labelPassITU.Name = "labelPassITU";
            this.labelPassITU.Size = new System.Drawing.Size(122, 37);
            this.labelPassITU.TabIndex = 1;
            this.labelPassITU.Text = "CAN-QC";
            // 
            // labelPassID
            // 
            this.labelPassID.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.labelPassID.AutoSize = true;
            this.labelPassID.Font = new System.Drawing.Font("Arial Narrow", 36F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.labelPassID.ForeColor = System.Drawing.Color.Black;
            this.labelPassID.Location = new System.Drawing.Point(0, 6);
            this.labelPassID.Name = "labelPassID";
            this.labelPassID.Size = new System.Drawing.Size(259, 57);
            this.labelPassID.TabIndex = 0;
            this.labelPassID.Text = "1055.5-4JRR";
            // 
            // splitContainer3
            // 
            this.splitContainer3.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.splitContainer3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer3.Location = new System.Drawing.Point(0, 0);
            this.splitContainer3.Name = "splitContainer3";
            this.splitContainer3.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.splitContainer3.Panel1.Controls.Add(this.pictureSonogramPassport);
            this.splitContainer3.Panel1.Controls.Add(this.pictureSonogramNDB);
            this.splitContainer3.Panel2.AutoScroll = true;
            this.splitContainer3.Panel2.Controls.Add(this.chartAggregateNDB);
            this.splitContainer3.Panel2.Controls.Add(this.chartAggregatePassport);
            this.splitContainer3.Size = new System.Drawing.Size(572, 395);
            this.splitContainer3.SplitterDistance = 169;
            this.splitContainer3.TabIndex = 1;
            // 
            // pictureSonogramPassport
            // 
            this.pictureSonogramPassport.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pictureSonogramPassport.Location = new System.Drawing.Point(0, 0);
            this.pictureSonogramPassport.Name = "pictureSonogramPassport";
            this.pictureSonogramPassport.Size = new System.Drawing.Size(568, 81);
            this.pictureSonogramPassport.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureSonogramPassport.TabIndex = 2;
            this.pictureSonogramPassport.TabStop = false;
            // 
            // pictureSonogramNDB
            // 
            this.pictureSonogramNDB.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pictureSonogramNDB.Location = new System.Drawing.Point(0, 80);
            this.pictureSonogramNDB.Name = "pictureSonogramNDB";
            this.pictureSonogramNDB.Size = new System.Drawing.Size(568, 82);
            this.pictureSonogramNDB.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureSonogramNDB.TabIndex = 38;
            this.pictureSonogramNDB.TabStop = false;
            // 
            // chartAggregateNDB
            // 
            chartArea1.AxisX.Minimum = 0D;
            chartArea1.AxisY.IntervalAutoMode = System.Windows.Forms.DataVisualization.Charting.IntervalAutoMode.VariableCount;
            chartArea1.Name = "ChartArea1";
            this.chartAggregateNDB.ChartAreas.Add(chartArea1);
            this.chartAggregateNDB.Dock = System.Windows.Forms.DockStyle.Fill;
            this.chartAggregateNDB.Location = new System.Drawing.Point(0, 115);
            this.chartAggregateNDB.Margin = new System.Windows.Forms.Padding(4);
            this.chartAggregateNDB.Name = "chartAggregateNDB";
            series1.ChartArea = "ChartArea1";
            series1.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Line;
            series1.Name = "Series1";
            series2.BorderWidth = 3;
            series2.ChartArea = "ChartArea1";
            series2.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Line;
            series2.Name = "Series2";
            series3.ChartArea = "ChartArea1";
            series3.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Area;
            series3.Name = "Series3";
            series4.BorderWidth = 3;
            series4.ChartArea = "ChartArea1";
            series4.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Line;
            series4.Name = "Series4";
            this.chartAggregateNDB.Series.Add(series1);
            this.chartAggregateNDB.Series.Add(series2);
            this.chartAggregateNDB.Series.Add(series3);
            this.chartAggregateNDB.Series.Add(series4);
            this.chartAggregateNDB.Size = new System.Drawing.Size(568, 103);
            this.chartAggregateNDB.TabIndex = 42;
            this.chartAggregateNDB.TabStop = false;
            this.chartAggregateNDB.Text = "chart1";
            // 
            // chartAggregatePassport
            // 
            chartArea2.AxisX.Minimum = 0D;
            chartArea2.AxisY.IntervalAutoMode = System.Windows.Forms.DataVisualization.Charting.IntervalAutoMode.VariableCount;
            chartArea2.Name = "ChartArea1";
            this.chartAggregatePassport.ChartAreas.Add(chartArea2);
            this.chartAggregatePassport.Dock = System.Windows.Forms.DockStyle.Top;
            this.chartAggregatePassport.Location = new System.Drawing.Point(0, 0);
            this.chartAggregatePassport.Margin = new System.Windows.Forms.Padding(4);
            this.chartAggregatePassport.Name = "chartAggregatePassport";
            series5.ChartArea = "ChartArea1";
            series5.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Line;
            series5.Name = "Series1";
            series6.BorderWidth = 3;
            series6.ChartArea = "ChartArea1";
            series6.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Line;
            series6.Name = "Series2";
            series7.ChartArea = "ChartArea1";
            series7.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Area;
            series7.Name = "Series3";
            series8.BorderWidth = 3;
            series8.ChartArea = "ChartArea1";
            series8.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Line;
            series8.Name = "Series4";
            this.chartAggregatePassport.Series.Add(series5);
            this.chartAggregatePassport.Series.Add(series6);
            this.chartAggregatePassport.Series.Add(series7);
            this.chartAggregatePassport.Series.Add(series8);
            this.chartAggregatePassport.Size = new System.Drawing.Size(568, 115);
            this.chartAggregatePassport.TabIndex = 35;
            this.chartAggregatePassport.TabStop = false;
            this.chartAggregatePassport.Text = "chart1";
            // 
            // buttonClearRangeAzimuth
            // 
            this.buttonClearRangeAzimuth.Location = new System.Drawing.Point(455, 2);
            this.buttonClearRangeAzimuth.Name = "buttonClearRangeAzimuth";
            this.buttonClearRangeAzimuth.Size = new System.Drawing.Size(89, 23);
            this.buttonClearRangeAzimuth.TabIndex = 22;
            this.buttonClearRangeAzimuth.Text = "Clear";
            this.buttonClearRangeAzimuth.UseVisualStyleBackColor = true;
            this.buttonClearRangeAzimuth.Click += new System.EventHandler(this.buttonClearRangeAzimuth_Click);
            // 
            // PassportSearchNew
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1358, 741);
            this.Controls.Add(this.splitContainer1);
            this.Name = "PassportSearchNew";
            this.Text = "PassportSearchNew";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.PassportSearchNew_FormClosing);
            this.Load += new System.EventHandler(this.PassportSearchNew_Load);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.splitContainer2.Panel1.ResumeLayout(false);
            this.splitContainer2.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer2)).EndInit();
            this.splitContainer2.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.panel8.ResumeLayout(false);
            this.panel8.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericDeviationStep)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericWideDeviationStep)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericWideDeviationMs)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericDeviationMs)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericDeviationHz)).EndInit();
            this.panel5.ResumeLayout(false);
            this.panel5.PerformLayout();
            this.panel4.ResumeLayout(false);
            this.panel4.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericKilometersRangeMax)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericKilometersRange)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericAzimuthFrom)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericAzimuthTo)).EndInit();
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericToKHZ)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericFromKHZ)).EndInit();
            this.panel7.ResumeLayout(false);
            this.panel7.PerformLayout();
            this.splitContainer3.Panel1.ResumeLayout(false);
            this.splitContainer3.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer3)).EndInit();
            this.splitContainer3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureSonogramPassport)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureSonogramNDB)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chartAggregateNDB)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chartAggregatePassport)).EndInit();
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.DataGridView dataGridView1;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Button buttonShowPassportsList;
        private System.Windows.Forms.Button buttonSelectNew;
        private System.Windows.Forms.CheckBox checkShowOnlySelected;
        private System.Windows.Forms.Button buttonSaveGoodBadMarks;
        private System.Windows.Forms.Button buttonUnselectAll;
        private System.Windows.Forms.Button buttonShowMap;
        private System.Windows.Forms.Button buttonMakeREU;
        private System.Windows.Forms.Button buttonSelect07_08;
        private System.Windows.Forms.Button buttonSelectOver08;
        private System.Windows.Forms.SplitContainer splitContainer2;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label labelNDBsApplied;
        private System.Windows.Forms.Label labelPassportsApplied;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.NumericUpDown numericToKHZ;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.NumericUpDown numericFromKHZ;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.CheckBox checkOnlyNew;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.NumericUpDown numericKilometersRange;
        private System.Windows.Forms.Button buttonSearch;
        private System.Windows.Forms.SplitContainer splitContainer3;
        private System.Windows.Forms.PictureBox pictureSonogramPassport;
        private System.Windows.Forms.PictureBox pictureSonogramNDB;
        /// <summary>
        /// Public fields, unlike the other controls. Only Series[0] of each chart is filled, on row
        /// selection, and the other three series are left empty here.
        /// </summary>
        public System.Windows.Forms.DataVisualization.Charting.Chart chartAggregateNDB;
        public System.Windows.Forms.DataVisualization.Charting.Chart chartAggregatePassport;
        private System.Windows.Forms.CheckBox checkIgnoreRangeForNew;
        private System.Windows.Forms.Panel panel5;
        private System.Windows.Forms.Panel panel4;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.NumericUpDown numericAzimuthTo;
        private System.Windows.Forms.NumericUpDown numericAzimuthFrom;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Panel panel7;
        private System.Windows.Forms.Label labelPassCorr;
        private System.Windows.Forms.Label labelPassAzi;
        private System.Windows.Forms.Label labelPassKM;
        private System.Windows.Forms.Label labelPassITU;
        private System.Windows.Forms.Label labelPassID;
        private System.Windows.Forms.RadioButton radioShowModeAll;
        private System.Windows.Forms.RadioButton radioShowModeOneBest;
        private System.Windows.Forms.Label labelPassLSBUSB;
        private System.Windows.Forms.Button buttonExperimentalSearch;
        private System.Windows.Forms.NumericUpDown numericKilometersRangeMax;
        private System.Windows.Forms.Panel panel8;
        private System.Windows.Forms.NumericUpDown numericWideDeviationStep;
        private System.Windows.Forms.Label labelWideDeviationStep;
        private System.Windows.Forms.NumericUpDown numericWideDeviationMs;
        private System.Windows.Forms.Label labelWideDeviationMs;
        private System.Windows.Forms.NumericUpDown numericDeviationMs;
        private System.Windows.Forms.NumericUpDown numericDeviationHz;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.NumericUpDown numericDeviationStep;
        private System.Windows.Forms.Label labelDeviationStep;
        private System.Windows.Forms.DataGridViewTextBoxColumn N;
        private System.Windows.Forms.DataGridViewTextBoxColumn KHZ;
        private System.Windows.Forms.DataGridViewTextBoxColumn ID;
        private System.Windows.Forms.DataGridViewTextBoxColumn ITU;
        private System.Windows.Forms.DataGridViewTextBoxColumn col_SP;
        private System.Windows.Forms.DataGridViewTextBoxColumn Distance;
        private System.Windows.Forms.DataGridViewTextBoxColumn Azimuth;
        private System.Windows.Forms.DataGridViewTextBoxColumn col_DB;
        private System.Windows.Forms.DataGridViewTextBoxColumn QRG;
        private System.Windows.Forms.DataGridViewTextBoxColumn Offset;
        private System.Windows.Forms.DataGridViewTextBoxColumn QRG_Delta;
        private System.Windows.Forms.DataGridViewTextBoxColumn Sec;
        private System.Windows.Forms.DataGridViewTextBoxColumn Ms_Delta;
        /// <summary>
        /// Passed by reference to dataGridView1.Sort in both completion callbacks.
        /// </summary>
        private System.Windows.Forms.DataGridViewTextBoxColumn Group;
        private System.Windows.Forms.DataGridViewTextBoxColumn Correlation;
        private System.Windows.Forms.DataGridViewTextBoxColumn Last_Log;
        /// <summary>
        /// Its ticked state is read by UpdateShowRows and by the REU export, and set by the select
        /// and unselect buttons.
        /// </summary>
        private System.Windows.Forms.DataGridViewCheckBoxColumn Select;
        private System.Windows.Forms.DataGridViewCheckBoxColumn Good;
        private System.Windows.Forms.DataGridViewCheckBoxColumn Double;
        private System.Windows.Forms.DataGridViewCheckBoxColumn Bad;
        private System.Windows.Forms.DataGridViewTextBoxColumn From;
        private System.Windows.Forms.DataGridViewTextBoxColumn REU;
        private System.Windows.Forms.DataGridViewTextBoxColumn REU_Last;
        private System.Windows.Forms.DataGridViewTextBoxColumn REU_Logs;
        private System.Windows.Forms.DataGridViewTextBoxColumn Heard;
        private System.Windows.Forms.DataGridViewTextBoxColumn Path;
        /// <summary>
        /// Its Checked value is passed to the search as the deviation mode, alongside the two step
        /// values whose ranges it switches.
        /// </summary>
        private System.Windows.Forms.CheckBox checkOldStyleDeviation;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Button buttonAddRangeAzimuth;
        /// <summary>
        /// Its items hold the search history, while its Text mirrors the joined range-azimuth list.
        /// A Search click pushes that Text to the top of the items.
        /// </summary>
        private System.Windows.Forms.ComboBox comboRangeAzimuth;
        private System.Windows.Forms.Button buttonClearRangeAzimuth;
    }
}
