using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using FFTwork;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Shared test data: small I/Q recordings and the spectrum files made from them.
/// </summary>
static class TestData
{
    /// <summary>
    /// A 16-bit stereo I/Q WAV (RIFF, "fmt ", "auxi" with start/stop SYSTEMTIME and the centre
    /// frequency, "data"), a tone at tone_offset_hz above the centre; when key_period_ms > 0 the
    /// tone is on for the first half of each period, off for the second.
    /// </summary>
    public static void WriteIQWav(string path, int sample_rate, int centre_hz, int tone_offset_hz, double seconds, int key_period_ms, DateTime start)
    {
        int samples = (int)(sample_rate * seconds);
        using (BinaryWriter bw = new BinaryWriter(File.Create(path)))
        {
            bw.Write("RIFF".ToCharArray());
            bw.Write(4 + 8 + 16 + 8 + 164 + 8 + samples * 4);
            bw.Write("WAVE".ToCharArray());

            bw.Write("fmt ".ToCharArray());
            bw.Write(16);
            bw.Write((short)1);
            bw.Write((short)2);
            bw.Write(sample_rate);
            bw.Write(sample_rate * 4);
            bw.Write((short)4);
            bw.Write((short)16);

            // The recorder's chunk: start and stop time, centre frequency, then fields not read.
            bw.Write("auxi".ToCharArray());
            bw.Write(164);
            WriteSystemTime(bw, start);
            WriteSystemTime(bw, start.AddSeconds(seconds));
            bw.Write(centre_hz);
            bw.Write(new byte[128]);

            bw.Write("data".ToCharArray());
            bw.Write(samples * 4);
            for (int i = 0; i < samples; i++)
            {
                double t = (double)i / sample_rate;
                bool on = key_period_ms <= 0 || (t * 1000) % key_period_ms < key_period_ms / 2.0;
                double a = on ? 8000 : 0;
                bw.Write((short)Math.Round(a * Math.Cos(2 * Math.PI * tone_offset_hz * t)));
                bw.Write((short)Math.Round(a * Math.Sin(2 * Math.PI * tone_offset_hz * t)));
            }
        }
    }

    static void WriteSystemTime(BinaryWriter bw, DateTime d)
    {
        foreach (int v in new int[] { d.Year, d.Month, (int)d.DayOfWeek, d.Day, d.Hour, d.Minute, d.Second, d.Millisecond })
        {
            bw.Write((ushort)v);
        }
    }

    /// <summary>
    /// Converts the recording through IQFileProcessingProcNDB (StartSync, int16 unless told, whole
    /// band) into out_dir and returns the .vvv2 path.
    /// </summary>
    public static string MakeSpectrumFile(string wav_path, string out_dir, int fft_size, int overlap_in_percents,
        SpectrumFileProperties.ESpectrumDataType type = SpectrumFileProperties.ESpectrumDataType.prec_int16)
    {
        WAVFileReader r = new WAVFileReader(wav_path);
        r.Open();
        int centre = r.Properties.HDSDR_QRG_In_Herz;
        int half = r.Properties.BandwidthInHerz / 2;
        r.Close();

        // Progress is shown through the control once a second; created here, it runs in place.
        Control invoke_control = new Control();
        IntPtr handle = invoke_control.Handle;
        IQFileProcessingProcNDB p = new IQFileProcessingProcNDB(wav_path, out_dir, fft_size, overlap_in_percents,
            type, EFFTWindowing.BlackmanHarris, 0, 0, centre - half, centre + half, 1,
            invoke_control, (text, values, qrg, hz, max_db) => { }, (sample) => { });
        p.StartSync();
        invoke_control.Dispose();

        return Directory.GetFiles(out_dir, "*.vvv2").OrderBy(File.GetLastWriteTimeUtc).Last();
    }

    /// <summary>
    /// Closes the next message box shown, once the message loop is idle, and hands on its text.
    /// </summary>
    public static void CloseNextMessageBox(Action<string> shown)
    {
        EventHandler close = null;
        close = (s, e) =>
        {
            Form box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == "MessageBoxForm");
            if (box != null)
            {
                Application.Idle -= close;
                shown((string)box.GetType().GetField("msgbox_text", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(box));
                box.Close();
            }
        };
        Application.Idle += close;
    }

    /// <summary>
    /// A fresh empty temporary folder.
    /// </summary>
    public static string NewTempDir()
    {
        string dir = Path.Combine(Path.GetTempPath(), "fftwork_tests_" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(dir);
        return dir;
    }
}
