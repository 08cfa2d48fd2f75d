/*
 * Sets up the same single-precision FFTW plan as FFTW_plan, but keeps no samples between calls.
 * Each call decodes a whole window straight from a byte array at a given offset into fin and can
 * apply a window function, so overlap comes only from the offsets the caller chooses. CNVWorker
 * creates one instance per parallel task.
 */
using FFTWSharp;
using System;

namespace FFTwork
{
   public class FFTW_plan_economy
   {
      #region definitions

      public fftwf_plan mplan;
      public fftwf_complexarray mfin;
      public fftwf_complexarray mfout;
      public float[] fin;

      private int _fft_size;
      #endregion
      public FFTW_plan_economy(int fft_size)
      {
         _fft_size = fft_size;
         Init(fft_size);
      }

      public void Init(int fft_size)
      {
         fftwf.import_wisdom_from_filename("wisdom.wsd");
         Console.WriteLine("Please wait, creating plans...");
         fin = new float[fft_size * 2];
         mfin = new fftwf_complexarray(fft_size);
         mfout = new fftwf_complexarray(fft_size);
         mplan = fftwf_plan.dft_1d(fft_size, mfin, mfout, fftw_direction.Forward, fftw_flags.Estimate);
      }

      /// <summary>
      /// Reads fft_size I/Q pairs from read_array starting at byte offset, at 4 bytes per pair for
      /// 16 bits, 6 for 24 and 8 for 32; the array must hold that many bytes past offset. Other bit
      /// depths leave fin unchanged.
      /// </summary>
      public void DoPrepareWithWindowFunc(byte[] read_array, int offset, int bits_per_sample, bool is_float, double[] window_func)
      {
         if (fin == null) return;

         for (int i = 0; i < _fft_size; i++)
         {
            if (bits_per_sample == 16)
            {
               fin[i * 2] = BitConverter.ToInt16(read_array, offset + i * 4);
               fin[i * 2 + 1] = BitConverter.ToInt16(read_array, offset + i * 4 + 2);
            }
            else if (bits_per_sample == 24)
            {
               if (is_float)
               {
                  throw new NotSupportedException("24 bit float is not supported");
               }
               else
               {
                  // Casting the top byte to sbyte sign-extends the little-endian 24-bit value.
                  fin[i * 2] =    (sbyte)read_array[offset + i * 6 + 2] <<   16 | read_array[offset + i * 6 + 1] <<  8 | read_array[offset + i * 6];
                  fin[i * 2 + 1] = (sbyte)read_array[offset + i * 6 + 5] <<   16 | read_array[offset + i * 6 + 4] <<  8 | read_array[offset + i * 6 + 3];
               }
             }
             else if (bits_per_sample == 32)
             {
                if (is_float)
                {
                   fin[i * 2] = BitConverter.ToSingle(read_array, offset + i * 8);
                   fin[i * 2 + 1] = BitConverter.ToSingle(read_array, offset + i * 8 + 4);
                }
                else
                {
                   fin[i * 2] = BitConverter.ToInt32(read_array, offset + i * 8);
                   fin[i * 2 + 1] = BitConverter.ToInt32(read_array, offset + i * 8 + 4);
                }
             }
         }
         // A null window_func leaves the samples unscaled, which amounts to a rectangular window.
         if(window_func!=null)
         {
            for (int i = 0; i < _fft_size; i++)
            {
               fin[i * 2] = (float)(window_func[i] * fin[i * 2]);
               fin[i * 2 + 1] = (float)(window_func[i] * fin[i * 2 + 1]);
            }
         }
      }
   }
}
