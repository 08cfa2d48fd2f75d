/*
 * Wraps one FFTW_var1 built for a fixed FFT size and passes each request, with its overlap, read
 * size, sample format and window settings, straight to its FFT_with_window_func.
 */
using System.Windows.Forms;

namespace FFTwork
{
   class FFTCalculationThread
   {
      public FFTCalculationThread(int fft_size)
      {
         _fftw = new FFTW_var1(fft_size);
      }
      FFTW_var1 _fftw;
      public float[] GetFFT(byte[] read_array,  int size_to_replace, int size_to_read, int bits_per_sample, bool is_float, EFFTWindowing windowing_type, double param, double param_2)
      {
         return _fftw.FFT_with_window_func(read_array, size_to_replace, size_to_read, bits_per_sample, is_float, windowing_type, param, param_2);

      }
   }
}
