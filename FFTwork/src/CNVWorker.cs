/*
 * Turns blocks of raw interleaved I/Q bytes into FFT spectrum rows and hands them to a spectrum
 * file writer. Each DoJob call waits for the previous job and then, in a background task, joins
 * the bytes kept from the previous block (_prev_rest) with the new block. It splits the windows
 * that fit among parallel tasks, each with its own FFTW plan, and flushes the rows written. The
 * bytes from the first window that did not fit onward are kept, so windows continue across blocks
 * and, when appending, across files. SetNewOutFile must run before the first DoJob because it
 * creates the writer the tasks write into.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Threading.Tasks;

namespace FFTwork
{
   class CNVWorker
   {
      #region definitions
      private int _fft_size;
      private int _overlap_in_percents;
      private SpectrumFileProperties.ESpectrumDataType _spectrum_data_type;
      private string _save_dir;
      private EFFTWindowing _fft_windowing;
      private double _fft_windowing_param;
      private double _fft_windowing_param_2_reserved;
      private int _lower_hz;
      private int _upper_hz;
      private bool _areas;
      private int _area9k;
      private int _area10k;
      private int _area1k;
      private int _area_spec;
      private string _spec_freqs_divided_by_comma;

      /// <summary>
      /// Tail of the joined stream from the last job, from the start of the next unprocessed window
      /// onward; null until a job transforms a window and after a non-appending SetNewOutFile.
      /// </summary>
      private byte[] _prev_rest = null;
      /// <summary>
      /// The running job; DoJob and EndJob wait on it, so jobs never overlap and only one job at a
      /// time reads and replaces _prev_rest.
      /// </summary>
      private Task<int> _job_task = null;
      private Task _write_task = null;
      /// <summary>
      /// Per-task work: where the task's input bytes start, the byte distance between its windows,
      /// how many windows it runs, which output row it starts at, and which plan it uses.
      /// </summary>
      private class TaskOptions
      {
         public byte[] in_buffer;
         public int in_buffer_index_from;
         public int in_buffer_length;
         public int in_step_in_bytes;

         public float[] out_buffer_f;
         public Int16[] out_buffer_16;
         public SByte[] out_buffer_8;
         public int out_buffer_index;

         public int num_of_ffts_to_process;
         public int task_index;
      }
      private int _max_ffts_per_one_read;
      private INewFileWriter3 _file_writer = null;
      /// <summary>
      /// One plan per possible parallel task; task i uses only _fft_plans[i], so no two running
      /// tasks share a plan.
      /// </summary>
      private FFTW_plan_economy[] _fft_plans;
      /// <summary>
      /// Created on the first job and shared by all tasks.
      /// </summary>
      private FFTW_var1 _fft;
      #endregion

      public CNVWorker(string save_dir
         , int fft_size, int overlap_in_percents, SpectrumFileProperties.ESpectrumDataType spectrum_data_type, EFFTWindowing fft_windowing, double fft_windowing_param, double fft_windowing_param_2_reserved
         , int lower_hz, int upper_hz, bool areas, int area9k, int area10k, int area1k, int area_spec, string spec_freqs_divided_by_comma
         , Control invoke_control, IQFileProcessingProcNDB.ShowSpectrum invoke_show_spectrum_delegate, IQFileProcessingProcNDB.UpdateProgress invoke_update_progress_delegate
         , int max_ffts_per_one_read, int max_task_count
         )
      {
         _fft_size = fft_size;
         _spectrum_data_type = spectrum_data_type;
         _overlap_in_percents = overlap_in_percents;
         _save_dir = save_dir;

         _fft_windowing = fft_windowing;
         _fft_windowing_param = fft_windowing_param;
         _fft_windowing_param_2_reserved = fft_windowing_param_2_reserved;

         _lower_hz = lower_hz;
         _upper_hz = upper_hz;

         _areas = areas;
         _area9k = area9k;
         _area10k = area10k;
         _area1k = area1k;
         _area_spec = area_spec;
         _spec_freqs_divided_by_comma = spec_freqs_divided_by_comma;
         _max_ffts_per_one_read = max_ffts_per_one_read;
         _fft_plans = new FFTW_plan_economy[max_task_count];
         for (int i = 0; i < _fft_plans.Length; i++)
         {
            _fft_plans[i] = new FFTW_plan_economy(fft_size);
         }
      }
      public void DoJob(byte[] buffer, int bytes_to_do, int bits_per_sample, bool is_float)
      {
         // The previous job's tasks may still be reading the buffer and replacing _prev_rest.
         if (_job_task != null) _job_task.Wait();

         _job_task = Task<int>.Factory.StartNew(() =>
         {
            // The job works on one virtual stream: _prev_rest followed by the first bytes_to_do
            // bytes of buffer.
            int rest_length = _prev_rest == null ? 0 : _prev_rest.Length;

            int total_length_of_raw_data = bytes_to_do + rest_length;

            int bytes_on_one_sample = bits_per_sample / 4;

            int total_samples = total_length_of_raw_data / bytes_on_one_sample;

            int size_to_replace;
            int in_step = CommonFunctions.GetStepSizeInFFTBins(_fft_size, _overlap_in_percents, out size_to_replace);

            // Too few samples for one window: nothing is transformed or flushed, and _prev_rest is
            // left unchanged.
            if (_fft_size > total_samples)
            {
               return total_length_of_raw_data;
            }

            // Windows that fit: 4608 samples with fft 1024 and step 512 give 1 + 3584/512 = 8.
            int total_ffts_num = 1 + (total_samples - _fft_size) / in_step;
            // The windows end at sample (total_ffts_num-1)*step + fft, so the next window would
            // start at total_ffts_num*step. That leaves (total_samples - fft) % step +
            // size_to_replace samples; for 4608, 512 and 512 this is 512 samples, or 2048 bytes at
            // 16 bits.
            int rest = ((total_samples - _fft_size) % in_step + size_to_replace) * bytes_on_one_sample;

            int tasks_count = _fft_plans.Length;

            // With far fewer windows than plans, one task per window is used; 3 windows and 8
            // plans give 3 tasks.
            if (tasks_count > total_ffts_num * 2)
            {
               tasks_count = total_ffts_num;
            }

            // Windows are split evenly and the first task takes the remainder, so 8 windows over 3
            // tasks give 4, 2 and 2. When tasks_count exceeds total_ffts_num, every task but the
            // first gets none.
            int ffts_per_one_task = total_ffts_num / tasks_count;

            int rest_for_first_task = total_ffts_num % tasks_count;

            Task[] tasks = new Task[tasks_count];
            int buffer_out_current_index = 0;

            if (_fft == null)_fft = new FFTW_var1(_fft_size,_fft_windowing, _fft_windowing_param, _fft_windowing_param_2_reserved);

            for (int i = 0; i < tasks_count; i++)
            {
               TaskOptions opt = new TaskOptions();
               opt.task_index = i;
               opt.in_step_in_bytes = in_step * bytes_on_one_sample;
               opt.out_buffer_index = buffer_out_current_index;
               int fft_num_count = ffts_per_one_task;
               if (i == 0) fft_num_count += rest_for_first_task;
               opt.num_of_ffts_to_process = fft_num_count;

               // Byte offset in the joined stream of this task's first window; that window's index
               // is also the task's first output row.
               int in_buffer_index_from = buffer_out_current_index * in_step * bytes_on_one_sample;
               // Bytes covered by this task's windows: the first window plus one step for each
               // further window.
               int in_buffer_length = (_fft_size + (fft_num_count - 1) * in_step) * bytes_on_one_sample;

               opt.in_buffer_length = in_buffer_length;

               // When the task starts inside _prev_rest, its bytes are copied into a new array
               // that joins the rest of _prev_rest with the start of buffer, so the transforms see
               // one contiguous range.
               if (in_buffer_index_from < rest_length)//start from prev rest
               {
                  opt.in_buffer = new byte[in_buffer_length];
                  opt.in_buffer_index_from = 0;
                  int length_from_prev_rest = rest_length - in_buffer_index_from;
                  Array.Copy(_prev_rest, in_buffer_index_from, opt.in_buffer, 0, length_from_prev_rest);
                  Array.Copy(buffer, 0, opt.in_buffer, length_from_prev_rest, in_buffer_length - length_from_prev_rest);
               }
               else
               {
                  // Otherwise the task reads buffer in place, with its offset shifted back by the
                  // length of _prev_rest.
                  opt.in_buffer = buffer;
                  opt.in_buffer_index_from = in_buffer_index_from - rest_length;
               }

               if (_fft_plans[i] == null) _fft_plans[i] = new FFTW_plan_economy(_fft_size);

               tasks[i] = Task.Factory.StartNew((object task_options_task) =>
               {
                  TaskOptions taskInfo = (TaskOptions)task_options_task;

                  for (int ii = 0; ii < taskInfo.num_of_ffts_to_process; ii++)
                  {
                      // Each window starts in_step_in_bytes after the previous one in the task's
                      // input.
                      int index_begin = taskInfo.in_buffer_index_from + taskInfo.in_step_in_bytes * ii;
                      float[] fft_frame = _fft.FFT_with_window_func_multith_mem_economy(_fft_plans[taskInfo.task_index], taskInfo.in_buffer, index_begin, bits_per_sample, is_float);
                      FastFourierTransform.fftshift(fft_frame);
                     // A row's index is its window's position in this job, whatever order the
                     // tasks finish in.
                     _file_writer.ConvertToDbAndWrite(fft_frame, taskInfo.out_buffer_index + ii);
                  }
               }, opt);

               buffer_out_current_index += fft_num_count;
            }
            // All windows must be written before the tail is kept and the rows are flushed.
            Task.WaitAll(tasks);

            // The new tail is the last rest bytes of the joined stream.
            byte[] new_rest = new byte[rest];
            if (rest > bytes_to_do) //shifting prev_rest
            {
               int left_from_prev_rest = rest - bytes_to_do;
               Array.Copy(_prev_rest, _prev_rest.Length - left_from_prev_rest, new_rest, 0, left_from_prev_rest);
               Array.Copy(buffer, 0, new_rest, left_from_prev_rest, rest - left_from_prev_rest);
            }
            else
            {
               // Otherwise the tail is simply the last rest bytes of the data just read.
               Array.Copy(buffer, bytes_to_do - rest, new_rest, 0, rest);
            }
            _prev_rest = new_rest;
            // Flushes the total_ffts_num rows written by this job.
            WriteJobResult(total_ffts_num);

            return rest;
         });

      }
      private void WriteJobResult(int number_of_full_fft_windows)
      {
         _file_writer.FlushAsync(number_of_full_fft_windows);
      }
      /// <summary>
      /// Called by SetNewOutFile before each new file and by CNVReader after the last one.
      /// </summary>
      public void EndJob()
      {
         if (_job_task != null)
         {
            _job_task.Wait();
         }
         if (_file_writer != null)
         {
            _file_writer.Close();
         }
      }
      /// <summary>
      /// Returns the length of the kept tail so the reader can shorten its first read. Not
      /// appending drops the tail, so the new file starts with a fresh window.
      /// </summary>
      public int SetNewOutFile(WAVFileReader new_reader, bool append)
      {
         EndJob();

         if (!append)
         {
            _prev_rest = null;
         }
         int carried_over_bytes = _prev_rest == null ? 0 : _prev_rest.Length;

         int lower_khz = _lower_hz / 1000;
         int upper_khz = _upper_hz / 1000;

         // Types not matched below, such as prec_double, keep this text in the file name.
         string type_of_spectrum = "err";

         if (_spectrum_data_type == SpectrumFileProperties.ESpectrumDataType.prec_byte8)
         {
            type_of_spectrum = "byte8";
         }
         else if (_spectrum_data_type == SpectrumFileProperties.ESpectrumDataType.prec_float)
         {
            type_of_spectrum = "float";
         }
         else if (_spectrum_data_type == SpectrumFileProperties.ESpectrumDataType.prec_int16)
         {
            type_of_spectrum = "int16";
         }

         // The name holds the start date and time, FFT size, two-digit overlap, sample type,
         // window type and parameters, then the range as kHz.Hz. For example, _lower_hz 153500
         // gives lower_khz 153 and remainder 500, written qrg153.500.
         string out_filename = string.Format("{0,0:0000}.{1,0:00}.{2,0:00}_{3,0:00}-{4,0:00}-{5,0:00}_fft{6}_ov{7:D2}_{12}_{13}{14}-{15}_qrg{8}.{9:D3}-{10}.{11:D3}.vvv2"
            , new_reader.Properties.HDSDR_StartTime.Year
            , new_reader.Properties.HDSDR_StartTime.Month
            , new_reader.Properties.HDSDR_StartTime.Day
            , new_reader.Properties.HDSDR_StartTime.Hour
            , new_reader.Properties.HDSDR_StartTime.Minute
            , new_reader.Properties.HDSDR_StartTime.Second

            , _fft_size
            , _overlap_in_percents

            , lower_khz
            , _lower_hz - lower_khz * 1000
            , upper_khz
            , _upper_hz - upper_khz * 1000

            , type_of_spectrum
            , _fft_windowing
            , _fft_windowing_param
            , _fft_windowing_param_2_reserved
            );

         SpectrumFileProperties new_properties = new SpectrumFileProperties(new_reader.PathToSource
            , ""
            , ""
            , new_reader.Properties.HDSDR_QRG_In_Herz
            , new_reader.Properties.BandwidthInHerz
            , new_reader.Properties.HDSDR_StartTime
            , new_reader.Properties.HDSDR_EndTime
            , _fft_size
            , _fft_windowing
            , _fft_windowing_param
            , _fft_windowing_param_2_reserved
            , 1//averaged_records
            , _overlap_in_percents
            , 0 //int_min
            , EAveragingMode.average
            , 0
            , 0
            , _spectrum_data_type
            , append
            );

         List<FFTChunk> chunks;
         // Chunks select which FFT bins the writer stores: areas around kHz values and listed
         // frequencies, or one contiguous range cut into parts.
         if(_areas)
         {
            chunks = FFTChunksFabric.GetChunksForAreas(_fft_size, new_reader.Properties.HDSDR_QRG_In_Herz, new_reader.Properties.BandwidthInHerz, _lower_hz, _upper_hz, _area9k, _area10k, _area1k, _area_spec, _spec_freqs_divided_by_comma);
         }
         else
         {
            chunks = FFTChunksFabric.GetChunksForNDBs(_spectrum_data_type, _fft_size, new_reader.Properties.HDSDR_QRG_In_Herz, new_reader.Properties.BandwidthInHerz, _lower_hz, _upper_hz, _overlap_in_percents, 1);
         }

         // The writer and its chunk layout are created for the first file only; later files call
         // ReOpen with just a new path and properties.
         if (_file_writer == null)
         {
            _file_writer = NewFileWriter3Fabric.GetNew(_spectrum_data_type);
            _file_writer.Open(System.IO.Path.Combine(_save_dir, out_filename), new_properties, _max_ffts_per_one_read, chunks);
         }
         else
         {
            _file_writer.ReOpen(System.IO.Path.Combine(_save_dir, out_filename), new_properties);
         }

         return carried_over_bytes;
      }
   }
}
