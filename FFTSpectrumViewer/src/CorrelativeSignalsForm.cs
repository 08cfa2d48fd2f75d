using System;
using System.Windows.Forms;

namespace FFTSpectrumViewer
{
    /// <summary>
    /// Lists slots with their correlation to the chosen one. A click on a row moves the main
    /// window to that slot through the callback given to DrawChart.
    /// </summary>
    public partial class CorrelativeSignalsForm : Form
    {
        private SetNewFFTFrameByQRGDelegate _set_frame;
        private bool _rows_by_qrg;

        public CorrelativeSignalsForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Plots the correlation of each row against its frequency. A search around qrg (not 0)
        /// hands the clicked row's frequency to set_frame; otherwise its first column.
        /// </summary>
        public void DrawChart(SetNewFFTFrameByQRGDelegate set_frame, int qrg)
        {
            _set_frame = set_frame;
            _rows_by_qrg = qrg != 0;

            chartCorrelation.Series[0].Points.Clear();
            foreach (DataGridViewRow row in dataGridView1.Rows)
            {
                chartCorrelation.Series[0].Points.AddXY(Convert.ToDouble(row.Cells[1].Value), Convert.ToDouble(row.Cells[3].Value));
            }
        }

        private void dataGridView1_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0 || _set_frame == null)
                return;
            object value = dataGridView1.Rows[e.RowIndex].Cells[_rows_by_qrg ? 1 : 0].Value;
            _set_frame((int)Math.Round(Convert.ToDouble(value)));
        }

        /// <summary>
        /// The window is shown again for the next search, so closing only hides it.
        /// </summary>
        private void CorrelativeSignalsForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (e.CloseReason == CloseReason.UserClosing)
            {
                e.Cancel = true;
                Hide();
            }
        }
    }
}
