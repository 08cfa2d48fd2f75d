namespace FFTwork
{
    /// <summary>
    /// Reports the sample position reached in the current source file.
    /// </summary>
    delegate void UpdateProgress(long current_sample);
}
