namespace FFTwork
{
    /// <summary>
    /// Tells that a new source file is started: its path, sample count and length in seconds.
    /// </summary>
    delegate void SetNewFile(string path, long sample_count, double total_seconds);
}
