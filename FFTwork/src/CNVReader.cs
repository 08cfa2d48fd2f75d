/*
 * Feeds one or more I/Q WAV recordings through a CNVWorker in fixed-size blocks, in order of their
 * start times. Open creates and opens one reader per path. Start then walks the readers in order,
 * tells the worker to begin a new output file or to continue the previous one when recordings are
 * under two seconds apart, and reads each file in blocks that alternate between two byte buffers.
 * DoJob only starts the work for a block and returns, so the next block is read into the other
 * buffer while the previous one is transformed. With no readers, Start only calls EndJob.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace FFTwork
{
   class CNVReader
   {
      /// <summary>
      /// One opened reader per input path; after Open they are sorted by start time.
      /// </summary>
      private List<WAVFileReader> _readers = new List<WAVFileReader>();
      private string[] _pathes_to_files_to_read;
      private int _buffer_size_in_ffts;
      private int _fft_size;
      private int _overlap_in_percents;
      private byte[] _buffer_A;
      private byte[] _buffer_B;
      /// <summary>
      /// Points at whichever of _buffer_A or _buffer_B receives the next read; the other one may
      /// still be in use by the worker's running job.
      /// </summary>
      private byte[] _current_buffer;

      private SetNewFile _set_new_file_delegate;
      private UpdateProgress _update_progress_delegate;

      public CNVReader(string[] pathes_to_files_to_read, int buffer_size_in_ffts, int fft_size, int overlap_in_percents, SetNewFile set_new_file_delegate, UpdateProgress update_progress_delegate)
      {
         _pathes_to_files_to_read = pathes_to_files_to_read;
         _buffer_size_in_ffts = buffer_size_in_ffts;
         _fft_size = fft_size;
         _overlap_in_percents = overlap_in_percents;

         _set_new_file_delegate = set_new_file_delegate;
         _update_progress_delegate = update_progress_delegate;
      }
      /// <summary>
      /// Opening a second time does nothing once readers exist. A single missing path closes and
      /// clears every reader and returns false, so no partial set is ever kept.
      /// </summary>
      public bool Open()
      {
         if (_readers.Count > 0) return true;
         foreach (string path_to_file in _pathes_to_files_to_read)
         {
            if (System.IO.File.Exists(path_to_file) == false)
            {
               System.Windows.Forms.MessageBox.Show("File does not exists: " + path_to_file);
               foreach (WAVFileReader opened in _readers)
               {
                  opened.Close();
               }
               _readers.Clear();
               return false;
            }
            WAVFileReader r = new WAVFileReader(path_to_file);
            r.Open();
            _readers.Add(r);
         }
         // Sorting by start time lets Start compare each file with the one recorded just before it
         // when it decides whether to append.
         _readers.Sort(new Comparison<WAVFileReader>((WAVFileReader x, WAVFileReader y) => { return x.Properties.HDSDR_StartTime.CompareTo(y.Properties.HDSDR_StartTime); }));
         return true;
      }
      public void Start(CNVWorker worker)
      {
         for (int i = 0; i < _readers.Count; i++)
         {
            // Reports the new file's path, sample count and duration to the caller before any of
            // its data is read.
            _set_new_file_delegate(_readers[i].PathToSource, _readers[i].Properties.SampleCount, _readers[i].Properties.TotalTime.TotalSeconds);
            bool append = false;
            if (i > 0)
            {
               DateTime start_time = _readers[i].Properties.HDSDR_StartTime;
               DateTime prev_end_time = _readers[i - 1].Properties.HDSDR_EndTime;
               // A gap of under two seconds between the previous file's end and this file's start
               // continues the same output file, and so does any overlap, which gives a negative
               // gap. Example: previous end 10:00:00 and start 10:00:01.5 give 1.5 s, so append is
               // true.
               if (start_time.Subtract(prev_end_time).TotalSeconds < 2.0) append = true;
            }
            // SetNewOutFile waits for pending work and returns how many bytes of the previous
            // file's tail the worker still holds; this is 0 when append is false.
            long carried_over_bytes = worker.SetNewOutFile(_readers[i], append);

            // For fft_size 1024 and 50% overlap, step is 512 and overlap_to_replace is 512.
            int step = CommonFunctions.GetStepSizeInFFTBins(_fft_size, _overlap_in_percents, out int overlap_to_replace);

            // Samples needed for _buffer_size_in_ffts windows that start step apart: 8 windows of
            // 1024 at step 512 need 512*7 + 1024 = 4608 samples.
            int samples_per_block = step * (_buffer_size_in_ffts - 1) + _fft_size;

            // Both buffers are sized from the bit depth of the first file, and sized again for a
            // later file with a larger bit depth.
            if (_buffer_A == null || _buffer_A.Length < samples_per_block * (_readers[i].Properties.BitsPerSample / 4))
            {
               // Bits per sample divided by 4 is the byte size of one I/Q pair (two channels of
               // bits/8 bytes each), so 4 bytes at 16 bits.
               int bytes_per_sample = _readers[i].Properties.BitsPerSample / 4;
               _buffer_A = new byte[samples_per_block * bytes_per_sample];
               _buffer_B = new byte[samples_per_block * bytes_per_sample];
               _current_buffer = _buffer_A;
            }

            long position = 0;
            while (true)
            {
               int bytes_per_sample = _readers[i].Properties.BitsPerSample / 4;
               // The worker holds carried_over_bytes left over from the previous block, so fewer bytes
               // are read here to keep the total per pass at a full block.
               int to_read = ((_buffer_size_in_ffts - 1) * step + _fft_size) * bytes_per_sample - (int)carried_over_bytes;
               int bytes_readed = _readers[i].ReadNextFrame(_current_buffer, to_read, out bool is_end);
               // From the second read on, the worker keeps size_to_replace samples after a full
               // block, so the next read is shorter by that amount. At 16 bits with 1024 and 50%
               // this is 2048 bytes, and to_read becomes 18432 - 2048 = 16384.
               carried_over_bytes = overlap_to_replace * bytes_per_sample;

               // DoJob starts the transform in the background and returns; WAVE format tag 3 marks
               // IEEE float samples.
               worker.DoJob(_current_buffer, bytes_readed, _readers[i].Properties.BitsPerSample, _readers[i].Properties.WaveFormatTag == 3);

               // Switching buffers lets the next read run while the job just started still reads
               // this one. The next DoJob waits for that job before it starts, so a buffer is
               // refilled only after the job that used it has finished.
               if (_current_buffer == _buffer_A) _current_buffer = _buffer_B;
               else _current_buffer = _buffer_A;

               _update_progress_delegate((position + ((long)bytes_readed / 2)) / bytes_per_sample);
               position += bytes_readed;

               // is_end ends this file's loop once its last block, which may be short, has been
               // handed to the worker.
               if (is_end) break;
            }
         }
         // Waits for the last job and closes the output file.
         worker.EndJob();
      }
   }
}
