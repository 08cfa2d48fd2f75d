/*
 * Reads a spectrum recording made of a header file plus one subfile per frequency chunk, kept in a
 * side directory. Open must run first: it parses the header, builds the chunk list, opens subfile
 * 0 to get the frame count, and sets the hertz-per-slot step and the slot span. Callers convert
 * between hertz and relative slot numbers. GetValuesForFrequencySlot then finds a slot's chunk by
 * binary search, decodes that whole subfile into a typed buffer, and strides through it to copy
 * one column. Only one decoded subfile is kept, tracked by _current_buffered_file_num, so reading
 * slots in ascending order avoids rereading files.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using System.Windows.Forms;

namespace FFTwork
{
    /// <summary>
    /// A run of consecutive frequency slots stored in one subfile.
    /// </summary>
    class FFTChunk
    {
        int _start_slot_index;
        int _slot_count;
        public FFTChunk(int start_slot_index, int slot_count)
        {
            _start_slot_index = start_slot_index;
            _slot_count = slot_count;
        }
        public int StartSlotIndex
        {
            get
            {
                return _start_slot_index;
            }
        }
        public int SlotCount
        {
            get
            {
                return _slot_count;
            }
        }
    }



    /// <summary>
    /// Reads header versions 001, 003, 004 and 005. Subfiles can hold chunks of varying width, and
    /// the slot numbers given to callers are relative to the first chunk's start.
    /// </summary>
    public class NewFileReader3
    {
        string _path;
        SpectrumFileProperties _props;

        System.IO.BinaryReader _br;
        System.IO.FileStream _fs;

        System.IO.FileStream[] _fs_for_fft;
        /// <summary>
        /// Only the buffer that matches the file's precision is ever filled. The other two stay
        /// null.
        /// </summary>
        float[] _buffer_float;
        sbyte[] _buffer_byte8;
        short[] _buffer_int16;
        /// <summary>
        /// The number of frames, and so the number of values each slot yields, set from subfile 0
        /// in InitStreamsAndBuffers.
        /// </summary>
        long _total_fft_blocks_count;

        /// <summary>
        /// Holds bytes per stored value (1, 2 or 4), not bytes per slot. It sizes the typed buffer
        /// from a subfile's byte length.
        /// </summary>
        int _slot_size_in_bytes;
        /// <summary>
        /// -1 means nothing is decoded yet, so the first slot request always loads a subfile.
        /// </summary>
        int _current_buffered_file_num = -1;

        /// <summary>
        /// Relative slot 0 is the first chunk's start. Adding this offset turns a relative slot
        /// back into an absolute FFT slot. It needs at least one chunk.
        /// </summary>
        private int GetSlotNumOffset()
        {
            return _fft_chunks[0].StartSlotIndex;
        }
        /// <summary>
        /// The low edge of the full FFT band. Integer division rounds an odd bandwidth down: centre
        /// 7100000 with bandwidth 48001 gives 7076000.
        /// </summary>
        private int GetFirstQRGInHerz()
        {
            return _props.CentralQRGinHerz - _props.Banwidth / 2;
        }

        System.Collections.Generic.List<FFTChunk> _fft_chunks;

        int _total_slots_count;

        /// <summary>
        /// Hertz per FFT slot. For example, 48000 / 4096 gives 11.71875.
        /// </summary>
        double _qrg_step;

        public NewFileReader3(string path)
        {
            _path = path;
        }
        public void Open()
        {
            _fs = new System.IO.FileStream(_path, System.IO.FileMode.Open, System.IO.FileAccess.Read);
            _br = new System.IO.BinaryReader(_fs);

            // Fields are read in the exact order they were written. Label strings are discarded,
            // and numeric values arrive as strings parsed by Convert.
            string skipped;
            skipped = _br.ReadString();
            skipped = _br.ReadString();
            int fft_size = Convert.ToInt32(_br.ReadString());
            skipped = _br.ReadString();
            int overlap_in_percents = Convert.ToInt32(_br.ReadString());
            skipped = _br.ReadString();
            int central_qrg_in_herz = Convert.ToInt32(_br.ReadString());
            skipped = _br.ReadString();
            int bandwidth = Convert.ToInt32(_br.ReadString());
            skipped = _br.ReadString();
            skipped = _br.ReadString();
            // The time is stored as a tick count. A non-numeric string makes Convert throw and
            // aborts Open.
            DateTime hdsdr_start_time = new DateTime(Convert.ToInt64(_br.ReadString()));
            skipped = _br.ReadString();
            skipped = _br.ReadString();
            DateTime hdsdr_end_time = new DateTime(Convert.ToInt64(_br.ReadString()));
            string hdsdr_file_name = _br.ReadString();
            string next_file_name = _br.ReadString();
            string prev_file_name = _br.ReadString();

            SpectrumFileProperties.ESpectrumDataType type = (SpectrumFileProperties.ESpectrumDataType)_br.ReadInt32();

            EFFTWindowing fft_w_func;



            string version_string = _br.ReadString();

            // These stay 0 for versions 001 and 003. Only 004 and 005 carry the two doubles, which
            // are passed on unchanged.
            double param = 0;
            double param_2 = 0;

            // Version 001 has no chunk table, so fixed BLOCK_SIZE-slot chunks are rebuilt here to cover
            // fft_size.
            if (version_string == "VVV Records001")
            {
                fft_w_func = (EFFTWindowing)_br.ReadInt32();
                _fft_chunks = new System.Collections.Generic.List<FFTChunk>();

                // One chunk per BLOCK_SIZE step starting at slot 0, so the slot offset for these
                // files is 0.
                for (int ii = 0; ii < fft_size; ii += NewFileWriter2CONST.BLOCK_SIZE)
                {
                    _fft_chunks.Add(new FFTChunk(ii, NewFileWriter2CONST.BLOCK_SIZE));
                }
            }
            else if (version_string == "VVV Records003")
            {
                fft_w_func = (EFFTWindowing)_br.ReadInt32();
                // The chunk table is a count followed by (start, width) pairs. FindChunk relies on
                // the pairs being sorted by ascending start and not overlapping.
                int chunk_count = _br.ReadInt32();
                _fft_chunks = new System.Collections.Generic.List<FFTChunk>();

                for (int ii = 0; ii < chunk_count; ii++)
                {
                    int start_slot_index = _br.ReadInt32();
                    int slots_count = _br.ReadInt32();
                    _fft_chunks.Add(new FFTChunk(start_slot_index, slots_count));
                }


            }
            else if (version_string == "VVV Records004" || version_string == "VVV Records005")
            {
                fft_w_func = (EFFTWindowing)_br.ReadInt32();
                param = _br.ReadDouble();
                param_2 = _br.ReadDouble();

                int chunk_count = _br.ReadInt32();
                _fft_chunks = new System.Collections.Generic.List<FFTChunk>();

                for (int ii = 0; ii < chunk_count; ii++)
                {
                    int start_slot_index = _br.ReadInt32();
                    int slots_count = _br.ReadInt32();
                    _fft_chunks.Add(new FFTChunk(start_slot_index, slots_count));
                }
            }
            else
            {
                throw new Exception("Unknown spectrum file version: " + version_string);
            }

            // Only version 005 stores this flag. Every older version opens as not appended.
            bool appended = false;

            if (version_string == "VVV Records005")
            {
                appended = _br.ReadBoolean();
            }

            // The constant arguments are fixed defaults that the header does not store.
            _props = new SpectrumFileProperties(hdsdr_file_name, prev_file_name, next_file_name, central_qrg_in_herz, bandwidth, hdsdr_start_time, hdsdr_end_time, fft_size, fft_w_func, param, param_2, 1, overlap_in_percents, 1, EAveragingMode.average, 0, 0, type, appended);

            InitStreamsAndBuffers();
            InitQRGScales();
        }
        private void OpenStream(int file_num)
        {
            string dir = NewFileWriter2CONST.GetDirectoryForSubfiles(_path);
            // Subfile i is named by its chunk index as three digits, for example 7 gives "007".
            // FileShare.Read lets other readers open the same subfile.
            _fs_for_fft[file_num] = new System.IO.FileStream(string.Format("{0}\\" + "{1:D3}", dir, file_num), System.IO.FileMode.Open, System.IO.FileAccess.Read, System.IO.FileShare.Read);
        }
        private void InitStreamsAndBuffers()
        {
            // One stream per chunk, opened lazily by GetValuesForFrequencySlot. Subfile 0 is
            // opened now because its length gives the frame count.
            _fs_for_fft = new System.IO.FileStream[_fft_chunks.Count];
            OpenStream(0);

            // An unrecognised precision leaves the size at 0, and the frame-count division below
            // then throws DivideByZeroException.
            int data_type_size = 0;

            if (_props.SpectrumDataType == SpectrumFileProperties.ESpectrumDataType.prec_byte8)
            {
                data_type_size = 1;
            }
            else if (_props.SpectrumDataType == SpectrumFileProperties.ESpectrumDataType.prec_float)
            {
                data_type_size = 4;
            }
            else if (_props.SpectrumDataType == SpectrumFileProperties.ESpectrumDataType.prec_int16)
            {
                data_type_size = 2;
            }


            // The frame count uses subfile 0 and the width of the first chunk, assuming every
            // chunk holds the same number of frames.
            _total_fft_blocks_count = _fs_for_fft[0].Length / (_fft_chunks[0].SlotCount * data_type_size);

            _slot_size_in_bytes = data_type_size;
        }

        private void InitQRGScales()
        {
            _qrg_step = _props.Banwidth / (double)_props.FFTSize;

            int min_qrg_slot = _fft_chunks[0].StartSlotIndex;
            // The slot span runs from the first chunk's start to the last chunk's end. Any gaps
            // between chunks are counted as slots too.
            int max_qrg_slot = _fft_chunks[_fft_chunks.Count - 1].StartSlotIndex + _fft_chunks[_fft_chunks.Count - 1].SlotCount;
            // For example, chunks at 100 (width 200) and 400 (width 100) span slots 100 to 500, so
            // the count is 400, including the 100-slot gap.
            _total_slots_count = max_qrg_slot - min_qrg_slot;
        }

        public void Close()
        {
            _br.Close();
            _fs.Close();
            foreach (System.IO.FileStream fs in _fs_for_fft)
            {
                if (fs != null)
                {
                    fs.Close();
                }
            }
        }
        public SpectrumFileProperties Properties
        {
            get
            {
                return _props;
            }
        }
        public string Path
        {
            get
            {
                return _path;
            }
        }
        public float GetFFTResolutionInHerzPerFrame()
        {
            return _props.Banwidth / (float)_props.FFTSize;
        }
        /// <summary>
        /// Static, so a time resolution can be worked out from settings alone, without opening a
        /// file. The bandwidth acts as the sample rate when the hop is turned into seconds.
        /// </summary>
        public static double GetTimeResolutionInSecondsPerPoint(int fft_size, int overlap_in_percents, int bandwidth_hz, int averaged_frames_in_record = 1)
        {
            int overlap_size;
            double step_size_in_bins = CommonFunctions.GetStepSizeInFFTBins(fft_size, overlap_in_percents, out overlap_size);
            return averaged_frames_in_record * step_size_in_bins / bandwidth_hz;
        }
        public double GetTimeResolutionInSecondsPerPoint()
        {
            return GetTimeResolutionInSecondsPerPoint(_props.FFTSize, _props.FFTOverlapInPercents, _props.Banwidth, _props.FFTFramesInRecord);
        }
        public float GetTimeResolutionInPointsPerSecond()
        {
            return (float)(1.0 / GetTimeResolutionInSecondsPerPoint());
        }
        public int GetCentralQRGInHerz()
        {
            return _props.CentralQRGinHerz;
        }
        public int GetQRGSlotsCount()
        {
            return _total_slots_count;
        }
        /// <summary>
        /// Rounds the double frequency to whole hertz. An out-of-range n gives 0.
        /// </summary>
        public int GetQRGInHerzForSlotNum(int n)
        {
            return (int)Math.Round(GetQRGInHerzForSlotNumDouble(n));
        }
        public double GetQRGInHerzForSlotNumDouble(int n)
        {
            if (n < 0 || n >= _total_slots_count)
            {
                return 0;
            }

            // Slot n is relative, so the first chunk's start is added back to place it on the full
            // FFT scale.
            return GetFirstQRGInHerz() + _qrg_step * (n + GetSlotNumOffset());
        }
        public long GetNumOfValuesInOneQRGSlot()
        {
            return _total_fft_blocks_count;
        }

        /// <summary>
        /// Takes hertz and returns a relative slot, the same numbering that
        /// GetValuesForFrequencySlot expects.
        /// </summary>
        public int GetSlotNNearestToQRGInHerz(float qrg)
        {
            if (qrg < GetFirstQRGInHerz())
            {
                return -1;
            }

            // Frequencies above the covered span clamp to the last slot, while those below the
            // band give -1.
            if (qrg > _qrg_step * (GetSlotNumOffset() + _total_slots_count) + GetFirstQRGInHerz())
            {
                return _total_slots_count - 1;
            }

            // For example, with a low edge of 7076000, a step of 11.71875 and offset 100, the
            // frequency 7078000 gives 2000 / 11.71875 = 170.67. That rounds to 171, and minus 100
            // gives slot 71.
            int ret = (int)Math.Round((qrg - GetFirstQRGInHerz()) / _qrg_step) - GetSlotNumOffset();

            if (ret >= _total_slots_count)
            {
                ret = _total_slots_count - 1;
            }

            // A frequency inside the band but below the first chunk's start maps to slot 0, not
            // -1.
            if (ret < 0)
            {
                ret = 0;
            }

            return ret;
        }

        /// <summary>
        /// A binary search over chunks sorted by start, using the half-open range [start_chunk,
        /// end_chunk). It returns -1 when a slot falls in a gap or outside every chunk.
        /// </summary>
        int FindChunk(int slot_num, int start_chunk, int end_chunk)
        {
            // An empty range means no chunk holds the slot.
            if (start_chunk == end_chunk)
            {
                return -1;
            }
            // Writing the midpoint as start plus half the width keeps the arithmetic within int.
            int middle_chunk = start_chunk + ((end_chunk - start_chunk) / 2);
            if (slot_num >= _fft_chunks[middle_chunk].StartSlotIndex)
            {
                if (slot_num < _fft_chunks[middle_chunk].StartSlotIndex + _fft_chunks[middle_chunk].SlotCount)
                {
                    return middle_chunk;
                }
                // The slot is at or past this chunk's end, so the search continues only in the
                // later chunks.
                return FindChunk(slot_num, middle_chunk + 1, end_chunk);
            }
            return FindChunk(slot_num, start_chunk, middle_chunk);
        }
        private int GetNumberOfChunk(int slot_num)
        {
            return FindChunk(slot_num, 0, _fft_chunks.Count);
        }

        public void GetValuesForFrequencySlot(int n, float[] buffer_to_write_to, long start_position_to_write)
        {
            // Chunk lookup works on absolute slots, so the relative n is shifted by the first
            // chunk's start. The chunk index is also the subfile number.
            int file_num = GetNumberOfChunk(n + GetSlotNumOffset());
            if (file_num == -1)
            {
                // A slot in a gap reads as zeros, written over its own values only.
                for (long ii = start_position_to_write; ii < start_position_to_write + _total_fft_blocks_count; ii++)
                {
                    buffer_to_write_to[ii] = 0;
                }
                return;
            }

            // The column inside the chunk: the absolute slot minus the chunk's start. For example,
            // a chunk starting at 400 and absolute slot 405 give column 5.
            int data_offset = n + GetSlotNumOffset() - _fft_chunks[file_num].StartSlotIndex;

            // Decoding happens only when a different chunk is asked for. A cache hit goes straight
            // to the strided copy below.
            if (_current_buffered_file_num != file_num)
            {
                if (_fs_for_fft[file_num] == null)
                {
                    OpenStream(file_num);
                }


                //Read all to buffer
                _fs_for_fft[file_num].Seek(0, System.IO.SeekOrigin.Begin);

                // The whole subfile is read in a single Read call, and its bytes are reinterpreted
                // by precision.
                byte[] file_bytes = new byte[_fs_for_fft[file_num].Length];
                // The typed buffers are replaced here, so the previously decoded subfile is
                // dropped.
                _fs_for_fft[file_num].Read(file_bytes, 0, file_bytes.Length);

                if (_props.SpectrumDataType == SpectrumFileProperties.ESpectrumDataType.prec_float)
                {
                    // The element count is the file's bytes divided by 4. BlockCopy then
                    // reinterprets the bytes as floats.
                    _buffer_float = new float[file_bytes.Length / _slot_size_in_bytes];
                    Buffer.BlockCopy(file_bytes, 0, _buffer_float, 0, file_bytes.Length);
                }
                else if (_props.SpectrumDataType == SpectrumFileProperties.ESpectrumDataType.prec_int16)
                {
                    _buffer_int16 = new Int16[file_bytes.Length / _slot_size_in_bytes];
                    Buffer.BlockCopy(file_bytes, 0, _buffer_int16, 0, file_bytes.Length);
                }
                else if (_props.SpectrumDataType == SpectrumFileProperties.ESpectrumDataType.prec_byte8)
                {
                    _buffer_byte8 = new sbyte[file_bytes.Length];
                    Buffer.BlockCopy(file_bytes, 0, _buffer_byte8, 0, file_bytes.Length);
                }

                _current_buffered_file_num = file_num;
            }


            // One value is written per frame, starting at the caller's position. The caller needs
            // room for as many values as this subfile has frames.
            long write_position = start_position_to_write;
            if (_props.SpectrumDataType == SpectrumFileProperties.ESpectrumDataType.prec_float)
            {
                // The values are stored frame-major, so one slot's values are spaced the chunk
                // width apart. For example, with a width of 256, column 5 is at elements 5, 261,
                // 517, and so on.
                for (long ii = data_offset; ii < _buffer_float.Length; ii += _fft_chunks[file_num].SlotCount)
                {
                    buffer_to_write_to[write_position++] = _buffer_float[ii];
                }
            }
            else if (_props.SpectrumDataType == SpectrumFileProperties.ESpectrumDataType.prec_int16)
            {
                for (long ii = data_offset; ii < _buffer_int16.Length; ii += _fft_chunks[file_num].SlotCount)
                {
                    // Int16 values are scaled by 1/128, so -3840 becomes -30.
                    buffer_to_write_to[write_position++] = _buffer_int16[ii] / 128f;
                }
            }
            else if (_props.SpectrumDataType == SpectrumFileProperties.ESpectrumDataType.prec_byte8)
            {
                for (long ii = data_offset; ii < _buffer_byte8.Length; ii += _fft_chunks[file_num].SlotCount)
                {
                    // Signed bytes are doubled, so -60 becomes -120.
                    buffer_to_write_to[write_position++] = ((float)_buffer_byte8[ii] * 2);
                }
            }
        }
    }
}
