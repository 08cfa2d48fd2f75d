/*
 * Writes a spectrum recording as a header file plus one subfile per BLOCK_SIZE-slot band of each
 * frame, in the layout that NewFileReader2 reads back. NewFileWriter2 picks one typed writer from
 * the data type and converts each float frame to int16 or sbyte as needed. NewFileWriter2<T>
 * collects frames in one of two NewFileWriter2Buffer instances, which split every frame by band.
 * When that buffer fills, it is written to the subfiles on a background task while frames go into
 * the other buffer. Calls must follow the order constructor, Open, Write, then Close.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

using System.Threading.Tasks;
namespace FFTwork
{
    class NewFileWriter2CONST
    {
        /// <summary>
        /// Slots per subfile; FFTSize is divided by this to get the subfile count, so 1024 gives 4
        /// subfiles.
        /// </summary>
        public const int BLOCK_SIZE = 256;
        /// <summary>
        /// For a header at C:\data\rec.spc this returns C:\data\rec, a directory named after the
        /// header without its extension.
        /// </summary>
        public static string GetDirectoryForSubfiles(string path)
        {
            return System.IO.Path.Combine(System.IO.Path.GetDirectoryName(path), System.IO.Path.GetFileNameWithoutExtension(path));
        }
    }
    /// <summary>
    /// Holds exactly one typed writer, chosen by the data type. Open, Write and Close all dispatch
    /// to whichever one is set.
    /// </summary>
    class NewFileWriter2
    {
        NewFileWriter2<float> _float;
        NewFileWriter2<Int16> _int16;
        NewFileWriter2<sbyte> _byte8;
        public NewFileWriter2(SpectrumFileProperties props, string path, int buffer_size_in_megabytes)
        {
            if (props.SpectrumDataType == SpectrumFileProperties.ESpectrumDataType.prec_float)
            {
                _float = new NewFileWriter2<float>(props, path, buffer_size_in_megabytes);
            }
            else if (props.SpectrumDataType == SpectrumFileProperties.ESpectrumDataType.prec_int16)
            {
                _int16 = new NewFileWriter2<Int16>(props, path, buffer_size_in_megabytes);
            }
            else if (props.SpectrumDataType == SpectrumFileProperties.ESpectrumDataType.prec_byte8)
            {
                _byte8 = new NewFileWriter2<sbyte>(props, path, buffer_size_in_megabytes);
            }
        }
        public void Write(float[] spectrum_frame)
        {
            if (_int16 != null)
            {
                Int16[] int16_frame = new Int16[spectrum_frame.Length];

                for (int ii = 0; ii < spectrum_frame.Length; ii++)
                {
                    // Values are stored times 128 and rounded, which keeps 1/128 resolution; for
                    // example, -37.3 becomes -4774. Infinities become 0, and results beyond the
                    // Int16 range are clamped.
                    int scaled = float.IsInfinity(spectrum_frame[ii]) || float.IsNegativeInfinity(spectrum_frame[ii]) ? 0 : (int)Math.Round(spectrum_frame[ii] * 128);
                    if (scaled > Int16.MaxValue)
                    {
                        int16_frame[ii] = Int16.MaxValue;
                    }
                    else if (scaled < Int16.MinValue)
                    {
                        int16_frame[ii] = Int16.MinValue;
                    }
                    else
                    {
                        int16_frame[ii] = (Int16)scaled;
                    }
                }

                _int16.Write(int16_frame);
            }
            else if (_byte8 != null)
            {
                // The 8-bit form stores value/2, and readers multiply by 2. Values outside about
                // -256..254, infinities too, are clamped to the sbyte range before the cast.
                sbyte[] byte8_frame = new sbyte[spectrum_frame.Length];

                for (int ii = 0; ii < spectrum_frame.Length; ii++)
                {
                    byte8_frame[ii] = (sbyte)Math.Max(-128, Math.Min(127, Math.Round(spectrum_frame[ii] / 2)));
                }

                _byte8.Write(byte8_frame);
            }
            else
            {
                _float.Write(spectrum_frame);
            }
        }
        public void Open()
        {
            if (_float != null)
            {
                _float.Open();
            }
            else if (_int16 != null)
            {
                _int16.Open();
            }
            else if (_byte8 != null)
            {
                _byte8.Open();
            }

        }
        public void Close()
        {
            if (_float != null)
            {
                _float.Close();
            }
            else if (_int16 != null)
            {
                _int16.Close();
            }
            else if (_byte8 != null)
            {
                _byte8.Close();
            }
        }
    }
    /// <summary>
    /// Double buffering: frames fill _buffer_A while _buffer_B may still be writing to the subfiles
    /// on _flush_task.
    /// </summary>
    class NewFileWriter2<T>
    {
        string _path;
        System.IO.BinaryWriter _bw;
        System.IO.FileStream _fs;
        SpectrumFileProperties _props;

        NewFileWriter2Buffer<T> _buffer_A;
        NewFileWriter2Buffer<T> _buffer_B;

        Task _flush_task;

        System.IO.FileStream[] _fs_for_fft;
        
        public NewFileWriter2(SpectrumFileProperties props, string path, int buffer_size_in_megabytes)
        {
            _props = props;
            _path = path;

            int number_of_files = _props.FFTSize / NewFileWriter2CONST.BLOCK_SIZE;
            _fs_for_fft = new System.IO.FileStream[number_of_files];

            _buffer_A = new NewFileWriter2Buffer<T>(_props.FFTSize, buffer_size_in_megabytes, number_of_files);
            _buffer_B = new NewFileWriter2Buffer<T>(_props.FFTSize, buffer_size_in_megabytes, number_of_files);

        }
        /// <summary>
        /// FileMode.Create truncates any existing subfiles and header, so reopening overwrites an
        /// earlier recording at the same path.
        /// </summary>
        public void Open()
        {
            string dir = NewFileWriter2CONST.GetDirectoryForSubfiles(_path);
            if (System.IO.Directory.Exists(dir) == false)
            {
                System.IO.Directory.CreateDirectory(dir);
            }

            for (int ii = 0; ii < _fs_for_fft.Length; ii++)
            {
                _fs_for_fft[ii] = new System.IO.FileStream(string.Format("{0}\\" + "{1:D3}", dir, ii), System.IO.FileMode.Create, System.IO.FileAccess.Write, System.IO.FileShare.None);
            }

            _fs = new System.IO.FileStream(_path, System.IO.FileMode.Create, System.IO.FileAccess.Write, System.IO.FileShare.None);
            _bw = new System.IO.BinaryWriter(_fs);
            // Labels and numbers are written as length-prefixed strings; the reader skips the
            // labels and the formatted dates and parses the tick values.
            _bw.Write("NDB Spectrum File");
            _bw.Write("FFTSize: ");
            _bw.Write(_props.FFTSize.ToString());
            _bw.Write("FFTOverlapInPercents: ");
            _bw.Write(_props.FFTOverlapInPercents.ToString());
            _bw.Write("Central QRG: ");
            _bw.Write(_props.CentralQRGinHerz.ToString());
            _bw.Write("Bandwidth: ");
            _bw.Write(_props.Banwidth.ToString());
            _bw.Write("StartTime: ");
            _bw.Write(_props.HDSDRStartTime.ToString("dd MM yyyy HH:mm:ss.fff"));
            _bw.Write(_props.HDSDRStartTime.Ticks.ToString());
            _bw.Write("EndTime: ");
            _bw.Write(_props.HDSDREndTime.ToString("dd MM yyyy HH:mm:ss.fff"));
            _bw.Write(_props.HDSDREndTime.Ticks.ToString());
            _bw.Write(_props.HDSDRFileName);
            _bw.Write(_props.NextFileName);
            _bw.Write(_props.PrevFileName);
            _bw.Write((int)_props.SpectrumDataType);
            
            // This tag and the window function that follows are optional for the reader, which
            // treats their absence as an older file.
            _bw.Write("VVV Records001");
            _bw.Write((int)_props.FFTWindowFunction);
        }

        /// <summary>
        /// The frame must contain FFTSize values of T. The lambda captures the local
        /// buffer_to_flush, so the swap below does not change which buffer the task writes.
        /// </summary>
        public void Write(T[] spectrum_frame)
        {
            _buffer_A.AddFFTSpectrumData(spectrum_frame);

            if (_buffer_A.IsFull() == true)
            {
                // Waiting here keeps subfile writes in frame order and ensures the buffer about to
                // become _buffer_A has been emptied by its flush.
                if (_flush_task != null)
                {
                    _flush_task.Wait();
                }

                var buffer_to_flush = _buffer_A;
                _flush_task = Task.Factory.StartNew(() =>
                {
                    buffer_to_flush.Flush(_fs_for_fft);
                });

                //Swap
                _buffer_A = _buffer_B;
                _buffer_B = buffer_to_flush;
            }
        }
        /// <summary>
        /// The pending background flush finishes first, and then the partly filled current buffer
        /// is written synchronously, so the frames stay in order.
        /// </summary>
        public void Close()
        {
            if (_flush_task != null)
            {
                _flush_task.Wait();
            }

            _buffer_A.Flush(_fs_for_fft);
            _bw.Close();
            _fs.Close();

            foreach (var item in _fs_for_fft)
            {
                item.Close();
            }
        }

    }
    /// <summary>
    /// Holds up to _number_of_ffts frames, stored as one array per subfile. Each array concatenates
    /// that subfile's BLOCK_SIZE-value slice of every frame.
    /// </summary>
    class NewFileWriter2Buffer<T>
    {
        T[][] _buffer;
        int _block_size;
        int _frame_count;
        int _number_of_ffts;

        public NewFileWriter2Buffer(int fft_size, int size_in_mb, int number_of_files)
        {
            // This counts elements, not bytes, so the memory used scales with the element size.
            // For example, 16 MB with FFTSize 1024 gives 16384 frames per buffer.
            long number_of_ffts = (long)size_in_mb * 1024 * 1024 / fft_size;
            if (number_of_ffts > int.MaxValue)
            {
                throw new Exception();
            }

            _number_of_ffts = (int)number_of_ffts;
            _block_size = fft_size / number_of_files;
            _buffer = new T[number_of_files][];

            for (int ii = 0; ii < _buffer.Length; ii++)
            {
                _buffer[ii] = new T[_block_size * _number_of_ffts];
            }
        }
        public void AddFFTSpectrumData(T[] values)
        {
            for (int ii = 0; ii < _buffer.Length; ii++)
            {
                // Buffer.BlockCopy works in bytes, so every offset is scaled by the element size,
                // and T must be a primitive type. Slice ii of the frame lands at frame position
                // _frame_count in sub-buffer ii.
                Buffer.BlockCopy(values, ii * _block_size * Marshal.SizeOf(typeof(T)), _buffer[ii], _block_size * _frame_count * Marshal.SizeOf(typeof(T)), _block_size * Marshal.SizeOf(typeof(T)));
            }
            _frame_count++;
        }
        public bool IsFull()
        {
            // Write checks this after every add, so a buffer never receives a frame past its
            // capacity.
            return _frame_count >= _number_of_ffts;
        }
        public void Flush(System.IO.FileStream[] files_for_fft)
        {
            if (_frame_count == 0)
            {
                return;
            }
            // Only the filled frames are written, so a partial buffer at Close produces a shorter
            // final chunk.
            byte[] slice_bytes = new byte[Marshal.SizeOf(typeof(T)) * _block_size * _frame_count];//Buffer in bytes
            for (int ii = 0; ii < _buffer.Length; ii++)
            {
                // One byte array is reused for all subfiles, since each sub-buffer holds the same
                // number of filled bytes.
                Buffer.BlockCopy(_buffer[ii], 0, slice_bytes, 0, slice_bytes.Length);
                files_for_fft[ii].Write(slice_bytes, 0, slice_bytes.Length);
            }
            _frame_count = 0;
        }
    }
}
