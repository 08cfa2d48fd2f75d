namespace FFTwork
{
    /// <summary>
    /// FFT window functions. The value is stored as an int in spectrum file headers and the name
    /// goes into output file names.
    /// </summary>
    public enum EFFTWindowing
    {
        BlackmanHarris,
        BlackmanNuttall,
        Flattop,
        DolphChebyshev,
        DPSS2,
        Exponential,
        Hamming,
        Hann,
        Kaiser,
        PlanckTaper,
        Rectangular,
        Sine,
        Ultraspherical05,
        PlanckBessel,
        Parzen,
        Nuttall
    }
}
