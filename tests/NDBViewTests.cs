using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using FFTSpectrumViewer;
using FFTwork;
using Xunit;

public class NDBViewTests
{
    const float MS = 20;

    PictureBox _sonogram = new PictureBox(), _sum = new PictureBox(), _received = new PictureBox();
    Chart _aggregate = NewChart(4), _level_chart = NewChart(4);
    Label _stat = new Label();
    HScrollBar _limit_high = new HScrollBar();
    LevelStatController _levels;
    NDBViewController _view;

    public NDBViewTests()
    {
        // LevelStatController draws through Invoke, which needs the handle.
        IntPtr handle = _level_chart.Handle;
        _levels = new LevelStatController(_level_chart, new NumericUpDown { DecimalPlaces = 1, Value = 0.5m }, new HScrollBar(), new HScrollBar(), _limit_high);
        _view = new NDBViewController(_sonogram, _sum, _received, _aggregate, NewChart(1), _stat, new Label(), new NumericUpDown { Minimum = 1, Value = 1 }, _levels);
    }

    static Chart NewChart(int series_count)
    {
        Chart chart = new Chart();
        chart.ChartAreas.Add(new ChartArea());
        for (int i = 0; i < series_count; i++)
            chart.Series.Add(new Series());
        return chart;
    }

    /// <summary>
    /// Levels MS apart: -60 to -56 dB while the tone is on (the first half of each period), the
    /// noise -90 to -88 dB, so that its level is the most frequent.
    /// </summary>
    static float[] Keyed(double period_ms, int count)
    {
        Random rnd = new Random(1);
        return Enumerable.Range(0, count).Select(i => i * MS % period_ms < period_ms / 2 ? -60f + (float)rnd.NextDouble() * 4 : -90f + (float)rnd.NextDouble() * 2).ToArray();
    }

    void SetData(float[] values, float ms, float force_interval)
    {
        _view.SetData(values, 352000, ms, new DateTime(2024, 5, 1, 10, 20, 30), 4, 90, EFFTWindowing.BlackmanHarris, 0, 0, force_interval);
    }

    /// <summary>
    /// The share of the picture's columns whose rows all agree on the tone being on or off, that
    /// is brighter than the picture's mean or not.
    /// </summary>
    static double StraightColumns(Image image)
    {
        Bitmap bmp = (Bitmap)image;
        double mean = Enumerable.Range(0, bmp.Width).SelectMany(x => Enumerable.Range(0, bmp.Height).Select(y => (double)bmp.GetPixel(x, y).R)).Average();
        int straight = 0;
        for (int x = 0; x < bmp.Width; x++)
        {
            int on = Enumerable.Range(0, bmp.Height).Count(y => bmp.GetPixel(x, y).R > mean);
            if (on == 0 || on == bmp.Height)
                straight++;
        }
        return (double)straight / bmp.Width;
    }

    [Fact]
    public void SetDataOfAKeyedToneFindsItsPeriodAndDrawsStraightColumns()
    {
        string dir = TestData.NewTempDir();
        string wav = Path.Combine(dir, "rec.wav");
        TestData.WriteIQWav(wav, 8000, 352000, 1000, 20, 2000, new DateTime(2024, 5, 1, 10, 20, 30));
        NewFileReader3 r = new NewFileReader3(TestData.MakeSpectrumFile(wav, dir, 2048, 95));
        r.Open();
        float[] values = new float[r.GetNumOfValuesInOneQRGSlot()];
        r.GetValuesForFrequencySlot(r.GetSlotNNearestToQRGInHerz(353000), values, 0);
        float ms = (float)(r.GetTimeResolutionInSecondsPerPoint() * 1000);
        r.Close();

        SetData(values, ms, 0);

        Assert.InRange(_view.CurrentInterval, 2000 - ms / 2, 2000 + ms / 2);
        Assert.Equal((int)(_view.CurrentInterval / ms), _sonogram.Image.Width);
        Assert.Equal((int)(values.Length * ms / _view.CurrentInterval), _sonogram.Image.Height);
        Assert.True(StraightColumns(_sonogram.Image) > 0.9);
        Assert.Equal(_sonogram.Image.Width, _aggregate.Series[0].Points.Count);
    }

    [Fact]
    public void AutoFindIntervalReplacesAWrongOneAndStepsThroughTheRanking()
    {
        SetData(Keyed(2000, 2000), MS, 2600);
        Assert.True(StraightColumns(_sonogram.Image) < 0.5);

        _view.DoAutoFindInterval(false);
        float best = _view.CurrentInterval;
        Assert.InRange(best, 1999, 2001);
        Assert.True(StraightColumns(_sonogram.Image) > 0.9);

        _view.StepPrevBestInterval();
        Assert.Equal(best, _view.CurrentInterval);
        _view.StepNextBestInterval();
        Assert.NotEqual(best, _view.CurrentInterval);
        _view.StepPrevBestInterval();
        Assert.Equal(best, _view.CurrentInterval);
    }

    /// <summary>
    /// A tenth of a millisecond is not exact in float: added up from 100 it stays below 100.6 after
    /// six steps, and from 500 it passes 501 after nine. Each search takes the steps it counts.
    /// </summary>
    [Fact]
    public void IntervalSearchesWithAFractionalStep_TakeTheCountedSteps()
    {
        float[] correlations, intervals;
        float max;
        AutoIntervalFunctions.GetAutoIntervalByPearsonV2(Keyed(2000, 2000), MS, 100, 100.6f, 0.1f, null, out correlations, out intervals, out max);
        Assert.Equal(100.5f, intervals.Last(), 3);

        AutoIntervalFunctions.GetAutoIntervalInMillis(Keyed(2000, 2000), MS, 500, 501, 0.1f, null, out correlations, out intervals, out max);
        Assert.Equal(501f, intervals.Last(), 3);
    }

    /// <summary>
    /// All levels in one 0.5 dB bin, above its lower edge: the edge lies below the lowest level.
    /// </summary>
    [Fact]
    public void LevelsWithinOneBin_KeepTheNoiseLevelInsideTheScrollRange()
    {
        SetData(Enumerable.Range(0, 1000).Select(i => 141.1f + i % 3 * 0.1f).ToArray(), MS, 2000);

        Assert.Equal(141.1f, _levels.NoiseLevel, 1);
    }

    /// <summary>
    /// A period half a point off the points' grid leaves the rows drifting; the search around the
    /// interval shown tells it apart from its neighbours.
    /// </summary>
    [Fact]
    public void AutoFindAroundTheIntervalShownFindsAPeriodBetweenPoints()
    {
        SetData(Keyed(2010, 4000), MS, 2000);
        Assert.True(StraightColumns(_sonogram.Image) < 0.9);

        _view.DoAutoFindInterval(true);

        Assert.InRange(_view.CurrentInterval, 2009, 2011);
        Assert.True(StraightColumns(_sonogram.Image) > 0.9);
    }

    /// <summary>
    /// One pixel column per point of the interval (33.3 points give 33), zoom pixel rows per whole
    /// interval, the tone's columns bright in every row.
    /// </summary>
    [Fact]
    public void ConvolutionImageHasAColumnPerPointAndZoomRowsPerInterval()
    {
        DirectBitmap bmp = DrawingUtils.GetConvolutionImage(Keyed(666, 1000), 666, -88, MS, float.MaxValue, float.MinValue, true, 10, 3);

        Assert.Equal(33, bmp.Width);
        Assert.Equal(30 * 3, bmp.Height);
        Assert.Equal(Color.FromArgb(255, 255, 255), bmp.GetPixel(0, 89));
        Assert.True(bmp.GetPixel(32, 89).R < 191);
        Assert.True(StraightColumns(bmp.Bitmap) > 0.9);
    }

    /// <summary>
    /// Moving the high limit below the tone's levels redraws the view with them cut.
    /// </summary>
    [Fact]
    public void HighLimitMovedBelowTheToneRedrawsWithItsLevelsCut()
    {
        SetData(Keyed(2000, 2000), MS, 2000);
        Assert.DoesNotContain("high limit", _stat.Text);

        _limit_high.Value = -700;
        typeof(ScrollBar).GetMethod("OnScroll", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
            .Invoke(_limit_high, new object[] { new ScrollEventArgs(ScrollEventType.EndScroll, -700) });

        Assert.Contains("high limit", _stat.Text);
    }

    /// <summary>
    /// The form's automatic bounds take the tone's columns, whose levels the filter flattens.
    /// </summary>
    [Fact]
    public void AutoConvolutionFiltersTheLevelsAndRedraws()
    {
        float[] values = Keyed(2000, 4000);
        SetData(values, MS, 2000);

        ConvolutionFilterForm form = new ConvolutionFilterForm(_aggregate);
        _view.DoAutoConvolution(form);

        Assert.True(_view.GetCurrentValuesInDb().Max() < values.Max() - 10);
        Assert.Contains("filters: 1", _stat.Text);

        // The form used again keeps the first filter's bounds as they were.
        ConvolutionFilter first = form.GetFilterApplied();
        var bounds = first.ConvolutionFilterBounds.ToList();
        _view.DoAutoConvolution(form);
        Assert.Equal(bounds, first.ConvolutionFilterBounds);
    }
}
