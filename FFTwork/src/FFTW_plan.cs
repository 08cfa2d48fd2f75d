/*
 * Holds a single-precision FFTW plan for one FFT size, plus float buffers of interleaved real and
 * imaginary values. fread keeps samples from one frame to the next: DoOverlap moves the tail of
 * the previous window to the front and decodes new I/Q bytes after it. DoWindowFunc or
 * DoRectangularWindowFunc then copies fread into fin, scaled or unscaled.
 */
using System;
using System.Runtime.InteropServices;
using FFTWSharp;

namespace FFTwork
{
   public class FFTW_plan
   {
      #region definitions
      public GCHandle hin;
      public GCHandle hout;
      public GCHandle hdin;
      public GCHandle hdout;
      public IntPtr fplan2;
      public fftwf_plan mplan;
      public fftwf_complexarray mfin;
      public fftwf_complexarray mfout;
      public fftw_complexarray mdin;
      public fftw_complexarray mdout;
      public IntPtr pin;
      public IntPtr pout;
      public float[] fread;
      public float[] fin;
      public float[] fout;

      private int _fft_size;
      #endregion
      public FFTW_plan(int fft_size)
      {
         // Init uses its parameter, not _fft_size, so it can run before the field is set.
         Init(fft_size);  
         _fft_size = fft_size;
      }

      public void Init(int fft_size)
      {
         // Wisdom is imported from wisdom.wsd in the working directory before planning, so stored
         // FFTW plans can be reused; the plan uses the Estimate flag.
         fftwf.import_wisdom_from_filename("wisdom.wsd");
         Console.WriteLine("Please wait, creating plans...");
         // Each buffer holds fft_size complex values as re, im pairs, so twice fft_size floats.
         fin = new float[fft_size * 2];
         fread = new float[fft_size * 2];

         mfin = new fftwf_complexarray(fft_size);
         mfout = new fftwf_complexarray(fft_size);
         mplan = fftwf_plan.dft_1d(fft_size, mfin, mfout, fftw_direction.Forward, fftw_flags.Estimate);
      }

      public void ZeroOUT()
      {
      }

      /// <summary>
      /// Moves the size_to_replace samples that start at position size_to_read to the front, then
      /// fills the rest of the window from read_array starting at byte 0. Example: fft 1024,
      /// replace 256, read 768 moves samples 768..1023 to 0..255, and 768 new samples fill
      /// 256..1023.
      /// </summary>
      public void DoOverlap(byte[] read_array, int size_to_replace, int size_to_read, int bits_per_sample, bool is_float)
      {
         for (int i = 0; i < size_to_replace; i++)
         {
            fread[i * 2] = fread[i * 2 + size_to_read * 2];
            fread[i * 2 + 1] = fread[i * 2 + 1 + size_to_read * 2];
         }

         // Bit depths other than 16, 24 and 32 leave these positions unchanged.
         for (int i = size_to_replace; i < _fft_size; i++)
         {
            if(bits_per_sample == 16)
            {
               fread[i * 2] = BitConverter.ToInt16(read_array, (i - size_to_replace) * 4);
               fread[i * 2 + 1] = BitConverter.ToInt16(read_array, (i - size_to_replace) * 4 + 2);
            }
            else if (bits_per_sample == 24)
            {
               if (is_float)
               {
                  throw new NotSupportedException("24 bit float is not supported");
               }
               else
               {
                  // A 24-bit value is three little-endian bytes; casting the top byte to sbyte
                  // sign-extends it. Each I/Q pair takes 6 bytes.
                  fread[i * 2] = (sbyte)read_array[(i - size_to_replace) * 6 + 2] << 16 | read_array[(i - size_to_replace) * 6 + 1] << 8 | read_array[(i - size_to_replace) * 6];
                  fread[i * 2 + 1] = (sbyte)read_array[(i - size_to_replace) * 6 + 5] << 16 | read_array[(i - size_to_replace) * 6 + 4] << 8 | read_array[(i - size_to_replace) * 6 + 3];
               }
            }
            else if (bits_per_sample == 32)
            {
               if (is_float)
               {
                  fread[i * 2] = BitConverter.ToSingle(read_array, (i - size_to_replace) * 8);
                  fread[i * 2 + 1] = BitConverter.ToSingle(read_array, (i - size_to_replace) * 8 + 4);
               }
               else
               {
                  fread[i * 2] = BitConverter.ToInt32(read_array, (i - size_to_replace) * 8);
                  fread[i * 2 + 1] = BitConverter.ToInt32(read_array, (i - size_to_replace) * 8 + 4);
               }
            }
         }
      }

      /// <summary>
      /// window_func needs at least fft_size weights; each weight scales both parts of one complex
      /// value.
      /// </summary>
      public void DoWindowFunc(double[] window_func)
      {
         if (fin == null) return;

         for (int i = 0; i < _fft_size; i++)
         {
            fin[i * 2] = (float)(window_func[i] * fread[i * 2]);
            fin[i * 2 + 1] = (float)(window_func[i] * fread[i * 2 + 1]);
         }
      }

      public void DoRectangularWindowFunc()
      {
         for (int i = 0; i < _fft_size; i++)
         {
            fin[i * 2] = fread[i * 2];
            fin[i * 2 + 1] = fread[i * 2 + 1];
         }
      }
   }
}
