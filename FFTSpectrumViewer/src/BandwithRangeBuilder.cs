/*
 * Builds the entries for two selection lists of a spectrum view, and turns a chosen entry back
 * into a span in hertz. GetAvailableRanges lists the bandwidth choices that fit the current
 * resolution. GetRangesForSelected cuts the recorded span, from the first slot to the last, into
 * windows of the chosen width, or into broadcast channels for Euro 9 and Am 10. AddRange writes
 * each window as "prefix from .. to" in kilohertz with three-digit hertz, and
 * GetQRGRangeFromComboboxItem parses that text back, so the format and the parser must change
 * together.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace FFTSpectrumViewer
{
    class BandwithRangeBuilder
    {
        /// <summary>
        /// The captions double as keys: GetRangesForSelected compares the selected text against
        /// them, so renaming one affects both lists.
        /// </summary>
        static string _euro_9_caption = "Euro 9";
        static string _am_10_caption = "Am 10";
        static string _all_caption = "All";

        /// <summary>
        /// Bandwidths in kHz, in ascending order. available_bandwidthes_max_width is a parallel
        /// array giving the widest window each choice can produce (for example 1.5 kHz for 1 kHz),
        /// and it is used only for the slot-count limit.
        /// </summary>
        static float[] available_bandwidthes = new float[] { 0.1f, 0.2f, 0.3f, 0.5f, 1f, 2.5f, 10f, 20f, 30f, 40f, 50f };
        static float[] available_bandwidthes_max_width = new float[] { 0.1f, 0.2f, 0.3f, 0.5f, 1.5f, 3f, 11f, 21f, 31f, 41f, 51f };

        //Возвращает список диапазонов в которых можно посмотреть данные
        public static string[] GetAvailableRanges(float fft_resolution_in_herz_per_slot, Int32 overlap_percents, float bandwidth_hz, bool force_overnight_plot_mode)
        {
            // Example: at 0.5 Hz per slot, overnight mode applies because the resolution is under
            // 1 Hz, so Euro 9 and Am 10 come first. start_index is 2, and 0.3, 0.5, 1, 2.5 and 10
            // are listed; 20 stops the list because its 21 kHz window would need 42000 slots. All
            // is added only if the whole bandwidth stays under 32767 slots, here under 16383.5 Hz.
            List<string> returned = new List<string>();

            bool is_overnight_plot_mode = CommonFunctions.IsOvernightPlotMode(overlap_percents, fft_resolution_in_herz_per_slot, force_overnight_plot_mode);


            if (is_overnight_plot_mode)
            {
                returned.Add(_euro_9_caption);
                returned.Add(_am_10_caption);
            }

            // Finer resolutions unlock narrower choices: 1 Hz or more starts at 0.5 kHz, below 1
            // Hz at 0.3, below 0.2 at 0.2, and below 0.1 at 0.1.
            int start_index = 3;
            if (fft_resolution_in_herz_per_slot < 1f)
            {
                start_index = 2;
            }
            if (fft_resolution_in_herz_per_slot < 0.2f)
            {
                start_index = 1;
            }
            if (fft_resolution_in_herz_per_slot < 0.1f)
            {
                start_index = 0;
            }
            for (int i = start_index; i < available_bandwidthes.Length; i++)
            {
                // Stops at the first choice whose widest window exceeds 32767 slots. Because the
                // widths ascend, every later choice would exceed it too.
                if ((Int32)(available_bandwidthes_max_width[i] * 1000.0f) / fft_resolution_in_herz_per_slot >  32767)
                {
                    break;
                }
                // Written with the current culture; GetRangesForSelected reads it back with
                // Convert.ToSingle in the same culture.
                returned.Add(available_bandwidthes[i].ToString());
                
            }
            if (bandwidth_hz / fft_resolution_in_herz_per_slot < 32767)
            {
                returned.Add(_all_caption);
            }
            return returned.ToArray();
        }


        /// <summary>
        /// Example: 530900 to 531100 with prefix "531 khz - " gives "531 khz - 530.900 .. 531.100".
        /// The D3 padding keeps the dot-free form equal to the hertz value, which
        /// GetQRGRangeFromComboboxItem relies on.
        /// </summary>
        private static void AddRange(List<string> to, Int32 from_hz, Int32 to_hz, string prefix="")
        {
            to.Add(String.Format("{4}{0}.{1:D3} .. {2}.{3:D3}", 
                from_hz / 1000, Math.Abs(from_hz % 1000), 
                to_hz / 1000, Math.Abs(to_hz % 1000),prefix));
        }

        
        //Возвращает для диапазона который требуется отобразить список позиций на которых можно его отображать(чтобы не резать на середине)
        public static string[] GetRangesForSelected(string selected, float first_slot_qrg_in_hz, float last_slot_qrg_in_hz)
        {
            List<string> ret = new List<string>();
            if (selected == _euro_9_caption || selected == _am_10_caption)   
            {
                // Each channel window is its centre ±100 Hz. Example with Euro 9 over
                // 530000–560000 Hz: 531 kHz gives 530.900 .. 531.100, channels follow every 9 kHz,
                // and the walk stops at 567 kHz, whose window ends past the span.
                const int DELTA = 100;
                int from_khz, to_khz, step_khz;
                if (selected == _euro_9_caption)
                {
                    from_khz = 531;
                    to_khz = 1611;
                    step_khz = 9;
                }
                else
                {
                    from_khz = 530;
                    to_khz = 1710;
                    step_khz = 10;
                }
                int channel_khz = from_khz;
                while (channel_khz <= to_khz)
                {
                    // A channel is kept only if its whole window lies inside the recorded span.
                    // Lower channels are stepped over, and the first channel that is too high ends
                    // the loop.
                    if ((channel_khz * 1000) - DELTA < first_slot_qrg_in_hz)
                    {
                        channel_khz += step_khz;
                        continue;
                    }
                    if ((channel_khz * 1000) + DELTA > last_slot_qrg_in_hz)
                    {
                        break;
                    }
                    AddRange(ret, (channel_khz * 1000) - DELTA, (channel_khz * 1000) + DELTA, string.Format("{0} khz - ", channel_khz));
                    channel_khz += step_khz;
                }
            }
            else if (selected == _all_caption)
            {
                AddRange(ret, (int)first_slot_qrg_in_hz, (int)Math.Round(last_slot_qrg_in_hz), "");
            }
            else
            {
                float selected_range_in_khz = Convert.ToSingle(selected);

                int from_qrg_in_herz = (int)first_slot_qrg_in_hz;
                int to_qrg_in_herz = (int)Math.Round(last_slot_qrg_in_hz);


                // The selected text parses to the same float as the literal, so these exact
                // comparisons select the branch.
                if (selected_range_in_khz == 0.1f)
                {
                    // Windows are centred on each multiple of 100 Hz, clipped to the span, and
                    // dropped if empty after clipping. The prefix shows the centre in kHz with one
                    // decimal: i = 5319 is 531900 Hz, shown as "531.9 kHz - ".
                    for (int i = ((int)(first_slot_qrg_in_hz - 50)) / 100; i < (to_qrg_in_herz / 100) + 1; i++)
                    {
                        int r_from = (i * 100) - 50;
                        int r_to = (i * 100) + 50;

                        if (r_from < from_qrg_in_herz) r_from = from_qrg_in_herz;
                        if (r_to > to_qrg_in_herz) r_to = to_qrg_in_herz;
                        if(r_to>r_from)
                            AddRange(ret, r_from, r_to, string.Format("{0}.{1} kHz - ", i/10, i % 10));
                    }
                }
                else  if (selected_range_in_khz == 0.2f)
                {
                    // Same pattern on a 200 Hz grid. The decimal is 2 × (i % 5), so i = 2657
                    // (531400 Hz) is shown as 531.4 kHz.
                    for (int i = ((int)(first_slot_qrg_in_hz - 100)) / 200; i < (to_qrg_in_herz / 200) + 1; i++)
                    {
                        int r_from = (i * 200) - 100;
                        int r_to = (i * 200) + 100;

                        if (r_from < from_qrg_in_herz) r_from = from_qrg_in_herz;
                        if (r_to > to_qrg_in_herz) r_to = to_qrg_in_herz;
                        if(r_to>r_from)
                            AddRange(ret, r_from, r_to, string.Format("{0}.{1} kHz - ", i / 5, 2*(i % 5)));
                    }
                }
                else  if (selected_range_in_khz == 0.3f)
                {
                    // Centres lie on a 500 Hz grid, but each window is only 300 Hz wide, leaving
                    // 200 Hz between neighbours. i = 1063 is 531500 Hz, shown as 531.5 kHz.
                    for (int i = ((int)(first_slot_qrg_in_hz - 250)) / 500; i < (to_qrg_in_herz / 500) + 1; i++)
                    {
                        int r_from = (i * 500) - 150;
                        int r_to = (i * 500) + 150;

                        if (r_from < from_qrg_in_herz) r_from = from_qrg_in_herz;
                        if (r_to > to_qrg_in_herz) r_to = to_qrg_in_herz;
                        if(r_to>r_from)
                            AddRange(ret, r_from, r_to, string.Format("{0}.{1} kHz - ", i / 2, 5*(i % 2)));
                    }
                }
                else  if (selected_range_in_khz == 0.5f)
                {
                    // 500 Hz windows on a 500 Hz grid, so neighbouring windows meet end to end.
                    for (int i = ((int)(first_slot_qrg_in_hz - 250)) / 500; i < (to_qrg_in_herz / 500) + 1; i++)
                    {
                        int r_from = (i * 500) - 250;
                        int r_to = (i * 500) + 250;

                        if (r_from < from_qrg_in_herz) r_from = from_qrg_in_herz;
                        if (r_to > to_qrg_in_herz) r_to = to_qrg_in_herz;

                        if(r_to>r_from)
                            AddRange(ret, r_from, r_to, string.Format("{0}.{1} kHz - ", i / 2, 5*(i % 2)));
                    }
                }
                else  if (selected_range_in_khz == 1.0f)
                {
                    if (last_slot_qrg_in_hz - first_slot_qrg_in_hz <= 1500)
                    {
                        AddRange(ret, from_qrg_in_herz, to_qrg_in_herz, "");
                        return ret.ToArray();
                    }

                    int from_khz = from_qrg_in_herz / 1000;
                    int to_khz = to_qrg_in_herz / 1000;

                    // A start at least 250 Hz past a whole kHz moves the first centre up, so the
                    // leading piece absorbs the extra: 531300 gives a first window of 531300 ..
                    // 532500, while 531100 gives 531100 .. 531500. The negative branch mirrors
                    // this for spans below zero.
                    if (from_qrg_in_herz % 1000 <= -750)
                    {
                        from_khz--;
                    }
                    else if (from_qrg_in_herz % 1000 >= 250)
                    {
                        from_khz++;
                    }
                    AddRange(ret, from_qrg_in_herz, from_khz * 1000 + 500, "");

                    // At the end, 750 Hz or more past a whole kHz moves the last centre up: 560800
                    // ends with 560500 .. 560800, while 560300 ends with 559500 .. 560300.
                    if (to_qrg_in_herz < 0 && to_qrg_in_herz % 1000 >= -250)
                    {
                        to_khz--;
                    }
                    else if (to_qrg_in_herz % 1000 >= 750)
                    {
                        to_khz++;
                    }

                    // Full 1 kHz windows centred on each whole kHz between the two edge pieces.
                    for (int i = from_khz + 1; i < to_khz; i++)
                    {
                        AddRange(ret, i * 1000 - 500, i * 1000 + 500, string.Format("{0} khz - ", i));
                    }
                    AddRange(ret, to_khz * 1000 - 500, to_qrg_in_herz, "");
                }
                else if (selected_range_in_khz == 2.5f)
                {
                    if (last_slot_qrg_in_hz - first_slot_qrg_in_hz <= 3000)
                    {
                        AddRange(ret, from_qrg_in_herz, to_qrg_in_herz, "");
                        return ret.ToArray();
                    }

                    int from_khz = from_qrg_in_herz / 1000;
                    int to_khz = to_qrg_in_herz / 1000;

                    bool skipped_short_window = false;


                    // Windows are 2.5 kHz wide and centred on each whole kHz, so neighbouring
                    // windows overlap by 1.5 kHz.
                    for (int khz = from_khz; khz <= to_khz; khz++)
                    {
                        int window_from_hz = khz * 1000 - 1250;
                        if (skipped_short_window)
                        {
                            window_from_hz = (khz - 1) * 1000 - 1250;
                        }
                        int window_to_hz = khz * 1000 + 1250;


                        if (window_from_hz < from_qrg_in_herz)
                        {
                            window_from_hz = from_qrg_in_herz;
                        }
                        if (window_to_hz > to_qrg_in_herz)
                        {
                            window_to_hz = to_qrg_in_herz;
                        }
                        // A clipped window under 500 Hz is dropped, and because the flag is never
                        // cleared, every later window then starts 1 kHz earlier. Example starting
                        // at 531900: the 531 kHz window clips to 350 Hz and is dropped. The 532
                        // kHz window then begins at 529750, clipped to 531900, which covers the
                        // gap.
                        if (window_to_hz - window_from_hz < 500)
                        {
                            skipped_short_window = true;
                            continue;
                        }

                        // A tail of 500 Hz or less is folded into the current window rather than
                        // getting a window of its own.
                        if (to_qrg_in_herz - window_to_hz <= 500)
                        {
                            window_to_hz = to_qrg_in_herz;
                        }
                        AddRange(ret, window_from_hz, window_to_hz, string.Format("{0} khz - ", khz));
                    }
                }
                else  // all the others are 10 kHz bandwits
                {
                    AddRangeFor10s(ret, first_slot_qrg_in_hz, last_slot_qrg_in_hz, (int)selected_range_in_khz);
                }
            }
            return ret.ToArray();
        }

        /// <summary>
        /// Fixed windows aligned to multiples of range_khz kHz, each labelled with its start.
        /// Example with 10 kHz over 531300–560800 Hz: 531.300 .. 540.000, then 540.000 .. 550.000,
        /// then 550.000 .. 560.800, because the 800 Hz tail is folded in. The 560 kHz window that
        /// follows has only 800 Hz and is dropped. As with 2.5 kHz, a dropped window makes every
        /// later one start one window earlier.
        /// </summary>
        private static void AddRangeFor10s(List<string> ret, float first_slot_qrg_in_hz, float last_slot_qrg_in_hz, int range_khz)
        {
            int from_qrg_in_herz = (int)first_slot_qrg_in_hz;
            int to_qrg_in_herz = (int)Math.Round(last_slot_qrg_in_hz);

            // A span no more than one kHz wider than the window is shown whole.
            if (last_slot_qrg_in_hz - first_slot_qrg_in_hz <= ((range_khz + 1) * 1000))
            {
                AddRange(ret, from_qrg_in_herz, to_qrg_in_herz, "");
                return;
            }

            int from_window = from_qrg_in_herz / (range_khz * 1000);
            int to_window = to_qrg_in_herz / (range_khz * 1000);

            bool skipped_short_window = false;


            for (int window = from_window; window <= to_window; window++)
            {
                int window_from_hz = window * range_khz * 1000;
                if (skipped_short_window)
                {
                    window_from_hz = (window - 1) * range_khz * 1000;
                }
                int window_to_hz = (window + 1) * range_khz * 1000;


                if (window_from_hz < from_qrg_in_herz)
                {
                    window_from_hz = from_qrg_in_herz;
                }
                if (window_to_hz > to_qrg_in_herz)
                {
                    window_to_hz = to_qrg_in_herz;
                }
                if (window_to_hz - window_from_hz < 1000)
                {
                    skipped_short_window = true;
                    continue;
                }

                if (to_qrg_in_herz - window_to_hz <= 1000)
                {
                    window_to_hz = to_qrg_in_herz;
                }
                AddRange(ret, window_from_hz, window_to_hz, string.Format("{0} khz - ", window * range_khz));
            }
        }
        //Возвращает последовательность диапазонов которая будет отображаться
        public static void GetQRGRangeFromComboboxItem(object item, out int from_qrg_in_herz, out int to_qrg_in_herz)
        {
            // The item must be a string in AddRange's format. Text up to the first " - " is the
            // label and is removed, so any dots in it do not matter. Removing the dots from
            // "530.900" gives 530900 Hz.
            string str = (string)item;
            Int32 index = str.IndexOf(" - ");
            if (index != -1)
            {
                str = str.Substring(index + 3);
            }
            string[] str_array = str.Split(new string[] { " .. " }, StringSplitOptions.RemoveEmptyEntries);
            from_qrg_in_herz = Convert.ToInt32(str_array[0].Replace(".", ""));
            to_qrg_in_herz = Convert.ToInt32(str_array[1].Replace(".", ""));
        }
    }
}
