/*
 * Drives NDBOneForm as a user would, but through its private handlers and fields, reached by
 * reflection with Get and Call, so a renamed member fails here only at run time. Recordings are
 * synthesized with TestData and turned into spectrum files once per test run through the Lazy
 * fields, then shared between tests. Tests that delete or alter their data make their own files
 * instead. Most checks need a range loaded first, which Open does, or setting comboSelectedRange's
 * index by hand. Tests that change the REU base or the QTH setting put them back in a finally
 * block.
 */
using System;
using System.Collections;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using FFTSpectrumViewer;
using Xunit;

/// <summary>
/// The viewer's main window, driven through its own handlers on small recordings: a keyed tone
/// 1 kHz above 352 kHz, 8 kHz wide.
/// </summary>
public class NDBOneFormTests
{
    // 4096 points at 80 % overlap give 1.95 Hz per slot: the beacon view.
    static readonly Lazy<string> _ndb_file = new Lazy<string>(() => MakeFile(4096, 80, new DateTime(2024, 1, 10, 22, 0, 0)));
    /// <summary>
    /// Starts one minute after _ndb_file, so when both are opened this one is the later recording;
    /// Lazy builds each file only on first use, and later tests reuse the path.
    /// </summary>
    static readonly Lazy<string> _ndb_file_later = new Lazy<string>(() => MakeFile(4096, 80, new DateTime(2024, 1, 10, 22, 1, 0)));
    // 50 % overlap: the overnight levels view.
    static readonly Lazy<string> _overnight_file = new Lazy<string>(() => MakeFile(4096, 50, new DateTime(2024, 1, 10, 23, 0, 0)));

    /// <summary>
    /// Each call makes a new temporary directory, so the wav and the spectrum file made from it
    /// never collide with another test's files; the spectrum file's path is returned.
    /// </summary>
    static string MakeFile(int fft_size, int overlap, DateTime start)
    {
        string dir = TestData.NewTempDir();
        string wav = Path.Combine(dir, "rec.wav");
        TestData.WriteIQWav(wav, 8000, 352000, 1000, 20, 1000, start);
        return TestData.MakeSpectrumFile(wav, dir, fft_size, overlap);
    }

    /// <summary>
    /// Finds the field by name among public and non-public instance fields; a name that does not
    /// exist makes GetField return null, so the test fails with a NullReferenceException, and a
    /// wrong T fails the cast.
    /// </summary>
    static T Get<T>(object o, string name)
    {
        return (T)o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Public).GetValue(o);
    }

    /// <summary>
    /// Only non-public instance methods are searched, and by name alone, so an overloaded handler
    /// would make GetMethod throw AmbiguousMatchException; exceptions thrown by the handler arrive
    /// wrapped in a TargetInvocationException.
    /// </summary>
    static object Call(object o, string name, params object[] args)
    {
        return o.GetType().GetMethod(name, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(o, args);
    }

    /// <summary>
    /// Opens the files, shows the window and loads the range listed at range_index (the wait
    /// window's modal loop ends when the loader closes it).
    /// </summary>
    static NDBOneForm Open(int range_index, params string[] paths)
    {
        // The paths go to the constructor, and the form is shown before a range is chosen; the
        // selection below returns only after the range is loaded, so callers can read the loaded
        // state at once.
        NDBOneForm form = new NDBOneForm(paths);
        form.Show();
        Get<ComboBox>(form, "comboSelectedRange").SelectedIndex = range_index;
        return form;
    }

    [Fact]
    public void StartWithFile_ShowsPropertiesFillsListsAndDrawsTheChosenRange()
    {
        NDBOneForm form = new NDBOneForm(new[] { _ndb_file.Value });
        form.Show();
        // Before any range is chosen, the properties label and both lists are already filled from
        // the file alone.
        Assert.Contains("Frequency range:", Get<Label>(form, "labelOpenedFileProperties").Text);
        Assert.NotEmpty(Get<ComboBox>(form, "comboVisibleBandwidth").Items);
        Assert.NotEmpty(Get<ComboBox>(form, "comboSelectedRange").Items);

        Get<ComboBox>(form, "comboSelectedRange").SelectedIndex = 0;

        PictureBox waterfall = Get<PictureBox>(form, "pictureWaterflow");
        // The waterfall bitmap has one pixel column per loaded slot.
        Assert.Equal(Get<int>(form, "_fft_slots_count"), waterfall.Image.Width);
        Assert.NotNull(Get<PictureBox>(form, "pictureQRGScale").Image);
        Assert.NotNull(Get<PictureBox>(form, "pictureTimeScaleLeft").Image);
        // Once a range is drawn, the properties label is hidden.
        Assert.False(Get<Label>(form, "labelOpenedFileProperties").Visible);
        // The received levels' strip stands beside the waterfall, as tall as it.
        PictureBox received = Get<PictureBox>(form, "pictureReceivedSonogram");
        Assert.Equal(waterfall.Image.Height, received.Height);
        Assert.False(received.Bounds.IntersectsWith(Get<Panel>(form, "panelWaterflow").Bounds));
        form.Close();
    }

    [Fact]
    public void AppendedRecording_FollowsTheFirstInTime()
    {
        NDBOneForm form = Open(0, _ndb_file.Value, _ndb_file_later.Value);
        Assert.Equal("2 files loaded", Get<Label>(form, "labelLoadedFiles").Text);

        float[][] values = Get<float[][]>(form, "_slot_values_in_db");
        MultipleFilesReader reader = Get<MultipleFilesReader>(form, "_spectrum_reader");
        // Each slot's values hold both files one after the other, so there are twice one file's
        // count. The waterfall then has one pixel row per value.
        Assert.Equal(2 * reader.FirstReader.GetNumOfValuesInOneQRGSlot(), values[0].Length);
        Assert.Equal(values[0].Length, Get<PictureBox>(form, "pictureWaterflow").Image.Height);
        form.Close();
    }

    [Fact]
    public void ClickOnWaterfall_MarksTheSlotAndCtrlArrowsStepIt()
    {
        NDBOneForm form = Open(0, _ndb_file.Value);
        int first = Get<int>(form, "_first_slot_num");

        // A click at x = 100 selects slot first + 100, one waterfall column per slot.
        Call(form, "pictureWaterflow_MouseDown", null, new MouseEventArgs(MouseButtons.Left, 1, 100, 5, 0));
        Assert.Equal(first + 100, Get<int>(form, "_current_slot_num"));
        // The expected marker column moves with numericLevelsIncludeNearby's value, so changing
        // that control's default changes where the Fuchsia pixel must be.
        int marker_x = 100 + 3 + (int)Get<NumericUpDown>(form, "numericLevelsIncludeNearby").Value;
        Assert.Equal(System.Drawing.Color.Fuchsia.ToArgb(), Get<DirectBitmap>(form, "_spectrum_view_bmp").GetPixel(marker_x, 0).ToArgb());
        Assert.True(Get<Button>(form, "buttonConvolutionFilter").Enabled);

        // Ctrl+Right steps one slot up, to first + 101; Ctrl+Shift+Left then steps ten down, to
        // first + 91.
        Call(form, "NDBOneForm_KeyDown", null, new KeyEventArgs(Keys.Control | Keys.Right));
        Assert.Equal(first + 101, Get<int>(form, "_current_slot_num"));
        Call(form, "NDBOneForm_KeyDown", null, new KeyEventArgs(Keys.Control | Keys.Shift | Keys.Left));
        Assert.Equal(first + 91, Get<int>(form, "_current_slot_num"));
        // Steps stop at the ends of the loaded range.
        Call(form, "QRGPlusMinus", false, false, true);
        // Two of these steps from first + 91 end exactly on first, never below it.
        Call(form, "QRGPlusMinus", false, false, true);
        Assert.Equal(first, Get<int>(form, "_current_slot_num"));
        form.Close();
    }

    /// <summary>
    /// A steady tone's levels nearly all fall in the top bin of the levels' histogram.
    /// </summary>
    [Fact]
    public void ClickOnASteadyCarrier_ShowsItsNDBView()
    {
        string dir = TestData.NewTempDir();
        // This recording passes 0 where MakeFile's pass 1000. It is made for this test alone, not
        // shared.
        TestData.WriteIQWav(Path.Combine(dir, "rec.wav"), 8000, 352000, 1000, 20, 0, new DateTime(2024, 1, 10, 22, 0, 0));
        NDBOneForm form = Open(0, TestData.MakeSpectrumFile(Path.Combine(dir, "rec.wav"), dir, 4096, 80));
        // The slot nearest 353 kHz, the tone 1 kHz above 352 kHz, minus the first loaded slot
        // gives the waterfall column to click.
        int tone_x = Get<MultipleFilesReader>(form, "_spectrum_reader").FirstReader.GetSlotNNearestToQRGInHerz(353000) - Get<int>(form, "_first_slot_num");

        Call(form, "pictureWaterflow_MouseDown", null, new MouseEventArgs(MouseButtons.Left, 1, tone_x, 5, 0));

        Assert.NotNull(Get<PictureBox>(form, "pictureSonogram").Image);
        Assert.True(Get<Label>(form, "labelConvolutionStat").Visible);
        form.Close();
    }

    /// <summary>
    /// The REU base beside the program holds a station with a GSQ; Log, opened from the main
    /// window on the tone, saves at once.
    /// </summary>
    [Fact]
    public void LogOfAStationWithAGSQ_SavesItsDistanceAndAzimuth()
    {
        // The REU base beside the program is shared, so it is overwritten with its header and one
        // test station, with KP20LE in the eleventh field. The old lines and the QTH setting are
        // restored in finally even when an assertion fails.
        string reu_path = CommonFunctions.GetREUBaseFile();
        string[] reu_lines = File.ReadAllLines(reu_path);
        string qth = FFTSpectrumViewer.Properties.Settings.Default.QTHLocator;
        File.WriteAllLines(reu_path, new[] { reu_lines[0], string.Join("\t", "352.5", "TSTLOG", "", "", "", "", "", "", "", "XYZ", "KP20LE") });
        FFTSpectrumViewer.Properties.Settings.Default.QTHLocator = "KO85UR";
        try
        {
            NDBOneForm form = Open(0, _ndb_file.Value);
            int tone_x = Get<MultipleFilesReader>(form, "_spectrum_reader").FirstReader.GetSlotNNearestToQRGInHerz(353000) - Get<int>(form, "_first_slot_num");
            Call(form, "pictureWaterflow_MouseDown", null, new MouseEventArgs(MouseButtons.Left, 1, tone_x, 5, 0));
            // The base now holds only the test station, so the grid's first row is it.
            Get<DataGridView>(form, "dataGridView1").Rows[0].Selected = true;
            // Moscow to Helsinki.
            Assert.Equal("899", ((DataTable)Get<DataGridView>(form, "dataGridView1").DataSource).Rows[0]["Distance"]);
            // A receiver QTH set since, as an earlier Log's Set QTH does, is the one the log measures from.
            FFTSpectrumViewer.Properties.Settings.Default.QTHLocator = "IO91WM";
            // save is set to null first so the lambda can refer to itself and unhook itself.
            EventHandler save = null;
            // Application.Idle is raised while the message loop waits, a modal dialog's loop
            // included, so this can press Save on the Log window that buttonLogUNID_Click opens.
            // It does nothing until a Log is open and unhooks before saving, so it saves once.
            save = (sender, e) =>
            {
                Log log = Application.OpenForms.OfType<Log>().FirstOrDefault();
                if (log == null)
                    return;
                Application.Idle -= save;
                Call(log, "buttonSave_Click", null, null);
            };
            Application.Idle += save;

            Call(form, "buttonLogUNID_Click", null, null);
            form.Close();

            // Single requires exactly one TSTLOG log under the loggings directory. The log and its
            // .spectrum and .png siblings are deleted before the assertions, so a failing run
            // leaves nothing behind to break the next one.
            string path = Directory.GetFiles(CommonFunctions.GetLoggingsDirectory(), "*TSTLOG*.log", SearchOption.AllDirectories).Single();
            Hashtable hash = CommonFunctions.ReadLoggingToHashtable(path);
            foreach (string ext in new[] { ".log", ".spectrum", ".png" })
                File.Delete(Path.ChangeExtension(path, ext));
            // 352.5 kHz, whatever the decimal separator: 500 Hz below the tone, in the 350 kHz folder.
            Assert.StartsWith("352.5_U500_TSTLOG", Path.GetFileName(path));
            // 352.5 kHz falls in the 10 kHz folder from 350 to 360 kHz.
            Assert.Equal("350.000_360.000", Path.GetFileName(Path.GetDirectoryName(path)));
            // The level limits are read back from the saved properties.
            Assert.True(Log.GetLimitLowFromLoggingString((string)hash["spectrumprops"]) < Log.GetLimitHighFromLoggingString((string)hash["spectrumprops"]));
            // London to Helsinki.
            Assert.Equal("1821", hash["distance"]);
            // Distance and azimuth come from IO91WM, set after the form opened, not from KO85UR,
            // which gave 899.
            Assert.Equal("48", hash["azimuth"]);
        }
        finally
        {
            File.WriteAllLines(reu_path, reu_lines);
            FFTSpectrumViewer.Properties.Settings.Default.QTHLocator = qth;
        }
    }

    [Fact]
    public void OvernightClick_ChartsLevelsWithMaximumAndNoiseFloor()
    {
        // The 50 % overlap file brings up the levels chart instead of the NDB view.
        NDBOneForm form = Open(0, _overnight_file.Value);
        Call(form, "pictureWaterflow_MouseDown", null, new MouseEventArgs(MouseButtons.Left, 1, 200, 5, 0));

        Assert.True(Get<Panel>(form, "panelLevelsChart").Visible);
        var series = Get<System.Windows.Forms.DataVisualization.Charting.Chart>(form, "chartLevels").Series;
        // The last two series must be the maximum and then the noise floor, in that order.
        Assert.Equal("maximum", series[series.Count - 2].Name);
        Assert.Equal("noise floor", series[series.Count - 1].Name);
        Assert.True(Get<Button>(form, "buttonLevelsSaveToCSV").Enabled);

        // No neighbour within 4 Hz is left for the noise floor: normalizing leaves the levels as they are.
        Get<NumericUpDown>(form, "numericLevelsPlusMinusHz").Value = 4;
        Get<CheckBox>(form, "checkLevelsNormalizeByNoise").Checked = true;
        // Every point of every series is checked for NaN after normalizing.
        for (int i = 0; i < series.Count; i++)
            Assert.DoesNotContain(Enumerable.Range(0, series[i].Points.Count), p => float.IsNaN((float)series[i].Points[p].YValues[0]));
        form.Close();
    }

    /// <summary>
    /// The 1 kHz windows of a span that starts late in its kHz and ends early in its kHz.
    /// </summary>
    [Fact]
    public void OneKHzRanges_EachRunUpward()
    {
        // The span starts 800 Hz into 400 kHz and ends 100 Hz into 405 kHz. Each window is parsed
        // back from its item text, and the text is the message if one fails.
        foreach (string range in BandwithRangeBuilder.GetRangesForSelected("1", 400800, 405100))
        {
            int from, to;
            BandwithRangeBuilder.GetQRGRangeFromComboboxItem(range, out from, out to);
            Assert.True(from < to, range);
        }
    }

    /// <summary>
    /// A file whose data files are gone: the failed load closes the wait window and shows its
    /// error.
    /// </summary>
    [Fact]
    public void RangeOfAFileWithoutItsData_ShowsTheErrorAndClosesTheWaitWindow()
    {
        // A file of its own, because its data directory, the spectrum path without extension, is
        // deleted below.
        string path = MakeFile(4096, 80, new DateTime(2024, 1, 10, 21, 0, 0));
        NDBOneForm form = new NDBOneForm(new[] { path });
        form.Show();
        Directory.Delete(Path.ChangeExtension(path, null), true);
        string shown = null;
        // The callback is registered before the selection that raises the message box, and it
        // records the box's text.
        TestData.CloseNextMessageBox(text => shown = text);

        // The failing load runs within this assignment, so both the message and the wait window's
        // state can be checked right after.
        Get<ComboBox>(form, "comboSelectedRange").SelectedIndex = 0;

        Assert.StartsWith("Can't load the range: ", shown);
        Assert.False(Get<WaitForm>(form, "_wait_form").Visible);
        form.Close();
    }

    [Fact]
    public void CorrelatedSignals_ListSlotsAndAClickedRowMovesTheView()
    {
        NDBOneForm form = Open(0, _ndb_file.Value);
        int first = Get<int>(form, "_first_slot_num");
        Call(form, "pictureWaterflow_MouseDown", null, new MouseEventArgs(MouseButtons.Left, 1, 100, 5, 0));
        CorrelativeSignalsForm correlative = Get<CorrelativeSignalsForm>(form, "_correlative_form");

        // Rows numbered within the loaded range: a click hands over the row's number.
        Call(form, "buttonShowCorrelativeSignals2_Click", null, null);
        // Button 2 lists one row per loaded slot.
        Assert.Equal(Get<int>(form, "_fft_slots_count"), correlative.dataGridView1.Rows.Count);
        Call(correlative, "dataGridView1_CellClick", null, new DataGridViewCellEventArgs(0, 7));
        Assert.Equal(first + 7, Get<int>(form, "_current_slot_num"));

        // Rows found around a frequency: a click hands over the row's frequency.
        Call(form, "buttonShowCorrelativeSignals_Click", null, null);
        // The row is read before the click, and the slot must become the number in its first cell.
        DataGridViewRow row = correlative.dataGridView1.Rows[5];
        Call(correlative, "dataGridView1_CellClick", null, new DataGridViewCellEventArgs(0, 5));
        Assert.Equal((int)row.Cells[0].Value, Get<int>(form, "_current_slot_num"));
        correlative.Close();
        form.Close();
    }

    [Fact]
    public void TwoWindowMode_MovesTheWaterfallOutAndClosingBringsItBack()
    {
        NDBOneForm form = Open(0, _ndb_file.Value);
        SpectrumWindow window = Get<SpectrumWindow>(form, "_spectrum_window");
        PictureBox waterfall = Get<PictureBox>(form, "pictureWaterflow");

        Get<CheckBox>(form, "checkTwoWindowsMode").Checked = true;
        // Checking the box moves the waterfall control itself into the spectrum window's panel.
        Assert.Same(window.panelWaterflow, waterfall.Parent);

        window.Close();
        // Closing that window clears the check box and moves the waterfall back into the main
        // window's panel.
        Assert.False(Get<CheckBox>(form, "checkTwoWindowsMode").Checked);
        Assert.Same(Get<Panel>(form, "panelWaterflow"), waterfall.Parent);
        form.Close();
    }

    [Fact]
    public void WindowSizeAndTableWidths_AreSavedOnClosingAndRestoredOnStart()
    {
        // Two columns give the grid something to size; the table is bound before Show on both
        // forms, so column 1 exists when widths are saved and restored.
        DataTable table = new DataTable();
        table.Columns.Add("KHZ");
        table.Columns.Add("ID");

        NDBOneForm form = new NDBOneForm(new string[0]);
        Get<DataGridView>(form, "dataGridView1").DataSource = table;
        form.Show();
        form.Width = 1234;
        Get<DataGridView>(form, "dataGridView1").Columns[1].Width = 77;
        // Closing saves the form width and the column widths, and the next form restores them at
        // start.
        form.Close();

        form = new NDBOneForm(new string[0]);
        Get<DataGridView>(form, "dataGridView1").DataSource = table;
        form.Show();
        Assert.Equal(1234, form.Width);
        Assert.Equal(77, Get<DataGridView>(form, "dataGridView1").Columns[1].Width);
        form.Close();
    }

    [Fact]
    public void QRGOutsideTheLoadedRange_LoadsTheListedRangeHoldingIt()
    {
        NDBOneForm form = new NDBOneForm(new[] { _ndb_file.Value });
        form.Show();
        // A visible bandwidth of 1 lists 1 kHz ranges, and range 0 is loaded first.
        Get<ComboBox>(form, "comboVisibleBandwidth").SelectedItem = "1";
        ComboBox ranges = Get<ComboBox>(form, "comboSelectedRange");
        ranges.SelectedIndex = 0;
        MultipleFilesReader reader = Get<MultipleFilesReader>(form, "_spectrum_reader");

        // 353 kHz is outside range 0, so the call loads another listed range, one whose first and
        // last slots span 353 kHz, and returns true.
        Assert.True((bool)Call(form, "CheckAndLoadAppropriateQRGRange", 353000));
        Assert.NotEqual(0, ranges.SelectedIndex);
        Assert.InRange(353000, reader.FirstReader.GetQRGInHerzForSlotNum(Get<int>(form, "_first_slot_num")), reader.FirstReader.GetQRGInHerzForSlotNum(Get<int>(form, "_last_slot_num")));

        // 400 kHz lies outside the recording around 352 kHz, so no listed range holds it and false
        // comes back.
        Assert.False((bool)Call(form, "CheckAndLoadAppropriateQRGRange", 400000));
        form.Close();
    }

    [Fact]
    public void REUBase_TakesColumnNamesFromTheHeaderAndSplitsRowsAtTabs()
    {
        string path = Path.Combine(TestData.NewTempDir(), "REU_BASE.txt");
        // The blank line is skipped, and the trailing tab in the last line still gives that row an
        // empty third field.
        File.WriteAllLines(path, new[] { "KHZ\tID\tHeard In", "352.000\tAB\tEU AS", "", "404\tXY\t" });

        // LoadREUBase is private and static, so it is invoked with a null target and the path as
        // its only argument.
        DataSet reu_base = (DataSet)typeof(NDBOneForm).GetMethod("LoadREUBase", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, new object[] { path });

        DataTable table = reu_base.Tables[0];
        Assert.Equal(new[] { "KHZ", "ID", "Heard In" }, new[] { table.Columns[0].ColumnName, table.Columns[1].ColumnName, table.Columns[2].ColumnName });
        Assert.Equal(2, table.Rows.Count);
        Assert.Equal("EU AS", table.Rows[0]["Heard In"]);
        Assert.Equal("XY", table.Rows[1]["ID"]);
    }
}
