using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using FFTSpectrumViewer;
using RikTheVeggie;
using Xunit;

public class REUListTests : IDisposable
{
    readonly CultureInfo _culture = Thread.CurrentThread.CurrentCulture;
    readonly string _dir = TestData.NewTempDir();
    REU_LIST _form;

    public void Dispose()
    {
        _form?.Dispose();
        Thread.CurrentThread.CurrentCulture = _culture;
        Directory.Delete(_dir, true);
    }

    /// <summary>
    /// A .log as Log's Save writes it: the REU base row's columns, then the fields Log adds, one
    /// "Name&lt;TAB&gt;value" a line. Numbers are written as a comma-decimal culture writes them.
    /// </summary>
    static string WriteLogging(string dir, string khz, string id, int qrg, string date, string time, string distance)
    {
        Directory.CreateDirectory(dir);
        string path = Path.Combine(dir, string.Format("{0}_{1}_{2}_{3}_{4}.log", khz, id, qrg, date, Guid.NewGuid().ToString("N")));
        File.WriteAllLines(path, new string[]
        {
            "KHZ\t" + khz, "ID\t" + id, "QTH\tTown", "S/P\t", "ITU\tRUS", "GSQ\tKO85", "Pwr\t25", "Logs\t3",
            "Distance\t" + distance, "Azimuth\t90", "RXQTH\tKO85us", "Antenna\tBeverage", "Receiver\tSDR",
            "Date\t" + date, "Time\t" + time, "MeasuredInterval\t7,5", "Comment\t", "QRG\t" + qrg, "SignalDB_5_95\t12,34"
        });
        return path;
    }

    /// <summary>
    /// A row as PassportSearch's "Make REU" builds it: the REU base columns in lower case and the
    /// logging fields.
    /// </summary>
    static Hashtable SkimmerRow(string khz, string id, int qrg)
    {
        Hashtable h = new Hashtable();
        string[] pairs = { "khz", khz, "id", id, "qth", "Town", "s/p", "", "itu", "RUS", "pwr", "25", "logs", "3",
            "rxqth", "KO85us", "antenna", "Beverage", "receiver", "SDR", "date", "05.03.2021", "time", "18:05",
            "measuredinterval", "7,5", "comment", "", "qrg", qrg.ToString(), "signaldb_5_95", "12,34" };
        for (int i = 0; i < pairs.Length; i += 2)
        {
            h.Add(pairs[i], pairs[i + 1]);
        }
        return h;
    }

    /// <summary>
    /// Both constructors show the form modally: it is closed as soon as it is shown, and its
    /// controls stay usable. The loggings' numbers, such as "7,5", are written with a comma, so it
    /// runs in a comma-decimal culture unless told otherwise.
    /// </summary>
    REU_LIST Open(Func<REU_LIST> make, string culture = "ru-RU")
    {
        Thread.CurrentThread.CurrentCulture = new CultureInfo(culture);
        EventHandler close = null;
        close = (s, e) =>
        {
            Form shown = Application.OpenForms.OfType<REU_LIST>().FirstOrDefault();
            if (shown != null)
            {
                Application.Idle -= close;
                shown.Close();
            }
        };
        Application.Idle += close;
        _form = make();
        return _form;
    }

    static void Click(REU_LIST form, string handler)
    {
        typeof(REU_LIST).GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { null, EventArgs.Empty });
    }

    static T Get<T>(REU_LIST form, string field)
    {
        return (T)typeof(REU_LIST).GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
    }

    /// <summary>
    /// The table rows of the report: they follow the header box and start with the date.
    /// </summary>
    static string[] Rows(REU_LIST form)
    {
        return Get<RichTextBox>(form, "richLoggings").Lines.Where(l => l.Length > 12 && char.IsDigit(l[2]) && l[4] == '.').ToArray();
    }

    [Fact]
    public void MakeREUFromSkimmerRowsListsThemByDateTimeAndCopiesTheReport()
    {
        REU_LIST form = Open(() => new REU_LIST(new List<Hashtable> { SkimmerRow("352.000", "AB", 352400), SkimmerRow("405.000", "XY", 404600) }));
        TriStateTreeView tree = Get<TriStateTreeView>(form, "triStateTreeView1");
        Assert.Equal("2021.03.05", tree.Nodes[0].Text);
        Assert.Equal("18:05", tree.Nodes[0].Nodes[0].Text);
        Assert.Equal(2, tree.Nodes[0].Nodes[0].Nodes.Count);
        // With nothing checked the report is empty, and there is nothing to copy.
        Click(form, "buttonCopyToClipboard_Click");

        Click(form, "buttonSelectAll_Click");
        Click(form, "buttonCopyToClipboard_Click");

        string[] rows = Rows(form);
        Assert.Equal(2, rows.Length);
        Assert.StartsWith("  05.03.2021  1805  352.0  AB           400    7,50     25", rows[0]);
        Assert.StartsWith("  05.03.2021  1805  405.0  XY    400           7,50     25", rows[1]);
        Assert.Contains("Receiver QTH: KO85us", Clipboard.GetText());
        Assert.Contains(rows[1], Clipboard.GetText());
    }

    [Fact]
    public void StartedWithLogFilesMarksFirstReceptions()
    {
        string[] files =
        {
            WriteLogging(_dir, "352.000", "AB", 352400, "06.03.2021", "7:30", "1234"),
            WriteLogging(_dir, "352.000", "AB", 352400, "05.03.2021", "18:05", "1234"),
            WriteLogging(_dir, "405.000", "XY", 404600, "06.03.2021", "07:30", "800"),
        };

        REU_LIST form = Open(() => new REU_LIST(files));
        Click(form, "buttonSelectAll_Click");

        string[] rows = Rows(form);
        Assert.Equal(3, rows.Length);
        Assert.Equal(new[] { "Y", "", "Y" }, rows.Select(r => r.Substring(76, 4).Trim()));
        Assert.Equal(new[] { "05.03.2021", "06.03.2021", "06.03.2021" }, rows.Select(r => r.Substring(2, 10)));
        Assert.Contains(" Total NDBs:          2     (    2 NEW)", Get<RichTextBox>(form, "richLoggings").Lines);
    }

    /// <summary>
    /// Changing the antenna keeps the old file as .log.backup; sorting moves the .log, .spectrum
    /// and .png of a logging kept in the wrong folder into its 10 kHz folder under Loggings.
    /// </summary>
    [Fact]
    public void FileToolsChangeAntennaAndSortIntoSubdirs()
    {
        string loggings = CommonFunctions.GetLoggingsDirectory().Replace('\\', Path.DirectorySeparatorChar);
        string misplaced = Path.Combine(loggings, "misplaced_" + Guid.NewGuid().ToString("N"));
        string log = WriteLogging(misplaced, "352.000", "AB", 352400, "05.03.2021", "18:05", "1234");
        string name = Path.GetFileNameWithoutExtension(log);
        File.WriteAllBytes(Path.Combine(misplaced, name + ".spectrum"), new byte[8]);
        File.WriteAllBytes(Path.Combine(misplaced, name + ".png"), new byte[8]);

        REU_LIST form = Open(() => new REU_LIST(new[] { log }));
        Click(form, "buttonSelectAll_Click");
        Get<TextBox>(form, "textNewAntennaName").Text = "Loop";
        Click(form, "buttonChangeAntenna_Click");
        Click(form, "buttonSortBySubdirs_Click");

        Assert.Contains("Antenna\tBeverage", File.ReadAllLines(log + ".backup"));
        string sorted = Path.Combine(loggings, "350.000_360.000", name);
        Assert.Equal("Loop", CommonFunctions.ReadLoggingToHashtable(sorted + ".log")["antenna"]);
        Assert.True(File.Exists(sorted + ".spectrum") && File.Exists(sorted + ".png"));
        Assert.False(File.Exists(log));
        Directory.Delete(misplaced, true);
        foreach (string ext in new[] { ".log", ".spectrum", ".png" })
        {
            File.Delete(sorted + ext);
        }
    }

    /// <summary>
    /// One row per station and time: its LSB and USB loggings share the row, the offsets both
    /// positive; kHz loses its two trailing zeros, the time its colon; columns are padded to the
    /// longest ID and QTH.
    /// </summary>
    [Fact]
    public void ReportRowPairsSidebandsInPaddedColumns()
    {
        string[] files =
        {
            WriteLogging(_dir, "352.000", "AB", 352400, "05.03.2021", "18:05", "1234"),
            WriteLogging(_dir, "352.000", "AB", 351600, "05.03.2021", "18:05", "1234"),
        };
        REU_LIST form = Open(() => new REU_LIST(files));
        Click(form, "buttonSelectAll_Click");

        Assert.Equal(new[] { "  05.03.2021  1805  352.0  AB    400    400    7,50     25   1234   90 12,3    Y    3  RUS  Town " }, Rows(form));

        // Where the decimal separator is '.', kHz is read the same and the sidebands still pair.
        _form.Dispose();
        form = Open(() => new REU_LIST(files), "");
        Click(form, "buttonSelectAll_Click");
        Assert.StartsWith("  05.03.2021  1805  352.0  AB    400    400 ", Rows(form).Single());
    }

    /// <summary>
    /// "Check for new" lists the lines of the box whose kHz and ID match no logging; a blank line
    /// is passed over.
    /// </summary>
    [Fact]
    public void CheckForNewListsTheLinesWithoutALogging()
    {
        REU_LIST form = Open(() => new REU_LIST(new[] { WriteLogging(_dir, "352.000", "AB", 352400, "05.03.2021", "18:05", "1234") }));
        Get<TextBox>(form, "textCheckForNew").Text = "05.03.2021 1805 352.0 AB\r\n\r\n05.03.2021 1805 999.0 ZZ";
        string shown = null;
        TestData.CloseNextMessageBox(text => shown = text);

        Click(form, "button1_Click");

        Assert.Equal("05.03.2021 1805 999.0 ZZ", shown.Trim());
    }

    /// <summary>
    /// kHz sorts as numbers (right-aligned text, so 1020 after 352), distance farthest first.
    /// </summary>
    [Fact]
    public void ReportSortsByQRGOrFarthestFirst()
    {
        string[] files =
        {
            WriteLogging(_dir, "1020.000", "KM", 1020400, "05.03.2021", "18:05", "950"),
            WriteLogging(_dir, "352.000", "AB", 352400, "05.03.2021", "18:05", "1234"),
            WriteLogging(_dir, "405.000", "XY", 404600, "05.03.2021", "18:05", "80"),
        };
        REU_LIST form = Open(() => new REU_LIST(files));
        Click(form, "buttonSelectAll_Click");
        Assert.Equal(new[] { "AB", "XY", "KM" }, Rows(form).Select(r => r.Substring(27, 2)));

        Get<RadioButton>(form, "radioSortByDistance").Checked = true;
        Assert.Equal(new[] { "AB", "KM", "XY" }, Rows(form).Select(r => r.Substring(27, 2)));
    }

    /// <summary>
    /// Checking a date checks every logging under it; clearing one logging leaves its time and
    /// date mixed (image 2) and drops its row.
    /// </summary>
    [Fact]
    public void TreeChecksDownAndMixesUp()
    {
        Hashtable late = SkimmerRow("405.000", "XY", 404600);
        late["time"] = "19:10";
        REU_LIST form = Open(() => new REU_LIST(new List<Hashtable> { SkimmerRow("352.000", "AB", 352400), SkimmerRow("1020.000", "KM", 1020400), late }));
        TriStateTreeView tree = Get<TriStateTreeView>(form, "triStateTreeView1");
        TreeNode date = tree.Nodes[0];

        date.Checked = true;
        Assert.Equal(3, Rows(form).Length);

        date.Nodes[0].Nodes[0].Checked = false;
        Assert.Equal(2, Rows(form).Length);
        Assert.Equal(2, date.Nodes[0].ImageIndex);
        Assert.Equal(2, date.ImageIndex);
        Assert.True(date.Nodes[1].Checked && date.Nodes[0].Nodes[1].Checked);
    }
}
