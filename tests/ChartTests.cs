using System.Windows.Forms.DataVisualization.Charting;
using Xunit;

public class ChartTests
{
    static Chart NewChart()
    {
        Chart chart = new Chart();
        chart.ChartAreas.Add(new ChartArea());
        chart.Series.Add(new Series());
        return chart;
    }

    [Fact]
    public void SpectrumVisualizerDrawsClampedPointsInKHz()
    {
        Chart chart = NewChart();
        // A point left from before, which Visualize clears.
        chart.Series[0].Points.AddXY(1, 1);
        // 8 bins of 1 kHz around 7020 kHz, relative to a 0 dB maximum.
        float[] values = { -200, -50, 10, -100, -100, -100, -100, -100 };
        new FFTwork.SpectrumVisualizer(chart).Visualize(values, 7020000, 1000, 0);

        DataPointCollection points = chart.Series[0].Points;
        Assert.Equal(8, points.Count);
        Assert.Equal(7016.5, points[0].XValue);
        Assert.Equal(7023.5, points[7].XValue);
        Assert.Equal(new double[] { -150, -50, 0 }, new[] { points[0].YValues[0], points[1].YValues[0], points[2].YValues[0] });
        Assert.Equal(-150, chart.ChartAreas[0].AxisY.Minimum);
        Assert.Equal(0, chart.ChartAreas[0].AxisY.Maximum);
        Assert.Equal(7010, chart.ChartAreas[0].AxisX.Minimum);
    }

    /// <summary>
    /// NDBOneForm fills the series that Series.Add(string) appends through Series[Count - 1], and
    /// ConvolutionFilterForm reads the Y range that nothing sets.
    /// </summary>
    [Fact]
    public void UnsetAxisRangeFollowsTheDataOfAppendedSeries()
    {
        Chart chart = NewChart();
        chart.Series[0].Points.AddXY(0, 0.5);
        chart.Series.Add("maximum");
        chart.Series[chart.Series.Count - 1].Points.AddXY(10, 7.2);

        Axis axis_y = chart.ChartAreas[0].AxisY;
        Assert.Equal("maximum", chart.Series[1].Name);
        Assert.Equal(0, axis_y.Minimum);
        Assert.InRange(axis_y.Maximum, 7.2, 10);

        axis_y.Maximum = 5;
        Assert.Equal(new double[] { 0, 5 }, new[] { axis_y.Minimum, axis_y.Maximum });
    }
}
