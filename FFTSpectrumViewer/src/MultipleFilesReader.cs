using System;
using System.Collections.Generic;

namespace FFTSpectrumViewer
{
    /// <summary>
    /// Spectrum files recorded one after another, read as one: a slot's values are those of every
    /// file, in the order the files were added. The files are expected to share the slot layout
    /// of the first one.
    /// </summary>
    class MultipleFilesReader
    {
        private List<FFTwork.NewFileReader3> _readers = new List<FFTwork.NewFileReader3>();

        public MultipleFilesReader()
        {
        }

        public void AddOpenedFile(FFTwork.NewFileReader3 reader)
        {
            _readers.Add(reader);
        }

        public FFTwork.NewFileReader3 FirstReader
        {
            get
            {
                return _readers[0];
            }
        }

        public int Count
        {
            get
            {
                return _readers.Count;
            }
        }

        public FFTwork.NewFileReader3 GetReader(int file_num)
        {
            return _readers[file_num];
        }

        public string GetPathForOpenedFile(int file_num)
        {
            return _readers[file_num].Path;
        }

        /// <summary>
        /// The slot's values of all files joined. It is called from parallel tasks, and a reader
        /// keeps its read buffer in fields, so each read is done under the reader's lock.
        /// </summary>
        public float[] GetValuesForSlotNum(int slot_num)
        {
            float[] values = new float[GetTotalValuesCount()];
            long position = 0;
            foreach (FFTwork.NewFileReader3 reader in _readers)
            {
                lock (reader)
                {
                    reader.GetValuesForFrequencySlot(slot_num, values, position);
                }
                position += reader.GetNumOfValuesInOneQRGSlot();
            }
            return values;
        }

        public long GetTotalValuesCount()
        {
            long count = 0;
            foreach (FFTwork.NewFileReader3 reader in _readers)
            {
                count += reader.GetNumOfValuesInOneQRGSlot();
            }
            return count;
        }

        /// <summary>
        /// The start time of the file holding value value_num plus the value's index within that
        /// file times the file's time resolution. A number past the end counts on in the last file.
        /// </summary>
        public DateTime GetDateTimeForSlotValueNum(int value_num)
        {
            long index = value_num;
            int file_num = 0;
            while (file_num < _readers.Count - 1 && index >= _readers[file_num].GetNumOfValuesInOneQRGSlot())
            {
                index -= _readers[file_num].GetNumOfValuesInOneQRGSlot();
                file_num++;
            }
            FFTwork.NewFileReader3 reader = _readers[file_num];
            return reader.Properties.HDSDRStartTime.AddSeconds(index * reader.GetTimeResolutionInSecondsPerPoint());
        }
    }
}
