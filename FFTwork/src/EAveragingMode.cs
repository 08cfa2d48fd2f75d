namespace FFTwork
{
    /// <summary>
    /// How averaged FFT frames are combined into one record.
    /// </summary>
    public enum EAveragingMode
    {
        average
    }
}
