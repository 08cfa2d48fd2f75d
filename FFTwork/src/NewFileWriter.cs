/*
 * Writes FFT spectrum data as a header file plus one data file per FFT chunk, kept in a separate
 * subfile directory. NewFileWriter3<T> owns two NewFileWriter3Buffer<T> instances used
 * alternately. Frames enter the front buffer in one of two ways: WriteTyped copies a whole typed
 * frame, while the Int16 and SByte8 subclasses' ConvertToDbAndWrite turn raw FFT output into
 * fixed-point dB values in place. When the front buffer fills, the buffers swap and a background
 * task writes the full one to the chunk files. Open must come before any flush, and Close waits
 * for that task and writes what is left. NewFileWriter only opens its files and writes a header
 * with the "Records004" tag.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO;
using System.Windows.Forms;
using System.Numerics;

using System.Runtime.InteropServices;
using System.Threading.Tasks;

namespace FFTwork
{
    /// <summary>
    /// Opens one slot file per output slot plus the header file; the slot directory here is the
    /// path plus "_slots", not the one NewFileWriter2CONST gives.
    /// </summary>
    class NewFileWriter
    {
        string _path;
        SpectrumFileProperties _props;
        /// <summary>
        /// Sets how many slot files Open creates, and is written into the header.
        /// </summary>
        public int _slot_count_out;        
        public int SpectrumSize = 0;
        int _slot_count_center;

        FileStream[] _fs_for_fft;
        BinaryWriter _bw;
        FileStream _fs;

        /// <summary>
        /// Only the array is sized here; Open creates the streams themselves.
        /// </summary>
        public NewFileWriter(int slot_count_out)
        {                                  
            _slot_count_out = slot_count_out;
            _fs_for_fft = new FileStream[slot_count_out];            
        }

        public void Open(string path, SpectrumFileProperties props)
        {
            _props = props;
            _path = path;

            string directory_path = path + "_slots";
            if (!Directory.Exists(directory_path))
            {
                Directory.CreateDirectory(directory_path);
            }

            for (int i=0;i<_fs_for_fft.Length;i++)
            {
                // Files are named by a three-digit zero-padded index (000, 001, ...) joined with a
                // backslash and use a 100000-byte stream buffer; FileMode.Create truncates files
                // left from an earlier run.
                _fs_for_fft[i] = new FileStream(string.Format("{0}\\{1:D3}", directory_path, i), FileMode.Create, FileAccess.Write, FileShare.None, 100000);
            }
            

            _fs = new FileStream(_path, System.IO.FileMode.Create);

            _bw = new BinaryWriter(_fs);
            // BinaryWriter.Write(string) writes a length prefix before the string's bytes, so a
            // reader must consume each label and value below as separate strings, in exactly this
            // order, and the numeric fields as raw binary.
            _bw.Write("NDB Spectrum File");

            _bw.Write("FFTSize: "); _bw.Write(_props.FFTSize.ToString());            
            _bw.Write("FFTOverlapInPercents: "); _bw.Write(_props.FFTOverlapInPercents.ToString());
            _bw.Write("Central QRG: "); _bw.Write(_props.CentralQRGinHerz.ToString());
            _bw.Write("Bandwidth: "); _bw.Write(_props.Banwidth.ToString());

            // Each time is stored twice: as "dd MM yyyy HH:mm:ss.fff" text and then as its Ticks
            // count written as a string.
            _bw.Write("StartTime: "); _bw.Write(_props.HDSDRStartTime.ToString("dd MM yyyy HH:mm:ss.fff"));
            _bw.Write(_props.HDSDRStartTime.Ticks.ToString());
            _bw.Write("EndTime: "); _bw.Write(_props.HDSDREndTime.ToString("dd MM yyyy HH:mm:ss.fff"));
            _bw.Write(_props.HDSDREndTime.Ticks.ToString());

            _bw.Write(_props.HDSDRFileName);
            _bw.Write(_props.NextFileName);
            _bw.Write(_props.PrevFileName);

            _bw.Write((int)_props.SpectrumDataType);

            // Format tag; NewFileWriter3 writes "VVV Records005" and replaces the two slot counts
            // that follow here with a chunk table.
            _bw.Write("VVV Records004");

            _bw.Write((int)_props.FFTWindowFunction);
            _bw.Write(_props.Param);
            _bw.Write(_props.Param2);

            _bw.Write(_slot_count_out);
            _bw.Write(_slot_count_center);

            _bw.Write(_props.IsAppended);
        }
               
    }

    /// <summary>
    /// Stores each slot as a signed 16-bit count of 1/128 dB.
    /// </summary>
    class NewFileWriter3Int16 : NewFileWriter3Base<Int16>
    {
        /// <summary>
        /// Converts an interleaved re/im FFT frame into Int16 values and writes them straight into
        /// the front buffer at frame spectrum_frame_index, chunk by chunk. The buffer's frame
        /// counter is not advanced here, so these frames are written out through FlushAsync(int)
        /// with an explicit count.
        /// </summary>
        public override void ConvertToDbAndWrite(float[] fft_frame, int spectrum_frame_index)
        {
            for (int fc_i = 0; fc_i < _writer._fft_chunks.Count; fc_i++)
            {
                FFTChunk fc = _writer._fft_chunks[fc_i];

                // Frames lie back to back in each chunk row, so this slot's bytes sit at (offset +
                // slot_i) * 2.
                int offset = fc.SlotCount * spectrum_frame_index;

                for (int slot_i = 0; slot_i < fc.SlotCount; slot_i++)
                {
                    // Slot k's real part is at 2k in fft_frame and its imaginary part at 2k+1.
                    int index = (fc.StartSlotIndex + slot_i) * 2;
                    
                    float log_power =(float)Math.Log10((fft_frame[index] ) * (fft_frame[index] ) + (fft_frame[index + 1] ) * (fft_frame[index + 1] ));

                    Int16 value;

                    // 10*log10(re²+im²) is dB and the extra factor 128 gives 1/128-dB units, hence
                    // 1280. For example, power 1e6 gives 6 * 1280 = 7680, which is 60 dB. A zero
                    // bin gives log10 of -infinity and is stored as 0. Clamping keeps values
                    // within about ±256 dB.
                    int scaled = float.IsInfinity(log_power) || float.IsNegativeInfinity(log_power) ? 0 : ((int)Math.Round(log_power * 1280));
                    if (scaled > Int16.MaxValue)
                    {
                        value = Int16.MaxValue;
                    }
                    else if (scaled < Int16.MinValue)
                    {
                        value = Int16.MinValue;
                    }
                    else
                    {
                        value = (Int16)(scaled);
                    }

                    // BitConverter gives the bytes in machine order, and both fill the two bytes
                    // reserved for this slot.
                    byte[] value_bytes = BitConverter.GetBytes(value);

                    _writer._buffer_A._buffer[fc_i][(offset + slot_i) * 2] = value_bytes[0];
                    _writer._buffer_A._buffer[fc_i][(offset + slot_i) * 2 + 1] = value_bytes[1];
                }
            }
        }

        /// <summary>
        /// Scales length dB values starting at position by 128 (the same unit as
        /// ConvertToDbAndWrite), so -73.5 dB becomes -9408. After clamping, it passes them as a new
        /// frame to WriteTyped, where slot indices count from index 0 of that array.
        /// </summary>
        public override void Write(float[] spectrum_frame_buffer, int position, int length)
        {
            Int16[] buffer = new Int16[length];
            for (int a = 0; a < length; a++)
            {
                float db = spectrum_frame_buffer[position + a];

                int scaled = float.IsInfinity(db) || float.IsNegativeInfinity(db) ? 0 : ((int)Math.Round(db * 128));
                if (scaled > Int16.MaxValue)
                {
                    buffer[a] = Int16.MaxValue;
                }
                else if (scaled < Int16.MinValue)
                {
                    buffer[a] = Int16.MinValue;
                }
                else
                {
                    buffer[a] = (Int16)(scaled);
                }
            }

            _writer.WriteTyped(buffer, 0);
        }
    }

    /// <summary>
    /// Stores each slot as one signed byte in half-dB units.
    /// </summary>
    class NewFileWriter3SByte8 : NewFileWriter3Base<sbyte>
    {
        public override void ConvertToDbAndWrite(float[] fft_frame, int spectrum_frame_index)
        {
            for (int fc_i = 0; fc_i < _writer._fft_chunks.Count; fc_i++)
            {
                FFTChunk fc = _writer._fft_chunks[fc_i];

                int offset = fc.SlotCount * spectrum_frame_index;

                for (int slot_i = 0; slot_i < fc.SlotCount; slot_i++)
                {
                    int index = (fc.StartSlotIndex + slot_i) *2;

                    sbyte value;

                    // 5*log10(power) is dB divided by 2. For example, power 1e6 gives 30, which is
                    // 60 dB. Clamping to -128..127 limits the range to roughly -256..+254 dB.
                    int scaled = ((int)Math.Round(5 * (float)Math.Log10(fft_frame[index] * fft_frame[index] + fft_frame[index + 1] * fft_frame[index + 1])));
                    if (scaled > 127)
                    {
                        value = 127;
                    }
                    else if (scaled < -128)
                    {
                        value = -128;
                    }
                    else
                    {
                        value = (sbyte)(scaled);
                    }

                    // The sbyte is widened to a short, so GetBytes returns two bytes; on
                    // little-endian machines temp[0] is the value's own two's-complement byte.
                    byte[] temp = BitConverter.GetBytes(value); 

                    // With one byte per slot, the byte offset equals the slot offset.
                    _writer._buffer_A._buffer[fc_i][offset + slot_i] = temp[0];
                    
                }
            }
        }

        public override void Write(float[] spectrum_frame_buffer, int position, int length)
        {
            sbyte[] buffer = new sbyte[length];
            for (int a = 0; a < length; a++)
            {
                // Dividing dB by 2 gives the same half-dB-per-unit scale as ConvertToDbAndWrite,
                // clamped to -128..127 as there.
                buffer[a] = (sbyte)Math.Max(-128, Math.Min(127, Math.Round((spectrum_frame_buffer[position + a] / 2))));
            }

            _writer.WriteTyped(buffer, 0);
        }
    }

    /// <summary>
    /// Owns the header stream, one stream per FFT chunk and two buffers. _buffer_A receives frames
    /// while _buffer_B may still be written out by _flush_task.
    /// </summary>
    class NewFileWriter3<T>
    {
        string _path;
        SpectrumFileProperties _props;

        /// <summary>
        /// Chunk i maps to file i and to row i of each buffer; the typed writers read it to place
        /// their values.
        /// </summary>
        public List<FFTChunk> _fft_chunks;

        FileStream[] _fs_for_fft;
        BinaryWriter _bw;
        FileStream _fs;

        /// <summary>
        /// At most one flush runs at a time; every path that starts a flush or closes the files
        /// waits on this first.
        /// </summary>
        Task _flush_task;
        public NewFileWriter3Buffer<T> _buffer_A;
        NewFileWriter3Buffer<T> _buffer_B;

        /// <summary>
        /// Sizes each buffer from a memory budget; with two buffers, about twice this much is
        /// allocated.
        /// </summary>
        public NewFileWriter3(List<FFTChunk> fft_chunks, int buffer_size_in_megabytes)
        {
            _fft_chunks = fft_chunks;
            
            _fs_for_fft = new FileStream[fft_chunks.Count];

            _buffer_A = new NewFileWriter3Buffer<T>(_fft_chunks, buffer_size_in_megabytes);
            _buffer_B = new NewFileWriter3Buffer<T>(_fft_chunks, buffer_size_in_megabytes);
        }

        /// <summary>
        /// Sizes each buffer directly in frames.
        /// </summary>
        public NewFileWriter3(int max_ffts_per_one_read, List<FFTChunk> fft_chunks)
        {
            _fft_chunks = fft_chunks;

            _fs_for_fft = new FileStream[fft_chunks.Count];

            _buffer_A = new NewFileWriter3Buffer<T>(max_ffts_per_one_read, _fft_chunks);
            _buffer_B = new NewFileWriter3Buffer<T>(max_ffts_per_one_read, _fft_chunks);

            
        }
        public void Open(string path, SpectrumFileProperties props)
        {
            _props = props;
            _path = path;

            string directory_path = NewFileWriter2CONST.GetDirectoryForSubfiles(_path);
            if (!Directory.Exists(directory_path))
            {
                Directory.CreateDirectory(directory_path);
            }

            for (int i = 0; i < _fs_for_fft.Length; i++)
            {
                // As in NewFileWriter, chunk files are named 000, 001, ... but use the default
                // stream buffer size.
                _fs_for_fft[i] = new FileStream(string.Format("{0}\\{1:D3}", directory_path, i), FileMode.Create, FileAccess.Write, FileShare.None);
            }


            _fs = new FileStream(_path, FileMode.Create, FileAccess.Write, FileShare.None);

            _bw = new BinaryWriter(_fs);
            _bw.Write("NDB Spectrum File");

            _bw.Write("FFTSize: "); _bw.Write(_props.FFTSize.ToString());
            _bw.Write("FFTOverlapInPercents: "); _bw.Write(_props.FFTOverlapInPercents.ToString());
            _bw.Write("Central QRG: "); _bw.Write(_props.CentralQRGinHerz.ToString());
            _bw.Write("Bandwidth: "); _bw.Write(_props.Banwidth.ToString());

            _bw.Write("StartTime: "); _bw.Write(_props.HDSDRStartTime.ToString("dd MM yyyy HH:mm:ss.fff"));
            _bw.Write(_props.HDSDRStartTime.Ticks.ToString());
            _bw.Write("EndTime: "); _bw.Write(_props.HDSDREndTime.ToString("dd MM yyyy HH:mm:ss.fff"));
            _bw.Write(_props.HDSDREndTime.Ticks.ToString());

            _bw.Write(_props.HDSDRFileName);
            _bw.Write(_props.NextFileName);
            _bw.Write(_props.PrevFileName);

            _bw.Write((int)_props.SpectrumDataType);

            _bw.Write("VVV Records005");

            _bw.Write((int)_props.FFTWindowFunction);
            _bw.Write(_props.Param);
            _bw.Write(_props.Param2);

            // Chunk table: the count, then each chunk's StartSlotIndex and SlotCount, so a reader
            // can map file i back to its slot range.
            _bw.Write(_fft_chunks.Count);
            foreach (FFTChunk fc in _fft_chunks)
            {
                _bw.Write(fc.StartSlotIndex);
                _bw.Write(fc.SlotCount);
            }

            _bw.Write(_props.IsAppended);
        }

        /// <summary>
        /// spectrum_frame_buffer holds one frame in slot order, with position shifting where slot 0
        /// lies. A full front buffer is handed off at once, so the next call already fills the
        /// other buffer.
        /// </summary>
        public void WriteTyped(T[] spectrum_frame_buffer, int position)
        {
            _buffer_A.AddFFTSpectrumData(spectrum_frame_buffer, position);
            if (_buffer_A.IsFull())
            {
                FlushAsync();
            }
        }

        /// <summary>
        /// Waiting first ensures the back buffer has finished writing before it becomes the front
        /// buffer, and that file writes never overlap. The lambda captures the local
        /// buffer_to_flush rather than _buffer_A, because the field is reassigned just after the
        /// task starts.
        /// </summary>
        public void FlushAsync()
        {
            if (_flush_task != null)
            {
                _flush_task.Wait();
            }

            NewFileWriter3Buffer<T> buffer_to_flush = _buffer_A;
            _flush_task = Task.Factory.StartNew(() => 
            { 
                buffer_to_flush.Flush(_fs_for_fft);  
            });

            _buffer_A = _buffer_B;
            _buffer_B = buffer_to_flush;
        }

        /// <summary>
        /// Same swap, but it writes exactly number_of_fft_windows frames whatever the buffer's
        /// counter says, which suits frames placed by ConvertToDbAndWrite.
        /// </summary>
        public void FlushAsync(int number_of_fft_windows)
        {
            if (_flush_task != null)
            {
                _flush_task.Wait();
            }

            NewFileWriter3Buffer<T> buffer_to_flush = _buffer_A;
            _flush_task = Task.Factory.StartNew(() =>
            {
                buffer_to_flush.Flush(_fs_for_fft, number_of_fft_windows);
            });

            _buffer_A = _buffer_B;
            _buffer_B = buffer_to_flush;
        }

        /// <summary>
        /// A null _fs means not opened or already closed, and the method returns. Otherwise it
        /// waits for the pending flush and synchronously writes the frames the front buffer has
        /// counted. It then closes the header and every chunk file.
        /// </summary>
        public void Close()
        {
            if (_fs == null)
            {
                return;
            }

            if (_flush_task != null)
            {
                _flush_task.Wait();
            }

            _buffer_A.Flush(_fs_for_fft);

            _bw.Close();
            _fs.Close();

            _fs = null;

            foreach (var fs in _fs_for_fft)
            {
                fs.Close();
            }
        }
    }

    /// <summary>
    /// Holds one byte array per chunk with room for _number_of_fft_blocks frames of that chunk,
    /// stored back to back, so frame f starts at byte f * SlotCount * slot size.
    /// </summary>
    class NewFileWriter3Buffer<T>
    {        
        public byte[][] _buffer;
        /// <summary>
        /// Counts frames added since the last flush; Flush resets it.
        /// </summary>
        int _frame_count = 0;
        int _number_of_fft_blocks;
        List<FFTChunk> _fft_chunks;
        int _slot_size_in_bytes;

        void Init(List<FFTChunk> fft_chunks, int max_ffts_per_one_read)
        {
            _fft_chunks = fft_chunks;
            _number_of_fft_blocks = max_ffts_per_one_read;
            _buffer = new byte[fft_chunks.Count][];
            for (int i = 0; i < _buffer.Length; i++)
            {
                _buffer[i] = new byte[_number_of_fft_blocks * fft_chunks[i].SlotCount * _slot_size_in_bytes];
            }
        }
                
        public NewFileWriter3Buffer(int max_ffts_per_one_read, List<FFTChunk> fft_chunks)
        {
            // The unmanaged size of T gives the slot size, e.g. 2 for Int16 and 1 for sbyte.
            _slot_size_in_bytes = Marshal.SizeOf(typeof(T)); 
            Init(fft_chunks, max_ffts_per_one_read);            
        }

        /// <summary>
        /// Divides the byte budget by the size of one frame across all chunks. For example, 16 MB
        /// with 4096 Int16 slots in total gives 16777216 / 8192 = 2048 frames. Zero total slots
        /// makes the division throw, and a result above int.MaxValue throws as well.
        /// </summary>
        public NewFileWriter3Buffer(List<FFTChunk> fft_chunks, int size_in_mb)
        {
            _slot_size_in_bytes = Marshal.SizeOf(typeof(T)); 

            int total_slots = 0;
            foreach (FFTChunk fc in fft_chunks)
            {
                total_slots += fc.SlotCount;
            }

            long size_in_bytes = size_in_mb * 1024L * 1024L;

            long max_ffts_long = size_in_bytes / (total_slots * _slot_size_in_bytes);
            if (max_ffts_long > (int.MaxValue))
            {
                throw new Exception();
            }

            Init(fft_chunks, (int)max_ffts_long);            
        }
                
        /// <summary>
        /// BlockCopy counts in bytes, so slot positions are multiplied by the slot size. For
        /// example, with Int16, a chunk at slot 100 with 50 slots and _frame_count 2 copies 100
        /// bytes from byte 200 of values to byte 200 of the row. Adding beyond capacity makes
        /// BlockCopy throw.
        /// </summary>
        public void AddFFTSpectrumData(T[] values, int position)
        {
            for (int i = 0; i < _buffer.Length; i++)
            {
                Buffer.BlockCopy(values, (position + _fft_chunks[i].StartSlotIndex) * _slot_size_in_bytes, _buffer[i], _fft_chunks[i].SlotCount * _frame_count * _slot_size_in_bytes, _fft_chunks[i].SlotCount * _slot_size_in_bytes);
            }
            _frame_count++;
        }

        public bool IsFull()
        {
            return _frame_count >= _number_of_fft_blocks;
        }

        /// <summary>
        /// Writes the first number_of_fft_windows frames of every row to the matching file, then
        /// resets the counter; the rows are then overwritten by later frames.
        /// </summary>
        public void Flush(FileStream[] files_for_fft, int number_of_fft_windows)
        {            
            for (int i = 0; i < _buffer.Length; i++)
            {
                files_for_fft[i].Write(_buffer[i], 0, number_of_fft_windows * _fft_chunks[i].SlotCount * _slot_size_in_bytes);
            }

            _frame_count = 0;
        }

        /// <summary>
        /// Writes only the counted frames, so an empty buffer writes nothing.
        /// </summary>
        public void Flush(FileStream[] files_for_fft)
        {
            if (_frame_count == 0)
            {
                //all data is flushed  
                return;
            }

            Flush(files_for_fft, _frame_count);
        }

    }
}
