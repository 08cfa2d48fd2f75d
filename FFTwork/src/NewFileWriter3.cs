/*
 * Writers for the newer file layout, where NewFileWriter3Fabric maps a data type to a typed writer
 * and returns null for any other type. NewFileWriter3Base forwards opening, closing and flushing
 * to a NewFileWriter3<T> it creates in Open. Subclasses supply the conversion of float input to T;
 * the base versions of Write and ConvertToDbAndWrite throw.
 */
using System;
using System.Collections.Generic;


namespace FFTwork
{
    class NewFileWriter3Fabric
    {
        public static INewFileWriter3 GetNew(SpectrumFileProperties.ESpectrumDataType type)
        {
            if(type == SpectrumFileProperties.ESpectrumDataType.prec_byte8)
            {
                return new NewFileWriter3SByte8();
            }
            else if(type == SpectrumFileProperties.ESpectrumDataType.prec_float)
            {
                return new NewFileWriter3Float();
            }
            else if(type == SpectrumFileProperties.ESpectrumDataType.prec_int16)
            {
                return new NewFileWriter3Int16();
            }
            return null;
        }

    }
    abstract class NewFileWriter3Base<T> : INewFileWriter3
    {
        protected NewFileWriter3<T> _writer;

        public void Open(string path, SpectrumFileProperties props, int max_ffts_per_one_read, System.Collections.Generic.List<FFTChunk> fft_chunks)
        {
            _writer = new NewFileWriter3<T>(max_ffts_per_one_read, fft_chunks);
            _writer.Open(path, props);
        }

        public void Open(string path, SpectrumFileProperties props, System.Collections.Generic.List<FFTChunk> fft_chunks, int buffer_size_in_megabytes)
        {
            _writer = new NewFileWriter3<T>(fft_chunks, buffer_size_in_megabytes);
            _writer.Open(path, props);
        }
        /// <summary>
        /// Reuses the existing NewFileWriter3&lt;T&gt; and its buffers, so one of the Open
        /// overloads must have run first.
        /// </summary>
        public void ReOpen(string path, SpectrumFileProperties props)
        {
            _writer.Open(path, props);
        }
        public void Close()
        {
            _writer.Close();
        }

        /// <summary>
        /// Forwards the whole array to the ranged overload, which throws unless a subclass
        /// overrides it.
        /// </summary>
        public virtual void Write(float[] spectrum_frame)
        {
            Write(spectrum_frame, 0, spectrum_frame.Length);
        }
        public virtual void Write(float[] spectrum_frame_buffer, int position, int length)
        {
            throw new NotImplementedException();
        }
        public virtual void ConvertToDbAndWrite(float[] fft_frame, int spectrum_frame_index)
        {
            throw new NotImplementedException();
        }

        

        public void FlushAsync(int number_of_fft_windows)
        {
            _writer.FlushAsync(number_of_fft_windows);
        }
    }
    class NewFileWriter3Float : NewFileWriter3Base<float>
    {
        /// <summary>
        /// The length argument is not used; only the start position is passed on.
        /// </summary>
        public override void Write(float[] spectrum_frame_buffer, int position, int length)
        {
            _writer.WriteTyped(spectrum_frame_buffer, position);
        }

        /// <summary>
        /// Stores power in dB, 10*log10(re²+im²), as it is; zero power stays negative infinity.
        /// </summary>
        public override void ConvertToDbAndWrite(float[] fft_frame, int spectrum_frame_index)
        {
            for (int fc_i = 0; fc_i < _writer._fft_chunks.Count; fc_i++)
            {
                FFTChunk fc = _writer._fft_chunks[fc_i];

                // Each chunk keeps its own buffer, with one run of SlotCount values per frame;
                // chunk slot count 50 and frame index 3 start at element 150.
                int offset = fc.SlotCount * spectrum_frame_index;

                for (int slot_i = 0; slot_i < fc.SlotCount; slot_i++)
                {
                    // fft_frame holds interleaved real and imaginary pairs, so slot 100 reads
                    // elements 200 and 201.
                    int index = (fc.StartSlotIndex + slot_i) * 2;

                    float value = 10.0f * (float)Math.Log10(fft_frame[index] * fft_frame[index] + fft_frame[index + 1] * fft_frame[index + 1]);

                    // The byte offset is the element index times the 4 bytes of a float.
                    Buffer.BlockCopy(BitConverter.GetBytes(value), 0, _writer._buffer_A._buffer[fc_i], (offset + slot_i) * 4, 4);
                }
            }
        }

    }


}
