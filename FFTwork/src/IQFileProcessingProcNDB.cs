/*
 * Reads IQ samples from a WAV file, turns each overlapping frame into a power spectrum in decibels
 * and writes the spectra through a spectrum file writer. The constructor opens both the reader and
 * the writer and builds the output file name from the recording start time, FFT size, overlap,
 * frequency band and sample type. A start method must then run the processing loop, which closes
 * both at the end, so each instance serves a single run. About once a second the loop uses
 * Control.Invoke to hand the current spectrum and progress to UI delegates.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing.Drawing2D;
using System.Numerics;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;

namespace FFTwork
{
    class IQFileProcessingProcNDB
    {
        /// <summary>
        /// Called on the UI thread through the invoke control once the asynchronous run has closed
        /// its files.
        /// </summary>
        public delegate void ProcessingFinished();

        /// <summary>
        /// Receives timing text, one frame of dB values in shifted bin order, the centre frequency,
        /// Hz per bin and the full-scale dB level used for display scaling.
        /// </summary>
        public delegate void ShowSpectrum(
            String debug_text,
            float[] values,
            Int32 central_qrg,
            float herz_in_point,
            float max_db);

        public delegate void UpdateProgress(
            Int64 current_sample);

        public WAVFileProperties InputProperties { get { return _reader.Properties; } }

        /// <summary>
        /// Opens the WAV reader first, because the chunk list, the file name and the spectrum
        /// properties all read its header values.
        /// </summary>
        public IQFileProcessingProcNDB(
            String path,
            String save_dir,
            int fft_size,
            int overlap_in_percents,
            SpectrumFileProperties.ESpectrumDataType spectrum_type,
            EFFTWindowing fft_windowing,
            double param,
            double param_2_reserved,
            int lower_hz,
            int upper_hz,
            int fft_calculating_threads_count,
            Control invoke_control,
            ShowSpectrum invoke_show_spectrum_delegate,
            UpdateProgress invoke_update_progress_delegate)
        {
            _invoke_control = invoke_control;
            _invoke_show_spectrum_delegate = invoke_show_spectrum_delegate;
            _invoke_update_progress_delegate = invoke_update_progress_delegate;

            _reader = new WAVFileReader(path);

            _reader.Open();

            _fft_size = fft_size;
            _overlap_in_percents = overlap_in_percents;
            _fft_calculating_threads_count = fft_calculating_threads_count;

            // Builds the chunk layout for the lower_hz to upper_hz band; the writer receives it
            // when it is opened below.
            List<FFTChunk> chunks = FFTChunksFabric.GetChunksForNDBs(
                spectrum_type,
                fft_size,
                _reader.Properties.HDSDR_QRG_In_Herz,
                _reader.Properties.BandwidthInHerz,
                lower_hz,
                upper_hz,
                overlap_in_percents,
                1);

            // Integer division splits each edge into kHz and a remainder, so lower_hz 9500 and
            // upper_hz 12025 give "qrg9.500-12.025", with D3 padding 25 to "025".
            Int32 low_khz = lower_hz / 1000;
            Int32 upp_khz = upper_hz / 1000;

            // Stays "err" when the spectrum type matches none of the three handled values.
            String spectrum_type_string_for_file_name = "err";
            if (spectrum_type == SpectrumFileProperties.ESpectrumDataType.prec_byte8)
                spectrum_type_string_for_file_name = "byte8";
            else if (spectrum_type == SpectrumFileProperties.ESpectrumDataType.prec_float)
                spectrum_type_string_for_file_name = "float";
            else if (spectrum_type == SpectrumFileProperties.ESpectrumDataType.prec_int16)
                spectrum_type_string_for_file_name = "int16";

            String file_name = String.Format(
                "{0,0:0000}.{1,0:00}.{2,0:00}_{3,0:00}-{4,0:00}-{5,0:00}_fft{6}_ov{7:D2}_{12}_qrg{8}.{9:D3}-{10}.{11:D3}.vvv2",
                _reader.Properties.HDSDR_StartTime.Year,
                _reader.Properties.HDSDR_StartTime.Month,
                _reader.Properties.HDSDR_StartTime.Day,
                _reader.Properties.HDSDR_StartTime.Hour,
                _reader.Properties.HDSDR_StartTime.Minute,
                _reader.Properties.HDSDR_StartTime.Second,
                _fft_size,
                _overlap_in_percents,
                low_khz,
                lower_hz - low_khz * 1000,
                upp_khz,
                upper_hz - upp_khz * 1000,
                spectrum_type_string_for_file_name);

            _fft_windowing = fft_windowing;
            _param = param;
            _param_2 = param_2_reserved;

            SpectrumFileProperties spec_props = new SpectrumFileProperties(
                path,
                "",
                "",
                _reader.Properties.HDSDR_QRG_In_Herz,
                _reader.Properties.BandwidthInHerz,
                _reader.Properties.HDSDR_StartTime,
                _reader.Properties.HDSDR_EndTime,
                _fft_size,
                fft_windowing,
                param,
                param_2_reserved,
                1,
                _overlap_in_percents,
                0,
                EAveragingMode.average,
                0,
                0,
                spectrum_type,
                false);

            _sfw = NewFileWriter3Fabric.GetNew(spectrum_type);
            // The writer is created to match spectrum_type, and the file is opened inside save_dir
            // under the name built above.
            _sfw.Open(System.IO.Path.Combine(save_dir, file_name), spec_props, chunks, 512);
        }

        /// <summary>
        /// Computes the dB level of a full-scale signal for this sample format and FFT size, and
        /// throws for any other format.
        /// </summary>
        static float GetMaxDBValue(Int16 bits_per_sample, UInt16 wave_format_tag, Int32 fft_size)
        {
            double max_sample_value = 0;

            if (wave_format_tag == 1)
            {
                // For tag 1 the full-scale value is 2^(bits-1); 16 bits gives 32768.
                max_sample_value = Math.Pow(2, bits_per_sample - 1);
            }
            else if (wave_format_tag == 3 && bits_per_sample == 32)
            {
                max_sample_value = 1.0f;
            }
            else
                throw new Exception(String.Format("Unsupported WAV format tag: {0} or sample size: {1} bits", wave_format_tag, bits_per_sample));

            // 16-bit, FFT 1024: 32768² × 1024² / 2 = 2^49, and 10 × log10(2^49) ≈ 147.5 dB. A
            // float sample at full scale 1.0 gives 2^19, about 57.2 dB.
            return (float)(Math.Log10(max_sample_value * max_sample_value * fft_size * fft_size / 2)) * 10.0f;
        }

        /// <summary>
        /// The new thread is a foreground thread by default, so it keeps the process alive until
        /// the whole file has been processed.
        /// </summary>
        public void StartAsync(ProcessingFinished processing_finished_delegate)
        {
            System.Threading.Thread thrd = new System.Threading.Thread(
                () =>
                {
                    ProcessingThread(processing_finished_delegate);
                });

            thrd.Start();
        }

        /// <summary>
        /// Runs on the caller's thread and passes null, so no finished callback is made.
        /// </summary>
        public void StartSync()
        {
            ProcessingThread(null);
        }

        public void StartSyncConvertRaw32ToInt16()
        {
            ProcessingThreadConvertRaw32ToInt16();
        }

        private void ProcessingThread(ProcessingFinished processing_finished_delegate)
        {
            float max_db = GetMaxDBValue(_reader.Properties.BitsPerSample, _reader.Properties.WaveFormatTag, _fft_size);
            // Tag 3 marks float samples for GetFFT; every other accepted tag is decoded as integer
            // data.
            Boolean raw_is_float = (_reader.Properties.WaveFormatTag == 3) ? true : false;

            // One buffer holds a whole frame of fft_size IQ points; overlapping reads refill only
            // part of it.
            var frame = new byte[_reader.GetIQFrameSizeInBytes(_fft_size)];
            float[] values = new float[_fft_size];

            var sw = Stopwatch.StartNew();
            TimeSpan total_frames_elapsed = new TimeSpan();
            var sw_frame = Stopwatch.StartNew();
            Stopwatch sw_msg_show = Stopwatch.StartNew();

            FFTCalculationThread fft_calculator = new FFTCalculationThread(_fft_size);

            // The first read fills a whole frame of fft_size points; later reads take only the
            // count returned by GetStepSizeInFFTBins, and the rest of the frame is reused as
            // overlap.
            var points_to_read = _fft_size;

            // The loop ends when the reader can no longer supply the requested number of points.
            while (_reader.ReadNextIQFrame(points_to_read, frame) == true)
            {
                sw_frame.Start();

                Int32 overlap_size_in_points;
                // The inputs are fields, so this yields the same step and overlap counts on every
                // pass.
                points_to_read = CommonFunctions.GetStepSizeInFFTBins(
                    _fft_size,
                    _overlap_in_percents,
                    out overlap_size_in_points);

                // Judging by the indexing below, the result interleaves real and imaginary parts,
                // so bin i sits at 2i and 2i+1.
                var sp_data = fft_calculator.GetFFT(
                    frame,
                    overlap_size_in_points,
                    points_to_read,
                    _reader.Properties.BitsPerSample,
                    raw_is_float,
                    _fft_windowing,
                    _param,
                    _param_2
                    );

                for (int i = 0; i < _fft_size; i++)
                {
                    // Power per bin is 10·log10(re² + im²). A bin with re = 3 and im = 4 gives
                    // 10·log10(25) ≈ 14.0 dB, and an exactly zero bin gives negative infinity.
                    values[i] = values[i] +
                        10.0f * (float)Math.Log10(sp_data[i * 2] * sp_data[i * 2] + sp_data[i * 2 + 1] * sp_data[i * 2 + 1]);
                }

                sw_frame.Stop();

                // fftshift runs after sw_frame stops, so its time and the time of the file write are
                // not counted in the frame time.
                FastFourierTransform.fftshift(values);
                // One spectrum line is written for every frame read, while the display is only
                // updated once a second.
                _sfw.Write(values);

                // Limits UI updates to about one per second, so Invoke does not block the loop on
                // every frame.
                if (sw_msg_show.Elapsed.TotalMilliseconds >= 1000)
                {
                    // Frame time is added only here, and the reset below starts a new measuring
                    // window, so the total covers the reported windows.
                    total_frames_elapsed = total_frames_elapsed.Add(sw_frame.Elapsed);

                    String debug_text = String.Format("Total: {1:F1}/{0:F1} s \r\n Frame: {2:F1} ms",
                        sw.Elapsed.TotalSeconds,
                        total_frames_elapsed.TotalSeconds,
                        sw_frame.Elapsed.TotalMilliseconds);
                    sw_frame.Reset();

                    // For example, a bandwidth of 192000 Hz with FFT 1024 gives 187.5 Hz per bin.
                    double herz_in_point = _reader.Properties.BandwidthInHerz / (double)_fft_size;
                    // Invoke blocks this thread until the UI thread has run the delegate, which
                    // reads the current values array.
                    _invoke_control.Invoke(new MethodInvoker(delegate
                    {
                        // Any exception from the display delegate is discarded, so the progress
                        // update after it still runs.
                        try
                        {
                            _invoke_show_spectrum_delegate(
                                debug_text,
                                values,
                                _reader.Properties.HDSDR_QRG_In_Herz,
                                (float)herz_in_point, max_db);
                        }
                        catch { }
                        // BitsPerSample / 4 is the byte size of one IQ pair (two channels of
                        // BitsPerSample/8 bytes), so 16-bit data divides the position by 4.
                        _invoke_update_progress_delegate(_reader.Position / (_reader.Properties.BitsPerSample / 4));
                    }));

                    sw_msg_show.Restart();
                }

                // A fresh zeroed array is allocated rather than cleared, so the array already
                // passed to the display is not overwritten by the next frame's sum.
                values = new float[_fft_size];
            }

            // The writer is closed before the reader, and both are closed before the finished
            // callback runs.
            _sfw.Close();
            _reader.Close();

            if (processing_finished_delegate != null)
                _invoke_control.Invoke(processing_finished_delegate);
        }

        /// <summary>
        /// Reads the file frame by frame and reports progress through the same once-a-second Invoke
        /// path, then closes the writer and the reader.
        /// </summary>
        private void ProcessingThreadConvertRaw32ToInt16()
        {
            var frame = new byte[_reader.GetIQFrameSizeInBytes(_fft_size)];
            Int16[] converted = new Int16[_fft_size * 2];


            var sw = Stopwatch.StartNew();
            TimeSpan total_frames_elapsed = new TimeSpan();
            var sw_frame = Stopwatch.StartNew();
            Stopwatch sw_msg_show = Stopwatch.StartNew();

            var points_to_read = _fft_size;

            // Every read asks for fft_size points, because points_to_read is never updated in this
            // loop.
            while (_reader.ReadNextIQFrame(points_to_read, frame) == true)
            {
                sw_frame.Start();

                sw_frame.Stop();

                if (sw_msg_show.Elapsed.TotalMilliseconds >= 1000)
                {
                    total_frames_elapsed = total_frames_elapsed.Add(sw_frame.Elapsed);

                    String debug_text = String.Format("Total: {1:F1}/{0:F1} s \r\n Frame: {2:F1} ms",
                        sw.Elapsed.TotalSeconds,
                        total_frames_elapsed.TotalSeconds,
                        sw_frame.Elapsed.TotalMilliseconds);
                    sw_frame.Reset();

                    double herz_in_point = _reader.Properties.BandwidthInHerz / (double)_fft_size;
                    _invoke_control.Invoke(new MethodInvoker(delegate
                    {
                        _invoke_update_progress_delegate(_reader.Position / (_reader.Properties.BitsPerSample / 4));
                    }));

                    sw_msg_show.Restart();
                }
            }

            _sfw.Close();
            _reader.Close();
        }

        /// <summary>
        /// Frame length in IQ points, and also the length of each spectrum written.
        /// </summary>
        Int32 _fft_size = 0;
        Int32 _overlap_in_percents = 0;
        /// <summary>
        /// Spectrum writer opened in the constructor and closed when processing ends.
        /// </summary>
        INewFileWriter3 _sfw;
        WAVFileReader _reader;
        EFFTWindowing _fft_windowing;
        double _param;
        double _param_2;

        Int32 _fft_calculating_threads_count;

        /// <summary>
        /// Control whose Invoke carries the display, progress and finished callbacks onto its UI
        /// thread.
        /// </summary>
        Control _invoke_control;
        ShowSpectrum _invoke_show_spectrum_delegate;
        UpdateProgress _invoke_update_progress_delegate;
    }
}
