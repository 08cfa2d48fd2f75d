/*
 * Runs the conversion window end to end on synthetic IQ recordings and checks the spectrum file
 * names it writes and the checks it makes on its settings. Private controls and handlers are
 * reached by reflection. RunJob picks FFT size 1024, clicks a start handler, and then pumps
 * messages until the settings panel is enabled again. Each test writes into its own fresh
 * temporary directory.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using FFTwork;
using Xunit;

public class NDBProcessingTests
{
    static T Get<T>(NDBProcessing form, string name)
    {
        // Reflection on private instance fields: a wrong name makes GetField return null, so the
        // test fails here with a NullReferenceException.
        return (T)typeof(NDBProcessing).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
    }

    static object Call(NDBProcessing form, string name, params object[] args)
    {
        // A handler that throws reaches the test wrapped in a TargetInvocationException.
        return typeof(NDBProcessing).GetMethod(name, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, args);
    }

    /// <summary>
    /// Clicks a start button and pumps the UI until the window takes settings again.
    /// </summary>
    static void RunJob(NDBProcessing form, string handler)
    {
        // Chosen before the click, so both expected names carry fft1024.
        Get<ComboBox>(form, "comboFFTSize").SelectedItem = "1024";
        Call(form, handler, form, EventArgs.Empty);
        DateTime give_up = DateTime.Now.AddSeconds(60);
        // The 60 s limit keeps a job that never finishes from hanging the run; the progress-bar
        // assertion then tells a finished job from a timed-out one.
        while (Get<Panel>(form, "panelSettings").Enabled == false && DateTime.Now < give_up)
            Application.DoEvents();
        ProgressBar bar = Get<ProgressBar>(form, "progressBar1");
        Assert.Equal(bar.Maximum, bar.Value);
    }

    /// <summary>
    /// The file names carry the window's settings: FFT size, overlap, precision and the band of
    /// the recording as the Hz range.
    /// </summary>
    [Fact]
    public void ConvertOneRecordingWritesItsSpectrumFile()
    {
        string dir = TestData.NewTempDir();
        string wav = Path.Combine(dir, "a.wav");
        TestData.WriteIQWav(wav, 48000, 400000, 3000, 0.5, 0, new DateTime(2021, 3, 4, 5, 6, 7));
        using (NDBProcessing form = new NDBProcessing(new string[] { wav }))
        {
            form.Show();
            RunJob(form, "buttonConvert_Click");
        }

        // Single also proves that exactly one spectrum file was written. The qrg range
        // 376.000-424.000 is 400000 Hz ± 24000, which is half of the 48000 passed to WriteIQWav.
        Assert.Equal("2021.03.04_05-06-07_fft1024_ov50_int16_qrg376.000-424.000.vvv2", Path.GetFileName(Directory.GetFiles(dir, "*.vvv2").Single()));
    }

    [Fact]
    public void ConvertTwoRecordingsInOneRunWritesBothSpectra()
    {
        string dir = TestData.NewTempDir();
        string[] wavs = { Path.Combine(dir, "a.wav"), Path.Combine(dir, "b.wav") };
        TestData.WriteIQWav(wavs[0], 48000, 400000, 3000, 0.5, 0, new DateTime(2021, 3, 4, 5, 6, 7));
        TestData.WriteIQWav(wavs[1], 48000, 400000, 3000, 0.5, 0, new DateTime(2021, 3, 4, 6, 6, 7));
        using (NDBProcessing form = new NDBProcessing(wavs))
        {
            form.Show();
            RunJob(form, "buttonConvertAll_Click");
        }

        // Sorting by name makes the comparison independent of directory order. The two names
        // differ only in the hour taken from each recording's timestamp. Unlike the single-file
        // name, each also carries the BlackmanHarris window part.
        Assert.Equal(new[] { "2021.03.04_05-06-07_fft1024_ov50_int16_BlackmanHarris0-0_qrg376.000-424.000.vvv2", "2021.03.04_06-06-07_fft1024_ov50_int16_BlackmanHarris0-0_qrg376.000-424.000.vvv2" },
            Directory.GetFiles(dir, "*.vvv2").Select(Path.GetFileName).OrderBy(f => f).ToArray());
    }

    [Fact]
    public void CheckSettingsRefusesWrongHzAndNoRecording()
    {
        string dir = TestData.NewTempDir();
        string wav = Path.Combine(dir, "a.wav");
        TestData.WriteIQWav(wav, 48000, 400000, 3000, 0.1, 0, new DateTime(2021, 3, 4, 5, 6, 7));
        using (NDBProcessing form = new NDBProcessing(new string[] { wav }))
        {
            string[] paths = { wav };
            // CheckSettings returns null when the settings are acceptable and an object otherwise;
            // an empty list of recordings is refused.
            Assert.Null(Call(form, "CheckSettings", new object[] { paths }));
            Assert.NotNull(Call(form, "CheckSettings", new object[] { new string[0] }));

            NumericUpDown lower = Get<NumericUpDown>(form, "numericLowerHz");
            NumericUpDown upper = Get<NumericUpDown>(form, "numericUpperHz");
            // Lower above upper is refused.
            lower.Value = 410000;
            upper.Value = 405000;
            Assert.NotNull(Call(form, "CheckSettings", new object[] { paths }));
            // The order is right here, but 370000 lies below the recording's 376000 Hz lower edge,
            // so this is refused too.
            lower.Value = 370000;
            upper.Value = 405000;
            Assert.NotNull(Call(form, "CheckSettings", new object[] { paths }));
        }
    }
}
