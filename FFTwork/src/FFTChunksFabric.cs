/*
 * Decides which FFT bins go into a spectrum file, as a list of chunks, each a first bin and a
 * count. GetChunksForNDBs covers one frequency range in pieces sized by how many megabytes per
 * hour a bin produces. The two GetChunksForAreas overloads take a band around selected whole kHz
 * values, and in the second overload around listed frequencies, clipped to the range. Every method
 * maps hertz to bins by taking the FFT to span the center frequency plus and minus half the
 * bandwidth.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace FFTwork
{
   class FFTChunksFabric
   {
      /// <summary>
      /// Megabytes per hour that one bin produces: rows per hour times bytes per value, divided by
      /// 1024*1024. Types not listed count as 1 byte.
      /// </summary>
      public static double GetSlotSizeInMbPerHour(SpectrumFileProperties.ESpectrumDataType spectrum_type, int fft_size, int bandwidth_in_herz, int overlap_percent, int averaged_records)
      {
         double seconds_per_point = NewFileReader3.GetTimeResolutionInSecondsPerPoint(fft_size, overlap_percent, bandwidth_in_herz, averaged_records);
         int bytes_per_sample = 1;
         switch (spectrum_type)
         {
            case SpectrumFileProperties.ESpectrumDataType.prec_byte8: bytes_per_sample = 1; break;
            case SpectrumFileProperties.ESpectrumDataType.prec_double: bytes_per_sample = 8; break;
            case SpectrumFileProperties.ESpectrumDataType.prec_float: bytes_per_sample = 4; break;
            case SpectrumFileProperties.ESpectrumDataType.prec_int16: bytes_per_sample = 2; break;
         }
         return (3600.0 / seconds_per_point) * bytes_per_sample/ (1024.0 * 1024.0);
      }
      public static List<FFTChunk> GetChunksForNDBs(SpectrumFileProperties.ESpectrumDataType spectrum_type, int fft_size, int central_qrg_in_herz, int bandwidth_in_herz, int lower_hz, int upper_hz, int overlap_percent, int averaged_records)
      {
         List<FFTChunk> chunks = new List<FFTChunk>();

         double hz_per_bin = bandwidth_in_herz / (double)fft_size;
         // Bins run from the spectrum's lower edge, center minus half the bandwidth, and fft_end
         // counts back from the top edge. Example: center 1000000, bandwidth 192000 and 1024 bins
         // give 187.5 Hz per bin; lower_hz 950000 lies 46000 Hz above the edge, at bin 245, and
         // upper_hz 1050000 gives fft_end 1024 - 245 = 779.
         int fft_begin = (int)((lower_hz - (central_qrg_in_herz - bandwidth_in_herz / 2)) / hz_per_bin);
         int fft_end = fft_size - (int)((central_qrg_in_herz + bandwidth_in_herz / 2 - upper_hz) / hz_per_bin);


         double mb_per_hour = GetSlotSizeInMbPerHour(spectrum_type, fft_size, bandwidth_in_herz, overlap_percent, averaged_records);

         // Each chunk holds as many bins as fit in 10 MB per hour of recording, and one bin when
         // a single bin already takes more than 10 MB per hour.
         int chunk_size = Math.Max(1, (int)(10.0 / mb_per_hour));

         for (int fft_bin = fft_begin; fft_bin < fft_end; )
         {
            int chunk_size_real = chunk_size;
            // The last chunk is cut to end at fft_end; if fft_begin is not below fft_end, no chunk
            // is made.
            if (fft_bin + chunk_size >= fft_end)
            {
               chunk_size_real = fft_end - fft_bin;
            }

            chunks.Add(new FFTChunk(fft_bin, chunk_size_real));

            fft_bin += chunk_size_real;
         }
         return chunks;
      }
      /// <summary>
      /// Each kHz from lower_hz/1000 to one past upper_hz/1000 is a candidate. area1k takes all of
      /// them; otherwise, depending on the flags, only multiples of 10 from 530 to 1710 or
      /// multiples of 9 from 531 to 1611 are taken. Each kHz taken adds one chunk of plus and minus
      /// the given width, clipped to the range.
      /// </summary>
      public static List<FFTChunk> GetChunksForAreas(int fft_size, int central_qrg_in_herz, int bandwidth_in_herz, int lower_hz, int upper_hz, bool area9k, bool area10k, bool area1k, int area_width_plusminus_hz)
      {
         List<FFTChunk> chunks = new List<FFTChunk>();

         int lower_khz = lower_hz / 1000;
         int upper_khz = upper_hz / 1000 + 1;

         for (int khz = lower_khz; khz <= upper_khz; khz++)
         {
            bool take_khz = false;
            if(area1k)
            {
               take_khz = true;
            }
            else if(area10k && (khz % 10 == 0) && khz >= 530 && khz <= 1710)
            {
               take_khz = true;
            }
            else if (area9k && (khz % 9 == 0) && khz >= 531 && khz <= 1611)
            {
               take_khz = true;
            }

            if(take_khz == false) continue;

            int from_hz = khz * 1000 - area_width_plusminus_hz;
            if (from_hz < lower_hz)
            {
               from_hz = lower_hz;
            }
            // A kHz whose area starts at or above upper_hz is skipped.
            if (from_hz >= upper_hz)
            {
               continue;
            }
            int to_hz = khz * 1000 + area_width_plusminus_hz;
            if (to_hz > upper_hz)
            {
               to_hz = upper_hz;
            }
            // An area that ends at or below the raised from_hz adds nothing.
            if (to_hz <= from_hz)
            {
               continue;
            }

            chunks.Add(GetChunk(from_hz, to_hz, central_qrg_in_herz, bandwidth_in_herz, fft_size));
         }

         return chunks;
      }
      /// <summary>
      /// Each kHz gets the widest width that applies to it: area1k always, and area10k and area9k
      /// only on their multiples in the same ranges as the other overload. A width of 0 gives an
      /// empty area, which the final check drops.
      /// </summary>
      public static List<FFTChunk> GetChunksForAreas(int fft_size, int central_qrg_in_herz, int bandwidth_in_herz, int lower_hz, int upper_hz, int area9k, int area10k, int area1k, int area_spec, string spec_freqs_divided_by_comma)
      {
         List<FFTChunk> chunks = new List<FFTChunk>();

         List<int> spec_freq_list = new List<int>();
         // Listed frequencies are parsed as integer hertz and sorted so they can be used in order;
         // whitespace around an entry is accepted, but a non-numeric entry throws FormatException.
         if (area_spec > 0 && spec_freqs_divided_by_comma != null && spec_freqs_divided_by_comma.Trim().Length > 0)
         {
            string[] freqs = spec_freqs_divided_by_comma.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
            foreach (string freq in freqs)
            {
               spec_freq_list.Add(Convert.ToInt32(freq));
            }
            spec_freq_list.Sort();
         }

         int lower_khz = lower_hz / 1000;
         int upper_khz = upper_hz / 1000 + 1;
         for (int khz = lower_khz; khz <= upper_khz; khz++)
         {

            int area_width = area1k;
            if(area10k > 0 && (khz % 10 == 0) && khz >= 530 && khz <= 1710)
            {
               area_width = Math.Max(area_width, area10k);
            }
            if (area9k > 0 && (khz % 9 == 0) && khz >= 531 && khz <= 1611)
            {
               area_width = Math.Max(area_width, area9k);
            }

            int from_hz = khz * 1000 - area_width;
            int to_hz = khz * 1000 + area_width;


            // A listed frequency is used once, at the first kHz whose area ends above the start of
            // its own area, and is then removed. Example: kHz area 998500..999500 and listed
            // 999700 with area_spec 300 give 999400..1000000, which overlaps, so the kHz area
            // widens to 998500..1000000.
            while (spec_freq_list.Count > 0 && spec_freq_list[0] - area_spec < to_hz)
            {
               int from_hz_spec = spec_freq_list[0] - area_spec;
               int to_hz_spec = spec_freq_list[0] + area_spec;

               // A listed area that ends before this kHz area starts gets its own chunk.
               if (to_hz_spec < from_hz)
               {
                  // Clipped to the limits as the kHz areas are; one wholly outside them adds nothing.
                  from_hz_spec = Math.Max(from_hz_spec, lower_hz);
                  to_hz_spec = Math.Min(to_hz_spec, upper_hz);
                  if (from_hz_spec < to_hz_spec)
                  {
                     chunks.Add(GetChunk(from_hz_spec, to_hz_spec, central_qrg_in_herz, bandwidth_in_herz, fft_size));
                  }
               }
               else
               {
                  if (from_hz_spec < from_hz) from_hz = from_hz_spec;
                  if (to_hz_spec > to_hz) to_hz = to_hz_spec;
               }
               spec_freq_list.RemoveAt(0);
            }

            // The kHz area, widened or not, is clipped to the range and dropped when it is empty.
            if (from_hz < lower_hz)
            {
               from_hz = lower_hz;
            }
            if (to_hz > upper_hz)
            {
               to_hz = upper_hz;
            }

            if (from_hz < upper_hz && from_hz < to_hz && to_hz - from_hz != 0)
            {
               chunks.Add(GetChunk(from_hz, to_hz, central_qrg_in_herz, bandwidth_in_herz, fft_size));
            }
         }

         return chunks;
      }

      /// <summary>
      /// Maps a hertz range to bins the same way GetChunksForNDBs does; the count is fft_end -
      /// fft_begin.
      /// </summary>
      private static FFTChunk GetChunk(int from_hz, int to_hz, int central_qrg_in_herz, int bandwidth_in_herz, int fft_size)
      {
         double hz_per_bin = bandwidth_in_herz / (double)fft_size;
         int fft_begin = (int)((from_hz - (central_qrg_in_herz - bandwidth_in_herz / 2)) / hz_per_bin);
         int fft_end = fft_size - (int)((central_qrg_in_herz + bandwidth_in_herz / 2 - to_hz) / hz_per_bin);

         return new FFTChunk(fft_begin, fft_end - fft_begin);
      }
   }
}
