using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using FFTwork;
using Xunit;

public class FFTworkTests
{
    const int CENTRE = 500000;
    static readonly DateTime T0 = new DateTime(2024, 5, 1, 10, 20, 30);
    static readonly SpectrumFileProperties BYTE8 = new SpectrumFileProperties("rec.wav", "", "", CENTRE, 48000, T0, T0.AddSeconds(1), 256, EFFTWindowing.Hann, 0, 0, 1, 50, 1,
        EAveragingMode.average, 0, 0, SpectrumFileProperties.ESpectrumDataType.prec_byte8, false);

    /// <summary>
    /// The slot whose values sum highest, and the highest value in it.
    /// </summary>
    static int StrongestSlot(NewFileReader3 r, out float peak)
    {
        float[] values = new float[r.GetNumOfValuesInOneQRGSlot()];
        int best = -1;
        float best_sum = float.MinValue;
        peak = 0;
        for (int n = 0; n < r.GetQRGSlotsCount(); n++)
        {
            r.GetValuesForFrequencySlot(n, values, 0);
            if (values.Sum() > best_sum)
            {
                best_sum = values.Sum();
                best = n;
                peak = values.Max();
            }
        }
        return best;
    }

    [Fact]
    public void RecordingBecomesSpectrumFileWithToneAboveCentre()
    {
        string dir = TestData.NewTempDir();
        string wav = Path.Combine(dir, "rec.wav");
        TestData.WriteIQWav(wav, 48000, CENTRE, 3000, 0.5, 0, T0);

        string path = TestData.MakeSpectrumFile(wav, dir, 1024, 50);

        Assert.Equal("2024.05.01_10-20-30_fft1024_ov50_int16_qrg476.000-524.000.vvv2", Path.GetFileName(path));
        NewFileReader3 r = new NewFileReader3(path);
        r.Open();
        Assert.Equal(CENTRE + 3000, r.GetQRGInHerzForSlotNum(StrongestSlot(r, out float peak)));
        r.Close();
    }

    /// <summary>
    /// Two files less than 2 s apart, given out of order: sorted by start time, the second is
    /// marked appended and takes over the first one's leftover samples, so no window is lost at
    /// the joint.
    /// Float output stores the power in dB: a full-bin tone of amplitude 8000 over 1024 points
    /// with no window gives 20*log10(8000*1024) = 138.3 dB.
    /// </summary>
    [Fact]
    public void BatchConvertsJoinedFilesToFloatDb()
    {
        string dir = TestData.NewTempDir();
        string a = Path.Combine(dir, "a.wav");
        string b = Path.Combine(dir, "b.wav");
        TestData.WriteIQWav(a, 48000, CENTRE, 3000, 0.5, 0, T0);
        TestData.WriteIQWav(b, 48000, CENTRE, 3000, 0.5, 0, T0.AddSeconds(1));

        CNVWorker worker = new CNVWorker(dir, 1024, 50, SpectrumFileProperties.ESpectrumDataType.prec_float, EFFTWindowing.Rectangular, 0, 0,
            CENTRE - 24000, CENTRE + 24000, false, 0, 0, 0, 0, "", null, null, null, 16, 2);
        CNVReader reader = new CNVReader(new string[] { b, a }, 16, 1024, 50, (p, count, seconds) => { }, (sample) => { });
        Assert.True(reader.Open());
        reader.Start(worker);

        string[] files = Directory.GetFiles(dir, "*.vvv2").OrderBy(f => f).ToArray();
        Assert.Equal(new[] { "2024.05.01_10-20-30_fft1024_ov50_float_Rectangular0-0_qrg476.000-524.000.vvv2", "2024.05.01_10-20-31_fft1024_ov50_float_Rectangular0-0_qrg476.000-524.000.vvv2" },
            files.Select(Path.GetFileName).ToArray());
        long windows = 0;
        for (int i = 0; i < files.Length; i++)
        {
            NewFileReader3 r = new NewFileReader3(files[i]);
            r.Open();
            Assert.Equal(i == 1, r.Properties.IsAppended);
            Assert.Equal(CENTRE + 3000, r.GetQRGInHerzForSlotNum(StrongestSlot(r, out float peak)));
            Assert.InRange(peak, 138.0f, 138.5f);
            windows += r.GetNumOfValuesInOneQRGSlot();
            r.Close();
        }
        // 48000 samples in steps of 512: 1 + (48000 - 1024) / 512 windows.
        Assert.Equal(92, windows);
    }

    /// <summary>
    /// At 192 kHz, float and FFT 256 one bin takes about 21 MB per hour, more than a chunk's 10.
    /// The areas' limits are bins 96..928 at 46.875 Hz a bin: the 480 kHz area ends below the
    /// lower one, and the special frequencies' areas lie below the lower and above the upper one.
    /// </summary>
    [Fact]
    public void ChunksCoverTheChosenHz()
    {
        var ndb = Task.Run(() => FFTChunksFabric.GetChunksForNDBs(SpectrumFileProperties.ESpectrumDataType.prec_float, 256, CENTRE, 192000, CENTRE - 96000, CENTRE + 96000, 50, 1));
        Assert.True(ndb.Wait(1000));
        Assert.Equal(256, ndb.Result.Sum(c => c.SlotCount));

        var areas = FFTChunksFabric.GetChunksForAreas(1024, CENTRE, 48000, CENTRE - 19500, CENTRE + 19500, false, false, true, 100)
            .Concat(FFTChunksFabric.GetChunksForAreas(1024, CENTRE, 48000, CENTRE - 19500, CENTRE + 19500, 0, 0, 100, 100, "479500,519700"));
        Assert.All(areas, c => Assert.True(c.SlotCount > 0 && c.StartSlotIndex >= 96 && c.StartSlotIndex + c.SlotCount <= 928));
    }

    /// <summary>
    /// Byte precision stores half a dB a unit, clamped to -128..127: the recording's silent second
    /// half has zero power, whose minus infinite dB reads back as the bottom, -256.
    /// </summary>
    [Fact]
    public void ByteSpectrumKeepsSilenceAtTheBottom()
    {
        string dir = TestData.NewTempDir();
        string wav = Path.Combine(dir, "rec.wav");
        TestData.WriteIQWav(wav, 48000, CENTRE, 3000, 1, 1000, T0);

        NewFileReader3 r = new NewFileReader3(TestData.MakeSpectrumFile(wav, dir, 1024, 50, SpectrumFileProperties.ESpectrumDataType.prec_byte8));
        r.Open();
        float[] values = new float[r.GetNumOfValuesInOneQRGSlot()];
        r.GetValuesForFrequencySlot(0, values, 0);
        Assert.Equal(-256, values.Last());
        r.Close();
    }

    /// <summary>
    /// A header of the format's first release ends after the data type, 19 bytes before
    /// NewFileWriter2's. Another reader has it open, which only reading goes with. The subfile
    /// holds sbyte halves of dB; Close releases it.
    /// </summary>
    [Fact]
    public void NewFileReader2ReadsFirstReleaseByteFile()
    {
        string path = Path.Combine(TestData.NewTempDir(), "old.vvv2");
        NewFileWriter2 w = new NewFileWriter2(BYTE8, path, 1);
        w.Open();
        w.Write(new float[256].Select((v, i) => i == 0 ? -20 : float.NegativeInfinity).ToArray());
        w.Close();
        using (FileStream fs = File.Open(path, FileMode.Open))
            fs.SetLength(fs.Length - 19);

        NewFileReader2 r = new NewFileReader2(path);
        using (File.OpenRead(path))
            r.Open();
        Assert.Equal(EFFTWindowing.BlackmanHarris, r.Properties.FFTWindowFunction);
        float[] values = new float[2];
        r.GetValuesForFrequencySlot(0, values, 0);
        r.GetValuesForFrequencySlot(1, values, 1);
        Assert.Equal(new float[] { -20, -256 }, values);
        r.Close();
        File.Open(Path.Combine(NewFileWriter2CONST.GetDirectoryForSubfiles(path), "000"), FileMode.Open, FileAccess.ReadWrite, FileShare.None).Close();
    }

    /// <summary>
    /// With only the 1 kHz areas (±100 Hz) slot 10 lies between those of 498 and 499 kHz: read
    /// into the second half of a buffer, it leaves the first half alone. Close releases the
    /// subfiles.
    /// </summary>
    [Fact]
    public void NewFileReader3ReadsGapSlotInItsPlace()
    {
        string dir = TestData.NewTempDir();
        string wav = Path.Combine(dir, "rec.wav");
        TestData.WriteIQWav(wav, 48000, CENTRE, 3000, 0.5, 0, T0);
        CNVWorker worker = new CNVWorker(dir, 1024, 50, SpectrumFileProperties.ESpectrumDataType.prec_int16, EFFTWindowing.Rectangular, 0, 0,
            CENTRE - 2000, CENTRE + 2000, true, 0, 0, 100, 0, "", null, null, null, 16, 2);
        CNVReader reader = new CNVReader(new string[] { wav }, 16, 1024, 50, (p, count, seconds) => { }, (sample) => { });
        Assert.True(reader.Open());
        reader.Start(worker);

        string path = Directory.GetFiles(dir, "*.vvv2").Single();
        NewFileReader3 r = new NewFileReader3(path);
        r.Open();
        int n = (int)r.GetNumOfValuesInOneQRGSlot();
        float[] values = Enumerable.Repeat(1f, 2 * n).ToArray();
        r.GetValuesForFrequencySlot(10, values, n);
        Assert.Equal(Enumerable.Repeat(1f, n).Concat(new float[n]), values);
        r.Close();
        File.Open(Path.Combine(NewFileWriter2CONST.GetDirectoryForSubfiles(path), "000"), FileMode.Open, FileAccess.ReadWrite, FileShare.None).Close();
    }

    /// <summary>
    /// With alpha 1 the polynomials are U: U2(2) = 15 and U2(1) = 3, so point 1 of the N = 2
    /// window is (15 + 2 * 3 * cos(2π/3)) / 3 = 4.
    /// </summary>
    [Fact]
    public void UltrasphericalWeightsEachTermByItsCosine()
    {
        Assert.Equal(4, FFTW_var1.ultraspherical(1, 2, 1, 2), 9);
    }

    /// <summary>
    /// What the garbage collector runs for a reader or writer never opened.
    /// </summary>
    [Fact]
    public void UnopenedReadersAndWriterFinalizeQuietly()
    {
        foreach (object o in new object[] { new NewFileReader3("none.vvv2"), new NewFileReader2("none.vvv2"), new NewFileWriter2<sbyte>(BYTE8, "none.vvv2", 1) })
            o.GetType().GetMethod("Finalize", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(o, null);
    }

    /// <summary>
    /// Position counts data bytes; a short tail ends the frame reads and is handed out whole by
    /// ReadNextFrame.
    /// </summary>
    [Fact]
    public void WAVFileReaderReadsAuxiAndStopsAtDataEnd()
    {
        string wav = Path.Combine(TestData.NewTempDir(), "rec.wav");
        TestData.WriteIQWav(wav, 48000, CENTRE, 3000, 0.1, 0, T0);

        WAVFileReader r = new WAVFileReader(wav);
        r.Open();
        Assert.Equal(T0.AddSeconds(0.1), r.Properties.HDSDR_EndTime);
        Assert.Equal(4800, r.Properties.SampleCount);

        byte[] frame = new byte[r.GetIQFrameSizeInBytes(4096)];
        Assert.True(r.ReadNextIQFrame(4096, frame));
        Assert.Equal(4096 * 4, r.Position);
        Assert.False(r.ReadNextIQFrame(1024, frame));
        Assert.Equal(704 * 4, r.ReadNextFrame(frame, frame.Length, out bool is_end));
        Assert.True(is_end);
        r.Close();
    }
}
