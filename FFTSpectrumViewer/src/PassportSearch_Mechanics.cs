using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;

namespace FFTSpectrumViewer
{
    /// <summary>
    /// The passports for the searches: every logging saved under the loggings directory, with the
    /// last reception of its station and its Good/Double/Bad marks, and the REU base beside them.
    /// </summary>
    class PassportSearch_Mechanics
    {
        public List<NDBPassport> NDBPassports = new List<NDBPassport>();
        public REUReader REUReader;

        /// <summary>
        /// Reads the whole loggings tree, so it takes a while with many loggings; PassportSearchNew
        /// builds it on a worker thread. A logging that ReadLoggingToHashtable rejects is left out.
        /// The last reception of a station is the newest log time among all its loggings.
        /// </summary>
        public PassportSearch_Mechanics()
        {
            List<Hashtable> loggings = new List<Hashtable>();
            // Before the first logging is saved the directory does not exist, and there are no
            // passports.
            if (Directory.Exists(CommonFunctions.GetLoggingsDirectory()))
            {
                foreach (string file in Directory.GetFiles(CommonFunctions.GetLoggingsDirectory(), "*.log", SearchOption.AllDirectories))
                {
                    Hashtable logging = CommonFunctions.ReadLoggingToHashtable(file);
                    if (logging != null)
                        loggings.Add(logging);
                }
            }

            Hashtable last_received = new Hashtable();
            CommonFunctions.MakeHashtableOfReceivedStationsWithLastDateReceived(loggings, last_received);

            HashSet<string> good = LoadGoodPassportsList();
            HashSet<string> doubles = LoadDoublesPassportsList();
            HashSet<string> bad = LoadBadPassportsList();

            foreach (Hashtable logging in loggings)
            {
                // A logging without SpectrumProps still counts as a reception above, but without
                // its time resolution it can't be searched for.
                if (logging["spectrumprops"] == null)
                    continue;
                NDBPassport passport = new NDBPassport(logging);
                passport.LastReceptionDateTime = CommonFunctions.GetLogTimeForLogging((Hashtable)last_received[REU_LIST.GetHashStringForStation(logging)]);
                // The marks are keyed the way PassportSearch saves them: the file name without
                // extension, trimmed and lower-cased.
                string key = Path.GetFileNameWithoutExtension(passport.Path).Trim().ToLower();
                passport.PassportMarkedAsGood = good.Contains(key);
                passport.PassportMarkedAsDouble = doubles.Contains(key);
                passport.PassportMarkedAsBad = bad.Contains(key);
                NDBPassports.Add(passport);
            }

            REUReader = new REUReader(CommonFunctions.GetREUBaseFile());
        }

        public static HashSet<string> LoadGoodPassportsList()
        {
            return LoadPassportsList("good_passports.txt");
        }

        public static HashSet<string> LoadDoublesPassportsList()
        {
            return LoadPassportsList("doubles_passports.txt");
        }

        public static HashSet<string> LoadBadPassportsList()
        {
            return LoadPassportsList("bad_passports.txt");
        }

        public static void SaveGoodPassportsList(HashSet<string> list)
        {
            SavePassportsList("good_passports.txt", list);
        }

        public static void SaveDoublesPassportsList(HashSet<string> list)
        {
            SavePassportsList("doubles_passports.txt", list);
        }

        public static void SaveBadPassportsList(HashSet<string> list)
        {
            SavePassportsList("bad_passports.txt", list);
        }

        /// <summary>
        /// One key a line. A list never saved is empty.
        /// </summary>
        private static HashSet<string> LoadPassportsList(string file_name)
        {
            HashSet<string> list = new HashSet<string>();
            string path = CommonFunctions.GetPassportsDirectory() + "\\" + file_name;
            if (!File.Exists(path))
                return list;
            foreach (string line in File.ReadAllLines(path))
            {
                if (line.Trim() != "")
                    list.Add(line.Trim());
            }
            return list;
        }

        private static void SavePassportsList(string file_name, HashSet<string> list)
        {
            Directory.CreateDirectory(CommonFunctions.GetPassportsDirectory());
            File.WriteAllLines(CommonFunctions.GetPassportsDirectory() + "\\" + file_name, list);
        }
    }

    /// <summary>
    /// The REU base file as plain rows: tab-separated, the first line holding the column names.
    /// Like the main window's table, it is empty without the file and skips empty lines.
    /// </summary>
    class REUReader
    {
        /// <summary>
        /// Station key, as REU_LIST.GetHashStringForStation builds it, to the row's index in
        /// _reu_list. Of rows with the same key the last one is kept.
        /// </summary>
        public Hashtable _row_index_by_station = new Hashtable();
        public List<string[]> _reu_list = new List<string[]>();
        /// <summary>
        /// Lower-case column name to the column's index in a row.
        /// </summary>
        public Hashtable _column_names_hash = new Hashtable();

        public REUReader(string path)
        {
            if (!File.Exists(path))
                return;
            string[] lines = File.ReadAllLines(path);
            string[] names = lines[0].Split('\t');
            for (int i = 0; i < names.Length; i++)
                _column_names_hash[names[i].Trim().ToLower()] = i;

            for (int n = 1; n < lines.Length; n++)
            {
                if (lines[n].Length == 0)
                    continue;
                string[] row = lines[n].Split('\t');
                Hashtable station = new Hashtable();
                station["khz"] = row[(int)_column_names_hash["khz"]];
                station["id"] = row[(int)_column_names_hash["id"]];
                station["itu"] = row[(int)_column_names_hash["itu"]];
                _row_index_by_station[REU_LIST.GetHashStringForStation(station)] = _reu_list.Count;
                _reu_list.Add(row);
            }
        }
    }
}
