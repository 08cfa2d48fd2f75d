/*
 * Holds the parameters that describe one spectrum recording: source and neighbouring file names,
 * centre frequency, bandwidth, time range, FFT size, window function and its two parameters,
 * overlap, averaging, divide size, data type and the appended flag. Every value is set once
 * through the constructor and exposed only through get-only properties. The spectrum writers read
 * these to fill the file header.
 */
using System;

namespace FFTwork
{
    public class SpectrumFileProperties
    {
        public const int TRUNCATE_DIVIDER = 256;

        /// <summary>
        /// These numeric values are written into spectrum file headers as int, so renumbering
        /// members changes how existing files read.
        /// </summary>
        public enum ESpectrumDataType { prec_double = 0, prec_float = 1, prec_int16 = 2, prec_byte8 = 3 };
        

        string _hdsdr_file_name;
        string _prev_file_name;
        string _next_file_name;
        int _central_qrg_in_herz;
        int _bandwidth;
        DateTime _start_time;
        DateTime _end_time;

        int _fft_size;
        int _fftframes_in_record;
        int _fft_overlap_in_percents;

        int _averaging;
        EAveragingMode _averaging_mode;        

        int _fft_divide_size;

        ESpectrumDataType _spectrum_data_type;

        EFFTWindowing _window_function;
        double _param;
        double _param_2;

        /// <summary>
        /// The constructor's appended argument replaces this initial value; the writers put it last
        /// in the header.
        /// </summary>
        bool _appended = false;
                
        /// <summary>
        /// Copies the arguments into fields without checks; with no setters, an instance cannot
        /// change afterwards.
        /// </summary>
        public SpectrumFileProperties(string hdsdr_file_name, string prev_file_name, string next_file_name, int central_qrg_in_herz, int bandwidth, DateTime start_time, DateTime end_time,
              int fft_size, EFFTWindowing window_function, double param, double param_2, int fftframes_in_record, int fft_overlap_in_percents, int averaging, EAveragingMode averaging_mode,
              int fft_divide_size, int fft_index_from, SpectrumFileProperties.ESpectrumDataType spectrum_data_type, bool appended)
        {
            _hdsdr_file_name = hdsdr_file_name;
            _prev_file_name = prev_file_name;
            _next_file_name = next_file_name;
            _central_qrg_in_herz = central_qrg_in_herz;
            _bandwidth = bandwidth;
            _start_time = start_time;
            _end_time = end_time;
            _fft_size = fft_size;
            _window_function = window_function;
            _param = param;
            _param_2 = param_2;
            _fftframes_in_record = fftframes_in_record;
            _fft_overlap_in_percents = fft_overlap_in_percents;

            _averaging = averaging;
            _averaging_mode = averaging_mode;


            _fft_divide_size = fft_divide_size;
            _spectrum_data_type = spectrum_data_type;
            _appended = appended;
        }

        public string HDSDRFileName
        {
            get
            {
                return _hdsdr_file_name;
            }
        }

        public string PrevFileName
        {
            get
            {
                return _prev_file_name;
            }
        }

        public string NextFileName
        {
            get
            {
                return _next_file_name;
            }
        }
        
        public int CentralQRGinHerz
        {
            get
            {
                return _central_qrg_in_herz;
            }
        }

        /// <summary>
        /// Returns the bandwidth passed to the constructor; the writers store it as text after a
        /// "Bandwidth: " label.
        /// </summary>
        public int Banwidth
        {
            get
            {
                return _bandwidth;
            }
        }
       
        /// <summary>
        /// The writers store this both as "dd MM yyyy HH:mm:ss.fff" text and as its Ticks count in
        /// text.
        /// </summary>
        public DateTime HDSDRStartTime
        {
            get
            {
                return _start_time;
            }
        }

        public DateTime HDSDREndTime
        {
            get
            {
                return _end_time;
            }
        }    
        
        public int FFTSize
        {
            get
            {
                return _fft_size;
            }
        }

        /// <summary>
        /// The writers store this as its int value, followed by Param and Param2.
        /// </summary>
        public EFFTWindowing FFTWindowFunction
        {
            get
            {
                return _window_function;
            }
        }

        public double Param
        {
            get
            {
                return _param;
            }
        }

        public double Param2
        {
            get
            {
                return _param_2;
            }
        }

        public int FFTFramesInRecord
        {
            get
            {
                return _fftframes_in_record;
            }
        }

        public int FFTOverlapInPercents
        {
            get
            {
                return _fft_overlap_in_percents;
            }
        }

        /// <summary>
        /// Returns the averaging constructor argument.
        /// </summary>
        public int AveragingFFTFrames
        {
            get
            {
                return _averaging;
            }
        }

        public EAveragingMode AveragingMode
        {
            get
            {
                return _averaging_mode;
            }
        }

        public int FFTDivideSize
        {
            get
            {
                return _fft_divide_size;
            }
        }

        /// <summary>
        /// The writers store this as an int between the file names and the record version tag.
        /// </summary>
        public ESpectrumDataType SpectrumDataType
        {
            get
            {
                return _spectrum_data_type;
            }
        }

        public bool IsAppended
        {
            get
            {
                return _appended;
            }
        }
    }
}
