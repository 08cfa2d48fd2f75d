/*
 * Callback signatures passing slot numbers, intervals, levels, frequencies in hertz or passport
 * search results.
 */
namespace FFTSpectrumViewer
{
    public delegate void SetNewFFTFrameAndIntervalDelegate(int slot_num, float interval);
    public delegate void SetNewFFTFrameAndIntervalAndValsDelegate(int slot_num, float interval, float[] vals, int qrg_in_herz);
    /// <summary>
    /// CorrelativeSignalsForm calls this with the clicked row's cell value, rounded to an int.
    /// </summary>
    public delegate void SetNewFFTFrameByQRGDelegate(int qrg_in_herz);
    public delegate void PassportSearchDone(NDBPassportSearchResultData[] results);
}
