using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace FFTSpectrumViewer
{
    delegate void LetterNDBSearchDone(List<LetterNDBSearchResult> results);

    /// <summary>
    /// The best repeating signal found near one REU station.
    /// </summary>
    class LetterNDBSearchResult
    {
        public DataRow REURow;
        public int SlotNum;
        public int QRG_In_Herz;
        public float IntervalMs;
        public float Correlation;
    }

    /// <summary>
    /// Looks for beacons by the REU base alone, without passports: any signal near a station's ID
    /// tone that repeats itself at some interval.
    /// </summary>
    static class LetterNDBSearch_Mechanics
    {
        /// <summary>
        /// Slots this far from a station's ID tone, either side, are searched.
        /// </summary>
        const int SearchPlusMinusRangeInHerz = 25;

        /// <summary>
        /// For every station of the REU base from from_qrg_in_herz to to_qrg_in_herz (both
        /// inclusive), the slots near its tones are searched: KHZ - LSB and KHZ + USB, or the carrier
        /// itself when neither offset is a number. A slot scores its best interval from
        /// from_interval_ms to to_interval_ms by the mean Pearson correlation of its successive
        /// interval-long pieces, and a station gets the slot that scores highest. Progress goes to
        /// progress_frm, and the results to done_delegate through invoke_form; a cancel returns
        /// without results.
        /// </summary>
        public static void SearchByREUBase(DataSet reu_base, MultipleFilesReader spectrum_reader,
            int from_qrg_in_herz, int to_qrg_in_herz, int from_interval_ms, int to_interval_ms,
            Form invoke_form, PassportSearchProgressForm progress_frm, LetterNDBSearchDone done_delegate, CancelSkimmerObject cancel_obj)
        {
            NDBSearchErrorLog logger = new NDBSearchErrorLog();
            logger.Log("=== START LETTER SEARCH ===");

            invoke_form.Invoke(new MethodInvoker(delegate
            {
                progress_frm.Text = "Calculating slots";
            }));

            List<KeyValuePair<DataRow, List<int>>> stations = new List<KeyValuePair<DataRow, List<int>>>();
            SortedSet<int> slot_nums_to_analyze = new SortedSet<int>();
            foreach (DataRow row in reu_base.Tables[0].Rows)
            {
                float khz;
                if (!float.TryParse(row["KHZ"].ToString(), NumberStyles.Float, CultureInfo.InvariantCulture, out khz))
                    continue;
                int carrier_in_herz = (int)Math.Round(khz * 1000);
                if (carrier_in_herz < from_qrg_in_herz || carrier_in_herz > to_qrg_in_herz)
                    continue;

                List<int> tones_in_herz = new List<int>();
                int offset;
                if (int.TryParse(row["LSB"].ToString(), out offset))
                    tones_in_herz.Add(carrier_in_herz - offset);
                if (int.TryParse(row["USB"].ToString(), out offset))
                    tones_in_herz.Add(carrier_in_herz + offset);
                if (tones_in_herz.Count == 0)
                    tones_in_herz.Add(carrier_in_herz);

                List<int> station_slots = new List<int>();
                foreach (int tone in tones_in_herz)
                {
                    int to_slot_num = spectrum_reader.FirstReader.GetSlotNNearestToQRGInHerz(tone + SearchPlusMinusRangeInHerz);
                    for (int slot_num = Math.Max(0, spectrum_reader.FirstReader.GetSlotNNearestToQRGInHerz(tone - SearchPlusMinusRangeInHerz)); slot_num <= to_slot_num; slot_num++)
                    {
                        if (Math.Abs(spectrum_reader.FirstReader.GetQRGInHerzForSlotNum(slot_num) - tone) <= SearchPlusMinusRangeInHerz)
                            station_slots.Add(slot_num);
                    }
                }
                if (station_slots.Count == 0)
                    continue;
                stations.Add(new KeyValuePair<DataRow, List<int>>(row, station_slots));
                slot_nums_to_analyze.UnionWith(station_slots);
            }

            List<int> slot_list = new List<int>(slot_nums_to_analyze);
            invoke_form.Invoke(new MethodInvoker(delegate
            {
                progress_frm.SetSlotsToAnalyze(slot_list, spectrum_reader.FirstReader.GetQRGSlotsCount());
                progress_frm.Text = "Searching";
            }));

            float milliseconds_per_pixel = (float)spectrum_reader.FirstReader.GetTimeResolutionInSecondsPerPoint() * 1000;
            Dictionary<int, LetterNDBSearchResult> slot_results = new Dictionary<int, LetterNDBSearchResult>();
            Task[] tasks = new Task[slot_list.Count];
            for (int i = 0; i < slot_list.Count; i++)
            {
                int slot_num = slot_list[i];
                tasks[i] = Task.Factory.StartNew(() =>
                {
                    if (cancel_obj.Cancel)
                        return;
                    try
                    {
                        float[] values = spectrum_reader.GetValuesForSlotNum(slot_num);
                        progress_frm.SetSlotReadDone(slot_num);
                        progress_frm.SetSlotAnalyzeStarted(slot_num);
                        float correlation;
                        float interval = AutoIntervalFunctions.GetAutoIntervalByPearson(values, milliseconds_per_pixel, from_interval_ms, to_interval_ms, milliseconds_per_pixel, null, null, out correlation);
                        LetterNDBSearchResult result = new LetterNDBSearchResult();
                        result.SlotNum = slot_num;
                        result.QRG_In_Herz = spectrum_reader.FirstReader.GetQRGInHerzForSlotNum(slot_num);
                        result.IntervalMs = interval;
                        result.Correlation = correlation;
                        lock (slot_results)
                            slot_results[slot_num] = result;
                    }
                    catch (Exception ex)
                    {
                        logger.Log(string.Format("slotnum: {0} exception: {1} stack: {2}", slot_num, ex.Message, ex.StackTrace));
                    }
                    progress_frm.SetSlotAnalyzeDone(slot_num);
                });
            }
            Task.WaitAll(tasks);

            if (cancel_obj.Cancel)
                return;

            // A slot that found no repeating interval scores 0 and gives no result.
            List<LetterNDBSearchResult> results = new List<LetterNDBSearchResult>();
            foreach (KeyValuePair<DataRow, List<int>> station in stations)
            {
                LetterNDBSearchResult best = null;
                foreach (int slot_num in station.Value)
                {
                    LetterNDBSearchResult r;
                    if (slot_results.TryGetValue(slot_num, out r) && r.IntervalMs > 0 && (best == null || r.Correlation > best.Correlation))
                        best = r;
                }
                if (best == null)
                    continue;
                LetterNDBSearchResult result = new LetterNDBSearchResult();
                result.REURow = station.Key;
                result.SlotNum = best.SlotNum;
                result.QRG_In_Herz = best.QRG_In_Herz;
                result.IntervalMs = best.IntervalMs;
                result.Correlation = best.Correlation;
                results.Add(result);
            }

            invoke_form.Invoke(new MethodInvoker(delegate
            {
                done_delegate(results);
            }));
            logger.Log("=== END LETTER SEARCH ===");
        }
    }
}
