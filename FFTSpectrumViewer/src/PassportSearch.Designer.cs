namespace FFTSpectrumViewer
{
    partial class PassportSearch
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.Windows.Forms.DataVisualization.Charting.ChartArea chartArea1 = new System.Windows.Forms.DataVisualization.Charting.ChartArea();
            System.Windows.Forms.DataVisualization.Charting.Series series1 = new System.Windows.Forms.DataVisualization.Charting.Series();
            System.Windows.Forms.DataVisualization.Charting.Series series2 = new System.Windows.Forms.DataVisualization.Charting.Series();
            System.Windows.Forms.DataVisualization.Charting.Series series3 = new System.Windows.Forms.DataVisualization.Charting.Series();
            System.Windows.Forms.DataVisualization.Charting.Series series4 = new System.Windows.Forms.DataVisualization.Charting.Series();
            System.Windows.Forms.DataVisualization.Charting.ChartArea chartArea2 = new System.Windows.Forms.DataVisualization.Charting.ChartArea();
            System.Windows.Forms.DataVisualization.Charting.Series series5 = new System.Windows.Forms.DataVisualization.Charting.Series();
            System.Windows.Forms.DataVisualization.Charting.Series series6 = new System.Windows.Forms.DataVisualization.Charting.Series();
            System.Windows.Forms.DataVisualization.Charting.Series series7 = new System.Windows.Forms.DataVisualization.Charting.Series();
            System.Windows.Forms.DataVisualization.Charting.Series series8 = new System.Windows.Forms.DataVisualization.Charting.Series();
            System.Windows.Forms.DataVisualization.Charting.ChartArea chartArea3 = new System.Windows.Forms.DataVisualization.Charting.ChartArea();
            System.Windows.Forms.DataVisualization.Charting.Series series9 = new System.Windows.Forms.DataVisualization.Charting.Series();
            System.Windows.Forms.DataVisualization.Charting.Series series10 = new System.Windows.Forms.DataVisualization.Charting.Series();
            System.Windows.Forms.DataVisualization.Charting.ChartArea chartArea4 = new System.Windows.Forms.DataVisualization.Charting.ChartArea();
            System.Windows.Forms.DataVisualization.Charting.Series series11 = new System.Windows.Forms.DataVisualization.Charting.Series();
            System.Windows.Forms.DataVisualization.Charting.Series series12 = new System.Windows.Forms.DataVisualization.Charting.Series();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.buttonSearch = new System.Windows.Forms.Button();
            this.pictureSonogramPassport = new System.Windows.Forms.PictureBox();
            this.chartAggregatePassport = new System.Windows.Forms.DataVisualization.Charting.Chart();
            this.dataGridQRGCorrel = new System.Windows.Forms.DataGridView();
            this.QRG_N = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.QRG = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Correl = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridIntervalCorrel = new System.Windows.Forms.DataGridView();
            this.Interval_N = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Interval = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.IntCorrel = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.panel1 = new System.Windows.Forms.Panel();
            this.buttonShowPassportsList = new System.Windows.Forms.Button();
            this.buttonSelectNew = new System.Windows.Forms.Button();
            this.checkShowOnlySelected = new System.Windows.Forms.CheckBox();
            this.buttonSaveGoodBadMarks = new System.Windows.Forms.Button();
            this.buttonUnselectAll = new System.Windows.Forms.Button();
            this.panel2 = new System.Windows.Forms.Panel();
            this.checkDontUseBad = new System.Windows.Forms.CheckBox();
            this.numericQRG = new System.Windows.Forms.NumericUpDown();
            this.numericWideIntervals = new System.Windows.Forms.NumericUpDown();
            this.numericIntervals = new System.Windows.Forms.NumericUpDown();
            this.checkStepByTilt = new System.Windows.Forms.CheckBox();
            this.checkOptimizeQRG = new System.Windows.Forms.CheckBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.buttonSearchUnselected = new System.Windows.Forms.Button();
            this.buttonShowMap = new System.Windows.Forms.Button();
            this.buttonMakeREU = new System.Windows.Forms.Button();
            this.buttonSelect07_08 = new System.Windows.Forms.Button();
            this.buttonSelectOver08 = new System.Windows.Forms.Button();
            this.splitContainer2 = new System.Windows.Forms.SplitContainer();
            this.splitContainer3 = new System.Windows.Forms.SplitContainer();
            this.pictureSonogramNDB = new System.Windows.Forms.PictureBox();
            this.chartAggregateNDB = new System.Windows.Forms.DataVisualization.Charting.Chart();
            this.panel3 = new System.Windows.Forms.Panel();
            this.chartCorrelByQRG = new System.Windows.Forms.DataVisualization.Charting.Chart();
            this.chartCorrelByInterval = new System.Windows.Forms.DataVisualization.Charting.Chart();
            this.panel4 = new System.Windows.Forms.Panel();
            this.N = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.REU = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.REU_Last = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.REU_Total = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.REU_HeardIN = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ShortFROM = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.KHZ = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ITU = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Azimuth = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Distance = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.col_dB = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.PassportQRG = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.BestCorrel = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.BestQRG = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.BestSec = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Offset = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Sec = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.LastRec = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Selected = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.GoodPass = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.DoublePass = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.BadPass = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.PathCol = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureSonogramPassport)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chartAggregatePassport)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridQRGCorrel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridIntervalCorrel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericQRG)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericWideIntervals)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericIntervals)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer2)).BeginInit();
            this.splitContainer2.Panel1.SuspendLayout();
            this.splitContainer2.Panel2.SuspendLayout();
            this.splitContainer2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer3)).BeginInit();
            this.splitContainer3.Panel1.SuspendLayout();
            this.splitContainer3.Panel2.SuspendLayout();
            this.splitContainer3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureSonogramNDB)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chartAggregateNDB)).BeginInit();
            this.panel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chartCorrelByQRG)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chartCorrelByInterval)).BeginInit();
            this.panel4.SuspendLayout();
            this.SuspendLayout();
            // 
            // dataGridView1
            // 
            this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView1.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.N,
            this.REU,
            this.REU_Last,
            this.REU_Total,
            this.REU_HeardIN,
            this.ShortFROM,
            this.KHZ,
            this.ID,
            this.ITU,
            this.Azimuth,
            this.Distance,
            this.PassportQRG,
            this.BestCorrel,
            this.BestQRG,
            this.BestSec,
            this.Offset,
            this.Sec,
            this.LastRec,
            this.Selected,
            this.GoodPass,
            this.DoublePass,
            this.BadPass,
            this.PathCol});
            this.dataGridView1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridView1.Location = new System.Drawing.Point(0, 107);
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.RowHeadersVisible = false;
            this.dataGridView1.Size = new System.Drawing.Size(777, 826);
            this.dataGridView1.TabIndex = 0;
            this.dataGridView1.CellMouseDown += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dataGridView1_CellMouseDown);
            this.dataGridView1.CellStateChanged += new System.Windows.Forms.DataGridViewCellStateChangedEventHandler(this.dataGridView1_CellStateChanged);
            this.dataGridView1.ColumnHeaderMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dataGridView1_ColumnHeaderMouseClick);
            // 
            // buttonSearch
            // 
            this.buttonSearch.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonSearch.Enabled = false;
            this.buttonSearch.Location = new System.Drawing.Point(289, 2);
            this.buttonSearch.Name = "buttonSearch";
            this.buttonSearch.Size = new System.Drawing.Size(117, 23);
            this.buttonSearch.TabIndex = 1;
            this.buttonSearch.Text = "Search All";
            this.buttonSearch.UseVisualStyleBackColor = true;
            this.buttonSearch.Click += new System.EventHandler(this.buttonSearch_Click);
            // 
            // pictureSonogramPassport
            // 
            this.pictureSonogramPassport.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pictureSonogramPassport.Location = new System.Drawing.Point(0, 0);
            this.pictureSonogramPassport.Name = "pictureSonogramPassport";
            this.pictureSonogramPassport.Size = new System.Drawing.Size(577, 81);
            this.pictureSonogramPassport.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureSonogramPassport.TabIndex = 2;
            this.pictureSonogramPassport.TabStop = false;
            // 
            // chartAggregatePassport
            // 
            chartArea1.AxisX.Minimum = 0D;
            chartArea1.AxisY.IntervalAutoMode = System.Windows.Forms.DataVisualization.Charting.IntervalAutoMode.VariableCount;
            chartArea1.Name = "ChartArea1";
            this.chartAggregatePassport.ChartAreas.Add(chartArea1);
            this.chartAggregatePassport.Dock = System.Windows.Forms.DockStyle.Top;
            this.chartAggregatePassport.Location = new System.Drawing.Point(0, 0);
            this.chartAggregatePassport.Margin = new System.Windows.Forms.Padding(4);
            this.chartAggregatePassport.Name = "chartAggregatePassport";
            series1.ChartArea = "ChartArea1";
            series1.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Line;
            series1.Name = "Series1";
            series2.BorderWidth = 3;
            series2.ChartArea = "ChartArea1";
            series2.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Line;
            series2.Name = "Series2";
            series3.ChartArea = "ChartArea1";
            series3.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Area;
            series3.Name = "Series3";
            series4.BorderWidth = 3;
            series4.ChartArea = "ChartArea1";
            series4.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Line;
            series4.Name = "Series4";
            this.chartAggregatePassport.Series.Add(series1);
            this.chartAggregatePassport.Series.Add(series2);
            this.chartAggregatePassport.Series.Add(series3);
            this.chartAggregatePassport.Series.Add(series4);
            this.chartAggregatePassport.Size = new System.Drawing.Size(577, 115);
            this.chartAggregatePassport.TabIndex = 35;
            this.chartAggregatePassport.TabStop = false;
            this.chartAggregatePassport.Text = "chart1";
            // 
            // dataGridQRGCorrel
            // 
            this.dataGridQRGCorrel.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridQRGCorrel.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.QRG_N,
            this.QRG,
            this.Correl});
            this.dataGridQRGCorrel.Dock = System.Windows.Forms.DockStyle.Top;
            this.dataGridQRGCorrel.Location = new System.Drawing.Point(0, 0);
            this.dataGridQRGCorrel.Name = "dataGridQRGCorrel";
            this.dataGridQRGCorrel.RowHeadersVisible = false;
            this.dataGridQRGCorrel.Size = new System.Drawing.Size(200, 172);
            this.dataGridQRGCorrel.TabIndex = 36;
            this.dataGridQRGCorrel.CellStateChanged += new System.Windows.Forms.DataGridViewCellStateChangedEventHandler(this.dataGridQRGCorrel_CellStateChanged);
            // 
            // QRG_N
            // 
            this.QRG_N.HeaderText = "QRG_N";
            this.QRG_N.Name = "QRG_N";
            this.QRG_N.Visible = false;
            // 
            // QRG
            // 
            this.QRG.HeaderText = "QRG";
            this.QRG.Name = "QRG";
            this.QRG.Width = 70;
            // 
            // Correl
            // 
            this.Correl.HeaderText = "Correl";
            this.Correl.Name = "Correl";
            this.Correl.Width = 70;
            // 
            // dataGridIntervalCorrel
            // 
            this.dataGridIntervalCorrel.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridIntervalCorrel.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Interval_N,
            this.Interval,
            this.IntCorrel});
            this.dataGridIntervalCorrel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridIntervalCorrel.Location = new System.Drawing.Point(0, 172);
            this.dataGridIntervalCorrel.Name = "dataGridIntervalCorrel";
            this.dataGridIntervalCorrel.RowHeadersVisible = false;
            this.dataGridIntervalCorrel.Size = new System.Drawing.Size(200, 338);
            this.dataGridIntervalCorrel.TabIndex = 37;
            this.dataGridIntervalCorrel.CellStateChanged += new System.Windows.Forms.DataGridViewCellStateChangedEventHandler(this.dataGridIntervalCorrel_CellStateChanged);
            // 
            // Interval_N
            // 
            this.Interval_N.HeaderText = "Interval_N";
            this.Interval_N.Name = "Interval_N";
            this.Interval_N.Visible = false;
            // 
            // Interval
            // 
            this.Interval.HeaderText = "Interval";
            this.Interval.Name = "Interval";
            this.Interval.Width = 70;
            // 
            // IntCorrel
            // 
            this.IntCorrel.HeaderText = "Correl";
            this.IntCorrel.Name = "IntCorrel";
            this.IntCorrel.Width = 70;
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Location = new System.Drawing.Point(0, 0);
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.dataGridView1);
            this.splitContainer1.Panel1.Controls.Add(this.panel1);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.splitContainer2);
            this.splitContainer1.Size = new System.Drawing.Size(1358, 933);
            this.splitContainer1.SplitterDistance = 777;
            this.splitContainer1.TabIndex = 38;
            // 
            // panel1
            // 
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panel1.Controls.Add(this.buttonShowPassportsList);
            this.panel1.Controls.Add(this.buttonSelectNew);
            this.panel1.Controls.Add(this.checkShowOnlySelected);
            this.panel1.Controls.Add(this.buttonSaveGoodBadMarks);
            this.panel1.Controls.Add(this.buttonUnselectAll);
            this.panel1.Controls.Add(this.panel2);
            this.panel1.Controls.Add(this.buttonShowMap);
            this.panel1.Controls.Add(this.buttonMakeREU);
            this.panel1.Controls.Add(this.buttonSelect07_08);
            this.panel1.Controls.Add(this.buttonSelectOver08);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(777, 107);
            this.panel1.TabIndex = 1;
            // 
            // buttonShowPassportsList
            // 
            this.buttonShowPassportsList.Location = new System.Drawing.Point(281, 78);
            this.buttonShowPassportsList.Name = "buttonShowPassportsList";
            this.buttonShowPassportsList.Size = new System.Drawing.Size(75, 23);
            this.buttonShowPassportsList.TabIndex = 9;
            this.buttonShowPassportsList.Text = "button1";
            this.buttonShowPassportsList.UseVisualStyleBackColor = true;
            this.buttonShowPassportsList.Click += new System.EventHandler(this.buttonShowPassportsList_Click);
            // 
            // buttonSelectNew
            // 
            this.buttonSelectNew.Location = new System.Drawing.Point(200, 3);
            this.buttonSelectNew.Name = "buttonSelectNew";
            this.buttonSelectNew.Size = new System.Drawing.Size(79, 23);
            this.buttonSelectNew.TabIndex = 8;
            this.buttonSelectNew.Text = "Select New";
            this.buttonSelectNew.UseVisualStyleBackColor = true;
            this.buttonSelectNew.Click += new System.EventHandler(this.buttonSelectNew_Click);
            // 
            // checkShowOnlySelected
            // 
            this.checkShowOnlySelected.AutoSize = true;
            this.checkShowOnlySelected.Location = new System.Drawing.Point(3, 32);
            this.checkShowOnlySelected.Name = "checkShowOnlySelected";
            this.checkShowOnlySelected.Size = new System.Drawing.Size(118, 17);
            this.checkShowOnlySelected.TabIndex = 7;
            this.checkShowOnlySelected.Text = "Show only selected";
            this.checkShowOnlySelected.UseVisualStyleBackColor = true;
            this.checkShowOnlySelected.CheckedChanged += new System.EventHandler(this.checkShowOnlySelected_CheckedChanged);
            // 
            // buttonSaveGoodBadMarks
            // 
            this.buttonSaveGoodBadMarks.Location = new System.Drawing.Point(3, 78);
            this.buttonSaveGoodBadMarks.Name = "buttonSaveGoodBadMarks";
            this.buttonSaveGoodBadMarks.Size = new System.Drawing.Size(239, 23);
            this.buttonSaveGoodBadMarks.TabIndex = 6;
            this.buttonSaveGoodBadMarks.Text = "Save P.Good and P.Bad marks for passports";
            this.buttonSaveGoodBadMarks.UseVisualStyleBackColor = true;
            this.buttonSaveGoodBadMarks.Click += new System.EventHandler(this.buttonSaveGoodBadMarks_Click);
            // 
            // buttonUnselectAll
            // 
            this.buttonUnselectAll.Location = new System.Drawing.Point(3, 54);
            this.buttonUnselectAll.Name = "buttonUnselectAll";
            this.buttonUnselectAll.Size = new System.Drawing.Size(90, 23);
            this.buttonUnselectAll.TabIndex = 5;
            this.buttonUnselectAll.Text = "Unselect All";
            this.buttonUnselectAll.UseVisualStyleBackColor = true;
            this.buttonUnselectAll.Click += new System.EventHandler(this.buttonUnselectAll_Click);
            // 
            // panel2
            // 
            this.panel2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel2.Controls.Add(this.checkDontUseBad);
            this.panel2.Controls.Add(this.numericQRG);
            this.panel2.Controls.Add(this.numericWideIntervals);
            this.panel2.Controls.Add(this.numericIntervals);
            this.panel2.Controls.Add(this.checkStepByTilt);
            this.panel2.Controls.Add(this.checkOptimizeQRG);
            this.panel2.Controls.Add(this.label3);
            this.panel2.Controls.Add(this.label2);
            this.panel2.Controls.Add(this.label1);
            this.panel2.Controls.Add(this.buttonSearchUnselected);
            this.panel2.Controls.Add(this.buttonSearch);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Right;
            this.panel2.Location = new System.Drawing.Point(362, 0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(411, 103);
            this.panel2.TabIndex = 4;
            // 
            // checkDontUseBad
            // 
            this.checkDontUseBad.AutoSize = true;
            this.checkDontUseBad.Checked = true;
            this.checkDontUseBad.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkDontUseBad.Location = new System.Drawing.Point(206, 61);
            this.checkDontUseBad.Name = "checkDontUseBad";
            this.checkDontUseBad.Size = new System.Drawing.Size(200, 17);
            this.checkDontUseBad.TabIndex = 11;
            this.checkDontUseBad.Text = "Do not use passports marked as Bad";
            this.checkDontUseBad.UseVisualStyleBackColor = true;
            // 
            // numericQRG
            // 
            this.numericQRG.Enabled = false;
            this.numericQRG.Increment = new decimal(new int[] {
            5,
            0,
            0,
            0});
            this.numericQRG.Location = new System.Drawing.Point(167, 34);
            this.numericQRG.Maximum = new decimal(new int[] {
            500,
            0,
            0,
            0});
            this.numericQRG.Minimum = new decimal(new int[] {
            5,
            0,
            0,
            0});
            this.numericQRG.Name = "numericQRG";
            this.numericQRG.Size = new System.Drawing.Size(65, 20);
            this.numericQRG.TabIndex = 10;
            this.numericQRG.Value = new decimal(new int[] {
            25,
            0,
            0,
            0});
            // 
            // numericWideIntervals
            // 
            this.numericWideIntervals.Enabled = false;
            this.numericWideIntervals.Increment = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.numericWideIntervals.Location = new System.Drawing.Point(167, 17);
            this.numericWideIntervals.Maximum = new decimal(new int[] {
            3000,
            0,
            0,
            0});
            this.numericWideIntervals.Minimum = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.numericWideIntervals.Name = "numericWideIntervals";
            this.numericWideIntervals.Size = new System.Drawing.Size(65, 20);
            this.numericWideIntervals.TabIndex = 9;
            this.numericWideIntervals.Value = new decimal(new int[] {
            300,
            0,
            0,
            0});
            // 
            // numericIntervals
            // 
            this.numericIntervals.Enabled = false;
            this.numericIntervals.Location = new System.Drawing.Point(167, 0);
            this.numericIntervals.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.numericIntervals.Minimum = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.numericIntervals.Name = "numericIntervals";
            this.numericIntervals.Size = new System.Drawing.Size(65, 20);
            this.numericIntervals.TabIndex = 8;
            this.numericIntervals.Value = new decimal(new int[] {
            100,
            0,
            0,
            0});
            // 
            // checkStepByTilt
            // 
            this.checkStepByTilt.AutoSize = true;
            this.checkStepByTilt.Location = new System.Drawing.Point(6, 80);
            this.checkStepByTilt.Name = "checkStepByTilt";
            this.checkStepByTilt.Size = new System.Drawing.Size(357, 17);
            this.checkStepByTilt.TabIndex = 7;
            this.checkStepByTilt.Text = "Make step equal to convolution tilt around 25 ms (50 ms on Wide side)";
            this.checkStepByTilt.UseVisualStyleBackColor = true;
            this.checkStepByTilt.Visible = false;
            // 
            // checkOptimizeQRG
            // 
            this.checkOptimizeQRG.AutoSize = true;
            this.checkOptimizeQRG.Location = new System.Drawing.Point(6, 57);
            this.checkOptimizeQRG.Name = "checkOptimizeQRG";
            this.checkOptimizeQRG.Size = new System.Drawing.Size(171, 17);
            this.checkOptimizeQRG.TabIndex = 6;
            this.checkOptimizeQRG.Text = "Optimized QRG Search (faster)";
            this.checkOptimizeQRG.UseVisualStyleBackColor = true;
            this.checkOptimizeQRG.Visible = false;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(3, 34);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(64, 13);
            this.label3.TabIndex = 5;
            this.label3.Text = "QRG +/- Hz";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(3, 17);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(148, 13);
            this.label2.TabIndex = 4;
            this.label2.Text = "W.Intervals +/- ms (3 ms step)";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(3, 3);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(131, 13);
            this.label1.TabIndex = 3;
            this.label1.Text = "Intervals +/- ms (1ms step)";
            // 
            // buttonSearchUnselected
            // 
            this.buttonSearchUnselected.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonSearchUnselected.Location = new System.Drawing.Point(289, 29);
            this.buttonSearchUnselected.Name = "buttonSearchUnselected";
            this.buttonSearchUnselected.Size = new System.Drawing.Size(117, 23);
            this.buttonSearchUnselected.TabIndex = 2;
            this.buttonSearchUnselected.Text = "Search Unselected";
            this.buttonSearchUnselected.UseVisualStyleBackColor = true;
            this.buttonSearchUnselected.Click += new System.EventHandler(this.buttonSearchUnselected_Click);
            // 
            // buttonShowMap
            // 
            this.buttonShowMap.Location = new System.Drawing.Point(281, 54);
            this.buttonShowMap.Name = "buttonShowMap";
            this.buttonShowMap.Size = new System.Drawing.Size(75, 23);
            this.buttonShowMap.TabIndex = 3;
            this.buttonShowMap.Text = "Show Map";
            this.buttonShowMap.UseVisualStyleBackColor = true;
            this.buttonShowMap.Click += new System.EventHandler(this.buttonShowMap_Click);
            // 
            // buttonMakeREU
            // 
            this.buttonMakeREU.Location = new System.Drawing.Point(285, 3);
            this.buttonMakeREU.Name = "buttonMakeREU";
            this.buttonMakeREU.Size = new System.Drawing.Size(75, 23);
            this.buttonMakeREU.TabIndex = 2;
            this.buttonMakeREU.Text = "Make REU";
            this.buttonMakeREU.UseVisualStyleBackColor = true;
            this.buttonMakeREU.Click += new System.EventHandler(this.buttonMakeREU_Click);
            // 
            // buttonSelect07_08
            // 
            this.buttonSelect07_08.Location = new System.Drawing.Point(99, 3);
            this.buttonSelect07_08.Name = "buttonSelect07_08";
            this.buttonSelect07_08.Size = new System.Drawing.Size(95, 23);
            this.buttonSelect07_08.TabIndex = 1;
            this.buttonSelect07_08.Text = "Select 0.7..0.85";
            this.buttonSelect07_08.UseVisualStyleBackColor = true;
            this.buttonSelect07_08.Click += new System.EventHandler(this.buttonSelect07_08_Click);
            // 
            // buttonSelectOver08
            // 
            this.buttonSelectOver08.Location = new System.Drawing.Point(3, 3);
            this.buttonSelectOver08.Name = "buttonSelectOver08";
            this.buttonSelectOver08.Size = new System.Drawing.Size(90, 23);
            this.buttonSelectOver08.TabIndex = 0;
            this.buttonSelectOver08.Text = "Select > 0.85";
            this.buttonSelectOver08.UseVisualStyleBackColor = true;
            this.buttonSelectOver08.Click += new System.EventHandler(this.buttonSelectOver08_Click);
            // 
            // splitContainer2
            // 
            this.splitContainer2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer2.Location = new System.Drawing.Point(0, 0);
            this.splitContainer2.Name = "splitContainer2";
            this.splitContainer2.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer2.Panel1
            // 
            this.splitContainer2.Panel1.Controls.Add(this.splitContainer3);
            // 
            // splitContainer2.Panel2
            // 
            this.splitContainer2.Panel2.Controls.Add(this.panel3);
            this.splitContainer2.Panel2.Controls.Add(this.panel4);
            this.splitContainer2.Size = new System.Drawing.Size(577, 933);
            this.splitContainer2.SplitterDistance = 419;
            this.splitContainer2.TabIndex = 0;
            // 
            // splitContainer3
            // 
            this.splitContainer3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer3.Location = new System.Drawing.Point(0, 0);
            this.splitContainer3.Name = "splitContainer3";
            this.splitContainer3.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer3.Panel1
            // 
            this.splitContainer3.Panel1.Controls.Add(this.pictureSonogramPassport);
            this.splitContainer3.Panel1.Controls.Add(this.pictureSonogramNDB);
            // 
            // splitContainer3.Panel2
            // 
            this.splitContainer3.Panel2.AutoScroll = true;
            this.splitContainer3.Panel2.Controls.Add(this.chartAggregateNDB);
            this.splitContainer3.Panel2.Controls.Add(this.chartAggregatePassport);
            this.splitContainer3.Size = new System.Drawing.Size(577, 419);
            this.splitContainer3.SplitterDistance = 181;
            this.splitContainer3.TabIndex = 0;
            // 
            // pictureSonogramNDB
            // 
            this.pictureSonogramNDB.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pictureSonogramNDB.Location = new System.Drawing.Point(0, 80);
            this.pictureSonogramNDB.Name = "pictureSonogramNDB";
            this.pictureSonogramNDB.Size = new System.Drawing.Size(577, 98);
            this.pictureSonogramNDB.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureSonogramNDB.TabIndex = 38;
            this.pictureSonogramNDB.TabStop = false;
            // 
            // chartAggregateNDB
            // 
            chartArea2.AxisX.Minimum = 0D;
            chartArea2.AxisY.IntervalAutoMode = System.Windows.Forms.DataVisualization.Charting.IntervalAutoMode.VariableCount;
            chartArea2.Name = "ChartArea1";
            this.chartAggregateNDB.ChartAreas.Add(chartArea2);
            this.chartAggregateNDB.Dock = System.Windows.Forms.DockStyle.Fill;
            this.chartAggregateNDB.Location = new System.Drawing.Point(0, 115);
            this.chartAggregateNDB.Margin = new System.Windows.Forms.Padding(4);
            this.chartAggregateNDB.Name = "chartAggregateNDB";
            series5.ChartArea = "ChartArea1";
            series5.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Line;
            series5.Name = "Series1";
            series6.BorderWidth = 3;
            series6.ChartArea = "ChartArea1";
            series6.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Line;
            series6.Name = "Series2";
            series7.ChartArea = "ChartArea1";
            series7.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Area;
            series7.Name = "Series3";
            series8.BorderWidth = 3;
            series8.ChartArea = "ChartArea1";
            series8.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Line;
            series8.Name = "Series4";
            this.chartAggregateNDB.Series.Add(series5);
            this.chartAggregateNDB.Series.Add(series6);
            this.chartAggregateNDB.Series.Add(series7);
            this.chartAggregateNDB.Series.Add(series8);
            this.chartAggregateNDB.Size = new System.Drawing.Size(577, 119);
            this.chartAggregateNDB.TabIndex = 42;
            this.chartAggregateNDB.TabStop = false;
            this.chartAggregateNDB.Text = "chart1";
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.chartCorrelByQRG);
            this.panel3.Controls.Add(this.chartCorrelByInterval);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel3.Location = new System.Drawing.Point(200, 0);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(377, 510);
            this.panel3.TabIndex = 42;
            // 
            // chartCorrelByQRG
            // 
            chartArea3.AxisY.IntervalAutoMode = System.Windows.Forms.DataVisualization.Charting.IntervalAutoMode.VariableCount;
            chartArea3.Name = "ChartArea1";
            this.chartCorrelByQRG.ChartAreas.Add(chartArea3);
            this.chartCorrelByQRG.Dock = System.Windows.Forms.DockStyle.Top;
            this.chartCorrelByQRG.Location = new System.Drawing.Point(0, 150);
            this.chartCorrelByQRG.Margin = new System.Windows.Forms.Padding(4);
            this.chartCorrelByQRG.Name = "chartCorrelByQRG";
            series9.ChartArea = "ChartArea1";
            series9.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Line;
            series9.Name = "Series1";
            series10.BorderWidth = 3;
            series10.ChartArea = "ChartArea1";
            series10.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Line;
            series10.Name = "Series2";
            this.chartCorrelByQRG.Series.Add(series9);
            this.chartCorrelByQRG.Series.Add(series10);
            this.chartCorrelByQRG.Size = new System.Drawing.Size(377, 144);
            this.chartCorrelByQRG.TabIndex = 39;
            this.chartCorrelByQRG.TabStop = false;
            this.chartCorrelByQRG.Text = "chart1";
            // 
            // chartCorrelByInterval
            // 
            chartArea4.AxisX.MajorGrid.Interval = 10D;
            chartArea4.AxisY.IntervalAutoMode = System.Windows.Forms.DataVisualization.Charting.IntervalAutoMode.VariableCount;
            chartArea4.Name = "ChartArea1";
            this.chartCorrelByInterval.ChartAreas.Add(chartArea4);
            this.chartCorrelByInterval.Dock = System.Windows.Forms.DockStyle.Top;
            this.chartCorrelByInterval.Location = new System.Drawing.Point(0, 0);
            this.chartCorrelByInterval.Margin = new System.Windows.Forms.Padding(4);
            this.chartCorrelByInterval.Name = "chartCorrelByInterval";
            series11.ChartArea = "ChartArea1";
            series11.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Line;
            series11.Name = "Series1";
            series12.BorderWidth = 3;
            series12.ChartArea = "ChartArea1";
            series12.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Line;
            series12.Name = "Series2";
            this.chartCorrelByInterval.Series.Add(series11);
            this.chartCorrelByInterval.Series.Add(series12);
            this.chartCorrelByInterval.Size = new System.Drawing.Size(377, 150);
            this.chartCorrelByInterval.TabIndex = 40;
            this.chartCorrelByInterval.TabStop = false;
            this.chartCorrelByInterval.Text = "chart1";
            // 
            // panel4
            // 
            this.panel4.Controls.Add(this.dataGridIntervalCorrel);
            this.panel4.Controls.Add(this.dataGridQRGCorrel);
            this.panel4.Dock = System.Windows.Forms.DockStyle.Left;
            this.panel4.Location = new System.Drawing.Point(0, 0);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(200, 510);
            this.panel4.TabIndex = 43;
            // 
            // N
            // 
            this.N.HeaderText = "N";
            this.N.Name = "N";
            this.N.Width = 30;
            // 
            // REU
            // 
            this.REU.HeaderText = "REU";
            this.REU.Name = "REU";
            this.REU.Width = 70;
            // 
            // REU_Last
            // 
            this.REU_Last.HeaderText = "REU Last";
            this.REU_Last.Name = "REU_Last";
            this.REU_Last.Width = 50;
            // 
            // REU_Total
            // 
            this.REU_Total.HeaderText = "REU Logs";
            this.REU_Total.Name = "REU_Total";
            this.REU_Total.Width = 30;
            // 
            // REU_HeardIN
            // 
            this.REU_HeardIN.HeaderText = "Heard";
            this.REU_HeardIN.Name = "REU_HeardIN";
            this.REU_HeardIN.Width = 50;
            // 
            // ShortFROM
            // 
            this.ShortFROM.HeaderText = "From";
            this.ShortFROM.Name = "ShortFROM";
            this.ShortFROM.Width = 50;
            // 
            // KHZ
            // 
            this.KHZ.HeaderText = "KHZ";
            this.KHZ.Name = "KHZ";
            this.KHZ.Width = 50;
            // 
            // ID
            // 
            this.ID.HeaderText = "ID";
            this.ID.Name = "ID";
            this.ID.Width = 50;
            // 
            // ITU
            // 
            this.ITU.HeaderText = "ITU";
            this.ITU.Name = "ITU";
            this.ITU.Width = 50;
            // 
            // Azimuth
            // 
            this.Azimuth.HeaderText = "Azimuth";
            this.Azimuth.Name = "Azimuth";
            this.Azimuth.Width = 50;
            // 
            // Distance
            // 
            this.Distance.HeaderText = "Distance";
            this.Distance.Name = "Distance";
            this.Distance.Width = 50;
            // 
            // col_dB
            // 
            dataGridViewCellStyle1.Format = "F1";
            this.col_dB.DefaultCellStyle = dataGridViewCellStyle1;
            this.col_dB.HeaderText = "dB";
            this.col_dB.Name = "col_dB";
            this.col_dB.Width = 38;
            // 
            // PassportQRG
            // 
            this.PassportQRG.HeaderText = "QRG";
            this.PassportQRG.Name = "PassportQRG";
            this.PassportQRG.Width = 60;
            // 
            // BestCorrel
            // 
            dataGridViewCellStyle2.Format = "F2";
            this.BestCorrel.DefaultCellStyle = dataGridViewCellStyle2;
            this.BestCorrel.HeaderText = "BestCorrel";
            this.BestCorrel.Name = "BestCorrel";
            this.BestCorrel.Width = 50;
            // 
            // BestQRG
            // 
            dataGridViewCellStyle3.Format = "F0";
            this.BestQRG.DefaultCellStyle = dataGridViewCellStyle3;
            this.BestQRG.HeaderText = "BestQRG";
            this.BestQRG.Name = "BestQRG";
            this.BestQRG.Width = 50;
            // 
            // BestSec
            // 
            dataGridViewCellStyle4.Format = "F0";
            this.BestSec.DefaultCellStyle = dataGridViewCellStyle4;
            this.BestSec.HeaderText = "BestMs";
            this.BestSec.Name = "BestSec";
            this.BestSec.Width = 50;
            // 
            // Offset
            // 
            this.Offset.HeaderText = "Offset";
            this.Offset.Name = "Offset";
            this.Offset.Width = 50;
            // 
            // Sec
            // 
            dataGridViewCellStyle5.Format = "F3";
            this.Sec.DefaultCellStyle = dataGridViewCellStyle5;
            this.Sec.HeaderText = "Sec";
            this.Sec.Name = "Sec";
            this.Sec.Width = 50;
            // 
            // LastRec
            // 
            this.LastRec.HeaderText = "LastRec";
            this.LastRec.Name = "LastRec";
            this.LastRec.Width = 70;
            // 
            // Selected
            // 
            this.Selected.HeaderText = "Select";
            this.Selected.Name = "Selected";
            this.Selected.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.Selected.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.Selected.Width = 50;
            // 
            // GoodPass
            // 
            this.GoodPass.HeaderText = "P.Good";
            this.GoodPass.Name = "GoodPass";
            this.GoodPass.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.GoodPass.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.GoodPass.Width = 40;
            // 
            // DoublePass
            // 
            this.DoublePass.HeaderText = "P.Double";
            this.DoublePass.Name = "DoublePass";
            this.DoublePass.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.DoublePass.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.DoublePass.Width = 40;
            // 
            // BadPass
            // 
            this.BadPass.HeaderText = "P.Bad";
            this.BadPass.Name = "BadPass";
            this.BadPass.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.BadPass.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.BadPass.Width = 50;
            // 
            // PathCol
            // 
            this.PathCol.HeaderText = "Path";
            this.PathCol.Name = "PathCol";
            // 
            // PassportSearch
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1358, 933);
            this.Controls.Add(this.splitContainer1);
            this.Name = "PassportSearch";
            this.Text = "PassportSearch";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.PassportSearch_FormClosing);
            this.Load += new System.EventHandler(this.PassportSearch_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureSonogramPassport)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chartAggregatePassport)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridQRGCorrel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridIntervalCorrel)).EndInit();
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericQRG)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericWideIntervals)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericIntervals)).EndInit();
            this.splitContainer2.Panel1.ResumeLayout(false);
            this.splitContainer2.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer2)).EndInit();
            this.splitContainer2.ResumeLayout(false);
            this.splitContainer3.Panel1.ResumeLayout(false);
            this.splitContainer3.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer3)).EndInit();
            this.splitContainer3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureSonogramNDB)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chartAggregateNDB)).EndInit();
            this.panel3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.chartCorrelByQRG)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chartCorrelByInterval)).EndInit();
            this.panel4.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.DataGridView dataGridView1;
        private System.Windows.Forms.Button buttonSearch;
        private System.Windows.Forms.PictureBox pictureSonogramPassport;
        public System.Windows.Forms.DataVisualization.Charting.Chart chartAggregatePassport;
        private System.Windows.Forms.DataGridView dataGridQRGCorrel;
        private System.Windows.Forms.DataGridView dataGridIntervalCorrel;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.SplitContainer splitContainer2;
        private System.Windows.Forms.SplitContainer splitContainer3;
        public System.Windows.Forms.DataVisualization.Charting.Chart chartCorrelByQRG;
        private System.Windows.Forms.PictureBox pictureSonogramNDB;
        public System.Windows.Forms.DataVisualization.Charting.Chart chartCorrelByInterval;
        private System.Windows.Forms.DataGridViewTextBoxColumn QRG_N;
        private System.Windows.Forms.DataGridViewTextBoxColumn QRG;
        private System.Windows.Forms.DataGridViewTextBoxColumn Correl;
        private System.Windows.Forms.DataGridViewTextBoxColumn Interval_N;
        private System.Windows.Forms.DataGridViewTextBoxColumn Interval;
        private System.Windows.Forms.DataGridViewTextBoxColumn IntCorrel;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Button buttonUnselectAll;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.NumericUpDown numericQRG;
        private System.Windows.Forms.NumericUpDown numericWideIntervals;
        private System.Windows.Forms.NumericUpDown numericIntervals;
        private System.Windows.Forms.CheckBox checkStepByTilt;
        private System.Windows.Forms.CheckBox checkOptimizeQRG;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button buttonSearchUnselected;
        private System.Windows.Forms.Button buttonShowMap;
        private System.Windows.Forms.Button buttonMakeREU;
        private System.Windows.Forms.Button buttonSelect07_08;
        private System.Windows.Forms.Button buttonSelectOver08;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Panel panel4;
        public System.Windows.Forms.DataVisualization.Charting.Chart chartAggregateNDB;
        private System.Windows.Forms.Button buttonSaveGoodBadMarks;
        private System.Windows.Forms.CheckBox checkDontUseBad;
        private System.Windows.Forms.CheckBox checkShowOnlySelected;
        private System.Windows.Forms.Button buttonSelectNew;
        private System.Windows.Forms.Button buttonShowPassportsList;
        private System.Windows.Forms.DataGridViewTextBoxColumn N;
        private System.Windows.Forms.DataGridViewTextBoxColumn REU;
        private System.Windows.Forms.DataGridViewTextBoxColumn REU_Last;
        private System.Windows.Forms.DataGridViewTextBoxColumn REU_Total;
        private System.Windows.Forms.DataGridViewTextBoxColumn REU_HeardIN;
        private System.Windows.Forms.DataGridViewTextBoxColumn ShortFROM;
        private System.Windows.Forms.DataGridViewTextBoxColumn KHZ;
        private System.Windows.Forms.DataGridViewTextBoxColumn ID;
        private System.Windows.Forms.DataGridViewTextBoxColumn ITU;
        private System.Windows.Forms.DataGridViewTextBoxColumn Azimuth;
        private System.Windows.Forms.DataGridViewTextBoxColumn Distance;
        private System.Windows.Forms.DataGridViewTextBoxColumn col_dB;
        private System.Windows.Forms.DataGridViewTextBoxColumn PassportQRG;
        private System.Windows.Forms.DataGridViewTextBoxColumn BestCorrel;
        private System.Windows.Forms.DataGridViewTextBoxColumn BestQRG;
        private System.Windows.Forms.DataGridViewTextBoxColumn BestSec;
        private System.Windows.Forms.DataGridViewTextBoxColumn Offset;
        private System.Windows.Forms.DataGridViewTextBoxColumn Sec;
        private System.Windows.Forms.DataGridViewTextBoxColumn LastRec;
        private System.Windows.Forms.DataGridViewCheckBoxColumn Selected;
        private System.Windows.Forms.DataGridViewCheckBoxColumn GoodPass;
        private System.Windows.Forms.DataGridViewCheckBoxColumn DoublePass;
        private System.Windows.Forms.DataGridViewCheckBoxColumn BadPass;
        private System.Windows.Forms.DataGridViewTextBoxColumn PathCol;
    }
}
