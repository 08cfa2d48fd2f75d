/*
 * Shared helpers for the viewer: grid column widths saved as text, folders and files beside the
 * executable, and recorded loggings. A logging is a text file of tab-separated name/value lines.
 * ReadLoggingToHashtable loads it into a Hashtable with lower-case keys plus its path, and returns
 * null unless date, time, khz, qrg and measuredinterval are all present and well formed. Other
 * helpers read such tables for log time, latest reception per station, ITU text and offset from
 * the nominal kHz. The rest load the companion .spectrum levels, derive level statistics, rotate
 * levels and choose an azimuthal map image.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace FFTSpectrumViewer
{
    public class CommonFunctions
    {
        /// <summary>
        /// Writes each width followed by ';', for example "120;80;". GetColumnWidthProperties reads
        /// this back.
        /// </summary>
        public static string GetColumnWidthPropertiesString(DataGridView view)
        {
            StringBuilder sb = new StringBuilder();
            foreach (DataGridViewColumn column in view.Columns)
            {
                sb.Append(column.Width.ToString());
                sb.Append(";");
            }

            return sb.ToString();
        }

        public static int[] GetColumnWidthProperties(string s)
        {
            // Null or blank text returns null. Otherwise the trailing empty entry is dropped, so
            // "120;80;" gives [120, 80]. A non-numeric entry makes Convert.ToInt32 throw a
            // FormatException.
            if (s == null || s.Trim() == "") return null;
            string[] splitted_by_semicolon = s.Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);

            int[] ret = new int[splitted_by_semicolon.Length];
            for (int i = 0; i < splitted_by_semicolon.Length; i++)
            {
                ret[i] = Convert.ToInt32(splitted_by_semicolon[i]);
            }

            return ret;
        }

        /// <summary>
        /// Returns loggings directory 
        /// </summary>
        /// <returns></returns>
        public static string GetLoggingsDirectory()
        {
            // The folder name is appended to the executable's folder with a backslash separator.
            return System.IO.Path.GetDirectoryName(System.Windows.Forms.Application.ExecutablePath) + "\\Loggings";
        }

        /// <summary>
        /// Returns passport directory
        /// </summary>
        /// <returns></returns>
        public static string GetPassportsDirectory()
        {
            return System.IO.Path.GetDirectoryName(System.Windows.Forms.Application.ExecutablePath) + "\\Passports";
        }

        /// <summary>
        /// Returns the REU base file: the tab-separated stations list with a header row
        /// </summary>
        /// <returns></returns>
        public static string GetREUBaseFile()
        {
            return System.IO.Path.GetDirectoryName(System.Windows.Forms.Application.ExecutablePath) + "\\REU_BASE.txt";
        }

        /// <summary>
        /// Checks if overnight plot mode is needed to show the scanlog
        /// </summary>
        /// <param name="overlap_in_percent"></param>
        /// <param name="herz_per_frame"></param>
        /// <returns></returns>
        public static bool IsOvernightPlotMode(int overlap_in_percent, float herz_per_frame, bool force_overnight_plot_mode)
        {
            // Any one condition is enough: for example, 75 % overlap at 2 Hz per frame already
            // means overnight mode.
            return force_overnight_plot_mode || overlap_in_percent < 80 || herz_per_frame < 1.0f;
        }

        /// <summary>
        /// Using path to log file, gets path to spectrum file
        /// </summary>
        /// <param name="path"></param>
        /// <returns></returns>
        public static string GetPathToSpectrumFileByPathToLogFile(string path)
        {
            // Keeps the folder and base name and swaps the extension: dir\abc.log gives
            // dir\abc.spectrum.
            return System.IO.Path.Combine(System.IO.Path.GetDirectoryName(path), System.IO.Path.GetFileNameWithoutExtension(path) + ".spectrum");
        }

        /// <summary>
        /// Uses the "logtime" entry if present. Otherwise it takes the last write time, in UTC, of
        /// the .png beside the logging, or of the logging itself, found through the "path" entry
        /// that ReadLoggingToHashtable adds. The time is formatted and parsed with the same pattern
        /// and the current culture, so a stored logtime in any other form makes ParseExact throw.
        /// </summary>
        public static DateTime GetLogTimeForLogging(Hashtable hash)
        {
            string logtime = (string)hash["logtime"];
            if (logtime == null)
            {
                string log_path = (string)hash["path"];
                string file_png_log = Path.Combine(Path.GetDirectoryName(log_path), Path.GetFileNameWithoutExtension(log_path) + ".png");
                if (File.Exists(file_png_log))
                    logtime = File.GetLastWriteTimeUtc(file_png_log).ToString("dd.MM.yyyy HH:mm:ss");
                else
                    logtime = File.GetLastWriteTimeUtc(log_path).ToString("dd.MM.yyyy HH:mm:ss");
                
            }
            return DateTime.ParseExact(logtime, "dd.MM.yyyy HH:mm:ss", null);
        }

        /// <summary>
        /// Using path ti spectrum file, gets level data array
        /// </summary>
        /// <param name="path_to_spectrum_file"></param>
        /// <returns></returns>
        public static float[] GetLevelsDataFromLogging(string path_to_spectrum_file)
        {
            // A missing file and a read error both return null, so callers cannot tell the two
            // apart.
            if (!File.Exists(path_to_spectrum_file))
                return null;

            FileStream s = null;
            float[] levels_in_db = null;

            try
            {
                s = new FileStream(path_to_spectrum_file, FileMode.Open);
                if (s == null)
                {
                    return null;
                }

                // The file is a bare sequence of 4-byte floats, which BinaryReader reads in
                // little-endian order. Any trailing part shorter than 4 bytes is ignored.
                long count = s.Length / sizeof(float);

                levels_in_db = new float[count];

                BinaryReader reader = new BinaryReader(s);
                for (int i = 0; i < count; i++)
                {
                    levels_in_db[i] = reader.ReadSingle();
                }
                reader.Close();
                s.Close();
            }
            catch
            {
                levels_in_db = null;
            }
            finally
            {
                // Closing again does no harm, and it covers the path where an exception skipped
                // the Close calls above.
                if (s != null)
                {
                    s.Close();
                }
            }
            return levels_in_db;
        }

        /// <summary>
        /// Using aggregated and sorted data returns levels of the signal
        /// </summary>
        /// <param name="sorted_aggregate_values_in_db"></param>
        /// <param name="rows_count"></param>
        /// <param name="signal_delta_in_db"></param>
        /// <param name="signal_delta_5_95_in_db"></param>
        public static void GetLevelsForSortedAggregateValues(float[] sorted_aggregate_values_in_db, int rows_count, out float signal_delta_in_db, out float signal_delta_5_95_in_db, out float min_5percent_quantile, out float max_95percent_quantile)
        {
            //--------------------------          Расчет показателей уровня сигнала                
            float min_power = sorted_aggregate_values_in_db[0];
            // The input must be sorted ascending and non-empty, and every level is taken relative
            // to the minimum. With 100 values, the 5 % and 95 % points are at indices 5 and 94.
            // With 20 or fewer values both stay 0, so the 5–95 delta is 0 too. Each result is
            // divided by rows_count to give a per-row value.
            float max_delta_in_db = sorted_aggregate_values_in_db[sorted_aggregate_values_in_db.Length - 1] - min_power;
            min_5percent_quantile = 0;
            max_95percent_quantile = 0;
            if (sorted_aggregate_values_in_db.Length > 20)
            {
                min_5percent_quantile = sorted_aggregate_values_in_db[sorted_aggregate_values_in_db.Length / 20] - min_power;
                max_95percent_quantile = sorted_aggregate_values_in_db[sorted_aggregate_values_in_db.Length - sorted_aggregate_values_in_db.Length / 20 - 1] - min_power;
            }

            max_delta_in_db = max_delta_in_db / rows_count;
            min_5percent_quantile = min_5percent_quantile / rows_count;
            max_95percent_quantile = max_95percent_quantile / rows_count;

            signal_delta_in_db = max_delta_in_db;
            signal_delta_5_95_in_db = max_95percent_quantile - min_5percent_quantile;
        }

        private static string GetMapPath(int km)
        {
            // Maps are looked up beside the executable by QTH locator and radius, for example
            // AzimuthalMap_<locator>_5000.jpg.
            return string.Format("{0}\\AzimuthalMap_{1}_{2}.jpg", Path.GetDirectoryName(Application.ExecutablePath), Properties.Settings.Default.QTHLocator, km);
        }
        private static bool TryLoadMap(int km, ref string path_to_load)
        {
            string map_path = GetMapPath(km);
            if (File.Exists(map_path))
            {
                path_to_load = map_path;
                return true;
            }
            return false;
        }

        /// <summary>
        /// Tries only the radii above km, from largest to smallest, and each file found replaces
        /// the earlier choice, so the smallest existing map that still exceeds km wins. For km =
        /// 3500 the 4000 map is used if present, then 5000, and so on; km of 15000 or more gives
        /// null. Image.FromFile keeps the file open until the caller disposes of the returned
        /// image.
        /// </summary>
        public static Image GetMapForKm(int km)
        {
            string map_path_to_load = null;

            if (km < 15000)
            {
                TryLoadMap(15000, ref map_path_to_load);
            }
            if (km < 10000)
            {
                TryLoadMap(10000, ref map_path_to_load);
            }
            if (km < 7000)
            {
                TryLoadMap(7000, ref map_path_to_load);
            }
            if (km < 5000)
            {
                TryLoadMap(5000, ref map_path_to_load);
            }
            if (km < 4000)
            {
                TryLoadMap(4000, ref map_path_to_load);
            }
            if (km < 3000)
            {
                TryLoadMap(3000, ref map_path_to_load);
            }
            if (km < 2000)
            {
                TryLoadMap(2000, ref map_path_to_load);
            }

            if (map_path_to_load != null)
            {
                return Image.FromFile(map_path_to_load);
            }
            return null;
        }

        /// <summary>
        /// Biases the levels
        /// </summary>
        /// <param name="levels_in_db"></param>
        /// <param name="bias_in_dots"></param>
        /// <returns></returns>
        public static float[] GetBiasedLevels(float[] levels_in_db, int bias_in_dots)
        {
            // Rotates right by bias_in_dots, so the value at i moves to i + bias, wrapping round.
            // Example: [a,b,c,d,e] with bias 2 gives [d,e,a,b,c], and bias 0 gives a plain copy.
            float[] ret = new float[levels_in_db.Length];
            int k = 0;
            for (int i = bias_in_dots; i < levels_in_db.Length; i++)
            {
                ret[i] = levels_in_db[k];
                k++;
            }
            for (int i = 0; i < bias_in_dots; i++)
            {
                ret[i] = levels_in_db[k];
                k++;
            }
            return ret;
        }


        public static bool GetSideBandInHerz(string KHZ, Int32 qrg_in_herz, out int side_band)
        {
            float qrg_in_khz = 0;
            // Turns ',' into '.' before parsing with the invariant culture, so "531.5" and "531,5"
            // parse alike in any culture.
            if (!float.TryParse(KHZ.Replace(",", "."), NumberStyles.Float, CultureInfo.InvariantCulture, out qrg_in_khz))
            {
                side_band = 0;
                return false;
            }
            // The difference between the exact frequency in Hz and the nominal kHz value: KHZ
            // "531" with 531020 Hz gives 20.
            side_band = qrg_in_herz - (Int32)(qrg_in_khz * 1000);
            return true;
        }

        /// <summary>
        /// Adds an explicit '+' to positive offsets, giving for example "+20" or "-15". An
        /// unparsable KHZ gives "0".
        /// </summary>
        public static string GetOffset(string KHZ, Int32 qrg_in_herz)
        {
            int offset = 0;
            GetSideBandInHerz(KHZ, qrg_in_herz, out offset);
            return (offset > 0) ? ("+" + offset.ToString()) : offset.ToString();
        }

        public static string GetQTHLocator()
        {
            return Properties.Settings.Default.QTHLocator;
        }

        /// <summary>
        /// Keeps the logging with the latest log time for each station key. Entries already in
        /// received_search_hash take part too, so several calls can be merged. On equal times the
        /// entry seen first stays. Existing values must be Hashtables, because they are read back
        /// as loggings.
        /// </summary>
        public static void MakeHashtableOfReceivedStationsWithLastDateReceived(List<Hashtable> received_loggings, Hashtable received_search_hash)
        {            
            foreach (Hashtable received_hashtable in received_loggings)
            {
                string found_key = REU_LIST.GetHashStringForStation(received_hashtable);
                object previous_found_object = received_search_hash[found_key];
                if (previous_found_object == null)
                {
                    received_search_hash.Add(found_key, received_hashtable);
                }
                else
                {
                    DateTime prev_date_time = GetLogTimeForLogging((Hashtable)previous_found_object);
                    if (GetLogTimeForLogging(received_hashtable) > prev_date_time)
                    {
                        received_search_hash.Remove(found_key);
                        received_search_hash.Add(found_key, received_hashtable);
                    }
                }
            }
        }

        private static bool CheckTime(string time_string)
        {
            // Only the shape is checked: two parts, an hour of at most two characters and exactly
            // two minute characters. The digits themselves are not checked.
            string[] parts_of_time = time_string.Split(new char[] { ':' });
            if (parts_of_time.Length != 2 || parts_of_time[0].Length > 2 || parts_of_time[1].Length != 2)
            {
                return false;
            }
            return true;
        }
        private static bool CheckDate(string date_string)
        {
            // Checks the dd.MM.yyyy shape by part lengths only.
            string[] parts_of_date = date_string.Split(new char[] { '.' });
            if (parts_of_date.Length != 3 || parts_of_date[0].Length != 2 || parts_of_date[1].Length != 2 || parts_of_date[2].Length != 4)
            {
                return false;
            }
            return true;
        }
        private static bool CheckKHZ(string khz_string)
        {
            float kHz;
            // Only validates, and the parsed value is discarded. Dots become commas before parsing
            // with the current culture, which differs from GetSideBandInHerz, the method that does
            // the actual conversion.
            if (float.TryParse(khz_string.Replace(".", ","), out kHz))
            {
                return true;
            }
            return false;
        }
        private static bool CheckQRG(string qrg_string)
        {
            uint qrg_value;
            // The value must parse as an unsigned integer, so negative or fractional values fail.
            if (uint.TryParse(qrg_string, out qrg_value))
            {
                return true;
            }
            return false;
        }
        private static bool CheckMeasuredInterval(string minterval_string)
        {
            double measured_interval;
            if (double.TryParse(minterval_string, out measured_interval))
            {
                return true;
            }
            return false;
        }

        public static string GetITU_With_SP(Hashtable hash)
        {
            // Example: itu "ABC" with s/p " 1 " gives "ABC-1". A missing or blank s/p leaves the
            // itu text unchanged.
            string itu_string = (string)hash["itu"];
            if (hash["s/p"] != null && ((string)hash["s/p"]).Trim() != "")
            {
                itu_string += "-" + ((string)hash["s/p"]).Trim();
            }
            return itu_string;
        }

        /// <summary>
        /// Reads the whole file first, then validates date, time, khz, qrg and measuredinterval in
        /// that order. The first missing or malformed field appends a message to sb_debug, when one
        /// is given, and returns null. Lines without exactly one tab are ignored, and a repeated
        /// name makes Hashtable.Add throw an ArgumentException.
        /// </summary>
        public static Hashtable ReadLoggingToHashtable(string path, StringBuilder sb_debug = null)
        {
            string line = "";
            Hashtable hash = new Hashtable();
            using (StreamReader sr = new StreamReader(path))
            {
                while ((line = sr.ReadLine()) != null)
                {
                    string[] name_value = line.Split(new char[] { '\t' });
                    if (name_value.Length == 2)
                    {
                        // A four-character time gets a leading zero, so "9:30" becomes "09:30" and
                        // passes CheckTime in the same form as other times.
                        if(name_value[0].Trim().ToLower() == "time" && name_value[1].Trim().Length==4)
                        {
                            hash.Add(name_value[0].Trim().ToLower(), "0" + name_value[1].Trim());
                        }
                        else
                        {
                            hash.Add(name_value[0].Trim().ToLower(), name_value[1].Trim());
                        }
                    }
                }
            }

            // Stored so that GetLogTimeForLogging can find the logging and its .png companion.
            hash.Add("path", path);
            string khz = (string)hash["khz"];
            string date = (string)hash["date"];
            string time = (string)hash["time"];
            string qrg = (string)hash["qrg"];
            string measured_interval = (string)hash["measuredinterval"];

            if (date == null)
            {
                if(sb_debug != null)
                    sb_debug.AppendLine(String.Format("No 'Date' in {0}", path));
                return null;
            }
            if (CheckDate(date) == false)
            {
                if (sb_debug != null)
                    sb_debug.AppendLine(String.Format("Invalid 'Date' format: '{0}' in {1}", date, path));
                return null;
            }
            if (time == null)
            {
                if (sb_debug != null)
                    sb_debug.AppendLine(String.Format("No 'Time' in {0}",   path));
                return null;
            }
            if (CheckTime(time) == false)
            {
                if (sb_debug != null)
                    sb_debug.AppendLine(String.Format("Invalid 'Time' format: '{0}' in {1}",time, path));
                return null;
            }
            if (khz == null)
            {
                if (sb_debug != null)
                    sb_debug.AppendLine(String.Format("No 'KHZ' in {0}",  path));
                return null;
            }
            if (CheckKHZ(khz) == false)
            {
                if (sb_debug != null)
                    sb_debug.AppendLine(String.Format("Invalid 'KHZ' format: '{0}' in {1}" , khz , path));
                return null;
            }
            if (qrg == null)
            {
                if (sb_debug != null)
                    sb_debug.AppendLine(String.Format("No 'QRG' in {0}",  path));
                return null;
            }
            if (CheckQRG(qrg) == false)
            {
                if (sb_debug != null)
                    sb_debug.AppendLine(String.Format("Invalid 'QRG' format: '{0}' in {1}",qrg, path));
                return null;
            }
            if (measured_interval == null)
            {
                if (sb_debug != null)
                    sb_debug.AppendLine(String.Format("No 'MeasuredInterval' in {0}", path)); 
                return null;
            }
            if (CheckMeasuredInterval(measured_interval) == false)
            {
                if (sb_debug != null)
                    sb_debug.AppendLine(String.Format("Invalid 'MeasuredInterval' format: '{0}' in {1}",measured_interval, path));
                return null;
            }
            return hash;
        }
    }
}
