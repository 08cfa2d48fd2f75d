/*
 * Reads a spectrum recording that is split into a header file and a directory of subfiles, where
 * each subfile holds BLOCK_SIZE adjacent frequency slots for every frame. Open parses the header
 * into a SpectrumFileProperties object. It then sizes a frame buffer from the first subfile's
 * length and builds two lookup tables between slot numbers and whole-hertz frequencies.
 * GetValuesForFrequencySlot loads a whole subfile into that buffer and serves one slot's time
 * series from it, so reading slots that share a subfile does not reread it. Open must run before
 * the other members, except Path, are used.
 */
using System;

using System.Windows.Forms;

namespace FFTwork
{
    public class NewFileReader2
    {
        string _path;
        SpectrumFileProperties _props;

        System.IO.BinaryReader _br;
        System.IO.FileStream _fs;

        System.IO.FileStream[] _fs_for_fft;
        float[][] _buffer;
        /// <summary>
        /// Number of the subfile whose frames are now in _buffer; -1 means nothing is loaded yet,
        /// so the first slot request always triggers a read.
        /// </summary>
        int _current_buffered_file_num = -1;

        /// <summary>
        /// Maps a hertz offset from _qrg_scale_firs_qrg (0..bandwidth inclusive) to the nearest
        /// slot number, clamped to FFTSize-1.
        /// </summary>
        int[] _qrg_scale_slotnum_by_qrg_in_herz_step_1herz;
        int _qrg_scale_firs_qrg;
        /// <summary>
        /// Rounded whole-hertz frequency of each slot, indexed by slot number.
        /// </summary>
        int[] _qrg_scale_qrg_in_herz_for_slot_num;

        public NewFileReader2(string path)
        {
            _path = path;
        }
        /// <summary>
        /// The order of reads here matches the header written by NewFileWriter2: each label string
        /// is read into skipped and thrown away. Only the tick strings are parsed for the start and end
        /// times; the formatted dates are skipped.
        /// </summary>
        public void Open()
        {
            _fs = new System.IO.FileStream(_path, System.IO.FileMode.Open, System.IO.FileAccess.Read);
            _br = new System.IO.BinaryReader(_fs);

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
            DateTime hdsdr_start_time = new DateTime(Convert.ToInt64(_br.ReadString()));
            skipped = _br.ReadString();
            skipped = _br.ReadString();
            DateTime hdsdr_end_time = new DateTime(Convert.ToInt64(_br.ReadString()));
            string hdsdr_file_name = _br.ReadString();
            string next_file_name = _br.ReadString();
            string prev_file_name = _br.ReadString();

            //First release of new file format is finished here
            SpectrumFileProperties.ESpectrumDataType type = (SpectrumFileProperties.ESpectrumDataType)_br.ReadInt32();

            EFFTWindowing fft_w_func = EFFTWindowing.BlackmanHarris;
            // Older files end right after the data type, so the version tag is read only if bytes
            // remain; otherwise the window function stays Blackman-Harris.
            string version_string = _fs.Position < _fs.Length ? _br.ReadString() : "";
            if (version_string == "VVV Records001")
            {
                fft_w_func = (EFFTWindowing)_br.ReadInt32();
            }

            _props = new SpectrumFileProperties(hdsdr_file_name, prev_file_name, next_file_name, central_qrg_in_herz, bandwidth, hdsdr_start_time, hdsdr_end_time, fft_size, fft_w_func, 1, overlap_in_percents, 0, 0, 1, EAveragingMode.average, 0, 0, type, false);

            InitStreamsAndBuffers();
            InitQRGScales();
        }
        /// <summary>
        /// Subfiles live in the directory named after the header file and are named by a
        /// three-digit number, so subfile 2 is "002".
        /// </summary>
        private void OpenStream(int file_num)
        {
            string dir = NewFileWriter2CONST.GetDirectoryForSubfiles(_path);
            _fs_for_fft[file_num] = new System.IO.FileStream(string.Format("{0}\\" + "{1:D3}", dir, file_num), System.IO.FileMode.Open, System.IO.FileAccess.Read, System.IO.FileShare.Read);
        }
        /// <summary>
        /// Only subfile 0 is opened here; the others open on first use in GetValuesForFrequencySlot
        /// and stay open until Close.
        /// </summary>
        private void InitStreamsAndBuffers()
        {
            int number_of_files = _props.FFTSize / NewFileWriter2CONST.BLOCK_SIZE;
            _fs_for_fft = new System.IO.FileStream[number_of_files];
            OpenStream(0);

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

            // Frames per subfile come from subfile 0's length, and every subfile is read with this
            // same count. For example, an int16 subfile of 512000 bytes holds 512000 / (256 * 2) =
            // 1000 frames.
            long count_ffts_in_one_file = _fs_for_fft[0].Length / (NewFileWriter2CONST.BLOCK_SIZE * data_type_size);

            // One row per frame, each with BLOCK_SIZE columns, large enough to hold one whole
            // subfile.
            _buffer = new float[count_ffts_in_one_file][];
            for (int ii = 0; ii < _buffer.Length; ii++)
            {
                _buffer[ii] = new float[NewFileWriter2CONST.BLOCK_SIZE];
            }
        }

        private void InitQRGScales()
        {
            // Integer division, so an odd bandwidth puts the lower edge half a hertz lower than
            // exact; with central 10000 and bandwidth 2000, the lower edge is 9000.
            _qrg_scale_firs_qrg = _props.CentralQRGinHerz - _props.Banwidth / 2;

            float hz_per_slot = _props.Banwidth / (float)_props.FFTSize;

            _qrg_scale_slotnum_by_qrg_in_herz_step_1herz = new int[_props.Banwidth+1];

            _qrg_scale_qrg_in_herz_for_slot_num = new int[_props.FFTSize];
            for(int ii=0;ii< _qrg_scale_qrg_in_herz_for_slot_num.Length;ii++)
            {
                // With bandwidth 2000 and FFTSize 1024, hz_per_slot is 1.953125, so slot 512 maps
                // to 9000 + 1000 = 10000 and slot 1023 maps to 10998.
                _qrg_scale_qrg_in_herz_for_slot_num[ii] = _qrg_scale_firs_qrg + (int)Math.Round(ii * hz_per_slot);
            }

            var slots_per_hz = _props.FFTSize / (double)_props.Banwidth;
            for (int ii = 0; ii < _qrg_scale_slotnum_by_qrg_in_herz_step_1herz.Length; ii++)
            {
                // Math.Round rounds halves to even. With 0.512 slots per hertz, offset 1000 gives
                // slot 512, and offset 2000 gives 1024, which the next check clamps to 1023.
                _qrg_scale_slotnum_by_qrg_in_herz_step_1herz[ii] = (int)Math.Round(slots_per_hz * ii);
                if(_qrg_scale_slotnum_by_qrg_in_herz_step_1herz[ii] > _props.FFTSize - 1)
                {
                    _qrg_scale_slotnum_by_qrg_in_herz_step_1herz[ii] = _props.FFTSize - 1;
                }
            }
        }

        /// <summary>
        /// Subfiles never requested remain null in the array and are skipped.
        /// </summary>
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
        public double GetTimeResolutionInSecondsPerPoint()
        {
            int overlap_size;
            double step_size_in_bins = CommonFunctions.GetStepSizeInFFTBins(_props.FFTSize, _props.FFTOverlapInPercents, out overlap_size);
            // The bandwidth is used as samples per second, so a step of 512 samples at bandwidth
            // 2000 gives 0.256 s per point when FFTFramesInRecord is 1.
            return _props.FFTFramesInRecord * step_size_in_bins / _props.Banwidth;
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
            return _qrg_scale_qrg_in_herz_for_slot_num.Length;
        }
        /// <summary>
        /// Rounded frequency from the table; out-of-range slots give 0 instead of throwing.
        /// </summary>
        public int GetQRGInHerzForSlotNum(int n)
        {
            if (n < 0 || n >= _qrg_scale_qrg_in_herz_for_slot_num.Length)
            {
                return 0;
            }
            return _qrg_scale_qrg_in_herz_for_slot_num[n];
        }
        public float GetQRGInHerzForSlotNumFloat(int n)
        {
            if (n < 0 || n > _qrg_scale_qrg_in_herz_for_slot_num.Length)
            {
                return 0;
            }

            // Unlike the rounded table, this computes the exact frequency, so slot 1 with 1.953125
            // Hz per slot gives 9001.953125 rather than 9002. It recomputes the lower edge, which
            // gives the same value Open set.
            _qrg_scale_firs_qrg = _props.CentralQRGinHerz - _props.Banwidth / 2;
            float hz_per_slot = _props.Banwidth / (float)_props.FFTSize;
            return _qrg_scale_firs_qrg + hz_per_slot * n;
        }
        /// <summary>
        /// The count of frames per subfile, which is also how many values GetValuesForFrequencySlot
        /// writes for one slot.
        /// </summary>
        public long GetNumOfValuesInOneQRGSlot()
        {
            return _buffer.Length;
        }

        public int GetSlotNNearestToQRGInHerz(int qrg)
        {
            // Frequencies below the lower edge or above the last slot's rounded frequency give -1.
            // Everything in between is a valid index into the per-hertz table, which has
            // bandwidth+1 entries.
            if (qrg < _qrg_scale_firs_qrg || qrg > _qrg_scale_qrg_in_herz_for_slot_num[_qrg_scale_qrg_in_herz_for_slot_num.Length - 1])
            {
                return -1;
            }
            return _qrg_scale_slotnum_by_qrg_in_herz_step_1herz[qrg - _qrg_scale_firs_qrg];
        }

        /// <summary>
        /// The caller's array must have room for GetNumOfValuesInOneQRGSlot() values starting at
        /// start_position_to_write. Slot 700, for example, lives in subfile 2 at column 188.
        /// </summary>
        public void GetValuesForFrequencySlot(int n, float[] buffer_to_write_to, long start_position_to_write)
        {
            // The subfile number and the column inside it.
            int file_num = n / NewFileWriter2CONST.BLOCK_SIZE;
            int data_offset = n % NewFileWriter2CONST.BLOCK_SIZE;

            // Reading consecutive slots in the same subfile reuses the loaded frames; crossing
            // into another subfile rereads that entire subfile from its start.
            if (_current_buffered_file_num != file_num)
            {
                if (_fs_for_fft[file_num] == null)
                {
                    OpenStream(file_num);
                }


                //Read all to buffer
                _fs_for_fft[file_num].Seek(0, System.IO.SeekOrigin.Begin);

                byte[] slice_bytes = null;
                Int16[] int16_slice = null;


                if (_props.SpectrumDataType == SpectrumFileProperties.ESpectrumDataType.prec_float)
                {
                    slice_bytes = new byte[NewFileWriter2CONST.BLOCK_SIZE * 4];
                }
                else if (_props.SpectrumDataType == SpectrumFileProperties.ESpectrumDataType.prec_int16)
                {
                    slice_bytes = new byte[NewFileWriter2CONST.BLOCK_SIZE * 2];
                    int16_slice = new Int16[NewFileWriter2CONST.BLOCK_SIZE];
                }
                else if (_props.SpectrumDataType == SpectrumFileProperties.ESpectrumDataType.prec_byte8)
                {
                    slice_bytes = new byte[NewFileWriter2CONST.BLOCK_SIZE];
                }

                // Frames are stored one after another, each as BLOCK_SIZE values of the stored
                // type, so each pass reads one frame's row.
                for (int ii = 0; ii < _buffer.Length; ii++)
                {
                    _fs_for_fft[file_num].Read(slice_bytes, 0, slice_bytes.Length);

                    if (_props.SpectrumDataType == SpectrumFileProperties.ESpectrumDataType.prec_float)
                    {
                        Buffer.BlockCopy(slice_bytes, 0, _buffer[ii], 0, slice_bytes.Length);
                    }
                    else if (_props.SpectrumDataType == SpectrumFileProperties.ESpectrumDataType.prec_int16)
                    {
                        Buffer.BlockCopy(slice_bytes, 0, int16_slice, 0, slice_bytes.Length);
                        for (int jj = 0; jj < int16_slice.Length; jj++)
                        {
                            // This undoes the writer's multiply by 128; a stored -4774 comes back
                            // as -37.296875.
                            _buffer[ii][jj] = int16_slice[jj] / 128f;
                        }
                    }
                    else if (_props.SpectrumDataType == SpectrumFileProperties.ESpectrumDataType.prec_byte8)
                    {
                        for (int jj = 0; jj < slice_bytes.Length; jj++)
                        {
                            // The byte is read back as the sbyte the writer stored.
                            _buffer[ii][jj] = ((float)(sbyte)slice_bytes[jj]) * 2;
                        }
                    }
                }

                _current_buffered_file_num = file_num;
            }

            for (int ii = 0; ii < _buffer.Length; ii++)
            {
                // Takes one column across all frames, giving the slot's value over time.
                buffer_to_write_to[start_position_to_write + ii] = _buffer[ii][data_offset];
            }
        }
    }
}
