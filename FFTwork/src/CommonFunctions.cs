/*
 * Computes the hop between successive FFT windows from the window size and overlap percent; 1024
 * at 25% gives step 768 and replaces 256.
 */
namespace FFTwork
{
   class CommonFunctions
   {
      public static int GetStepSizeInFFTBins(long fft_size, long overlap_in_percents, out int size_to_replace)
      {
         size_to_replace = 0;
         if (overlap_in_percents > 0)
         {
            size_to_replace = (int)(fft_size * overlap_in_percents / 100);
         }

         return (int)(fft_size - size_to_replace);
      }
   }
}
