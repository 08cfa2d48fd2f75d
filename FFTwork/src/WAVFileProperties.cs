/*
 * Holds the fields of a WAV PCM header together with HDSDR recording metadata (times, two
 * frequencies, file type, next file name, IQ type). All of them are passed to the constructor and
 * exposed read-only. From the data chunk length it derives the recording's duration and its sample
 * count.
 */
using System;
using System.Linq;

namespace FFTwork
{
    class WAVFileProperties
    {
        #region WaveFileProperties parsing
        /// <summary>
        /// wav PCM constructor
        /// </summary>
        /// <param name="data_chunk_length">wav file datachunk length</param>
        /// <param name="wave_format_tag">wav file format</param>
        /// <param name="channels">amount of channels</param>
        /// <param name="average_bytes_per_second">average bytes read per second</param>
        /// <param name="block_align">size block data</param>
        /// <param name="bits_per_sample">resolution</param>
        /// <param name="hdsdr_start_time">datetime from create file</param>
        /// <param name="hdsdr_end_time">datetime end record</param>
        /// <param name="hdsdr_frequency_in_herz">central frequency</param>
        public WAVFileProperties(long data_chunk_length, ushort wave_format_tag, Int16 channels,int samples_per_second, Int32 average_bytes_per_second, Int16 block_align, Int16 bits_per_sample, DateTime hdsdr_start_time, DateTime hdsdr_end_time, Int32 hdsdr_frequency_in_herz, byte type_of_file, int hdsdr_frequency_in_herz_2, string hdsdr_next_file, string iq_file_type)
        {
            // Stores the values as given, without checks; BlockAlign and AverageBytesPerSecond
            // later serve as divisors in SampleCount and TotalTime.
            _data_chunk_length = data_chunk_length;

            _wave_format_tag = wave_format_tag;
            _channels = channels;
            _samples_per_second = samples_per_second;
            _average_bytes_per_second = average_bytes_per_second;
            _block_align = block_align;
            _bits_per_sample = bits_per_sample;
            
            _hdsdr_start_time = hdsdr_start_time;
            _hdsdr_end_time = hdsdr_end_time;
            _hdsdr_frequency_in_herz = hdsdr_frequency_in_herz;
            _type_of_file = type_of_file;
            _hdsdr_frequency_in_herz_2 = hdsdr_frequency_in_herz_2;
            _hdsdr_next_file = hdsdr_next_file;
            _iq_file_type = iq_file_type;

        }

        /// <summary>
        /// Byte length of the audio data; both derived values divide it.
        /// </summary>
        private long _data_chunk_length;
        private ushort _wave_format_tag;
        private Int16 _channels;
        private Int32 _average_bytes_per_second;
        private Int16 _block_align;
        private Int16 _bits_per_sample;

        private DateTime _hdsdr_start_time;
        private DateTime _hdsdr_end_time;
        private Int32 _hdsdr_frequency_in_herz;
        private byte _type_of_file ;
        private Int32 _hdsdr_frequency_in_herz_2;
        private string _hdsdr_next_file ;

        private int _samples_per_second = 1;

        private string _iq_file_type;

        #endregion

        public ushort WaveFormatTag
        {
            get { return _wave_format_tag; }
        }
        public Int16 Channels
        {
            get { return _channels; }
        }
        /// <summary>
        /// Returns the samples_per_second constructor argument, which defaults to 1 when not set.
        /// </summary>
        public Int32 BandwidthInHerz
        {
            get
            {
                return _samples_per_second;
            }
        }
        public Int32 AverageBytesPerSecond
        {
            get { return _average_bytes_per_second; }
        }
        public Int16 BlockAlign
        {
            get { return _block_align; }
        }
        public Int16 BitsPerSample
        {
            get { return _bits_per_sample; }
        }
        public DateTime HDSDR_StartTime
        {
            get { return _hdsdr_start_time; }
        }
        public DateTime HDSDR_EndTime
        {
            get { return _hdsdr_end_time; }
        }
        public Int32 HDSDR_QRG_In_Herz
        {
            get { return _hdsdr_frequency_in_herz; }
        }
        

        public byte HDSDR_FileType
        {
            get
            {
                return _type_of_file;
            }
        }
      

        public int HDSDR_QRG_In_Herz_2
        {
            get
            {
                return _hdsdr_frequency_in_herz_2;
            }
        }

        public string HDSDR_NextFile
        {
            get{
            return _hdsdr_next_file;
        }
        }
        public string IQFileType
        {
            get
            {
                return _iq_file_type;
            }
        }
        /// <summary>
        /// Duration is data bytes over bytes per second. For example, 96,000,000 bytes at 768,000
        /// B/s (192 kHz, 2 channels, 16 bit) gives 125 s. A zero rate makes the quotient infinite
        /// or NaN, and FromSeconds throws.
        /// </summary>
        public virtual TimeSpan TotalTime
        {
            get
            {
                return TimeSpan.FromSeconds(_data_chunk_length / (double)this.AverageBytesPerSecond);
            }
        }

        /// <summary>
        /// Integer division by the block size, which is the bytes in one sample frame across all
        /// channels. For example, 96,000,000 / 4 gives 24,000,000 samples. A partial trailing frame
        /// is dropped, and a zero block align throws DivideByZeroException.
        /// </summary>
        public long SampleCount
        {
            get
            {
                return _data_chunk_length / _block_align;
            }
        }

    }
}
