/*
 * Searches a spectrum read through MultipleFilesReader for the selected passports. Each frequency
 * slot's time series is correlated against each passport's reference aggregates over a range of
 * stretched intervals, and for every passport the best correlation is kept along with the slot,
 * interval and offset where it was found. SearchPassports first plans which slots pair with which
 * passports. It then starts one producer task that reads slots in order and builds each passport's
 * references on first need, and one analysis task per slot that waits for its read. The tasks
 * share the slot_read_tasks, temporary_data_tasks, temporary_data and result_data arrays. The
 * cancel object is polled throughout, and an early return hands back whatever results exist so
 * far.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Threading.Tasks;
using System.Collections;

namespace FFTSpectrumViewer
{
    /// <summary>
    /// Holds no state; both members are static, and only SearchPassports is callable from outside.
    /// </summary>
    class PassportSearch_MechanicsSearch
    {

        /// <summary>
        /// Inclusive on both ends. A passport at 1000 Hz with range 50 accepts 950 through 1050 Hz.
        /// </summary>
        private static bool CheckPassportForFrequencyRange(NDBPassport passport, int search_plus_minus_range_in_herz, int qrg_in_herz)
        {
            // With a range of 0 only an exact frequency match passes.
            if (passport.QRG_Hertz - search_plus_minus_range_in_herz <= qrg_in_herz &&
                passport.QRG_Hertz + search_plus_minus_range_in_herz >= qrg_in_herz)
            {
                return true;
            }
            return false;
        }



        /// <summary>
        /// Runs in three stages. First it plans which slots match which passports. Then one
        /// sequential producer reads slots and builds passport references. Then one task per slot
        /// correlates that slot. Progress and done callbacks are marshalled through invoke_form,
        /// and cancellation returns the partial results.
        /// </summary>
        public static NDBPassportSearchResultData[] SearchPassports(List<NDBPassport> all_passports_list,
            List<int> selected_passports_nums,
            MultipleFilesReader spectrum_reader,
            int from_qrg_in_herz_inclusive,
            int to_qrg_in_herz_inclusive,
            int search_plus_minus_range_in_herz,
            int deviation_ms, float deviation_step,
            int wide_deviation_ms, int wide_deviation_step,
            bool old_style_step,
            Form invoke_form, PassportSearchProgressForm progress_frm, PassportSearchDone done_delegate, CancelSkimmerObject cancel_obj)
        {

            // The reader and analysis tasks share this log. Only a run that reaches the end writes
            // END and closes it.
            NDBSearchErrorLog logger = new NDBSearchErrorLog();
            logger.Log("=== START ===");


            // Invoke blocks this thread until the form's UI thread has applied the update.
            invoke_form.Invoke(new MethodInvoker(delegate
            {
                progress_frm.Text = "Begin";
            }));
            // An unresolved lower bound falls back to the first slot and an unresolved upper bound
            // to the last.
            int from_slot_num_inclusive = spectrum_reader.FirstReader.GetSlotNNearestToQRGInHerz(from_qrg_in_herz_inclusive);
            if (from_slot_num_inclusive == -1)
            {
                from_slot_num_inclusive = 0;
            }
            int to_slot_num_inclusive = spectrum_reader.FirstReader.GetSlotNNearestToQRGInHerz(to_qrg_in_herz_inclusive);
            if (to_slot_num_inclusive == -1)
            {
                to_slot_num_inclusive = spectrum_reader.FirstReader.GetQRGSlotsCount() - 1;
            }

            // Indexed by position in all_passports_list, not in selected_passports_nums; entries
            // stay null for passports that no slot matched.
            NDBPassportSearchTemporaryData[] temporary_data = new NDBPassportSearchTemporaryData[all_passports_list.Count];
        

            // Uses the same indexing as temporary_data. A null entry in the returned array means
            // that passport had no slot in the searched range.
            NDBPassportSearchResultData[] result_data = new NDBPassportSearchResultData[all_passports_list.Count];

            // One counter instance is handed to every temporary data object created below.
            GlobalCounter passport_temporary_data_global_counter = new GlobalCounter();

            // One lock per passport, so result updates for different passports never wait on each
            // other.
            object[] locks_for_passport = new object[all_passports_list.Count];




            for (int i = 0; i < locks_for_passport.Length; i++)
            {
                locks_for_passport[i] = new object();
            }




            Task[] analyze_tasks;
            // Indexed by the slot number itself, hence the size of the upper bound plus one.
            Task<float[]>[] slot_read_tasks = new Task<float[]>[to_slot_num_inclusive + 1];


            // The reader sets an entry the first time a slot needs that passport; a non-null entry
            // means the build has already been started.
            Task<NDBPassportSearchTemporaryData>[] temporary_data_tasks = new Task<NDBPassportSearchTemporaryData>[all_passports_list.Count];



            invoke_form.Invoke(new MethodInvoker(delegate
            {
                // Progress text marks the stage; it changes again to "Read started" once the
                // producer is launched.
                progress_frm.Text = "Calculating slots";
            }));



            // Time resolution is given in seconds per point, so 0.01 s per point gives 10 ms per
            // pixel.
            float milliseconds_per_pixel = (float)spectrum_reader.FirstReader.GetTimeResolutionInSecondsPerPoint() * 1000;

            // Indexed by slot number like slot_read_tasks; slots that match no selected passport
            // keep a null list and are never read.
            List<int>[] passport_nums_in_slot_to_analyze = new List<int>[to_slot_num_inclusive + 1];
            List<int> slot_nums_to_analyze = new List<int>();

            // Only slots within range of at least one selected passport are analysed. Each such
            // pair adds one reference to that passport's temporary data, and each analysed pair
            // later releases it.
            for (int slotnum = from_slot_num_inclusive; slotnum <= to_slot_num_inclusive; slotnum++)
            {
                // Cancelling here returns freshly created, unfilled results for the passports met
                // so far.
                if (cancel_obj.Cancel)
                {
                    return result_data;
                }
                // The slot's centre frequency is tested against every selected passport.
                int qrg_inherz = spectrum_reader.FirstReader.GetQRGInHerzForSlotNum(slotnum);

                bool slot_num_to_analyze_was_added = false;


                foreach (int passport_num in selected_passports_nums)
                {
                    if (CheckPassportForFrequencyRange(all_passports_list[passport_num], search_plus_minus_range_in_herz, qrg_inherz))
                    {
                        if (!slot_num_to_analyze_was_added)
                        {
                            slot_num_to_analyze_was_added = true;
                            passport_nums_in_slot_to_analyze[slotnum] = new List<int>();
                        }
                        // A duplicate in selected_passports_nums lists the passport twice for this
                        // slot and adds two references. Analysis walks the same list and releases
                        // both, so the count stays balanced.
                        passport_nums_in_slot_to_analyze[slotnum].Add(passport_num);

                        // A null result marks the first time this passport is met; its result and
                        // temporary data are created together.
                        if (result_data[passport_num] == null)
                        {
                            result_data[passport_num] = new NDBPassportSearchResultData();
                            temporary_data[passport_num] = new NDBPassportSearchTemporaryData(all_passports_list[passport_num], passport_temporary_data_global_counter);
                            temporary_data[passport_num].AddPointer();
                        }
                        else
                        {
                            temporary_data[passport_num].AddPointer();
                        }

                    }
                }
                if (slot_num_to_analyze_was_added)
                {
                    // slotnum only increases, so slot_nums_to_analyze is in ascending slot order,
                    // and the reader reads in that order.
                    slot_nums_to_analyze.Add(slotnum);
                }

            }

            // One analysis task per planned slot, in the same order as slot_nums_to_analyze.
            analyze_tasks = new Task[slot_nums_to_analyze.Count];


            invoke_form.Invoke(new MethodInvoker(delegate
            {
                // The form receives the planned slots and the total slot count, so it can show
                // which slots take part.
                progress_frm.SetSlotsToAnalyze(slot_nums_to_analyze, spectrum_reader.FirstReader.GetQRGSlotsCount());
            }));




            // Cancelling after planning returns before any slot is read.
            if (cancel_obj.Cancel)
            {
                return result_data;
            }
            ////////////read task creator


            int read_done_count = 0;
            // read_done_count is written by only one read task at a time, because the producer
            // waits for each read. analyze_done_count is bumped by many analysis tasks and so uses
            // Interlocked.
            int analyze_done_count = 0;

            // Reads one slot at a time. A passport's reference aggregates are built by the first
            // slot that needs it, using that slot's length, and the reader waits for the build, so
            // they exist before analysis of that slot can proceed.
            Task.Factory.StartNew(() =>
            {
                foreach (int slot_num_to_read in slot_nums_to_analyze)
                {
                    if (cancel_obj.Cancel)
                    {
                        // A stopped producer leaves later entries of slot_read_tasks null; the
                        // analysis tasks polling for them leave once they see Cancel.
                        return;
                    }

                    // Storing the task in the array is what the analysis tasks poll for. They may
                    // see it before it finishes and then wait on it.
                    slot_read_tasks[slot_num_to_read] = Task<float[]>.Factory.StartNew(() =>
                    {
                        float[] slot_values = null;
                        try
                        {
                            slot_values = spectrum_reader.GetValuesForSlotNum(slot_num_to_read);
                            progress_frm.SetSlotReadDone(slot_num_to_read);
                            read_done_count++;
                            // Builds the references of every passport planned for this slot that
                            // has not been built yet.
                            foreach (int n_passport in passport_nums_in_slot_to_analyze[slot_num_to_read])
                            {
                                if (cancel_obj.Cancel)
                                {
                                    // Returns the values already read; builds for the remaining
                                    // passports of this slot are left to later slots.
                                    return slot_values;
                                }
                                // Only one read task runs at a time, so this check-then-set is
                                // never raced by another read.
                                if (temporary_data_tasks[n_passport] == null)
                                {
                                    temporary_data_tasks[n_passport] = Task<NDBPassportSearchTemporaryData>.Factory.StartNew(() =>
                                    {
                                        try
                                        {
                                            // A passport's references take the length of the first
                                            // slot that needs it. The correlation pass later
                                            // correlates only aggregates of equal length.
                                            temporary_data[n_passport].FillStretchedAggregates(slot_values.Length, milliseconds_per_pixel,
                                            deviation_ms, deviation_step,
                                            wide_deviation_ms, wide_deviation_step, old_style_step);
                                        }
                                        catch (Exception ex)
                                        {
                                            // A failed build is only logged. The task still
                                            // completes, so nothing waiting on it stays blocked.
                                            logger.Log(ex.Message + ex.StackTrace);
                                        }
                                        return temporary_data[n_passport];
                                    });
                                    // The read task does not finish until this passport's
                                    // references are built.
                                    temporary_data_tasks[n_passport].Wait();
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            // If the read itself threw, slot_values is returned as null, and the
                            // analysis task's use of its length throws into that task's own catch.
                            logger.Log(ex.Message + ex.StackTrace);
                        }
                        return slot_values;
                    });
                    // The producer waits here, so at most one slot read is ever in progress.
                    slot_read_tasks[slot_num_to_read].Wait();
                    // Throttles reading when it runs more than 100 slots ahead of analysis, to
                    // bound the memory held by read results.
                    if (read_done_count > analyze_done_count + 100)
                    {
                        // With 150 slots read and 40 analysed, 150 > 140, so the producer pauses 3
                        // s before its next read.
                        System.Threading.Thread.Sleep(3000);
                    }
                }

            });


            invoke_form.Invoke(new MethodInvoker(delegate
            {
                progress_frm.Text = "Read started";
            }));


            // All analysis tasks are created in this loop while the producer is still reading, so
            // many of them start by polling.
            for (int n_slot_num_to_analyze = 0; n_slot_num_to_analyze < slot_nums_to_analyze.Count; n_slot_num_to_analyze++)
            {
                if (cancel_obj.Cancel)
                {
                    // Cancelling here leaves later analyze_tasks null and skips the WaitAll.
                    return result_data;
                }

                int slot_num_to_analyze = slot_nums_to_analyze[n_slot_num_to_analyze];


                // Every analysis task starts at once. Each polls until the reader has published
                // its slot's read task, then waits on it.
                analyze_tasks[n_slot_num_to_analyze] = Task.Factory.StartNew(() =>
                {
                    // Marked started before the task waits for its slot to be read.
                    progress_frm.SetSlotAnalyzeStarted(slot_num_to_analyze);
                    try
                    {
                        int qrg_in_herz_for_this_slotnum = spectrum_reader.FirstReader.GetQRGInHerzForSlotNum(slot_num_to_analyze);
                        // The cache lives only for this slot's task. Keys are boxed float
                        // intervals, so a lookup hits only an exactly equal float.
                        Hashtable stretched_aggregates = new Hashtable();
                        while (slot_read_tasks[slot_num_to_analyze] == null)
                        {
                            if (cancel_obj.Cancel)
                            {
                                return;
                            }
                            System.Threading.Thread.Sleep(100);
                        }
                        if (cancel_obj.Cancel)
                        {
                            return;
                        }
                        // The read task catches its own exceptions, so this wait returns normally
                        // even when the read failed.
                        slot_read_tasks[slot_num_to_analyze].Wait();
                        if (cancel_obj.Cancel)
                        {
                            return;
                        }
                        // Slot aggregates are cached per interval, so passports sharing an
                        // interval reuse one convolution.
                        foreach (int n_passport in passport_nums_in_slot_to_analyze[slot_num_to_analyze])
                        {
                            if (old_style_step)
                            {
                                //old not incline step
                                for (float stretch_interval_ms = -wide_deviation_ms; stretch_interval_ms <= wide_deviation_ms; )
                                {
                                    // The key is the passport's interval plus the offset, so
                                    // passports with the same Interval_Ms reuse the same cache
                                    // entries.
                                    float interval = all_passports_list[n_passport].Interval_Ms + stretch_interval_ms;
                                    if (stretched_aggregates[interval] == null)
                                    {
                                        // The milliseconds per point passed here are computed the
                                        // same way as milliseconds_per_pixel.
                                        stretched_aggregates.Add(interval, ConvolutionFunctions.GetConvolutionByTimeDividedValuesWithNormalization(slot_read_tasks[slot_num_to_analyze].Result,
                                                interval, (float)spectrum_reader.FirstReader.GetTimeResolutionInSecondsPerPoint() * 1000, NDBPassport.MillisecondsPerFrameCONST));
                                    }
                                    // With wide_deviation_ms 100, wide_deviation_step 20 and
                                    // deviation_ms 30, the loop visits -100, -80, -60 and -40 in
                                    // wide steps. It then moves in fine steps up to 30, and
                                    // continues at 50, 70 and 90. 110 exceeds 100 and ends the
                                    // loop.
                                    if (stretch_interval_ms <= -deviation_ms - wide_deviation_step || stretch_interval_ms >= deviation_ms)
                                    {
                                        stretch_interval_ms = stretch_interval_ms + wide_deviation_step;
                                    }
                                    else
                                    {
                                        stretch_interval_ms = stretch_interval_ms + deviation_step;
                                    }
                                }
                            }
                            else
                            {
                                // Built with the same arguments as in the correlation pass below,
                                // so both passes visit the same intervals.
                                IntervalIteratorIncline iter = new IntervalIteratorIncline(slot_read_tasks[slot_num_to_analyze].Result.Length,
                                    all_passports_list[n_passport].Interval_Ms, milliseconds_per_pixel,
                                deviation_ms, wide_deviation_ms, deviation_step, wide_deviation_step);
                                // The first interval is always processed; GetNext supplies further
                                // intervals until it returns false.
                                float interval = iter.StartGetFirst();
                                do
                                {
                                    if (stretched_aggregates[interval] == null)
                                    {
                                        stretched_aggregates.Add(interval, ConvolutionFunctions.GetConvolutionByTimeDividedValuesWithNormalization(slot_read_tasks[slot_num_to_analyze].Result,
                                            interval, (float)spectrum_reader.FirstReader.GetTimeResolutionInSecondsPerPoint() * 1000, NDBPassport.MillisecondsPerFrameCONST));
                                    }

                                }
                                while (iter.GetNext(out interval));

                            }

                        }

                        if (cancel_obj.Cancel)
                        {
                            return;
                        }
                        // This second pass correlates the cached slot aggregates with each
                        // passport's reference aggregates.
                        foreach (int n_passport in passport_nums_in_slot_to_analyze[slot_num_to_analyze])
                        {
                            // Starts from the type's default Correlation. Because the comparison
                            // is strict, a tie keeps the earlier interval.
                            NDBPassportSearchResultData this_result_data = new NDBPassportSearchResultData();
                            // The read of this slot waited on the reference build, so this only
                            // guards ordering.
                            temporary_data_tasks[n_passport].Wait();
                            if (old_style_step)
                            {
                                //old not incline step
                                for (float stretch_interval_ms = -wide_deviation_ms; stretch_interval_ms <= wide_deviation_ms; )
                                {
                                    float interval = all_passports_list[n_passport].Interval_Ms + stretch_interval_ms;

                                    float[] slot_aggregate = (float[])stretched_aggregates[interval];
                                    float[] passport_aggregate = (float[])temporary_data[n_passport]._passport_stretched_aggregate_values[interval];

                                    // If either aggregate is missing or their lengths differ, no
                                    // correlation runs and these stay float.MinValue and 0.
                                    float best_correlation = float.MinValue;
                                    int best_bias = 0;

                                    // The offset loop indexes both arrays up to the slot
                                    // aggregate's length, so the lengths must match.
                                    if (slot_aggregate != null && passport_aggregate != null && passport_aggregate.Length == slot_aggregate.Length)
                                    {
                                        for (int i = 0; i < slot_aggregate.Length; i++)
                                        {
                                            // Tries every circular offset of the slot aggregate
                                            // against the reference, keeping the best offset as
                                            // Bias.
                                            float corr = Correlation.GetPearsonCorrelationWithBias(passport_aggregate, slot_aggregate, i);
                                            if (corr > best_correlation)
                                            {
                                                best_correlation = corr;
                                                best_bias = i;
                                            }
                                        }
                                    }
                                    // The step must match FillStretchedAggregates exactly so that
                                    // both lookups hit the same float keys.
                                    if (stretch_interval_ms <= -deviation_ms - wide_deviation_step || stretch_interval_ms >= deviation_ms)
                                    {
                                        stretch_interval_ms = stretch_interval_ms + wide_deviation_step;
                                    }
                                    else
                                    {
                                        stretch_interval_ms = stretch_interval_ms + deviation_step;
                                    }
                                    // The step above has already moved stretch_interval_ms, but
                                    // interval still holds the value just correlated.
                                    if (this_result_data.Correlation < best_correlation)
                                    {
                                        this_result_data.Bias = best_bias;
                                        this_result_data.Correlation = best_correlation;
                                        this_result_data.IntervalMs = interval;
                                        this_result_data.QRG_In_Herz = qrg_in_herz_for_this_slotnum;
                                        // The result keeps a reference to the read array, which
                                        // stays alive even after the slot's read task is cleared.
                                        this_result_data.SlotValues = slot_read_tasks[slot_num_to_analyze].Result;
                                        this_result_data.SlotNum = slot_num_to_analyze;
                                        this_result_data.SlotAggregate = slot_aggregate;
                                        this_result_data.PassportAggregate = passport_aggregate;
                                    }
                                }
                            }
                            else
                            {
                                IntervalIteratorIncline iter = new IntervalIteratorIncline(slot_read_tasks[slot_num_to_analyze].Result.Length,
                                    all_passports_list[n_passport].Interval_Ms, milliseconds_per_pixel,
                                deviation_ms, wide_deviation_ms, deviation_step, wide_deviation_step);

                                float interval = iter.StartGetFirst();
                                do
                                {
                                    // Reads the cache filled in the first pass for the same
                                    // interval sequence.
                                    float[] slot_aggregate = (float[])stretched_aggregates[interval];
                                    float[] passport_aggregate = (float[])temporary_data[n_passport]._passport_stretched_aggregate_values[interval];

                                    float best_correlation = float.MinValue;
                                    int best_bias = 0;

                               
                                        if (slot_aggregate != null && passport_aggregate != null && passport_aggregate.Length == slot_aggregate.Length)
                                        {
                                            // With length 8 this tries offsets 0 through 7; the
                                            // strict comparison keeps the lowest offset on a tie.
                                            for (int i = 0; i < slot_aggregate.Length; i++)
                                            {
                                                float corr = Correlation.GetPearsonCorrelationWithBias(passport_aggregate, slot_aggregate, i);
                                                if (corr > best_correlation)
                                                {
                                                    best_correlation = corr;
                                                    best_bias = i;
                                                }
                                            }
                                        }
                               
                                    
                                    // Same strict comparison as the old-style path, so the
                                    // earliest best interval wins.
                                    if (this_result_data.Correlation < best_correlation)
                                    {
                                        this_result_data.Bias = best_bias;
                                        this_result_data.Correlation = best_correlation;
                                        this_result_data.IntervalMs = interval;
                                        this_result_data.QRG_In_Herz = qrg_in_herz_for_this_slotnum;
                                        this_result_data.SlotValues = slot_read_tasks[slot_num_to_analyze].Result;
                                        this_result_data.SlotNum = slot_num_to_analyze;
                                        this_result_data.SlotAggregate = slot_aggregate;
                                        this_result_data.PassportAggregate = passport_aggregate;
                                    }

                                }
                                while (iter.GetNext(out interval));

                            }
                            // Several slot tasks can update one passport's result. The lock
                            // serialises the release of the reference and the best-so-far
                            // comparison.
                            lock (locks_for_passport[n_passport])
                            {
                                temporary_data[n_passport].RemovePointer();
                                // The comparison is strict, so on equal correlations the slot that
                                // finished first keeps its result. Which one that is depends on
                                // task timing.
                                if (result_data[n_passport].Correlation < this_result_data.Correlation)
                                {
                                    result_data[n_passport].Bias = this_result_data.Bias;
                                    result_data[n_passport].Correlation = this_result_data.Correlation;
                                    result_data[n_passport].IntervalMs = this_result_data.IntervalMs;
                                    result_data[n_passport].QRG_In_Herz = this_result_data.QRG_In_Herz;
                                    result_data[n_passport].SlotValues = this_result_data.SlotValues;
                                    result_data[n_passport].SlotNum = this_result_data.SlotNum;
                                    result_data[n_passport].SlotAggregate = this_result_data.SlotAggregate;
                                    result_data[n_passport].PassportAggregate = this_result_data.PassportAggregate;
                                }
                            }

                        }
                    }
                    catch (Exception ex)
                    {
                        try
                        {
                            // The inner try keeps a failure in logging from escaping the task.
                            logger.Log(string.Format("slotnum: {0} exception: {1} stack: {2}", slot_num_to_analyze, ex.Message, ex.StackTrace));
                        }
                        catch { }
                    }
                    // Releases the slot's read data for collection; the best result may still hold
                    // SlotValues.
                    slot_read_tasks[slot_num_to_analyze] = null;
                    // Reached after success or after a logged exception; the cancellation returns
                    // above skip both this update and the count.
                    progress_frm.SetSlotAnalyzeDone(slot_num_to_analyze);
                    // This count feeds the producer's throttle.
                    System.Threading.Interlocked.Increment(ref analyze_done_count);
                }
                                );
            }


            // After cancellation, tasks already started keep running in the background, and the
            // done callback is skipped.
            if (cancel_obj.Cancel)
            {
                return result_data;
            }

            // The producer task is not awaited; every analysis task waits on its own read.
            Task.WaitAll(analyze_tasks);

            // A cancel pressed while the analysis ran skips the done callback too: the cancelled
            // slots' results are missing.
            invoke_form.Invoke(new MethodInvoker(delegate
            {
                // Cancel is read on the UI thread at the moment of the callback.
                if (!cancel_obj.Cancel)
                    done_delegate(result_data);
            }));
            // Only a run that waited for every analysis task reaches the END entry.
            logger.Log("=== END ===");
            logger.Close();

            // The same array handed to done_delegate; passports that no slot matched remain null.
            return result_data;

        }



    }
}
