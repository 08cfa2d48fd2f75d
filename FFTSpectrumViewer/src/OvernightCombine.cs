/*
 * Runs a batch job from command-line arguments. It collects the .vvv2 recordings of one folder,
 * orders them by recorded start time and opens them into one MultipleFilesReader. It then writes
 * one PNG per requested frequency window. Each window is clipped to the first reader's slot range,
 * turned into slots, drawn by NDBWaterflowDrawning as a waterfall with frequency and time scales,
 * and composed into one image. The readers are closed after the last image is written.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Drawing;
using System.Drawing.Imaging;

namespace FFTSpectrumViewer
{
    class OvernightCombine
    {
        /// <summary>
        /// Batch entry point. It runs only when the first argument is "job" and the second is an
        /// existing folder. The other arguments are key=value options whose names match in any case.
        /// A bare word is stored as present with the value 1.
        /// </summary>
        public static void DoJob(string[] args)
        {
            if (args == null || args.Length < 2 || args[0].Trim().ToLower() != "job")
            {
                return;
            }

            string directory = args[1];

            if (!Directory.Exists(directory))
            {
                System.Windows.Forms.MessageBox.Show("No such dir: " + directory);
                return;
            }

            System.Collections.Hashtable hashTable = new System.Collections.Hashtable(StringComparer.OrdinalIgnoreCase);
            // Every argument goes into the table, including "job" and the folder. Splitting drops
            // empty pieces, so "a=b=c" has three parts and is stored as the bare key "a" with the
            // value 1.
            foreach (string arg in args) {
                string[] parts = arg.Trim().Split(new char[] { '=' }, StringSplitOptions.RemoveEmptyEntries);
                if (parts.Length == 2)
                {
                    hashTable.Add(parts[0], parts[1]);
                } else
                {
                    hashTable.Add(parts[0], 1);
                }
            }

            List<string> Files = new List<string>();
            // Only the top level of the folder is searched.
            foreach (string file in Directory.GetFiles(directory, "*.vvv2", SearchOption.TopDirectoryOnly))
            {
                Files.Add(file);
            }

            // Each comparison opens and closes both files to read their start times.
            Files.Sort((x, y) => {
                FFTwork.NewFileReader3 fx = new FFTwork.NewFileReader3(x);
                fx.Open();
                FFTwork.NewFileReader3 fy = new FFTwork.NewFileReader3(y);
                fy.Open();
                int comparison = fx.Properties.HDSDRStartTime.CompareTo(fy.Properties.HDSDRStartTime);
                fx.Close();
                fy.Close();
                return comparison;
            });

            string outDir = (hashTable["outdir"] != null ? (string)hashTable["outdir"] : "").Trim();
            if (!Directory.Exists(outDir))
            {
                Directory.CreateDirectory(outDir);
            }
            MultipleFilesReader multipleFilesReader = new MultipleFilesReader();
            for (int i = 0; i < Files.Count; ++i)
            {
                FFTwork.NewFileReader3 r = new FFTwork.NewFileReader3(Files[i]);
                r.Open();
                multipleFilesReader.AddOpenedFile(r);
            }
            // A folder without recordings leaves nothing to draw.
            if (multipleFilesReader.Count == 0)
            {
                return;
            }

            // A half width of 0, the default, turns that family of windows off.
            int am10HalfWidthHz = hashTable["am10"] != null ? Convert.ToInt32((string)hashTable["am10"]) : 0;
            int eu9HalfWidthHz = hashTable["eu9"] != null ? Convert.ToInt32((string)hashTable["eu9"]) : 0;
            int khz1HalfWidthHz = hashTable["khz1"] != null ? Convert.ToInt32((string)hashTable["khz1"]) : 0;
            int specHalfWidthHz = hashTable["amspec"] != null ? Convert.ToInt32((string)hashTable["amspec"]) : 0;

            // Colours are given as "r,g,b" decimal triples.
            string[] rgb0 = hashTable["color0"] != null ? ((string)hashTable["color0"]).Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries) : null;
            string[] rgb5 = hashTable["color5"] != null ? ((string)hashTable["color5"]).Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries) : null;
            string[] rgb10 = hashTable["color10"] != null ? ((string)hashTable["color10"]).Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries) : null;

            Color color0;
            if (rgb0 == null)
            {
                color0 = Color.FromArgb(0, 128, 255);
            }
            else
            {
                color0 = Color.FromArgb(Convert.ToInt32(rgb0[0]), Convert.ToInt32(rgb0[1]), Convert.ToInt32(rgb0[2]));
            }

            Color color5;
            if (rgb5 == null)
            {
                color5 = Color.FromArgb(255, 0, 0);
            }
            else
            {
                color5 = Color.FromArgb(Convert.ToInt32(rgb5[0]), Convert.ToInt32(rgb5[1]), Convert.ToInt32(rgb5[2]));
            }

            Color color10;
            if (rgb10 == null)
            {
                color10 = Color.FromArgb(255, 255, 0);
            }
            else
            {
                color10 = Color.FromArgb(Convert.ToInt32(rgb10[0]), Convert.ToInt32(rgb10[1]), Convert.ToInt32(rgb10[2]));
            }

            // These are passed positionally to SaveToImage: vzoom becomes records_per_row,
            // contrast becomes noise_level, redlevel becomes red_level, and gradminus becomes
            // max_gradient_delta_minus. Each defaults to 1.
            int vzoom = hashTable["vzoom"] != null ? Convert.ToInt32((string)hashTable["vzoom"]) : 1;
            int contrast = hashTable["contrast"] != null ? Convert.ToInt32((string)hashTable["contrast"]) : 1;
            int gradminus = hashTable["gradminus"] != null ? Convert.ToInt32((string)hashTable["gradminus"]) : 1;
            int redlevel = hashTable["redlevel"] != null ? Convert.ToInt32((string)hashTable["redlevel"]) : 1;
            // Only the presence of the key counts, so a bare "greyscale" turns grey mode on.
            bool greyscale = hashTable["greyscale"] != null ? true : false;

            // The frequencies of the first reader's first and last slots bound every window.
            int qrgfrom = multipleFilesReader.FirstReader.GetQRGInHerzForSlotNum(0);
            int qrgto = multipleFilesReader.FirstReader.GetQRGInHerzForSlotNum(multipleFilesReader.FirstReader.GetQRGSlotsCount() - 1);

            // The latest recording after sorting supplies the date suffix shared by every image
            // name: a four-digit year, then month and day padded to two digits.
            DateTime lastFileStartTime = multipleFilesReader.GetReader(multipleFilesReader.Count - 1).Properties.HDSDRStartTime;
            string fileNamePostfix = string.Format("_{0:D4}.{1:D2}.{2:D2}.png",
                                    lastFileStartTime.Year,
                                    lastFileStartTime.Month,
                                    lastFileStartTime.Day);

            

            if (specHalfWidthHz > 0)
            {
                // specfreqs must be present when amspec is set. Each entry's text becomes the file
                // name.
                foreach (string specFreq in ((string)hashTable["specfreqs"]).Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
                {
                    int fromHz = Convert.ToInt32(specFreq) - specHalfWidthHz;
                    int toHz = Convert.ToInt32(specFreq) + specHalfWidthHz;
                    if (fromHz < qrgfrom)
                    {
                        fromHz = qrgfrom;
                    }
                    if (toHz > qrgto)
                    {
                        toHz = qrgto;
                    }
                    // Clipping can shrink a window that lies outside the band until toHz is not
                    // above fromHz; such windows are skipped.
                    if (toHz > fromHz)
                    {
                        SaveToImage(outDir + "\\" + specFreq + fileNamePostfix, multipleFilesReader, fromHz, toHz, vzoom, contrast, redlevel, color0, color5, color10, greyscale, gradminus);
                    }
                }
            }

            if (am10HalfWidthHz > 0)
            {
                // Centres run from 530 kHz to 1710 kHz in steps of 10 kHz, and each file is named
                // by i.
                for (int i = 530; i <= 1710; i = i + 10)
                {
                    int fromHz = i * 1000 - am10HalfWidthHz;
                    int toHz = i * 1000 + am10HalfWidthHz;
                    if (fromHz < qrgfrom)
                    {
                        fromHz = qrgfrom;
                    }
                    if (toHz > qrgto)
                    {
                        toHz = qrgto;
                    }
                    if (toHz > fromHz)
                    {
                        SaveToImage(outDir + "\\" + i.ToString() + fileNamePostfix, multipleFilesReader, fromHz, toHz, vzoom, contrast, redlevel, color0, color5, color10, greyscale, gradminus);
                    }
                }
            }

            if (eu9HalfWidthHz > 0)
            {
                // Centres run from 531 kHz to 1611 kHz in steps of 9 kHz. A centre shared with the
                // step-10 grid, such as 540, writes the same file name and replaces that image.
                for (int i = 531; i <= 1611; i = i + 9)
                {
                    int fromHz = i * 1000 - eu9HalfWidthHz;
                    int toHz = i * 1000 + eu9HalfWidthHz;
                    if (fromHz < qrgfrom)
                    {
                        fromHz = qrgfrom;
                    }
                    if (toHz > qrgto)
                    {
                        toHz = qrgto;
                    }
                    if (toHz > fromHz)
                    {
                        SaveToImage(outDir + "\\" + i.ToString() + fileNamePostfix, multipleFilesReader, fromHz, toHz, vzoom, contrast, redlevel, color0, color5, color10, greyscale, gradminus);
                    }
                }
            }

            if (khz1HalfWidthHz > 0)
            {
                // Covers every whole kHz from qrgfrom's kHz to one past qrgto's. Windows outside
                // the band are dropped by the clip and the test that follows.
                for (int i = qrgfrom / 1000; i <= qrgto / 1000 + 1; ++i)
                {
                    int fromHz = i * 1000 - khz1HalfWidthHz;
                    int toHz = i * 1000 + khz1HalfWidthHz;
                    if (fromHz < qrgfrom)
                    {
                        fromHz = qrgfrom;
                    }
                    if (toHz > qrgto)
                    {
                        toHz = qrgto;
                    }
                    if (toHz > fromHz)
                    {
                        SaveToImage(outDir + "\\" + i.ToString() + fileNamePostfix, multipleFilesReader, fromHz, toHz, vzoom, contrast, redlevel, color0, color5, color10, greyscale, gradminus);
                    }
                }
            }

            for (int i = 0; i < multipleFilesReader.Count; ++i)
            {
                multipleFilesReader.GetReader(i).Close();
            }
        }

        /// <summary>
        /// Composes the image. The frequency scale is 60 pixels high across the full width, which
        /// is the slot count plus offset. Below it, the time scale fills the left offset columns
        /// and the waterfall starts at column offset. The image is therefore 60 pixels taller than
        /// the waterfall.
        /// </summary>
        private static void SaveToImage(string path, MultipleFilesReader spectrum_reader, int from_hz_inc, int to_hz_inc, int records_per_row, float noise_level, float red_level, Color color0, Color color5, Color color10, bool grey_scale, double max_gradient_delta_minus)
        {
            int firstslot, lastslot;
            // One array per slot, in order; each becomes a waterfall column.
            float[][] data = LoadFrequencyRangeProc(spectrum_reader, from_hz_inc, to_hz_inc, out firstslot, out lastslot);

            // The same offset serves as the frequency scale's left margin and as the time scale's
            // width, which keeps the columns aligned.
            int offset = 70;


            DirectBitmap waterfallBitmap = NDBWaterflowDrawning.DrawWaterfall(data, records_per_row, noise_level, red_level, color0, color5, color10, grey_scale, max_gradient_delta_minus);
            DirectBitmap qrgScaleBitmap = NDBWaterflowDrawning.DrawQRGScale(spectrum_reader, offset, 60, lastslot - firstslot + 1, firstslot);
            DirectBitmap timeScaleBitmap = NDBWaterflowDrawning.DrawTimeScale(spectrum_reader,records_per_row, offset);

            Bitmap combinedBmp = new Bitmap(qrgScaleBitmap.Width, waterfallBitmap.Height + qrgScaleBitmap.Height);
            Graphics combinedG = Graphics.FromImage(combinedBmp);
            combinedG.FillRectangle(Brushes.Black, 0, 0, combinedBmp.Width, combinedBmp.Height);
            combinedG.DrawImage(waterfallBitmap.Bitmap, offset, qrgScaleBitmap.Height);
            combinedG.DrawImage(qrgScaleBitmap.Bitmap, 0, 0);
            combinedG.DrawImage(timeScaleBitmap.Bitmap, 0, qrgScaleBitmap.Height);
            // Under Mono, Bitmap.Save hands the path to libgdiplus, which does not turn '\' into '/'
            // as MONO_IOMAP does for the other file calls.
            combinedBmp.Save(path.Replace('\\', Path.DirectorySeparatorChar), ImageFormat.Png);
            // All intermediate bitmaps and the Graphics are released once the file is saved.
            combinedG.Dispose();
            combinedBmp.Dispose();
            waterfallBitmap.Dispose();
            qrgScaleBitmap.Dispose();
            timeScaleBitmap.Dispose();
        }

        private static float[][] LoadFrequencyRangeProc(MultipleFilesReader spectrum_reader, int from_hz_inclusive, int to_hz_inclusive, out int first_slot_num, out int last_slot_num)
        {
            // Both ends are inclusive, so the array holds last - first + 1 slots.
            first_slot_num = spectrum_reader.FirstReader.GetSlotNNearestToQRGInHerz(from_hz_inclusive);
            last_slot_num = spectrum_reader.FirstReader.GetSlotNNearestToQRGInHerz(to_hz_inclusive);
            float[][] data = new float[last_slot_num - first_slot_num + 1][];
            int i = 0;
            for (int slot_num = first_slot_num; slot_num <= last_slot_num; ++slot_num)
            {
                data[i] = spectrum_reader.GetValuesForSlotNum(slot_num);
                ++i;
            }
            return data;
        }
    }
}
