/*
 * Button handlers that correlate the frame now shown against other FFT slots and fill the
 * correlative form's grid and chart, plus a handler that opens the log for a station row. Each
 * search handler first clears the grid, then builds a reference series from the current values.
 * Next it scores each slot against that reference and adds one grid row per slot. Finally it
 * passes a navigation callback to DrawChart, so the form can move the main view to a chosen slot.
 * The first search works over a bandwidth window with a fixed bias, while the other two use
 * time-divided, normalized aggregates over all loaded slots in parallel tasks.
 */
using System;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Threading.Tasks;
using System.Drawing;
using System.Windows.Forms.DataVisualization.Charting;
using SpectrumBuilder;
using Color = System.Drawing.Color;
using Matrix = System.Drawing.Drawing2D.Matrix;
using Brushes = System.Drawing.Brushes;

namespace FFTSpectrumViewer
{
    public partial class NDBOneForm : Form
    {
        /// <summary>
        /// Field order and sequential layout match the Win32 ICONINFO structure, so it can be
        /// passed to native icon functions; reordering fields breaks the marshalling.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct IconInfo
        {
            public bool fIcon;
            public int xHotspot;
            public int yHotspot;
            public IntPtr hbmMask;
            public IntPtr hbmColor;
        }

        /// <summary>
        /// Scores slots around the current one by Pearson correlation of their convolutions, using
        /// the user-set bias, and lists them with their QRG.
        /// </summary>
        private void buttonShowCorrelativeSignals_Click(object sender, EventArgs e)
        {
            _correlative_form.dataGridView1.Rows.Clear();

            bool level_filter_applied_low;
            bool level_filter_applied_high;
            int columns_count, rows_count;
            // Reference series for every slot below; the out values are not used later and are
            // overwritten by each slot's call.
            float[] current_frame_convolution = ConvolutionFunctions.GetConvolution(_ndb_view_controller.GetCurrentValuesInDb(),
                (float) (_spectrum_reader.FirstReader.GetTimeResolutionInSecondsPerPoint() * 1000), _ndb_view_controller.CurrentInterval, 0.0f, float.MinValue, float.MaxValue, float.MinValue, null, null,
                out level_filter_applied_low, out level_filter_applied_high, out columns_count, out rows_count);

            int current_slot_qrg_in_herz = (int) Math.Round(_spectrum_reader.FirstReader.GetQRGInHerzForSlotNumDouble(_current_slot_num));

            // The last combo item means no limit (range 0, all slots); any other item's text is
            // read as kHz, so "5" gives 5000 Hz, and non-numeric text makes Convert.ToInt32 throw.
            int qrg_range_in_herz = 1000*(comboCorrelativeSignalsFindBandwidth.SelectedIndex==comboCorrelativeSignalsFindBandwidth.Items.Count-1? 0 : Convert.ToInt32(comboCorrelativeSignalsFindBandwidth.Text));

            int search_from_hz = 0;
            int search_to_hz = 0;

            int frame_start_num = 0;
            int frame_end_num = _spectrum_reader.FirstReader.GetQRGSlotsCount()-1;

            // The window is narrowed only on a side whose bound falls inside the reader's
            // frequency span; for example, current 10000 Hz with range 5000 searches 5000 to 15000
            // Hz, mapped to the nearest slots.
            if (qrg_range_in_herz != 0)
            {
                search_from_hz = current_slot_qrg_in_herz - qrg_range_in_herz;
                search_to_hz = current_slot_qrg_in_herz + qrg_range_in_herz;

                if (search_from_hz > _spectrum_reader.FirstReader.GetQRGInHerzForSlotNum(0))
                    frame_start_num = _spectrum_reader.FirstReader.GetSlotNNearestToQRGInHerz(search_from_hz);

                if (search_to_hz < _spectrum_reader.FirstReader.GetQRGInHerzForSlotNum(_spectrum_reader.FirstReader.GetQRGSlotsCount() - 1))
                    frame_end_num = _spectrum_reader.FirstReader.GetSlotNNearestToQRGInHerz(search_to_hz);
            }

            // Both ends are inclusive and are absolute slot numbers of the reader.
            for (int i = frame_start_num; i <= frame_end_num; i++)
            {
                float[] slot_values_in_db = _spectrum_reader.GetValuesForSlotNum(i);

                float[] checked_frame_convolution = ConvolutionFunctions.GetConvolution(slot_values_in_db,
                    (float)(_spectrum_reader.FirstReader.GetTimeResolutionInSecondsPerPoint() * 1000), _ndb_view_controller.CurrentInterval, 0.0f, float.MinValue, float.MaxValue, float.MinValue, null, null,
                    out level_filter_applied_low, out level_filter_applied_high, out columns_count, out rows_count);

                float correlation_with_current_slot = Correlation.GetPearsonCorrelationWithBias(current_frame_convolution, checked_frame_convolution, (int)numericCorrBias.Value);

                // A NaN or infinite result is stored as 0 so the grid and chart receive a finite
                // number.
                if (Single.IsNaN(correlation_with_current_slot) || Single.IsInfinity(correlation_with_current_slot))
                    correlation_with_current_slot = 0.0f;

                // Grid columns are slot number, QRG, a third value left at 0 here (the Spearman
                // column in the other handler), and Pearson correlation.
                _correlative_form.dataGridView1.Rows.Add(i, _spectrum_reader.FirstReader.GetQRGInHerzForSlotNum(i), 0f, correlation_with_current_slot);
            }
            // The chart callback takes a frequency, so picking a point goes through SetFrameByQRG
            // with this slot's QRG as the start.
            _correlative_form.DrawChart(new SetNewFFTFrameByQRGDelegate(SetFrameByQRG), current_slot_qrg_in_herz);
            _correlative_form.Show();
        }

        /// <summary>
        /// Selects the loaded slot whose QRG is nearest to the given frequency, assuming slot
        /// frequencies rise with slot number.
        /// </summary>
        private void SetFrameByQRG(int qrg_in_herz)
        {
            // If the needed range cannot be loaded, nothing is selected.
            if (!CheckAndLoadAppropriateQRGRange(qrg_in_herz))
                return;
            for (int i = _first_slot_num; i <= _last_slot_num; i++)
            {
                // A slot matches when the frequency lies at or above it and below the next slot; a
                // frequency below the first loaded slot matches nothing and leaves the selection
                // unchanged.
                if (qrg_in_herz >= _spectrum_reader.FirstReader.GetQRGInHerzForSlotNumDouble(i))
                {
                    if (i != _last_slot_num)
                    {
                        if (qrg_in_herz < _spectrum_reader.FirstReader.GetQRGInHerzForSlotNumDouble(i + 1))
                        {
                            // The nearer neighbour wins and a tie keeps slot i; with slots at 1000
                            // and 1010 Hz, 1006 Hz selects the upper slot because 4 < 6.
                            if ((_spectrum_reader.FirstReader.GetQRGInHerzForSlotNumDouble(i + 1) - qrg_in_herz) <
                                (qrg_in_herz - _spectrum_reader.FirstReader.GetQRGInHerzForSlotNumDouble(i)))
                                SetSlotByItsNum(i + 1);
                            else
                                SetSlotByItsNum(i);
                            return;
                        }
                    }
                    else
                    {
                        // Any frequency at or above the last loaded slot selects that last slot.
                        SetSlotByItsNum(i);
                        return;
                    }
                }
            }
        }

        /// <summary>
        /// Compares every loaded slot to a thresholded aggregate of the current values, giving both
        /// a Spearman and a Pearson score per slot.
        /// </summary>
        private void buttonShowCorrelativeSignals2_Click(object sender, EventArgs e)
        {
            _correlative_form.dataGridView1.Rows.Clear();

            float[] current_frame_values_in_db = _ndb_view_controller.GetCurrentValuesInDb();

            float[] aggregate = ConvolutionFunctions.GetConvolutionByTimeDividedValuesWithNormalization(
                current_frame_values_in_db, _ndb_view_controller.CurrentInterval, (float) (_spectrum_reader.FirstReader.GetTimeResolutionInSecondsPerPoint() * 1000), (float) numericConvTimeDiv.Value);

            float agg_max = float.MinValue;
            for (int i = 0; i < aggregate.Length; i++)
                if (aggregate[i] > agg_max)
                    agg_max = aggregate[i];
            // Squares up the reference: values under 65% of the maximum become 0 and values over
            // 85% become the maximum, so with maximum 1.0, 0.5 becomes 0, 0.9 becomes 1.0 and 0.7
            // stays.
            for (int i = 0; i < aggregate.Length; i++)
            {
                if (aggregate[i] < agg_max * 0.65f)
                    aggregate[i] = 0.0f;
                else if (aggregate[i] > agg_max * 0.85f)
                    aggregate[i] = agg_max;
            }

            _correlative_form.chartAggregate.Series[0].Points.Clear();
            for (int i = 0; i < aggregate.Length; i++)
                _correlative_form.chartAggregate.Series[0].Points.AddXY(i, aggregate[i]);

            // Indexes here are relative to _first_slot_num: _slot_values_in_db[i] pairs with
            // absolute slot i + _first_slot_num in the grid below.
            Task<float>[] tasks = new Task<float>[_fft_slots_count];

            float[] corr_array = new float[_fft_slots_count];
            
            // Worked through: an interval of 1000 gives 999.998 and a coefficient of about
            // 1.000002, so ms_per_frame is the reader's resolution scaled by that factor; only the
            // slot aggregates use it.
            float interval_ms = _ndb_view_controller.CurrentInterval - 0.002f;
            float overlap_coeff = _ndb_view_controller.CurrentInterval/interval_ms;
            float ms_per_frame = (float) (_spectrum_reader.FirstReader.GetTimeResolutionInSecondsPerPoint() * 1000) * overlap_coeff;
            for (int i = 0; i < _fft_slots_count; i++)
            {
                float[] vals = _slot_values_in_db[i];
                // A C# for-loop variable is shared by all iterations, so the lambda needs its own
                // copy of the index; capturing i directly would let tasks see later values.
                int slot_index = i;
                tasks[i] =
                    Task<float>.Factory.StartNew(
                        () =>
                        {
                            float[] slot_aggregate = ConvolutionFunctions.GetConvolutionByTimeDividedValuesWithNormalization(
                                vals, _ndb_view_controller.CurrentInterval, ms_per_frame, (float) numericConvTimeDiv.Value);
                            float spearman_corr = SpearmanCorrelation.GetKoeff(aggregate, slot_aggregate);
                            float pearson_corr = Correlation.GetPearsonCorrelationWithBias(aggregate, slot_aggregate, (int) numericCorrBias.Value);
                            // Each task writes only its own element of corr_array, and the Pearson
                            // score travels back as the task result.
                            corr_array[slot_index] = spearman_corr;
                            return pearson_corr;
                        });
            }
            // Result blocks the UI thread until that task ends and rethrows its exception wrapped
            // in an AggregateException.
            for (int i = 0; i < _fft_slots_count; i++)
            {
                _correlative_form.dataGridView1.Rows.Add(i, _spectrum_reader.FirstReader.GetQRGInHerzForSlotNumDouble(i + _first_slot_num), corr_array[i], tasks[i].Result);
            }

            _correlative_form.DrawChart(SetFrameByItsNum, 0);
            _correlative_form.Show();
        }
        /// <summary>
        /// Like the previous search, but tries every bias from 0 to the aggregate length minus one
        /// and keeps each slot's highest Pearson score.
        /// </summary>
        private void buttonFindAllCorrel_Click(object sender, EventArgs e)
        {
            _correlative_form.dataGridView1.Rows.Clear();
            
            float[] current_frame_values_in_db = _ndb_view_controller.GetCurrentValuesInDb();

            float[] aggregate = ConvolutionFunctions.GetConvolutionByTimeDividedValuesWithNormalization(
                current_frame_values_in_db, _ndb_view_controller.CurrentInterval, (float)(_spectrum_reader.FirstReader.GetTimeResolutionInSecondsPerPoint() * 1000), (float)numericConvTimeDiv.Value);

            float agg_max = float.MinValue;
            for (int i = 0; i < aggregate.Length; i++)
                if (aggregate[i] > agg_max)
                    agg_max = aggregate[i];
            for (int i = 0; i < aggregate.Length; i++)
            {
                if (aggregate[i] < agg_max * 0.65f)
                    aggregate[i] = 0.0f;
                else if (aggregate[i] > agg_max * 0.85f)
                    aggregate[i] = agg_max;
            }

            _correlative_form.chartAggregate.Series[0].Points.Clear();
            for (int i = 0; i < aggregate.Length; i++)
                _correlative_form.chartAggregate.Series[0].Points.AddXY(i, aggregate[i]);

            float interval_ms = _ndb_view_controller.CurrentInterval - 0.002f;
            float overlap_coeff = _ndb_view_controller.CurrentInterval / interval_ms;
            float ms_per_frame = (float) (_spectrum_reader.FirstReader.GetTimeResolutionInSecondsPerPoint() * 1000) * overlap_coeff;

            Task<float>[] tasks = new Task<float>[_fft_slots_count];

            for (int i = 0; i < _fft_slots_count; i++)
            {
                 float[] vals = _slot_values_in_db[i];
                tasks[i] =
                    Task<float>.Factory.StartNew(
                        ()=>
                        {
                            // With an empty aggregate no bias is tried and float.MinValue is
                            // reported; a NaN score never replaces the best, because the
                            // comparison is false.
                            float best_corr = float.MinValue;
                            for (int bias = 0; bias < aggregate.Length; bias++)
                            {
                                float[] slot_aggregate = ConvolutionFunctions.GetConvolutionByTimeDividedValuesWithNormalization(
                                    vals, _ndb_view_controller.CurrentInterval, ms_per_frame, (float) numericConvTimeDiv.Value);
                                float pearson_corr = Correlation.GetPearsonCorrelationWithBias(aggregate, slot_aggregate, bias);
                                if (pearson_corr > best_corr)
                                    best_corr = pearson_corr;
                            }
                            return best_corr;
                        });
            }
            for (int i = 0; i < _fft_slots_count; i++)
            {
                // The third grid column is fixed at 0 because this search computes no Spearman
                // score.
                _correlative_form.dataGridView1.Rows.Add(i, _spectrum_reader.FirstReader.GetQRGInHerzForSlotNumDouble(i + _first_slot_num), 0, tasks[i].Result);
            }

            _correlative_form.DrawChart(SetFrameByItsNum, 0);
            _correlative_form.Show();
        }

        /// <summary>
        /// Logs the beacon shown with the station selected in the REU table, or with a new empty row of
        /// that table when the beacon is unidentified.
        /// </summary>
        private void buttonLogUNID_Click(object sender, EventArgs e)
        {
            System.Data.DataRow row = _reu_base.Tables[0].NewRow();
            // With zero or several selected rows, the new row is passed; NewRow only creates it
            // from the table schema and does not add it to the table.
            if (dataGridView1.SelectedRows.Count == 1)
                row = ((System.Data.DataRowView)dataGridView1.SelectedRows[0].DataBoundItem).Row;
            _ndb_view_controller.ShowLog(row);
        }
    }
}
