/*
 * Compares two level files channel by channel and writes the results as CSV in the working
 * directory. The constructor opens the files named by args[1] and args[2] only to set the kHz
 * range from the first file's slots, then closes them. The button handler reopens them by the
 * paths shown in the labels. For each selected channel it scans a window around the channel
 * frequency and picks the slot whose averaged values are highest in the first file. It then writes
 * the mean difference of the second file from the first at that slot.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

namespace FFTSpectrumViewer
{
    public class LevelsMultiSave : Form
    {
        /// <summary>
        /// Both readers are opened and closed in the constructor and again on each click, and stay
        /// closed in between.
        /// </summary>
        private FFTwork.NewFileReader3 _sfr1;
        private FFTwork.NewFileReader3 _sfr2;

        private System.ComponentModel.IContainer components;
        private NumericUpDown numericFromKhz;
        private NumericUpDown numericToKhz;
        private Label label1;
        private Label label2;
        private CheckBox check9khz;
        private CheckBox check5khz;
        private CheckBox check1khz;
        private NumericUpDown numericSearchAreaHz;
        private Label label3;
        private Label label4;
        private NumericUpDown numericMinimumDb;
        private Label labelFile1;
        private Label labelFile2;
        private Button button1;
        private CheckBox checkSaveGraphs;

        public LevelsMultiSave(string[] args)
        {
            InitializeComponent();

            // The labels keep the two paths for the click handler, which reopens the files from
            // them.
            this.labelFile1.Text = args[1];
            this.labelFile2.Text = args[2];

            _sfr1 = new FFTwork.NewFileReader3(args[1]);
            _sfr1.Open();
            _sfr2 = new FFTwork.NewFileReader3(args[2]);
            _sfr2.Open();

            int slots_count = _sfr1.GetQRGSlotsCount();
            // The From and To bounds span the first file's slot frequencies divided by 1000, with
            // the lower end raised by one.
            this.numericFromKhz.Minimum = _sfr1.GetQRGInHerzForSlotNum(0) / 1000 + 1;
            this.numericFromKhz.Maximum = _sfr1.GetQRGInHerzForSlotNum(slots_count - 1) / 1000;

            this.numericToKhz.Minimum = this.numericFromKhz.Minimum;
            this.numericToKhz.Maximum = this.numericFromKhz.Maximum;

            this.numericFromKhz.Value = this.numericFromKhz.Minimum;
            this.numericToKhz.Value = this.numericToKhz.Maximum;

            _sfr1.Close();
            _sfr2.Close();
        }

        private void button1_Click(object sender, EventArgs e)
        {
            _sfr1 = new FFTwork.NewFileReader3(this.labelFile1.Text);
            _sfr1.Open();
            _sfr2 = new FFTwork.NewFileReader3(this.labelFile2.Text);
            _sfr2.Open();

            int slots_count = _sfr1.GetQRGSlotsCount();

            float[] slot_levels1 = new float[_sfr1.GetNumOfValuesInOneQRGSlot()];
            float[] slot_levels2 = new float[_sfr2.GetNumOfValuesInOneQRGSlot()];

            // Spacing in Hz between neighbouring slots, used as the step when walking a search
            // window.
            double freqWidthHz = _sfr1.Properties.Banwidth / (double)slots_count;

            // Both files are averaged over the same leading values, taken from the shorter slot.
            int count = slot_levels1.Length;
            if (slot_levels2.Length < count) count = slot_levels2.Length;
            count = count / 2; // half of band

            // dif.csv is overwritten on each click and gets one row per measured channel.
            var sw = new System.IO.StreamWriter("dif.csv");

            for (int khz = (int)this.numericFromKhz.Value; khz <= (int)this.numericToKhz.Value; khz++)
            {
                // The first matching test decides: 1 kHz takes every channel, then multiples of 5,
                // then multiples of 9 within 531 to 1602 kHz. When measure_channel is true, the channel is
                // measured and written.
                bool measure_channel = false;
                if (this.check1khz.Checked)
                {
                    measure_channel = true;
                }
                else if (this.check5khz.Checked && ((khz) % 5 == 0))
                {
                    measure_channel = true;
                }
                else if (this.check9khz.Checked && ((khz >= 531) && (khz <= 1602)) && ((khz) % 9 == 0))
                {
                    measure_channel = true;
                }

                if (measure_channel)
                {
                    // The window is plus or minus numericSearchAreaHz around the channel, clamped
                    // to the first file's slot range: 1000 kHz with 30 Hz gives 999970 to 1000030
                    // Hz.
                    double rangeFromQrg = ((double)khz * 1000) - (double)this.numericSearchAreaHz.Value;
                    double rangeToQrg = ((double)khz * 1000) + (double)this.numericSearchAreaHz.Value;
                    if (rangeFromQrg < (_sfr1.GetQRGInHerzForSlotNumDouble(0)))
                    {
                        rangeFromQrg = (_sfr1.GetQRGInHerzForSlotNumDouble(0));
                    }
                    if (rangeToQrg > (_sfr1.GetQRGInHerzForSlotNumDouble(slots_count - 1)))
                    {
                        rangeToQrg = (_sfr1.GetQRGInHerzForSlotNumDouble(slots_count - 1));
                    }

                    double bestMean1 = double.MinValue;
                    double maxSummDif = 0;

                    var slot_levels1Max = new float[_sfr1.GetNumOfValuesInOneQRGSlot()];
                    var slot_levels2Max = new float[_sfr2.GetNumOfValuesInOneQRGSlot()];

                    // The upper end is excluded, so with a 10 Hz step the example visits 999970 to
                    // 1000020, six steps, and neighbouring steps can land on the same slot. Both
                    // files are read at the slot number found in the first file. An empty window,
                    // as with a search area of 0, leaves the row at double.MinValue and 0.
                    for (var qrg = rangeFromQrg; qrg < rangeToQrg; qrg += freqWidthHz)
                    {
                        var slotNum = _sfr1.GetSlotNNearestToQRGInHerz(((float)qrg));

                        _sfr1.GetValuesForFrequencySlot(slotNum, slot_levels1, 0);
                        _sfr2.GetValuesForFrequencySlot(slotNum, slot_levels2, 0);

                        double mean1 = 0;
                        double summ1 = 0;
                        double summ2 = 0;
                        double summDif = 0;

                        for (int i = 0; i < count; i++)
                        {
                            summ1 += slot_levels1[i];
                            summ2 += slot_levels2[i];
                            summDif += slot_levels2[i] - slot_levels1[i];
                        }


                        mean1 = summ1 / count;
                        summ2 = summ2 / count;
                        summDif = summDif / count;

                        // The strict test keeps the first step with the highest mean level of the
                        // first file, and its mean difference, second file minus first, is what
                        // gets written.
                        if (mean1 > bestMean1)
                        {
                            bestMean1 = mean1;
                            maxSummDif = summDif;

                            if (this.checkSaveGraphs.Checked)
                            {
                                slot_levels1.CopyTo(slot_levels1Max, 0);
                                slot_levels2.CopyTo(slot_levels2Max, 0);
                            }
                        }
                    }

                    // Row layout: kHz, then the mean difference with two decimals, then the best
                    // mean of the first file with one decimal.
                    sw.WriteLine(string.Format("{0};{1:F2};{2:F1};", khz, maxSummDif, bestMean1));
                    if (this.checkSaveGraphs.Checked)
                    {
                        // save CSV
                        var sw2 = new System.IO.StreamWriter(string.Format("{0}.khz.csv", khz), false, Encoding.GetEncoding(1251));
                        // Each row of {khz}.khz.csv, written in code page 1251, holds the first
                        // file's level, the second's and their difference for the winning slot.
                        for (int i = 0; i < count; i++)
                        {
                            sw2.WriteLine(string.Format("{0};{1};{2};", slot_levels1Max[i], slot_levels2Max[i], slot_levels2Max[i]-slot_levels1Max[i]));
                        }
                        sw2.Close();
                    }
                }
            }

            sw.Close();
            _sfr1.Close();
            _sfr2.Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the form's controls. By default only the 9 kHz plan and per-channel CSV saving
        /// are on, and the search area is 30 Hz with a limit of 500.
        /// </summary>
        private void InitializeComponent()
        {
            this.numericFromKhz = new System.Windows.Forms.NumericUpDown();
            this.numericToKhz = new System.Windows.Forms.NumericUpDown();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.check9khz = new System.Windows.Forms.CheckBox();
            this.check5khz = new System.Windows.Forms.CheckBox();
            this.check1khz = new System.Windows.Forms.CheckBox();
            this.numericSearchAreaHz = new System.Windows.Forms.NumericUpDown();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.numericMinimumDb = new System.Windows.Forms.NumericUpDown();
            this.labelFile1 = new System.Windows.Forms.Label();
            this.labelFile2 = new System.Windows.Forms.Label();
            this.button1 = new System.Windows.Forms.Button();
            this.checkSaveGraphs = new System.Windows.Forms.CheckBox();
            ((System.ComponentModel.ISupportInitialize)(this.numericFromKhz)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericToKhz)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericSearchAreaHz)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericMinimumDb)).BeginInit();
            this.SuspendLayout();
            // 
            // numericFromKhz
            // 
            this.numericFromKhz.Location = new System.Drawing.Point(70, 56);
            this.numericFromKhz.Name = "numericFromKhz";
            this.numericFromKhz.Size = new System.Drawing.Size(120, 20);
            this.numericFromKhz.TabIndex = 0;
            // 
            // numericToKhz
            // 
            this.numericToKhz.Location = new System.Drawing.Point(70, 82);
            this.numericToKhz.Name = "numericToKhz";
            this.numericToKhz.Size = new System.Drawing.Size(120, 20);
            this.numericToKhz.TabIndex = 1;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 58);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(52, 13);
            this.label1.TabIndex = 2;
            this.label1.Text = "From kHz";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(12, 84);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(42, 13);
            this.label2.TabIndex = 3;
            this.label2.Text = "To kHz";
            // 
            // check9khz
            // 
            this.check9khz.AutoSize = true;
            this.check9khz.Checked = true;
            this.check9khz.CheckState = System.Windows.Forms.CheckState.Checked;
            this.check9khz.Location = new System.Drawing.Point(70, 108);
            this.check9khz.Name = "check9khz";
            this.check9khz.Size = new System.Drawing.Size(54, 17);
            this.check9khz.TabIndex = 4;
            this.check9khz.Text = "9 kHz";
            this.check9khz.UseVisualStyleBackColor = true;
            // 
            // check5khz
            // 
            this.check5khz.AutoSize = true;
            this.check5khz.Location = new System.Drawing.Point(70, 132);
            this.check5khz.Name = "check5khz";
            this.check5khz.Size = new System.Drawing.Size(54, 17);
            this.check5khz.TabIndex = 5;
            this.check5khz.Text = "5 kHz";
            this.check5khz.UseVisualStyleBackColor = true;
            // 
            // check1khz
            // 
            this.check1khz.AutoSize = true;
            this.check1khz.Location = new System.Drawing.Point(70, 155);
            this.check1khz.Name = "check1khz";
            this.check1khz.Size = new System.Drawing.Size(54, 17);
            this.check1khz.TabIndex = 6;
            this.check1khz.Text = "1 kHz";
            this.check1khz.UseVisualStyleBackColor = true;
            // 
            // numericSearchAreaHz
            // 
            this.numericSearchAreaHz.Location = new System.Drawing.Point(116, 179);
            this.numericSearchAreaHz.Maximum = new decimal(new int[] {
            500,
            0,
            0,
            0});
            this.numericSearchAreaHz.Name = "numericSearchAreaHz";
            this.numericSearchAreaHz.Size = new System.Drawing.Size(74, 20);
            this.numericSearchAreaHz.TabIndex = 7;
            this.numericSearchAreaHz.Value = new decimal(new int[] {
            30,
            0,
            0,
            0});
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(12, 181);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(98, 13);
            this.label3.TabIndex = 8;
            this.label3.Text = "Search area, Hz+/-";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(12, 207);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(67, 13);
            this.label4.TabIndex = 10;
            this.label4.Text = "Minimum, dB";
            // 
            // numericMinimumDb
            // 
            this.numericMinimumDb.Location = new System.Drawing.Point(116, 205);
            this.numericMinimumDb.Maximum = new decimal(new int[] {
            200,
            0,
            0,
            0});
            this.numericMinimumDb.Name = "numericMinimumDb";
            this.numericMinimumDb.Size = new System.Drawing.Size(74, 20);
            this.numericMinimumDb.TabIndex = 9;
            this.numericMinimumDb.Value = new decimal(new int[] {
            100,
            0,
            0,
            0});
            // 
            // labelFile1
            // 
            this.labelFile1.AutoSize = true;
            this.labelFile1.Location = new System.Drawing.Point(12, 9);
            this.labelFile1.Name = "labelFile1";
            this.labelFile1.Size = new System.Drawing.Size(35, 13);
            this.labelFile1.TabIndex = 11;
            this.labelFile1.Text = "label5";
            // 
            // labelFile2
            // 
            this.labelFile2.AutoSize = true;
            this.labelFile2.Location = new System.Drawing.Point(12, 32);
            this.labelFile2.Name = "labelFile2";
            this.labelFile2.Size = new System.Drawing.Size(35, 13);
            this.labelFile2.TabIndex = 12;
            this.labelFile2.Text = "label6";
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(12, 269);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(75, 23);
            this.button1.TabIndex = 13;
            this.button1.Text = "button1";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // checkSaveGraphs
            // 
            this.checkSaveGraphs.AutoSize = true;
            this.checkSaveGraphs.Checked = true;
            this.checkSaveGraphs.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkSaveGraphs.Location = new System.Drawing.Point(12, 237);
            this.checkSaveGraphs.Name = "checkSaveGraphs";
            this.checkSaveGraphs.Size = new System.Drawing.Size(154, 17);
            this.checkSaveGraphs.TabIndex = 14;
            this.checkSaveGraphs.Text = "Save csv for each channel";
            this.checkSaveGraphs.UseVisualStyleBackColor = true;
            // 
            // LevelsMultiSave
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(705, 304);
            this.Controls.Add(this.checkSaveGraphs);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.labelFile2);
            this.Controls.Add(this.labelFile1);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.numericMinimumDb);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.numericSearchAreaHz);
            this.Controls.Add(this.check1khz);
            this.Controls.Add(this.check5khz);
            this.Controls.Add(this.check9khz);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.numericToKhz);
            this.Controls.Add(this.numericFromKhz);
            this.Name = "LevelsMultiSave";
            this.Text = "LevelsMultiSave";
            ((System.ComponentModel.ISupportInitialize)(this.numericFromKhz)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericToKhz)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericSearchAreaHz)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericMinimumDb)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
