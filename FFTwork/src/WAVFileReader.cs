using System;
using System.IO;
using System.Text;

namespace FFTwork
{
    /// <summary>
    /// Reads an I/Q recording: a RIFF WAV file whose "fmt " chunk gives the sample format, whose
    /// "auxi" chunk from the recorder gives the start and stop time and the centre frequency, and
    /// whose "data" chunk holds the interleaved I/Q samples. Position counts the bytes read from
    /// the start of the data chunk.
    /// </summary>
    class WAVFileReader
    {
        string _path;
        FileStream _fs;
        BinaryReader _br;
        WAVFileProperties _props;

        long _data_length;
        long _position;

        public WAVFileReader(string path)
        {
            _path = path;
        }

        /// <summary>
        /// Reads the chunks up to "data" and leaves the file there. Chunks other than "fmt " and
        /// "auxi" are skipped; without an "auxi" chunk the times and the frequency stay zero.
        /// </summary>
        public void Open()
        {
            _fs = new FileStream(_path, FileMode.Open, FileAccess.Read, FileShare.Read);
            _br = new BinaryReader(_fs);

            // "RIFF", the RIFF size and "WAVE".
            _br.ReadBytes(12);

            ushort wave_format_tag = 0;
            Int16 channels = 0;
            Int32 samples_per_second = 0;
            Int32 average_bytes_per_second = 0;
            Int16 block_align = 0;
            Int16 bits_per_sample = 0;
            DateTime start_time = new DateTime();
            DateTime end_time = new DateTime();
            Int32 frequency_in_herz = 0;

            while (true)
            {
                string chunk_id = Encoding.ASCII.GetString(_br.ReadBytes(4));
                long chunk_size = _br.ReadUInt32();

                if (chunk_id == "data")
                {
                    _data_length = chunk_size;
                    break;
                }

                long chunk_end = _fs.Position + chunk_size + (chunk_size & 1);
                if (chunk_id == "fmt ")
                {
                    wave_format_tag = _br.ReadUInt16();
                    channels = _br.ReadInt16();
                    samples_per_second = _br.ReadInt32();
                    average_bytes_per_second = _br.ReadInt32();
                    block_align = _br.ReadInt16();
                    bits_per_sample = _br.ReadInt16();
                }
                else if (chunk_id == "auxi")
                {
                    start_time = ReadSystemTime();
                    end_time = ReadSystemTime();
                    frequency_in_herz = _br.ReadInt32();
                }
                _fs.Position = chunk_end;
            }

            _position = 0;

            // For I/Q the bandwidth equals the sample rate.
            _props = new WAVFileProperties(_data_length, wave_format_tag, channels, samples_per_second, average_bytes_per_second, block_align, bits_per_sample,
                start_time, end_time, frequency_in_herz, 0, 0, "", "");
        }

        /// <summary>
        /// A Windows SYSTEMTIME: year, month, day of week, day, hour, minute, second and
        /// millisecond, 16 bits each.
        /// </summary>
        DateTime ReadSystemTime()
        {
            int year = _br.ReadUInt16();
            int month = _br.ReadUInt16();
            _br.ReadUInt16();
            int day = _br.ReadUInt16();
            int hour = _br.ReadUInt16();
            int minute = _br.ReadUInt16();
            int second = _br.ReadUInt16();
            int millisecond = _br.ReadUInt16();
            return new DateTime(year, month, day, hour, minute, second, millisecond);
        }

        public void Close()
        {
            _br.Close();
            _fs.Close();
        }

        public WAVFileProperties Properties
        {
            get
            {
                return _props;
            }
        }

        public string PathToSource
        {
            get
            {
                return _path;
            }
        }

        /// <summary>
        /// Bytes read so far from the start of the data chunk.
        /// </summary>
        public long Position
        {
            get
            {
                return _position;
            }
        }

        /// <summary>
        /// One I/Q pair takes block_align bytes, e.g. 4 for 16-bit stereo.
        /// </summary>
        public int GetIQFrameSizeInBytes(int fft_size)
        {
            return fft_size * _props.BlockAlign;
        }

        /// <summary>
        /// Reads the next points I/Q pairs into the start of frame. Returns false when fewer than
        /// points pairs are left.
        /// </summary>
        public bool ReadNextIQFrame(int points, byte[] frame)
        {
            int bytes = points * _props.BlockAlign;
            if (_position + bytes > _data_length)
            {
                return false;
            }

            return ReadData(frame, bytes) == bytes;
        }

        /// <summary>
        /// Reads up to to_read bytes into the start of buffer and returns how many were read;
        /// is_end tells that the data chunk, or a file cut short, is used up.
        /// </summary>
        public int ReadNextFrame(byte[] buffer, int to_read, out bool is_end)
        {
            int bytes = (int)Math.Min(to_read, _data_length - _position);

            int done = ReadData(buffer, bytes);
            is_end = _position >= _data_length || done < bytes;
            return done;
        }

        int ReadData(byte[] buffer, int count)
        {
            int done = 0;
            while (done < count)
            {
                int n = _fs.Read(buffer, done, count - done);
                if (n == 0)
                {
                    break;
                }
                done += n;
            }
            _position += done;
            return done;
        }
    }
}
