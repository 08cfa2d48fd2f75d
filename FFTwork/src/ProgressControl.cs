/*
 * Shows a sample position on a WinForms progress bar and time label. Setting CurrentSample or
 * clicking the bar converts the sample into seconds of the total duration and redraws both.
 */
using System;
using System.Windows.Forms;

namespace FFTwork
{
    class ProgressControl
    {
        ProgressBar _bar;
        Label _time_label;
        Label _sample_label;
                
        long _sample_count;
        double _total_seconds;
                
        double _curent_second;
        long _current_sample;
        
        public ProgressControl(ProgressBar bar, Label time_label, Label sample_label, long sample_count, double total_seconds)
        {
            _bar = bar;
            bar.MouseClick += Bar_MouseClick;
            _total_seconds = total_seconds;
            _sample_count = sample_count;
            _time_label = time_label;
            _sample_label = sample_label;
            // A maximum of 10000 gives the bar steps of 0.01%.
            _bar.Maximum = 10000;
            _bar.Minimum = 0;
            _bar.Value = 0;                                    
        }

        public long CurrentSample
        {
            get
            {
                return _current_sample;
            }
            set
            {
                SetNewPosition(value);
            }
        }

        public void Set100Percents()
        {
            CurrentSample = _sample_count;
        }
        
        void SetNewPosition(long sample_num)
        {
            _current_sample = sample_num;
            // Seconds scale linearly with the sample: sample 500 of 1000 over 60 s gives 30 s.
            _curent_second = _total_seconds * (_current_sample / (float)_sample_count);

            Update();
        }

        void Bar_MouseClick(object sender, MouseEventArgs e)
        {
            // The fraction is the click X over the bar width minus two pixels; for example, X 149
            // on a 300-pixel bar gives 0.5.
            double fraction = e.X / (double)(_bar.Width - 2);

            _current_sample = (long)Math.Round(_sample_count * fraction);
                       
            SetNewPosition(_current_sample);
        }
                
        /// <summary>
        /// Splits seconds into hours and minutes and keeps the rest to one decimal. For example,
        /// 3725.5 s gives "01 h 02:05,5" under the ru-RU culture set in Program, and anything under
        /// an hour gives only "02:05,5".
        /// </summary>
        private string GetTimeString(double seconds)
        {
            int h = ((int)seconds) / (60 * 60);
            seconds -= h * 60 * 60;
            int m = ((int)seconds) / (60);
            seconds -= m * 60;
            if (h == 0)
                return string.Format("{0,0:00}:{1,0:00.0}", m, seconds);
            else
                return string.Format("{0,0:00} h {1,0:00}:{2,0:00.0}",h, m, seconds);            
        }

        private void Update()
        {
            // The ratio is capped at 1 so the bar value never exceeds Maximum.
            double p = _curent_second / _total_seconds;
            if (p > 1)
                p = 1;
            _bar.Value = (int)((_bar.Maximum) * p);

            _time_label.Text = GetTimeString(_curent_second) + @"/" + GetTimeString(_total_seconds);
        }
    }
}
