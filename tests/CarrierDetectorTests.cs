using System.Linq;
using FFTwork;
using Xunit;

public class CarrierDetectorTests
{
    /// <summary>
    /// 50 spectra of 30 flat bins, bin 15 raised by the given dB, or bin 16 for a negative one.
    /// </summary>
    static void Feed(CarrierDetector detector, float raise)
    {
        float[] spectrum = new float[30];
        spectrum[raise > 0 ? 15 : 16] = System.Math.Abs(raise);
        for (int i = 0; i < 50; i++)
            detector.AddValuesV5(spectrum);
    }

    /// <summary>
    /// 3 dB over its neighbours a bin is a sensitive carrier; falling to 0.5 dB it stays one, since
    /// once on it needs 0.2 dB. Overtaken by its neighbour, it is no carrier at all.
    /// </summary>
    [Fact]
    public void V5_KeepsTheSensitiveHysteresisAndDropsABinNoLongerAPeak()
    {
        CarrierDetector detector = new CarrierDetector(30);
        Feed(detector, 3);
        Feed(detector, 3);
        Assert.True(detector.IsCarrierSensitive(15));
        Feed(detector, 0.5f);
        Assert.True(detector.IsCarrierSensitive(15));

        detector = new CarrierDetector(30);
        Feed(detector, 10);
        Feed(detector, 10);
        Assert.True(detector.IsCarrier(15));
        Feed(detector, -10);
        Assert.False(detector.IsCarrier(15));
        Assert.True(detector.IsCarrier(16));
    }
}
