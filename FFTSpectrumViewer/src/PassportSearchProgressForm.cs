/*
 * Shows the progress of a slot analysis as a stacked column chart with one column per slot, plus a
 * text summary. SetSlotsToAnalyze must run first. SetSlotReadDone, SetSlotAnalyzeStarted and
 * SetSlotAnalyzeDone then only record a color per column and raise counters under separate locks,
 * touching no control. timer2 copies those colors onto the chart and rewrites the label. A user
 * close asks first and sets the shared CancelSkimmerObject flag, while CloseAfterDone closes
 * without asking.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;

namespace FFTSpectrumViewer
{
    public class CancelSkimmerObject
    {
        /// <summary>
        /// Set to true by PassportSearchProgressForm when the user confirms closing.
        /// </summary>
        public bool Cancel = false;
    }
    public partial class PassportSearchProgressForm : Form
    {
        /// <summary>
        /// Maps a slot number to the index of its point in series 3 ("Waiting").
        /// </summary>
        Hashtable _hash_point_indexes = new Hashtable();

        CancelSkimmerObject _cancel_obj;

        /// <summary>
        /// One color per chart point, indexed by point index.
        /// </summary>
        Color[] _colors;

        int _read_done_counter;
        int _analyze_start_counter;
        int _analyze_done_counter;

        object _lock_read_counter = new object();
        object _lock_analyze_counter = new object();
        object _lock_done_counter = new object();

        int _total_count;

        /// <summary>
        /// Set by CloseAfterDone so FormClosing skips the confirmation.
        /// </summary>
        bool _force_close;
        public PassportSearchProgressForm(CancelSkimmerObject cancel_obj)
        {
            InitializeComponent();
            _cancel_obj = cancel_obj;
            if (Program.IsUserMode())
            {
                textBox1.Visible = false;
            }
        }

        public void SetSlotsToAnalyze(List<int> slots, int total_count)
        {
            // Point indexes returned by AddXY fit in this array only if series 3 held no points
            // before the loop. A repeated slot makes Hashtable.Add throw.
            _colors = new Color[slots.Count];
            foreach (int slot in slots)
            {
                // Every slot is a column of height 100; its progress shows only through the point
                // color.
                int point_index = chart1.Series[3].Points.AddXY(slot, 100);
                _hash_point_indexes.Add(slot, point_index);
                _colors[point_index] = Color.Gray;
            }
            _read_done_counter = 0;
            _analyze_start_counter = 0;
            _analyze_done_counter = 0;
            _total_count = total_count;
            // Each tick recolors every point, so more than 2000 slots refresh every 3 seconds and
            // fewer every second.
            if (slots.Count > 2000)
            {
                timer2.Interval = 3000;
            }
            else
            {
                timer2.Interval = 1000;
            }
        }

        public void SetSlotReadDone(int slot)
        {
            // A slot not passed to SetSlotsToAnalyze gives null from the hashtable, and the
            // unboxing cast throws.
            _colors[(int)_hash_point_indexes[slot]] = Color.MediumTurquoise;
            lock (_lock_read_counter)
                _read_done_counter++;
        }

        public void SetSlotAnalyzeStarted(int slot)
        {
            _colors[(int)_hash_point_indexes[slot]] = Color.Gold;
            lock (_lock_analyze_counter)
            {
                _analyze_start_counter++;
            }
        }

        public void SetSlotAnalyzeDone(int slot)
        {
            _colors[(int)_hash_point_indexes[slot]] = Color.LimeGreen;
            lock (_lock_done_counter)
            {
                _analyze_done_counter++;
            }
        }

        private void timer1_Tick(object sender, EventArgs e)
        {
        }

        private void timer2_Tick(object sender, EventArgs e)
        {
            // Ticks that come before SetSlotsToAnalyze do nothing.
            if (_colors == null) return;
            for (int i = 0; i < _colors.Length; i++)
            {
                chart1.Series[3].Points[i].Color = _colors[i];
            }
            StringBuilder sb = new StringBuilder();
            sb.AppendLine(string.Format("Total slots for analyze/ total slots: {0} / {1}", _hash_point_indexes.Count, _total_count));
            sb.AppendLine(string.Format("Slots read: {0}", _read_done_counter));
            // Started minus done, so 12 started and 9 done shows 3.
            sb.AppendLine(string.Format("Slots analyzing now: {0}", _analyze_start_counter - _analyze_done_counter));
            sb.AppendLine(string.Format("Slots analyzed: {0} / {1}", _analyze_done_counter, _hash_point_indexes.Count));
            label1.Text = sb.ToString();
        }

        private void PassportSearchProgressForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (_force_close)
            {
                return;
            }
            // Yes sets the cancel flag and lets the form close; No keeps it open through e.Cancel.
            if (MessageBox.Show("Cancel skimmer process?","", MessageBoxButtons.YesNo) == DialogResult.Yes)
            {
                _cancel_obj.Cancel = true;
                return;
            }
            e.Cancel = true;
        }

        public void CloseAfterDone()
        {
            // The flag must be set before Close so the FormClosing handler returns without
            // prompting.
            _force_close = true;
            Close();
        }
    }
}
