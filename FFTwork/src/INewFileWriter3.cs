using System.Collections.Generic;

namespace FFTwork
{
    /// <summary>
    /// A spectrum file writer of one precision, as made by NewFileWriter3Fabric.
    /// </summary>
    interface INewFileWriter3
    {
        void Open(string path, SpectrumFileProperties props, int max_ffts_per_one_read, List<FFTChunk> fft_chunks);
        void Open(string path, SpectrumFileProperties props, List<FFTChunk> fft_chunks, int buffer_size_in_megabytes);
        void ReOpen(string path, SpectrumFileProperties props);
        void Close();
        void Write(float[] spectrum_frame);
        void ConvertToDbAndWrite(float[] fft_frame, int spectrum_frame_index);
        void FlushAsync(int number_of_fft_windows);
    }
}
