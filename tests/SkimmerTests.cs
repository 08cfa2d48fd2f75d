using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using FFTSpectrumViewer;
using Xunit;

/// <summary>
/// The passport searches on a tone 1 kHz above 352 kHz keyed every 4 s, with passports logged
/// from that recording into the program's Loggings directory.
/// </summary>
public class SkimmerTests : IDisposable
{
    static readonly Lazy<string> _recording = new Lazy<string>(() =>
    {
        string dir = TestData.NewTempDir();
        TestData.WriteIQWav(Path.Combine(dir, "rec.wav"), 8000, 352000, 1000, 24, 4000, new DateTime(2024, 1, 10, 22, 0, 0));
        return TestData.MakeSpectrumFile(Path.Combine(dir, "rec.wav"), dir, 2048, 90);
    });

    readonly string _loggings = Path.Combine(FFTSpectrumViewer.CommonFunctions.GetLoggingsDirectory(), "skimmer_tests");

    public SkimmerTests()
    {
        Directory.CreateDirectory(_loggings);
    }

    public void Dispose()
    {
        Directory.Delete(_loggings, true);
        HashSet<string> good = PassportSearch_Mechanics.LoadGoodPassportsList();
        good.RemoveWhere(k => k.StartsWith("skimmertest"));
        PassportSearch_Mechanics.SaveGoodPassportsList(good);
    }

    static T Get<T>(object o, string name)
    {
        return (T)o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(o);
    }

    static void Click(object o, string name)
    {
        o.GetType().GetMethod(name, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(o, new object[] { null, null });
    }

    static MultipleFilesReader OpenRecording()
    {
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
        string path = Path.Combine(_loggings, name + ".log");
        List<string> lines = new List<string> { "KHZ\t352", "ID\tTST", "ITU\tXYZ", "S/P\t", "Date\t10.01.2024", "Time\t22:00", "LogTime\t" + log_time, "QRG\t353000" };
        float[] values = new float[0];
        if (reader != null)
        {
            values = reader.GetValuesForSlotNum(reader.FirstReader.GetSlotNNearestToQRGInHerz(353000));
            lines.Add("MeasuredInterval\t4");
            lines.Add("SpectrumProps\tMsPerPix: " + reader.FirstReader.GetTimeResolutionInSecondsPerPoint() * 1000 + "; NoiseLevel: -100");
        }
        File.WriteAllLines(path, lines);
        File.WriteAllBytes(Path.ChangeExtension(path, ".spectrum"), values.SelectMany(BitConverter.GetBytes).ToArray());
        return path;
    }

    static DataSet REUBase(params string[] row)
    {
        DataSet reu_base = new DataSet();
        reu_base.Tables.Add().Columns.AddRange(new[] { "KHZ", "ID", "LSB", "USB" }.Select(c => new DataColumn(c)).ToArray());
        if (row.Length > 0)
            reu_base.Tables[0].Rows.Add(row);
        return reu_base;
    }

    [Fact]
    public void Skimmer_ListsTheLoggedBeaconAndItsRowMovesTheMainView()
    {
        MultipleFilesReader reader = OpenRecording();
        string path = WriteLogging("skimmertest_skimmer", "10.01.2024 22:30:00", reader);
        int shown_slot = -1;
        PassportSearchNew form = new PassportSearchNew(REUBase());
        form.SetSpectrumReader(reader, (slot_num, interval, vals, qrg) => shown_slot = slot_num);
        form.Show();
        Get<NumericUpDown>(form, "numericToKHZ").Value = Get<NumericUpDown>(form, "numericToKHZ").Maximum;
        // With no passport chosen the search would never close its progress window.
        Assert.False(Get<Label>(form, "labelPassportsApplied").Text.StartsWith("0 "));

        Click(form, "buttonSearch_Click");

        DataGridView grid = Get<DataGridView>(form, "dataGridView1");
        DataGridViewRow row = grid.Rows.Cast<DataGridViewRow>().Single(r => (string)r.Cells["Path"].Value == path);
        Assert.True((float)row.Cells["Correlation"].Value >= 0.85f);
        // As a click does under Mono: the cell is selected before the others are cleared.
        row.Cells["KHZ"].Selected = true;
        Assert.NotNull(Get<PictureBox>(form, "pictureSonogramPassport").Image);
        Assert.InRange(reader.FirstReader.GetQRGInHerzForSlotNum(shown_slot), 352990, 353010);
        form.Dispose();
    }

    [Fact]
    public void ExperimentalSearch_FindsTheKeyingIntervalNearTheREUStationAndEnds()
    {
        PassportSearchNew form = new PassportSearchNew(REUBase("352", "TST", "", "1000"));
        form.SetSpectrumReader(OpenRecording(), null);
        form.Show();

        Click(form, "buttonExperimentalSearch_Click");

        LetterNDBSearchResult result = Get<List<LetterNDBSearchResult>>(form, "_letter_results").Single();
        Assert.Equal("TST", result.REURow["ID"]);
        Assert.InRange(result.QRG_In_Herz, 352975, 353025);
        Assert.InRange(result.IntervalMs, 3950, 4050);
        form.Dispose();
    }

    [Fact]
    public void FindKnownSignals_FindsThePassportMovesTheViewAndSavesMarks()
    {
        string path = WriteLogging("skimmertest_known", "10.01.2024 22:30:00", OpenRecording());
        NDBOneForm main = new NDBOneForm(new[] { _recording.Value });
        main.Show();
        Get<ComboBox>(main, "comboSelectedRange").SelectedIndex = 0;

        Click(main, "buttonFindKnownSignals_Click");
        PassportSearch search = Application.OpenForms.OfType<PassportSearch>().Last();
        search.buttonSearch_Click(null, null);

        // Columns N = 0, KHZ = 6, BestCorrel = 12, GoodPass = 19, Path = 22.
        DataGridView grid = Get<DataGridView>(search, "dataGridView1");
        DataGridViewRow row = grid.Rows.Cast<DataGridViewRow>().Single(r => (string)r.Cells[22].Value == path);
        Assert.True((float)row.Cells[12].Value >= 0.85f);
        grid.CurrentCell = row.Cells[6];
        MultipleFilesReader reader = Get<MultipleFilesReader>(main, "_spectrum_reader");
        Assert.InRange(reader.FirstReader.GetQRGInHerzForSlotNum(Get<int>(main, "_current_slot_num")), 352975, 353025);

        row.Cells[19].Value = true;
        Click(search, "buttonSaveGoodBadMarks_Click");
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
        string rejected = WriteLogging("skimmertest_rejected", "12.01.2024 21:00:00", null);
        PassportSearch_Mechanics.SaveGoodPassportsList(new HashSet<string> { "skimmertest_older" });

        List<NDBPassport> passports = new PassportSearch_Mechanics().NDBPassports;

        Assert.DoesNotContain(passports, p => p.Path == rejected);
        NDBPassport p_older = passports.Single(p => p.Path == older);
        Assert.Equal(new DateTime(2024, 1, 12, 21, 0, 0), p_older.LastReceptionDateTime);
        Assert.True(p_older.PassportMarkedAsGood);
        Assert.False(passports.Single(p => p.Path == newer).PassportMarkedAsGood);
    }

    static NDBPassport Passport(int qrg, bool is_new, bool bad)
    {
        // Due north of the home locator KO85UR, about 1100 km away.
        Hashtable hash = new Hashtable { { "path", "x.log" }, { "khz", "352" }, { "id", "TST" }, { "itu", "XYZ" }, { "s/p", "" }, { "qrg", qrg.ToString() }, { "spectrumprops", "" }, { "gsq", "KP85UR" } };
        NDBPassport passport = new NDBPassport(hash);
        passport.PassportMarkedAsBad = bad;
        passport.LastReceptionDateTime = is_new ? DateTime.MinValue : new DateTime(2024, 1, 1);
        return passport;
    }

    [Fact]
    public void Filter_KeepsGoodPassportsInTheHzRangeAndAnyRangeAzimuthEntry()
    {
        string home = FFTSpectrumViewer.Properties.Settings.Default.QTHLocator;
        FFTSpectrumViewer.Properties.Settings.Default.QTHLocator = "KO85UR";
        List<NDBPassport> passports = new List<NDBPassport> { Passport(353000, false, false), Passport(353000, true, false), Passport(353000, false, true), Passport(360000, false, false) };
        FFTSpectrumViewer.Properties.Settings.Default.QTHLocator = home;
        Func<bool, bool, string[], List<int>> filter = (only_new, ignore_range_for_new, ranges) => PassportsFilter.FilterBySearchParams(passports, only_new, ignore_range_for_new, 350000, 355000, ranges.ToList());

        Assert.Equal(new[] { 0, 1 }, filter(false, false, new[] { "0-2000 km | 340-20 °; " }));
        Assert.Empty(filter(false, false, new[] { "0-2000 km | 20-340 °; " }));
        Assert.Empty(filter(false, false, new[] { "2000-12000 km | 0-360 °; " }));
        Assert.Equal(new[] { 0, 1 }, filter(false, false, new[] { "2000-12000 km | 0-360 °; ", "0-2000 km | 0-360 °; " }));
        Assert.Equal(new[] { 1 }, filter(false, true, new[] { "2000-12000 km | 0-360 °; " }));
        Assert.Equal(new[] { 1 }, filter(true, false, new[] { "0-12000 km | 0-360 °; " }));
        Assert.Equal(3, PassportsFilter.GetCountOfGoodPassports(passports));
        Assert.Equal(1, PassportsFilter.GetCountOfDifferentNDBs(passports));
    }

    [Fact]
    public void MapViewer_PlotsByAzimuthAndDistanceOnABlankMap()
    {
        MapViewer map = new MapViewer(new List<KeyValuePair<int, int>> { new KeyValuePair<int, int>(90, 1000) });
        Bitmap bitmap = (Bitmap)Get<PictureBox>(map, "pictureMap").Image;
        // 1000 km is half the smallest scale, 2000 km from the centre to the edge.
        Assert.Equal(Color.Red.ToArgb(), bitmap.GetPixel(600, 400).ToArgb());
        Assert.Equal(Color.White.ToArgb(), bitmap.GetPixel(400, 200).ToArgb());
        map.Dispose();
    }
}
