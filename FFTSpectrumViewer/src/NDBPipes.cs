namespace FFTSpectrumViewer
{
    /// <summary>
    /// The link that would tell another program which frame and interval this viewer shows.
    /// Nothing creates it: NDBOneForm keeps the field null and checks it before each call.
    /// </summary>
    class NDBClientPipe
    {
        public void SetNewFrame(int slot_num, float interval)
        {
        }

        public void Close()
        {
        }
    }

    /// <summary>
    /// The listening end of that link; likewise never created.
    /// </summary>
    class NDBServerPipe
    {
        public void Close()
        {
        }
    }
}
