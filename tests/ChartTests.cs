/*
 * Feeds eight bin levels to SpectrumVisualizer over a chart whose series still holds an old point.
 * It checks that the series is refilled with one point per bin at kHz positions, that the levels
 * are held in range, and that the axes are set to match.
 */
using System.Windows.Forms.DataVisualization.Charting;
using Xunit;

public class ChartTests
{
    [Fact]
    public void SpectrumVisualizerDrawsClampedPointsInKHz()
    {
        Chart chart = new Chart();
        chart.ChartAreas.Add(new ChartArea());
        chart.Series.Add(new Series());
        // A point left from before, which Visualize clears.
        chart.Series[0].Points.AddXY(1, 1);
        // 8 bins of 1 kHz around 7020 kHz, relative to a 0 dB maximum.
        float[] values = { -200, -50, 10, -100, -100, -100, -100, -100 };
        new FFTwork.SpectrumVisualizer(chart).Visualize(values, 7020000, 1000, 0);

        DataPointCollection points = chart.Series[0].Points;
        Assert.Equal(8, points.Count);
        // Eight 1 kHz bins centred on 7020 kHz run from 7020 − 3.5 to 7020 + 3.5.
        Assert.Equal(7016.5, points[0].XValue);
        Assert.Equal(7023.5, points[7].XValue);
        Assert.Equal(new double[] { -150, -50, 0 }, new[] { points[0].YValues[0], points[1].YValues[0], points[2].YValues[0] });
        Assert.Equal(-150, chart.ChartAreas[0].AxisY.Minimum);
        Assert.Equal(0, chart.ChartAreas[0].AxisY.Maximum);
        Assert.Equal(7010, chart.ChartAreas[0].AxisX.Minimum);
    }
}
