using System;
using System.Collections.Generic;

namespace FFTSpectrumViewer
{
    /// <summary>
    /// Chooses the passports the skimmer searches for. A passport marked Bad is never chosen; the
    /// rest are the good ones.
    /// </summary>
    static class PassportsFilter
    {
        /// <summary>
        /// The lowest and highest passport frequency in hertz. With no passports they are
        /// int.MinValue and int.MaxValue, so they narrow no range (the experimental search needs
        /// none).
        /// </summary>
        public static void GetFrequencyBounds(List<NDBPassport> passports, out int min_qrg_in_herz, out int max_qrg_in_herz)
        {
            if (passports.Count == 0)
            {
                min_qrg_in_herz = int.MinValue;
                max_qrg_in_herz = int.MaxValue;
                return;
            }
            min_qrg_in_herz = int.MaxValue;
            max_qrg_in_herz = int.MinValue;
            foreach (NDBPassport passport in passports)
            {
                min_qrg_in_herz = Math.Min(min_qrg_in_herz, passport.QRG_Hertz);
                max_qrg_in_herz = Math.Max(max_qrg_in_herz, passport.QRG_Hertz);
            }
        }

        /// <summary>
        /// Returns the indexes of the good passports from start_qrg to stop_qrg (both inclusive)
        /// that lie in at least one of the range-azimuth entries, such as "0-12000 km | 315-45 °; ".
        /// An azimuth From above To is a sector crossing north. A new passport is one of a station
        /// never received (its last reception is DateTime.MinValue); only_new keeps only those, and
        /// ignore_range_for_new lets them pass whatever their distance and azimuth.
        /// </summary>
        public static List<int> FilterBySearchParams(List<NDBPassport> passports, bool only_new, bool ignore_range_for_new, int start_qrg, int stop_qrg, List<string> range_azimuth)
        {
            List<int> result = new List<int>();
            for (int i = 0; i < passports.Count; i++)
            {
                NDBPassport passport = passports[i];
                if (passport.PassportMarkedAsBad)
                    continue;
                if (passport.QRG_Hertz < start_qrg || passport.QRG_Hertz > stop_qrg)
                    continue;
                bool is_new = passport.LastReceptionDateTime == DateTime.MinValue;
                if (only_new && !is_new)
                    continue;
                if ((is_new && ignore_range_for_new) || IsInRangeAzimuth(passport, range_azimuth))
                    result.Add(i);
            }
            return result;
        }

        private static bool IsInRangeAzimuth(NDBPassport passport, List<string> range_azimuth)
        {
            foreach (string entry in range_azimuth)
            {
                // "0-12000 km | 0-360 °; " gives the numbers 0, 12000, 0 and 360.
                string[] numbers = entry.Split(new char[] { '-', '|', ' ', 'k', 'm', '°', ';' }, StringSplitOptions.RemoveEmptyEntries);
                int km_from = Convert.ToInt32(numbers[0]);
                int km_to = Convert.ToInt32(numbers[1]);
                int azimuth_from = Convert.ToInt32(numbers[2]);
                int azimuth_to = Convert.ToInt32(numbers[3]);
                if (passport.Distance < km_from || passport.Distance > km_to)
                    continue;
                if (azimuth_from <= azimuth_to)
                {
                    if (passport.Azimuth >= azimuth_from && passport.Azimuth <= azimuth_to)
                        return true;
                }
                else if (passport.Azimuth >= azimuth_from || passport.Azimuth <= azimuth_to)
                {
                    return true;
                }
            }
            return false;
        }

        public static int GetCountOfGoodPassports(List<NDBPassport> passports)
        {
            int count = 0;
            foreach (NDBPassport passport in passports)
            {
                if (!passport.PassportMarkedAsBad)
                    count++;
            }
            return count;
        }

        /// <summary>
        /// Stations are told apart by IsPassportForSameREU_NDB: by KHZ, ITU, S/P and ID.
        /// </summary>
        public static int GetCountOfDifferentNDBs(List<NDBPassport> passports)
        {
            List<int> all = new List<int>();
            for (int i = 0; i < passports.Count; i++)
                all.Add(i);
            return GetCountOfDifferentNDBs(passports, all);
        }

        public static int GetCountOfDifferentNDBs(List<NDBPassport> passports, List<int> selected)
        {
            List<NDBPassport> stations = new List<NDBPassport>();
            foreach (int i in selected)
            {
                if (!stations.Exists(station => station.IsPassportForSameREU_NDB(passports[i])))
                    stations.Add(passports[i]);
            }
            return stations.Count;
        }
    }
}
