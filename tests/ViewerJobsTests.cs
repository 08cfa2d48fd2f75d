using System;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using FFTSpectrumViewer;
using SpectrumBuilder;
using Xunit;

public class ViewerJobsTests
{
    /// <summary>
    /// Two spectrum files of the band 996..1004 kHz with a tone at 999 kHz, recorded one after the
    /// other across midnight: the first keyed (1 s period), the second steady, 3 s each.
    /// </summary>
    static string[] MakeTwoSpectrumFiles(string dir)
    {
        string wav_dir = TestData.NewTempDir();
        TestData.WriteIQWav(Path.Combine(wav_dir, "1.wav"), 8000, 1000000, -1000, 3, 1000, new DateTime(2024, 1, 1, 23, 59, 57));
        TestData.WriteIQWav(Path.Combine(wav_dir, "2.wav"), 8000, 1000000, -1000, 3, 0, new DateTime(2024, 1, 2, 0, 0, 0));
        string first = TestData.MakeSpectrumFile(Path.Combine(wav_dir, "1.wav"), dir, 512, 0);
        string second = TestData.MakeSpectrumFile(Path.Combine(wav_dir, "2.wav"), dir, 512, 0);
        return new string[] { first, second };
    }

    static FFTwork.NewFileReader3 OpenReader(string path)
    {
        FFTwork.NewFileReader3 reader = new FFTwork.NewFileReader3(path);
        reader.Open();
        return reader;
    }

    [Fact]
    public void Job_WritesOnePngPerChannelWithTheToneOnlyInItsChannel()
    {
        string dir = TestData.NewTempDir();
        string[] files = MakeTwoSpectrumFiles(dir);
        // A new folder named with capitals, and option names match in any case.
        string out_dir = Path.Combine(TestData.NewTempDir(), "Out");
        long n1 = OpenReader(files[0]).GetNumOfValuesInOneQRGSlot();
        long total = n1 + OpenReader(files[1]).GetNumOfValuesInOneQRGSlot();

        OvernightCombine.DoJob(new string[] { "job", dir, "OutDir=" + out_dir, "KHZ1=300" });

        // One image per kHz from 996 to 1004, named after the date of the later recording.
        string[] names = Directory.GetFiles(out_dir).Select(Path.GetFileName).OrderBy(n => n).ToArray();
        Assert.Equal(Enumerable.Range(996, 9).Select(k => k + "_2024.01.02.png").OrderBy(n => n), names);
        using (Bitmap tone = new Bitmap(Path.Combine(out_dir, "999_2024.01.02.png")))
        using (Bitmap quiet = new Bitmap(Path.Combine(out_dir, "1002_2024.01.02.png")))
        {
            // The 60 px frequency scale on top, then one row per value of both files. In the rows
            // of the steady second file (the keying clicks of the first reach every channel) only
            // the tone's channel is lit.
            Assert.Equal(60 + total, tone.Height);
            Assert.True(MaxRedInWaterfall(tone, 60 + (int)n1) > 200);
            Assert.Equal(0, MaxRedInWaterfall(quiet, 60 + (int)n1));
        }

        // A folder without recordings leaves the job nothing to draw.
        string empty_out = Path.Combine(TestData.NewTempDir(), "Empty");
        OvernightCombine.DoJob(new string[] { "job", TestData.NewTempDir(), "outdir=" + empty_out, "khz1=300" });
        Assert.Empty(Directory.GetFiles(empty_out));
    }

    static int MaxRedInWaterfall(Bitmap bmp, int first_row)
    {
        int max = 0;
        for (int x = 70; x < bmp.Width; x++)
        {
            for (int y = first_row; y < bmp.Height; y++)
            {
                max = Math.Max(max, bmp.GetPixel(x, y).R);
            }
        }
        return max;
    }

    [Fact]
    public void Levels_ButtonWritesTheDifferenceOfTheTwoFilesPerChannel()
    {
        string dir = TestData.NewTempDir();
        string[] files = MakeTwoSpectrumFiles(dir);
        string work_dir = TestData.NewTempDir();
        string old_dir = Environment.CurrentDirectory;
        Environment.CurrentDirectory = work_dir;
        try
        {
            using (LevelsMultiSave form = new LevelsMultiSave(new string[] { "levels", files[0], files[1] }))
            {
                typeof(LevelsMultiSave).GetMethod("button1_Click", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { null, EventArgs.Empty });
            }
        }
        finally
        {
            Environment.CurrentDirectory = old_dir;
        }

        // Of the 9 kHz channels only 999 kHz lies in the band; the steady second file is louder
        // than the keyed first one.
        string[] lines = File.ReadAllLines(Path.Combine(work_dir, "dif.csv"));
        Assert.Single(lines);
        string[] parts = lines[0].Split(';');
        Assert.Equal("999", parts[0]);
        Assert.True(double.Parse(parts[1], CultureInfo.CurrentCulture) > 10);
        long half = OpenReader(files[0]).GetNumOfValuesInOneQRGSlot() / 2;
        Assert.Equal(half, File.ReadAllLines(Path.Combine(work_dir, "999.khz.csv")).Length);
    }

    [Fact]
    public void MultipleFilesReader_JoinsTheFilesInOrderAndTimesEachValueFromItsFile()
    {
        string dir = TestData.NewTempDir();
        string[] files = MakeTwoSpectrumFiles(dir);
        FFTwork.NewFileReader3 first = OpenReader(files[0]);
        FFTwork.NewFileReader3 second = OpenReader(files[1]);
        MultipleFilesReader reader = new MultipleFilesReader();
        reader.AddOpenedFile(first);
        reader.AddOpenedFile(second);
        int n1 = (int)first.GetNumOfValuesInOneQRGSlot();
        int n2 = (int)second.GetNumOfValuesInOneQRGSlot();
        int slot = first.GetSlotNNearestToQRGInHerz(999000);

        float[] expected = new float[n1 + n2];
        OpenReader(files[0]).GetValuesForFrequencySlot(slot, expected, 0);
        OpenReader(files[1]).GetValuesForFrequencySlot(slot, expected, n1);
        Assert.Equal(n1 + n2, reader.GetTotalValuesCount());
        Assert.Equal(expected, reader.GetValuesForSlotNum(slot));

        double seconds_per_value = first.GetTimeResolutionInSecondsPerPoint();
        Assert.Equal(new DateTime(2024, 1, 1, 23, 59, 57).AddSeconds((n1 - 1) * seconds_per_value), reader.GetDateTimeForSlotValueNum(n1 - 1));
        Assert.Equal(new DateTime(2024, 1, 2, 0, 0, 0).AddSeconds(2 * seconds_per_value), reader.GetDateTimeForSlotValueNum(n1 + 2));
    }

    [Fact]
    public void Geo_LocatorCentresAndGreatCircleDistanceAndAzimuth()
    {
        T3DPoint london = QTHLocator.QTHLocatorToCoordinates("IO91wm");
        T3DPoint moscow = QTHLocator.QTHLocatorToCoordinates("KO85US");
        Assert.Equal(51.5208, london.Y, 3);
        Assert.Equal(-0.1250, london.X, 3);
        Assert.Equal(55.7708, moscow.Y, 3);
        Assert.Equal(37.7083, moscow.X, 3);
        // A 4-character locator gives the centre of its square.
        T3DPoint square = QTHLocator.QTHLocatorToCoordinates("KO85");
        Assert.Equal(55.5, square.Y, 3);
        Assert.Equal(37.0, square.X, 3);

        // London to Moscow is about 2500 km, heading north-east.
        double distance_m, azimuth_deg;
        GEOUtils3.ReversGeoTask(london, moscow, out distance_m, out azimuth_deg);
        Assert.InRange(distance_m, 2490000, 2520000);
        Assert.InRange(azimuth_deg, 63, 65);

        // 20 degrees west along the equator: a ninth of a half circumference, due west.
        GEOUtils3.ReversGeoTask(QTHLocator.QTHLocatorToCoordinates("KJ00aa"), QTHLocator.QTHLocatorToCoordinates("JJ00aa"), out distance_m, out azimuth_deg);
        Assert.InRange(distance_m, Math.PI * 6371000 / 9 - 100, Math.PI * 6371000 / 9 + 100);
        Assert.Equal(270, azimuth_deg, 1);
    }

    [Fact]
    public void Spearman_TiedValuesShareTheirAverageRank()
    {
        // Ranks 1, 2.5, 2.5, 4 against 1, 3, 2, 4 give 3 / sqrt(10).
        Assert.Equal(3 / Math.Sqrt(10), SpearmanCorrelation.GetKoeff(new float[] { 5, 7, 7, 9 }, new float[] { 1, 3, 2, 4 }), 4);
        Assert.Equal(1, SpearmanCorrelation.GetKoeff(new float[] { 1, 2, 2, 3 }, new float[] { 10, 20, 20, 30 }), 4);
    }
}
