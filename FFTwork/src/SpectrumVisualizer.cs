/*
 * Draws one spectrum frame into the chart's first series, plotting frequency in kHz against level
 * relative to max_db, clamped to -150..0.
 */
using System;
using System.Windows.Forms.DataVisualization.Charting;

namespace FFTwork
{
    class SpectrumVisualizer
    {
        Chart _chart_control;
        public SpectrumVisualizer(Chart chart_control)
        {
            _chart_control = chart_control;
        }
        
        public void Visualize(float[] values, int central_qrg, float herz_in_point, float max_db)
        {                        
            _chart_control.Series[0].Points.Clear();
            _chart_control.ChartAreas[0].AxisY.Maximum = 0;
            _chart_control.ChartAreas[0].AxisY.Minimum = -150;


            // Computes the lowest bin frequency, truncated to a 10 kHz step and expressed in kHz.
            // For example, a 7,100,000 Hz centre with 4096 bins of 100 Hz gives 6,895,200 Hz, then
            // 689 * 10 = 6890.
            _chart_control.ChartAreas[0].AxisX.Minimum = (int)(central_qrg - (values.Length / 2) * herz_in_point) / 10000 * 10;

            // Averages consecutive bins so that at most about 2048 points are drawn; trailing bins
            // that don't fill a block are dropped.
            int block_size = values.Length / (2048);
            if (block_size < 1)
                block_size = 1;
            float sum = 0;
            for (int i=0;i<values.Length;i++)
            {
                sum += values[i];
                if ((i + 1) % block_size == 0)
                {
                    sum = sum / block_size - max_db;
                    if (sum > (float)_chart_control.ChartAreas[0].AxisY.Maximum) sum = (float)_chart_control.ChartAreas[0].AxisY.Maximum;
                    if (sum < (float)_chart_control.ChartAreas[0].AxisY.Minimum) sum = (float)_chart_control.ChartAreas[0].AxisY.Minimum;
                    // Gives the frequency of the centre of the block's last bin: its offset from
                    // the middle bin times the bin width, plus half a bin.
                    int local_qrg = (int)(Math.Round((i - values.Length / 2) * herz_in_point + central_qrg + (herz_in_point / 2.0)));
                    _chart_control.Series[0].Points.Add(new DataPoint(local_qrg/1000.0, sum));
                    sum = 0;
                }
            }            
        }
    }
}
