namespace FFTSpectrumViewer
{
    partial class CorrelativeSignalsForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataVisualization.Charting.ChartArea chartArea1 = new System.Windows.Forms.DataVisualization.Charting.ChartArea();
            System.Windows.Forms.DataVisualization.Charting.Series series1 = new System.Windows.Forms.DataVisualization.Charting.Series();
            System.Windows.Forms.DataVisualization.Charting.ChartArea chartArea2 = new System.Windows.Forms.DataVisualization.Charting.ChartArea();
            System.Windows.Forms.DataVisualization.Charting.Series series2 = new System.Windows.Forms.DataVisualization.Charting.Series();
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.columnNum = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.columnQRG = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.columnSecond = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.columnCorrelation = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.chartAggregate = new System.Windows.Forms.DataVisualization.Charting.Chart();
            this.chartCorrelation = new System.Windows.Forms.DataVisualization.Charting.Chart();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chartAggregate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chartCorrelation)).BeginInit();
            this.SuspendLayout();
            // 
            // dataGridView1
            // 
            this.dataGridView1.AllowUserToAddRows = false;
            this.dataGridView1.AllowUserToDeleteRows = false;
            this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView1.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.columnNum,
            this.columnQRG,
            this.columnSecond,
            this.columnCorrelation});
            this.dataGridView1.Dock = System.Windows.Forms.DockStyle.Left;
            this.dataGridView1.Location = new System.Drawing.Point(0, 0);
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.ReadOnly = true;
            this.dataGridView1.RowHeadersVisible = false;
            this.dataGridView1.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridView1.Size = new System.Drawing.Size(340, 561);
            this.dataGridView1.TabIndex = 0;
            this.dataGridView1.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1_CellClick);
            // 
            // columnNum
            // 
            this.columnNum.HeaderText = "N";
            this.columnNum.Name = "columnNum";
            this.columnNum.Width = 60;
            // 
            // columnQRG
            // 
            this.columnQRG.HeaderText = "QRG";
            this.columnQRG.Name = "columnQRG";
            this.columnQRG.Width = 90;
            // 
            // columnSecond
            // 
            this.columnSecond.HeaderText = "Spearman";
            this.columnSecond.Name = "columnSecond";
            this.columnSecond.Width = 80;
            // 
            // columnCorrelation
            // 
            this.columnCorrelation.HeaderText = "Correlation";
            this.columnCorrelation.Name = "columnCorrelation";
            this.columnCorrelation.Width = 80;
            // 
            // chartAggregate
            // 
            chartArea1.Name = "ChartArea1";
            this.chartAggregate.ChartAreas.Add(chartArea1);
            this.chartAggregate.Dock = System.Windows.Forms.DockStyle.Top;
            this.chartAggregate.Location = new System.Drawing.Point(340, 0);
            this.chartAggregate.Name = "chartAggregate";
            series1.ChartArea = "ChartArea1";
            series1.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Line;
            series1.Name = "Series1";
            this.chartAggregate.Series.Add(series1);
            this.chartAggregate.Size = new System.Drawing.Size(544, 180);
            this.chartAggregate.TabIndex = 1;
            this.chartAggregate.Text = "chartAggregate";
            // 
            // chartCorrelation
            // 
            chartArea2.Name = "ChartArea1";
            this.chartCorrelation.ChartAreas.Add(chartArea2);
            this.chartCorrelation.Dock = System.Windows.Forms.DockStyle.Fill;
            this.chartCorrelation.Location = new System.Drawing.Point(340, 180);
            this.chartCorrelation.Name = "chartCorrelation";
            series2.ChartArea = "ChartArea1";
            series2.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Line;
            series2.Name = "Series1";
            this.chartCorrelation.Series.Add(series2);
            this.chartCorrelation.Size = new System.Drawing.Size(544, 381);
            this.chartCorrelation.TabIndex = 2;
            this.chartCorrelation.Text = "chartCorrelation";
            // 
            // CorrelativeSignalsForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(884, 561);
            this.Controls.Add(this.chartCorrelation);
            this.Controls.Add(this.chartAggregate);
            this.Controls.Add(this.dataGridView1);
            this.Name = "CorrelativeSignalsForm";
            this.Text = "Correlative signals";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.CorrelativeSignalsForm_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chartAggregate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chartCorrelation)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        public System.Windows.Forms.DataGridView dataGridView1;
        private System.Windows.Forms.DataGridViewTextBoxColumn columnNum;
        private System.Windows.Forms.DataGridViewTextBoxColumn columnQRG;
        private System.Windows.Forms.DataGridViewTextBoxColumn columnSecond;
        private System.Windows.Forms.DataGridViewTextBoxColumn columnCorrelation;
        public System.Windows.Forms.DataVisualization.Charting.Chart chartAggregate;
        private System.Windows.Forms.DataVisualization.Charting.Chart chartCorrelation;
    }
}
