/*
 * Drives the passport-search windows against one synthetic keyed-beacon recording, and also tests
 * passport loading, filtering, the incline iterator and the map. The recording is built once per
 * run and converted to a spectrum file; OpenRecording opens a fresh reader on it each time it is
 * called. Every test writes its loggings into its own skimmer_tests folder under Loggings. The
 * constructor creates that folder and Dispose deletes it, then strips every "skimmertest" key from
 * the saved good-passport list. Private fields and handlers are reached by reflection, message
 * boxes are answered by a UI timer, and grid clicks go through the grid's own mouse handlers.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using FFTSpectrumViewer;
using Xunit;

/// <summary>
/// The passport searches on a tone 1 kHz above 352 kHz keyed every 4 s, with passports logged
/// from that recording into the program's Loggings directory.
/// </summary>
public class SkimmerTests : IDisposable
{
    /// <summary>
    /// Static and lazy, so every test in the run shares one recording and one spectrum file,
    /// created on first use.
    /// </summary>
    static readonly Lazy<string> _recording = new Lazy<string>(() =>
    {
        string dir = TestData.NewTempDir();
        TestData.WriteIQWav(Path.Combine(dir, "rec.wav"), 8000, 352000, 1000, 24, 4000, new DateTime(2024, 1, 10, 22, 0, 0));
        return TestData.MakeSpectrumFile(Path.Combine(dir, "rec.wav"), dir, 2048, 90);
    });

    /// <summary>
    /// xUnit makes a new instance for each test, so this folder is created before each test and
    /// deleted after it.
    /// </summary>
    readonly string _loggings = Path.Combine(FFTSpectrumViewer.CommonFunctions.GetLoggingsDirectory(), "skimmer_tests");

    public SkimmerTests()
    {
        Directory.CreateDirectory(_loggings);
    }

    public void Dispose()
    {
        Directory.Delete(_loggings, true);
        HashSet<string> good = PassportSearch_Mechanics.LoadGoodPassportsList();
        // Good-list keys are logging names without the extension, and every logging here starts
        // with "skimmertest", so only this class's marks are removed.
        good.RemoveWhere(k => k.StartsWith("skimmertest"));
        PassportSearch_Mechanics.SaveGoodPassportsList(good);
    }

    static T Get<T>(object o, string name)
    {
        return (T)o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(o);
    }

    static void Click(object o, string name)
    {
        // Handlers are invoked with a null sender and null event args.
        o.GetType().GetMethod(name, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(o, new object[] { null, null });
    }

    static MultipleFilesReader OpenRecording()
    {
        // The reader is opened before it is added to the MultipleFilesReader.
        FFTwork.NewFileReader3 r = new FFTwork.NewFileReader3(_recording.Value);
        r.Open();
        MultipleFilesReader reader = new MultipleFilesReader();
        reader.AddOpenedFile(r);
        return reader;
    }

    /// <summary>
    /// A logging as Log saves it, of the slot at 353 kHz. Without a reader it lacks the
    /// MeasuredInterval, and the parser rejects it.
    /// </summary>
    string WriteLogging(string name, string log_time, MultipleFilesReader reader)
    {
        // The .log header is tab-separated key/value lines. QRG 353000 is the tone 1 kHz above the
        // 352 kHz beacon.
        string path = Path.Combine(_loggings, name + ".log");
        List<string> lines = new List<string> { "KHZ\t352", "ID\tTST", "ITU\tXYZ", "S/P\t", "Date\t10.01.2024", "Time\t22:00", "LogTime\t" + log_time, "QRG\t353000" };
        float[] values = new float[0];
        if (reader != null)
        {
            // The profile is the recording's own levels at the slot nearest 353000 Hz. That is why
            // a search over the same recording correlates highly with it.
            values = reader.GetValuesForSlotNum(reader.FirstReader.GetSlotNNearestToQRGInHerz(353000));
            lines.Add("MeasuredInterval\t4");
            // MsPerPix is the reader's seconds per point times 1000.
            lines.Add("SpectrumProps\tMsPerPix: " + reader.FirstReader.GetTimeResolutionInSecondsPerPoint() * 1000 + "; NoiseLevel: -100");
        }
        File.WriteAllLines(path, lines);
        // The profile is written as raw 4-byte floats in machine byte order; with no reader the
        // .spectrum file is empty.
        File.WriteAllBytes(Path.ChangeExtension(path, ".spectrum"), values.SelectMany(BitConverter.GetBytes).ToArray());
        return path;
    }

    static DataSet REUBase(params string[] row)
    {
        DataSet reu_base = new DataSet();
        // An empty table when no row is given. A row's USB value is the tone's offset above KHZ,
        // as 1000 is for this recording.
        reu_base.Tables.Add().Columns.AddRange(new[] { "KHZ", "ID", "LSB", "USB" }.Select(c => new DataColumn(c)).ToArray());
        if (row.Length > 0)
            reu_base.Tables[0].Rows.Add(row);
        return reu_base;
    }

    /// <summary>
    /// Answers each message box Yes, noting its text unless it is the cancel question; then runs
    /// tick. A timer, since its messages keep every message loop, a message box's too, running it.
    /// </summary>
    static System.Windows.Forms.Timer AnswerMessages(List<string> messages, Action tick)
    {
        System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 50 };
        timer.Tick += (sender, e) =>
        {
            // The matches are copied first, because answering a box closes it and removes it from
            // OpenForms.
            foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "MessageBoxForm").ToList())
            {
                string text = Get<string>(box, "msgbox_text");
                if (text != "Cancel skimmer process?")
                    messages.Add(text);
                // Setting DialogResult on a modal box closes it, letting the code that showed it
                // go on.
                box.DialogResult = DialogResult.Yes;
            }
            tick();
        };
        timer.Start();
        return timer;
    }

    /// <summary>
    /// A left click on the cell, as the mouse gives it to the grid.
    /// </summary>
    static void MouseClick(DataGridView grid, DataGridViewCell cell)
    {
        // GetCellDisplayRectangle gives an empty rectangle for a cell that is not on screen, so
        // the clicked cell must be visible. The click lands 5 px inside its top-left corner.
        Rectangle bounds = grid.GetCellDisplayRectangle(cell.ColumnIndex, cell.RowIndex, false);
        MouseEventArgs e = new MouseEventArgs(MouseButtons.Left, 1, bounds.X + 5, bounds.Y + 5, 0);
        foreach (string name in new[] { "OnMouseDown", "OnMouseUp" })
            typeof(DataGridView).GetMethod(name, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(grid, new object[] { e });
    }

    [Fact]
    public void Skimmer_ListsTheLoggedBeaconsAndEachClickedRowShowsItsPassportAndMovesTheMainView()
    {
        MultipleFilesReader reader = OpenRecording();
        // Two loggings of the same slot, the second renamed to TSU, so that each click can be told
        // apart by the label.
        string path = WriteLogging("skimmertest_skimmer", "10.01.2024 22:30:00", reader);
        string other_path = WriteLogging("skimmertest_skimmer_other", "10.01.2024 22:30:00", reader);
        File.WriteAllText(other_path, File.ReadAllText(other_path).Replace("ID\tTST", "ID\tTSU"));
        int shown_slot = -1;
        int shown_count = 0;
        PassportSearchNew form = new PassportSearchNew(REUBase());
        // The callback counts how often the search window moves the main view and records the slot
        // it moved to.
        form.SetSpectrumReader(reader, (slot_num, interval, vals, qrg) => { shown_slot = slot_num; shown_count++; });
        form.Show();
        // The top of the kHz range is set to its maximum so that 352 kHz lies inside the searched
        // range.
        Get<NumericUpDown>(form, "numericToKHZ").Value = Get<NumericUpDown>(form, "numericToKHZ").Maximum;

        Click(form, "buttonSearch_Click");

        DataGridView grid = Get<DataGridView>(form, "dataGridView1");
        DataGridViewRow row = grid.Rows.Cast<DataGridViewRow>().Single(r => (string)r.Cells["Path"].Value == path);
        DataGridViewRow other_row = grid.Rows.Cast<DataGridViewRow>().Single(r => (string)r.Cells["Path"].Value == other_path);
        Assert.True((float)row.Cells["Correlation"].Value >= 0.85f);
        // Under Mono a click on the row above the one chosen selects it before it clears the other.
        foreach (DataGridViewRow clicked in new[] { row, other_row, row, other_row, row })
        {
            // Each click, whether it switches rows or not, must move the view exactly once and
            // show that row's KHZ-ID.
            int count = shown_count;
            MouseClick(grid, clicked.Cells["KHZ"]);
            Assert.Equal(count + 1, shown_count);
            Assert.Equal(clicked == row ? "352-TST" : "352-TSU", Get<Label>(form, "labelPassID").Text);
        }
        Assert.NotNull(Get<PictureBox>(form, "pictureSonogramPassport").Image);
        // The view must land within 10 Hz of the 353000 Hz slot the loggings were taken from.
        Assert.InRange(reader.FirstReader.GetQRGInHerzForSlotNum(shown_slot), 352990, 353010);
        form.Dispose();
    }

    [Fact]
    public void SearchWithNoPassportApplied_ClosesItsProgressWindow()
    {
        WriteLogging("skimmertest_none", "10.01.2024 22:30:00", OpenRecording());
        PassportSearchNew form = new PassportSearchNew(REUBase());
        form.SetSpectrumReader(OpenRecording(), null);
        form.Show();
        // A passport without a GSQ stands 0 km away, outside the range.
        Get<NumericUpDown>(form, "numericKilometersRange").Value = 100;
        // With the range at 100 km no passport is applied, so the search has nothing to run.
        Assert.StartsWith("0 ", Get<Label>(form, "labelPassportsApplied").Text);

        Click(form, "buttonSearch_Click");

        // The progress window was created, so the field is not null, and it must be hidden again
        // afterwards.
        Assert.False(Get<PassportSearchProgressForm>(form, "_progress_frm").Visible);
        // Only rows that have a Path count as listed passports.
        Assert.Empty(Get<DataGridView>(form, "dataGridView1").Rows.Cast<DataGridViewRow>().Where(r => r.Cells["Path"].Value != null));
        form.Dispose();
    }

    /// <summary>
    /// Cancel is answered Yes while the slots are analysed, their reads held back until then; any
    /// other message is an error.
    /// </summary>
    [Fact]
    public void CancelledSearch_ShowsNoErrorAndTheNextSearchListsThePassports()
    {
        MultipleFilesReader reader = OpenRecording();
        string path = WriteLogging("skimmertest_cancel", "10.01.2024 22:30:00", reader);
        PassportSearchNew form = new PassportSearchNew(REUBase());
        form.SetSpectrumReader(reader, null);
        form.Show();
        Get<NumericUpDown>(form, "numericToKHZ").Value = Get<NumericUpDown>(form, "numericToKHZ").Maximum;
        // The selection count is kept so the test can check that a cancel leaves it unchanged.
        int selected = Get<List<int>>(form, "_selected_for_search_passports").Count;
        List<string> messages = new List<string>();
        // Only the first search is cancelled; the timer then just answers boxes through the second
        // search.
        bool cancel = true;
        System.Windows.Forms.Timer timer = AnswerMessages(messages, () =>
        {
            PassportSearchProgressForm progress = Get<PassportSearchProgressForm>(form, "_progress_frm");
            // A nonzero _analyze_start_counter shows that the analysis has begun and is now held
            // at the reader's lock.
            if (cancel && progress != null && Get<int>(progress, "_analyze_start_counter") > 0)
            {
                cancel = false;
                // Time for the search to pass its last check before it waits on the analysis.
                Thread.Sleep(200);
                // Posted, so that the timer ticks on in its confirmation's message loop.
                progress.BeginInvoke(new MethodInvoker(progress.Close));
            }
        });
        try
        {
            // The slots are read under the reader's lock, held here until the search is cancelled.
            Monitor.Enter(reader.FirstReader);
            // The lock is reentrant for this thread, so only reads from other threads wait on it.
            Click(form, "buttonSearch_Click");
            Monitor.Exit(reader.FirstReader);
            // The search's last steps run through the window's message loop.
            for (int i = 0; i < 100; i++)
            {
                Application.DoEvents();
                Thread.Sleep(20);
            }
            // The cancel question itself is not recorded, so any recorded text is an error message
            // shown by the cancelled search.
            Assert.Empty(messages);
            Assert.Equal(selected, Get<List<int>>(form, "_selected_for_search_passports").Count);

            Click(form, "buttonSearch_Click");
        }
        finally
        {
            timer.Dispose();
        }

        // The timer keeps running through the second search, so any box that search shows is
        // answered and checked as well.
        Assert.Contains(Get<DataGridView>(form, "dataGridView1").Rows.Cast<DataGridViewRow>(), r => (string)r.Cells["Path"].Value == path);
        Assert.Empty(messages);
        form.Dispose();
    }

    /// <summary>
    /// A logging of 2.5 s has no profile of its 4 s interval to match; a search whose only passport
    /// fails lists nothing. The reader is handed over after the window is shown.
    /// </summary>
    [Fact]
    public void SearchWhosePassportsAllFail_ListsNoneAndClosesItsProgressWindow()
    {
        string path = WriteLogging("skimmertest_short", "10.01.2024 22:30:00", OpenRecording());
        // Only the first 100 floats of 4 bytes are kept; at the 2.5 s the summary gives, that is
        // 25 ms per value.
        File.WriteAllBytes(Path.ChangeExtension(path, ".spectrum"), File.ReadAllBytes(Path.ChangeExtension(path, ".spectrum")).Take(100 * 4).ToArray());

        PassportSearchNew form = new PassportSearchNew(REUBase());
        form.Show();
        form.SetSpectrumReader(OpenRecording(), null);
        // Search becomes enabled once a reader is handed over, even after the window has been
        // shown.
        Assert.True(Get<Button>(form, "buttonSearch").Enabled);
        Get<NumericUpDown>(form, "numericToKHZ").Value = Get<NumericUpDown>(form, "numericToKHZ").Maximum;

        List<string> messages = new List<string>();
        // Disposing the timer at the end of the using stops it after the search.
        using (AnswerMessages(messages, () => { }))
            Click(form, "buttonSearch_Click");

        Assert.Empty(messages);
        Assert.False(Get<PassportSearchProgressForm>(form, "_progress_frm").Visible);
        Assert.Empty(Get<DataGridView>(form, "dataGridView1").Rows.Cast<DataGridViewRow>().Where(r => r.Cells["Path"].Value != null));
        form.Dispose();
    }

    /// <summary>
    /// Five seconds of levels hold one whole 4 s interval: no gap to spread the incline over.
    /// </summary>
    [Fact]
    public void InclineWalkOverOneWholeInterval_StaysNearTheInterval()
    {
        IntervalIteratorIncline iter = new IntervalIteratorIncline(200, 4000, 25, 10, 30, 1, 5);
        // The first value comes from StartGetFirst and the rest come from GetNext until it returns
        // false; every one of them must stay within 50 ms of 4000.
        List<float> intervals = new List<float> { iter.StartGetFirst() };
        float interval;
        while (iter.GetNext(out interval))
            intervals.Add(interval);
        Assert.All(intervals, i => Assert.InRange(i, 3950, 4050));
    }

    [Fact]
    public void ExperimentalSearch_FindsTheKeyingIntervalNearTheREUStationAndEnds()
    {
        // A single REU station whose 352 kHz and USB 1000 match the synthetic tone.
        PassportSearchNew form = new PassportSearchNew(REUBase("352", "TST", "", "1000"));
        form.SetSpectrumReader(OpenRecording(), null);
        form.Show();

        Click(form, "buttonExperimentalSearch_Click");

        // Single also proves that the search found exactly one result and stopped.
        LetterNDBSearchResult result = Get<List<LetterNDBSearchResult>>(form, "_letter_results").Single();
        Assert.Equal("TST", result.REURow["ID"]);
        Assert.InRange(result.QRG_In_Herz, 352975, 353025);
        // The recording is keyed every 4 s, so the found interval must be within 50 ms of 4000.
        Assert.InRange(result.IntervalMs, 3950, 4050);
        form.Dispose();
    }

    [Fact]
    public void FindKnownSignals_FindsThePassportMovesTheViewAndSavesMarks()
    {
        string path = WriteLogging("skimmertest_known", "10.01.2024 22:30:00", OpenRecording());
        string other_path = WriteLogging("skimmertest_known_other", "10.01.2024 22:30:00", OpenRecording());
        NDBOneForm main = new NDBOneForm(new[] { _recording.Value });
        main.Show();
        // Selecting the first range item before the click is this test's setup for the search.
        Get<ComboBox>(main, "comboSelectedRange").SelectedIndex = 0;

        Click(main, "buttonFindKnownSignals_Click");
        // The button opens a PassportSearch window; the newest one open is taken.
        PassportSearch search = Application.OpenForms.OfType<PassportSearch>().Last();
        search.buttonSearch_Click(null, null);

        // Columns N = 0, KHZ = 6, BestCorrel = 12, GoodPass = 19, Path = 22.
        DataGridView grid = Get<DataGridView>(search, "dataGridView1");
        DataGridViewRow row = grid.Rows.Cast<DataGridViewRow>().Single(r => (string)r.Cells[22].Value == path);
        DataGridViewRow other_row = grid.Rows.Cast<DataGridViewRow>().Single(r => (string)r.Cells[22].Value == other_path);
        Assert.True((float)row.Cells[12].Value >= 0.85f);
        // Each click draws the chosen passport anew.
        foreach (DataGridViewRow clicked in new[] { row, other_row, row })
        {
            Image shown = Get<PictureBox>(search, "pictureSonogramPassport").Image;
            MouseClick(grid, clicked.Cells[6]);
            // NotSame checks that the picture was replaced on each click, even when the same row
            // is clicked again.
            Assert.NotSame(shown, Get<PictureBox>(search, "pictureSonogramPassport").Image);
        }
        MultipleFilesReader reader = Get<MultipleFilesReader>(main, "_spectrum_reader");
        // Clicking a row moves the main window to within 25 Hz of the beacon's 353000 Hz.
        Assert.InRange(reader.FirstReader.GetQRGInHerzForSlotNum(Get<int>(main, "_current_slot_num")), 352975, 353025);

        row.Cells[19].Value = true;
        Click(search, "buttonSaveGoodBadMarks_Click");
        // The key saved is the logging's file name without .log.
        Assert.Contains("skimmertest_known", PassportSearch_Mechanics.LoadGoodPassportsList());
        search.Dispose();
        main.Dispose();
    }

    [Fact]
    public void Passports_SkipRejectedLoggingsAndCarryLastReceptionAndMarks()
    {
        MultipleFilesReader reader = OpenRecording();
        string older = WriteLogging("skimmertest_older", "10.01.2024 22:30:00", reader);
        string newer = WriteLogging("skimmertest_newer", "12.01.2024 21:00:00", reader);
        // Written without a reader, this logging has no MeasuredInterval, so it must be left out.
        string rejected = WriteLogging("skimmertest_rejected", "12.01.2024 21:00:00", null);
        PassportSearch_Mechanics.SaveGoodPassportsList(new HashSet<string> { "skimmertest_older" });

        List<NDBPassport> passports = new PassportSearch_Mechanics().NDBPassports;

        Assert.DoesNotContain(passports, p => p.Path == rejected);
        NDBPassport p_older = passports.Single(p => p.Path == older);
        // The older passport carries the LogTime of the newer logging of the same beacon as its
        // last reception.
        Assert.Equal(new DateTime(2024, 1, 12, 21, 0, 0), p_older.LastReceptionDateTime);
        Assert.True(p_older.PassportMarkedAsGood);
        Assert.False(passports.Single(p => p.Path == newer).PassportMarkedAsGood);
        // The passport's profile is cut at its level: below it every value is 0.
        float cutoff = NDBPassport.CalculateCutoffLevel(p_older.AggregateValues);
        Assert.All(p_older.AggregateValues, v => Assert.True(v == 0 || v >= cutoff));
    }

    static NDBPassport Passport(int qrg, bool is_new, bool bad)
    {
        // Due north of the home locator KO85UR, about 1100 km away.
        Hashtable hash = new Hashtable { { "path", "x.log" }, { "khz", "352" }, { "id", "TST" }, { "itu", "XYZ" }, { "s/p", "" }, { "qrg", qrg.ToString() }, { "spectrumprops", "" }, { "gsq", "KP85UR" } };
        NDBPassport passport = new NDBPassport(hash);
        passport.PassportMarkedAsBad = bad;
        // MinValue means no reception has been recorded; the filter's only_new case keeps just
        // such a passport.
        passport.LastReceptionDateTime = is_new ? DateTime.MinValue : new DateTime(2024, 1, 1);
        return passport;
    }

    [Fact]
    public void Filter_KeepsGoodPassportsInTheHzRangeAndAnyRangeAzimuthEntry()
    {
        string home = FFTSpectrumViewer.Properties.Settings.Default.QTHLocator;
        // Distance and azimuth are fixed when each passport is built, so the home locator is set
        // only while they are constructed and restored before filtering.
        FFTSpectrumViewer.Properties.Settings.Default.QTHLocator = "KO85UR";
        // Index 0 is good, 1 is new, 2 is marked bad and 3 lies at 360000 Hz, outside the
        // 350000–355000 Hz filter.
        List<NDBPassport> passports = new List<NDBPassport> { Passport(353000, false, false), Passport(353000, true, false), Passport(353000, false, true), Passport(360000, false, false) };
        FFTSpectrumViewer.Properties.Settings.Default.QTHLocator = home;
        Func<bool, bool, string[], List<int>> filter = (only_new, ignore_range_for_new, ranges) => PassportsFilter.FilterBySearchParams(passports, only_new, ignore_range_for_new, 350000, 355000, ranges.ToList());

        // Bad and out-of-band passports are always dropped. The northern passports fall inside
        // 340-20 °, a sector that wraps through 0.
        Assert.Equal(new[] { 0, 1 }, filter(false, false, new[] { "0-2000 km | 340-20 °; " }));
        Assert.Empty(filter(false, false, new[] { "0-2000 km | 20-340 °; " }));
        Assert.Empty(filter(false, false, new[] { "2000-12000 km | 0-360 °; " }));
        // A passport is kept if any range entry matches it, about 1100 km at 0 °.
        Assert.Equal(new[] { 0, 1 }, filter(false, false, new[] { "2000-12000 km | 0-360 °; ", "0-2000 km | 0-360 °; " }));
        // With ignore_range_for_new the new passport is kept even though no range matches.
        Assert.Equal(new[] { 1 }, filter(false, true, new[] { "2000-12000 km | 0-360 °; " }));
        Assert.Equal(new[] { 1 }, filter(true, false, new[] { "0-12000 km | 0-360 °; " }));
        // Three passports are not marked bad, and all four share 352 kHz and TST, so they count as
        // one NDB.
        Assert.Equal(3, PassportsFilter.GetCountOfGoodPassports(passports));
        Assert.Equal(1, PassportsFilter.GetCountOfDifferentNDBs(passports));
    }

    [Fact]
    public void MapViewer_PlotsByAzimuthAndDistanceOnABlankMap()
    {
        // Each pair is azimuth in degrees and distance in km; here that is due east at 1000 km.
        MapViewer map = new MapViewer(new List<KeyValuePair<int, int>> { new KeyValuePair<int, int>(90, 1000) });
        Bitmap bitmap = (Bitmap)Get<PictureBox>(map, "pictureMap").Image;
        // 1000 km is half the smallest scale, 2000 km from the centre to the edge.
        Assert.Equal(Color.Red.ToArgb(), bitmap.GetPixel(600, 400).ToArgb());
        Assert.Equal(Color.White.ToArgb(), bitmap.GetPixel(400, 200).ToArgb());
        map.Dispose();
    }
}
