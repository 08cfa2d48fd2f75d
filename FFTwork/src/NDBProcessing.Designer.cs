namespace FFTwork
{
    partial class NDBProcessing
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
            this.panelSettings = new System.Windows.Forms.Panel();
            this.panelProgress = new System.Windows.Forms.Panel();
            this.listFiles = new System.Windows.Forms.ListBox();
            this.buttonAddFiles = new System.Windows.Forms.Button();
            this.labelOutputDir = new System.Windows.Forms.Label();
            this.textOutputDir = new System.Windows.Forms.TextBox();
            this.buttonOutputDir = new System.Windows.Forms.Button();
            this.labelFFTSize = new System.Windows.Forms.Label();
            this.comboFFTSize = new System.Windows.Forms.ComboBox();
            this.labelOverlap = new System.Windows.Forms.Label();
            this.numericOverlap = new System.Windows.Forms.NumericUpDown();
            this.labelPrecision = new System.Windows.Forms.Label();
            this.comboPrecision = new System.Windows.Forms.ComboBox();
            this.labelWindow = new System.Windows.Forms.Label();
            this.comboWindow = new System.Windows.Forms.ComboBox();
            this.labelParam = new System.Windows.Forms.Label();
            this.numericParam = new System.Windows.Forms.NumericUpDown();
            this.labelParam2 = new System.Windows.Forms.Label();
            this.numericParam2 = new System.Windows.Forms.NumericUpDown();
            this.labelLowerHz = new System.Windows.Forms.Label();
            this.numericLowerHz = new System.Windows.Forms.NumericUpDown();
            this.labelUpperHz = new System.Windows.Forms.Label();
            this.numericUpperHz = new System.Windows.Forms.NumericUpDown();
            this.labelThreads = new System.Windows.Forms.Label();
            this.numericThreads = new System.Windows.Forms.NumericUpDown();
            this.buttonConvert = new System.Windows.Forms.Button();
            this.labelFFTsPerRead = new System.Windows.Forms.Label();
            this.numericFFTsPerRead = new System.Windows.Forms.NumericUpDown();
            this.checkAreas = new System.Windows.Forms.CheckBox();
            this.labelArea9k = new System.Windows.Forms.Label();
            this.numericArea9k = new System.Windows.Forms.NumericUpDown();
            this.labelArea10k = new System.Windows.Forms.Label();
            this.numericArea10k = new System.Windows.Forms.NumericUpDown();
            this.labelArea1k = new System.Windows.Forms.Label();
            this.numericArea1k = new System.Windows.Forms.NumericUpDown();
            this.labelAreaSpec = new System.Windows.Forms.Label();
            this.numericAreaSpec = new System.Windows.Forms.NumericUpDown();
            this.labelSpecFreqs = new System.Windows.Forms.Label();
            this.textSpecFreqs = new System.Windows.Forms.TextBox();
            this.buttonConvertAll = new System.Windows.Forms.Button();
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            this.labelTime = new System.Windows.Forms.Label();
            this.labelSample = new System.Windows.Forms.Label();
            this.labelDebug = new System.Windows.Forms.Label();
            this.chartSpectrum = new System.Windows.Forms.DataVisualization.Charting.Chart();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.folderBrowserDialog1 = new System.Windows.Forms.FolderBrowserDialog();
            this.panelSettings.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericOverlap)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericParam)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericParam2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericLowerHz)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpperHz)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericThreads)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericFFTsPerRead)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericArea9k)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericArea10k)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericArea1k)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericAreaSpec)).BeginInit();
            this.panelProgress.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chartSpectrum)).BeginInit();
            this.SuspendLayout();
            // 
            // listFiles
            // 
            this.listFiles.FormattingEnabled = true;
            this.listFiles.HorizontalScrollbar = true;
            this.listFiles.Location = new System.Drawing.Point(10, 10);
            this.listFiles.Name = "listFiles";
            this.listFiles.Size = new System.Drawing.Size(310, 95);
            this.listFiles.TabIndex = 0;
            // 
            // buttonAddFiles
            // 
            this.buttonAddFiles.Location = new System.Drawing.Point(10, 110);
            this.buttonAddFiles.Name = "buttonAddFiles";
            this.buttonAddFiles.Size = new System.Drawing.Size(150, 23);
            this.buttonAddFiles.TabIndex = 1;
            this.buttonAddFiles.Text = "Add recordings...";
            this.buttonAddFiles.UseVisualStyleBackColor = true;
            this.buttonAddFiles.Click += new System.EventHandler(this.buttonAddFiles_Click);
            // 
            // labelOutputDir
            // 
            this.labelOutputDir.AutoSize = true;
            this.labelOutputDir.Location = new System.Drawing.Point(10, 140);
            this.labelOutputDir.Name = "labelOutputDir";
            this.labelOutputDir.TabIndex = 2;
            this.labelOutputDir.Text = "Output folder";
            // 
            // textOutputDir
            // 
            this.textOutputDir.Location = new System.Drawing.Point(10, 156);
            this.textOutputDir.Name = "textOutputDir";
            this.textOutputDir.Size = new System.Drawing.Size(225, 20);
            this.textOutputDir.TabIndex = 3;
            // 
            // buttonOutputDir
            // 
            this.buttonOutputDir.Location = new System.Drawing.Point(240, 154);
            this.buttonOutputDir.Name = "buttonOutputDir";
            this.buttonOutputDir.Size = new System.Drawing.Size(80, 23);
            this.buttonOutputDir.TabIndex = 4;
            this.buttonOutputDir.Text = "Folder...";
            this.buttonOutputDir.UseVisualStyleBackColor = true;
            this.buttonOutputDir.Click += new System.EventHandler(this.buttonOutputDir_Click);
            // 
            // labelFFTSize
            // 
            this.labelFFTSize.AutoSize = true;
            this.labelFFTSize.Location = new System.Drawing.Point(10, 189);
            this.labelFFTSize.Name = "labelFFTSize";
            this.labelFFTSize.TabIndex = 5;
            this.labelFFTSize.Text = "FFT size";
            // 
            // comboFFTSize
            // 
            this.comboFFTSize.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboFFTSize.FormattingEnabled = true;
            this.comboFFTSize.Items.AddRange(new object[] {
            "256",
            "512",
            "1024",
            "2048",
            "4096",
            "8192",
            "16384",
            "32768",
            "65536",
            "131072",
            "262144"});
            this.comboFFTSize.Location = new System.Drawing.Point(170, 186);
            this.comboFFTSize.Name = "comboFFTSize";
            this.comboFFTSize.Size = new System.Drawing.Size(150, 21);
            this.comboFFTSize.TabIndex = 6;
            // 
            // labelOverlap
            // 
            this.labelOverlap.AutoSize = true;
            this.labelOverlap.Location = new System.Drawing.Point(10, 215);
            this.labelOverlap.Name = "labelOverlap";
            this.labelOverlap.TabIndex = 7;
            this.labelOverlap.Text = "Overlap, %";
            // 
            // numericOverlap
            // 
            this.numericOverlap.Location = new System.Drawing.Point(170, 212);
            this.numericOverlap.Maximum = new decimal(new int[] { 95, 0, 0, 0 });
            this.numericOverlap.Name = "numericOverlap";
            this.numericOverlap.Size = new System.Drawing.Size(150, 20);
            this.numericOverlap.TabIndex = 8;
            this.numericOverlap.Value = new decimal(new int[] { 50, 0, 0, 0 });
            // 
            // labelPrecision
            // 
            this.labelPrecision.AutoSize = true;
            this.labelPrecision.Location = new System.Drawing.Point(10, 241);
            this.labelPrecision.Name = "labelPrecision";
            this.labelPrecision.TabIndex = 9;
            this.labelPrecision.Text = "Precision";
            // 
            // comboPrecision
            // 
            this.comboPrecision.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboPrecision.FormattingEnabled = true;
            this.comboPrecision.Location = new System.Drawing.Point(170, 238);
            this.comboPrecision.Name = "comboPrecision";
            this.comboPrecision.Size = new System.Drawing.Size(150, 21);
            this.comboPrecision.TabIndex = 10;
            // 
            // labelWindow
            // 
            this.labelWindow.AutoSize = true;
            this.labelWindow.Location = new System.Drawing.Point(10, 267);
            this.labelWindow.Name = "labelWindow";
            this.labelWindow.TabIndex = 11;
            this.labelWindow.Text = "Window function";
            // 
            // comboWindow
            // 
            this.comboWindow.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboWindow.FormattingEnabled = true;
            this.comboWindow.Location = new System.Drawing.Point(170, 264);
            this.comboWindow.Name = "comboWindow";
            this.comboWindow.Size = new System.Drawing.Size(150, 21);
            this.comboWindow.TabIndex = 12;
            // 
            // labelParam
            // 
            this.labelParam.AutoSize = true;
            this.labelParam.Location = new System.Drawing.Point(10, 293);
            this.labelParam.Name = "labelParam";
            this.labelParam.TabIndex = 13;
            this.labelParam.Text = "Window parameter";
            // 
            // numericParam
            // 
            this.numericParam.DecimalPlaces = 3;
            this.numericParam.Location = new System.Drawing.Point(170, 290);
            this.numericParam.Maximum = new decimal(new int[] { 100000, 0, 0, 0 });
            this.numericParam.Minimum = new decimal(new int[] { 100000, 0, 0, -2147483648 });
            this.numericParam.Name = "numericParam";
            this.numericParam.Size = new System.Drawing.Size(150, 20);
            this.numericParam.TabIndex = 14;
            // 
            // labelParam2
            // 
            this.labelParam2.AutoSize = true;
            this.labelParam2.Location = new System.Drawing.Point(10, 319);
            this.labelParam2.Name = "labelParam2";
            this.labelParam2.TabIndex = 15;
            this.labelParam2.Text = "Window parameter 2";
            // 
            // numericParam2
            // 
            this.numericParam2.DecimalPlaces = 3;
            this.numericParam2.Location = new System.Drawing.Point(170, 316);
            this.numericParam2.Maximum = new decimal(new int[] { 100000, 0, 0, 0 });
            this.numericParam2.Minimum = new decimal(new int[] { 100000, 0, 0, -2147483648 });
            this.numericParam2.Name = "numericParam2";
            this.numericParam2.Size = new System.Drawing.Size(150, 20);
            this.numericParam2.TabIndex = 16;
            // 
            // labelLowerHz
            // 
            this.labelLowerHz.AutoSize = true;
            this.labelLowerHz.Location = new System.Drawing.Point(10, 345);
            this.labelLowerHz.Name = "labelLowerHz";
            this.labelLowerHz.TabIndex = 17;
            this.labelLowerHz.Text = "Lower Hz";
            // 
            // numericLowerHz
            // 
            this.numericLowerHz.Location = new System.Drawing.Point(170, 342);
            this.numericLowerHz.Maximum = new decimal(new int[] { 2000000000, 0, 0, 0 });
            this.numericLowerHz.Name = "numericLowerHz";
            this.numericLowerHz.Size = new System.Drawing.Size(150, 20);
            this.numericLowerHz.TabIndex = 18;
            // 
            // labelUpperHz
            // 
            this.labelUpperHz.AutoSize = true;
            this.labelUpperHz.Location = new System.Drawing.Point(10, 371);
            this.labelUpperHz.Name = "labelUpperHz";
            this.labelUpperHz.TabIndex = 19;
            this.labelUpperHz.Text = "Upper Hz";
            // 
            // numericUpperHz
            // 
            this.numericUpperHz.Location = new System.Drawing.Point(170, 368);
            this.numericUpperHz.Maximum = new decimal(new int[] { 2000000000, 0, 0, 0 });
            this.numericUpperHz.Name = "numericUpperHz";
            this.numericUpperHz.Size = new System.Drawing.Size(150, 20);
            this.numericUpperHz.TabIndex = 20;
            // 
            // labelThreads
            // 
            this.labelThreads.AutoSize = true;
            this.labelThreads.Location = new System.Drawing.Point(10, 397);
            this.labelThreads.Name = "labelThreads";
            this.labelThreads.TabIndex = 21;
            this.labelThreads.Text = "Threads";
            // 
            // numericThreads
            // 
            this.numericThreads.Location = new System.Drawing.Point(170, 394);
            this.numericThreads.Maximum = new decimal(new int[] { 256, 0, 0, 0 });
            this.numericThreads.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.numericThreads.Name = "numericThreads";
            this.numericThreads.Size = new System.Drawing.Size(150, 20);
            this.numericThreads.TabIndex = 22;
            this.numericThreads.Value = new decimal(new int[] { 1, 0, 0, 0 });
            // 
            // buttonConvert
            // 
            this.buttonConvert.Location = new System.Drawing.Point(10, 420);
            this.buttonConvert.Name = "buttonConvert";
            this.buttonConvert.Size = new System.Drawing.Size(310, 23);
            this.buttonConvert.TabIndex = 23;
            this.buttonConvert.Text = "Convert selected recording";
            this.buttonConvert.UseVisualStyleBackColor = true;
            this.buttonConvert.Click += new System.EventHandler(this.buttonConvert_Click);
            // 
            // labelFFTsPerRead
            // 
            this.labelFFTsPerRead.AutoSize = true;
            this.labelFFTsPerRead.Location = new System.Drawing.Point(10, 463);
            this.labelFFTsPerRead.Name = "labelFFTsPerRead";
            this.labelFFTsPerRead.TabIndex = 24;
            this.labelFFTsPerRead.Text = "FFTs per read (many)";
            // 
            // numericFFTsPerRead
            // 
            this.numericFFTsPerRead.Location = new System.Drawing.Point(170, 460);
            this.numericFFTsPerRead.Maximum = new decimal(new int[] { 100000, 0, 0, 0 });
            this.numericFFTsPerRead.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.numericFFTsPerRead.Name = "numericFFTsPerRead";
            this.numericFFTsPerRead.Size = new System.Drawing.Size(150, 20);
            this.numericFFTsPerRead.TabIndex = 25;
            this.numericFFTsPerRead.Value = new decimal(new int[] { 64, 0, 0, 0 });
            // 
            // checkAreas
            // 
            this.checkAreas.AutoSize = true;
            this.checkAreas.Location = new System.Drawing.Point(10, 486);
            this.checkAreas.Name = "checkAreas";
            this.checkAreas.TabIndex = 26;
            this.checkAreas.Text = "Only the areas below";
            this.checkAreas.UseVisualStyleBackColor = true;
            // 
            // labelArea9k
            // 
            this.labelArea9k.AutoSize = true;
            this.labelArea9k.Location = new System.Drawing.Point(10, 515);
            this.labelArea9k.Name = "labelArea9k";
            this.labelArea9k.TabIndex = 27;
            this.labelArea9k.Text = "9 kHz areas, +/- Hz";
            // 
            // numericArea9k
            // 
            this.numericArea9k.Location = new System.Drawing.Point(170, 512);
            this.numericArea9k.Maximum = new decimal(new int[] { 100000, 0, 0, 0 });
            this.numericArea9k.Name = "numericArea9k";
            this.numericArea9k.Size = new System.Drawing.Size(150, 20);
            this.numericArea9k.TabIndex = 28;
            this.numericArea9k.Value = new decimal(new int[] { 500, 0, 0, 0 });
            // 
            // labelArea10k
            // 
            this.labelArea10k.AutoSize = true;
            this.labelArea10k.Location = new System.Drawing.Point(10, 541);
            this.labelArea10k.Name = "labelArea10k";
            this.labelArea10k.TabIndex = 29;
            this.labelArea10k.Text = "10 kHz areas, +/- Hz";
            // 
            // numericArea10k
            // 
            this.numericArea10k.Location = new System.Drawing.Point(170, 538);
            this.numericArea10k.Maximum = new decimal(new int[] { 100000, 0, 0, 0 });
            this.numericArea10k.Name = "numericArea10k";
            this.numericArea10k.Size = new System.Drawing.Size(150, 20);
            this.numericArea10k.TabIndex = 30;
            this.numericArea10k.Value = new decimal(new int[] { 500, 0, 0, 0 });
            // 
            // labelArea1k
            // 
            this.labelArea1k.AutoSize = true;
            this.labelArea1k.Location = new System.Drawing.Point(10, 567);
            this.labelArea1k.Name = "labelArea1k";
            this.labelArea1k.TabIndex = 31;
            this.labelArea1k.Text = "1 kHz areas, +/- Hz";
            // 
            // numericArea1k
            // 
            this.numericArea1k.Location = new System.Drawing.Point(170, 564);
            this.numericArea1k.Maximum = new decimal(new int[] { 100000, 0, 0, 0 });
            this.numericArea1k.Name = "numericArea1k";
            this.numericArea1k.Size = new System.Drawing.Size(150, 20);
            this.numericArea1k.TabIndex = 32;
            // 
            // labelAreaSpec
            // 
            this.labelAreaSpec.AutoSize = true;
            this.labelAreaSpec.Location = new System.Drawing.Point(10, 593);
            this.labelAreaSpec.Name = "labelAreaSpec";
            this.labelAreaSpec.TabIndex = 33;
            this.labelAreaSpec.Text = "Special areas, +/- Hz";
            // 
            // numericAreaSpec
            // 
            this.numericAreaSpec.Location = new System.Drawing.Point(170, 590);
            this.numericAreaSpec.Maximum = new decimal(new int[] { 100000, 0, 0, 0 });
            this.numericAreaSpec.Name = "numericAreaSpec";
            this.numericAreaSpec.Size = new System.Drawing.Size(150, 20);
            this.numericAreaSpec.TabIndex = 34;
            this.numericAreaSpec.Value = new decimal(new int[] { 100, 0, 0, 0 });
            // 
            // labelSpecFreqs
            // 
            this.labelSpecFreqs.AutoSize = true;
            this.labelSpecFreqs.Location = new System.Drawing.Point(10, 619);
            this.labelSpecFreqs.Name = "labelSpecFreqs";
            this.labelSpecFreqs.TabIndex = 35;
            this.labelSpecFreqs.Text = "Special frequencies, Hz, by comma";
            // 
            // textSpecFreqs
            // 
            this.textSpecFreqs.Location = new System.Drawing.Point(10, 636);
            this.textSpecFreqs.Name = "textSpecFreqs";
            this.textSpecFreqs.Size = new System.Drawing.Size(310, 20);
            this.textSpecFreqs.TabIndex = 36;
            // 
            // buttonConvertAll
            // 
            this.buttonConvertAll.Location = new System.Drawing.Point(10, 664);
            this.buttonConvertAll.Name = "buttonConvertAll";
            this.buttonConvertAll.Size = new System.Drawing.Size(310, 23);
            this.buttonConvertAll.TabIndex = 37;
            this.buttonConvertAll.Text = "Convert all recordings in one run";
            this.buttonConvertAll.UseVisualStyleBackColor = true;
            this.buttonConvertAll.Click += new System.EventHandler(this.buttonConvertAll_Click);
            // 
            // panelSettings
            // 
            this.panelSettings.Controls.Add(this.listFiles);
            this.panelSettings.Controls.Add(this.buttonAddFiles);
            this.panelSettings.Controls.Add(this.labelOutputDir);
            this.panelSettings.Controls.Add(this.textOutputDir);
            this.panelSettings.Controls.Add(this.buttonOutputDir);
            this.panelSettings.Controls.Add(this.labelFFTSize);
            this.panelSettings.Controls.Add(this.comboFFTSize);
            this.panelSettings.Controls.Add(this.labelOverlap);
            this.panelSettings.Controls.Add(this.numericOverlap);
            this.panelSettings.Controls.Add(this.labelPrecision);
            this.panelSettings.Controls.Add(this.comboPrecision);
            this.panelSettings.Controls.Add(this.labelWindow);
            this.panelSettings.Controls.Add(this.comboWindow);
            this.panelSettings.Controls.Add(this.labelParam);
            this.panelSettings.Controls.Add(this.numericParam);
            this.panelSettings.Controls.Add(this.labelParam2);
            this.panelSettings.Controls.Add(this.numericParam2);
            this.panelSettings.Controls.Add(this.labelLowerHz);
            this.panelSettings.Controls.Add(this.numericLowerHz);
            this.panelSettings.Controls.Add(this.labelUpperHz);
            this.panelSettings.Controls.Add(this.numericUpperHz);
            this.panelSettings.Controls.Add(this.labelThreads);
            this.panelSettings.Controls.Add(this.numericThreads);
            this.panelSettings.Controls.Add(this.buttonConvert);
            this.panelSettings.Controls.Add(this.labelFFTsPerRead);
            this.panelSettings.Controls.Add(this.numericFFTsPerRead);
            this.panelSettings.Controls.Add(this.checkAreas);
            this.panelSettings.Controls.Add(this.labelArea9k);
            this.panelSettings.Controls.Add(this.numericArea9k);
            this.panelSettings.Controls.Add(this.labelArea10k);
            this.panelSettings.Controls.Add(this.numericArea10k);
            this.panelSettings.Controls.Add(this.labelArea1k);
            this.panelSettings.Controls.Add(this.numericArea1k);
            this.panelSettings.Controls.Add(this.labelAreaSpec);
            this.panelSettings.Controls.Add(this.numericAreaSpec);
            this.panelSettings.Controls.Add(this.labelSpecFreqs);
            this.panelSettings.Controls.Add(this.textSpecFreqs);
            this.panelSettings.Controls.Add(this.buttonConvertAll);
            this.panelSettings.Dock = System.Windows.Forms.DockStyle.Left;
            this.panelSettings.Location = new System.Drawing.Point(0, 0);
            this.panelSettings.Name = "panelSettings";
            this.panelSettings.Size = new System.Drawing.Size(330, 697);
            this.panelSettings.TabIndex = 2;
            // 
            // progressBar1
            // 
            this.progressBar1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.progressBar1.Location = new System.Drawing.Point(6, 6);
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new System.Drawing.Size(658, 23);
            this.progressBar1.TabIndex = 0;
            // 
            // labelTime
            // 
            this.labelTime.AutoSize = true;
            this.labelTime.Location = new System.Drawing.Point(6, 36);
            this.labelTime.Name = "labelTime";
            this.labelTime.Size = new System.Drawing.Size(0, 13);
            this.labelTime.TabIndex = 1;
            // 
            // labelSample
            // 
            this.labelSample.AutoSize = true;
            this.labelSample.Location = new System.Drawing.Point(180, 36);
            this.labelSample.Name = "labelSample";
            this.labelSample.Size = new System.Drawing.Size(0, 13);
            this.labelSample.TabIndex = 2;
            // 
            // labelDebug
            // 
            this.labelDebug.AutoSize = true;
            this.labelDebug.Location = new System.Drawing.Point(300, 36);
            this.labelDebug.Name = "labelDebug";
            this.labelDebug.Size = new System.Drawing.Size(0, 13);
            this.labelDebug.TabIndex = 3;
            // 
            // panelProgress
            // 
            this.panelProgress.Controls.Add(this.progressBar1);
            this.panelProgress.Controls.Add(this.labelTime);
            this.panelProgress.Controls.Add(this.labelSample);
            this.panelProgress.Controls.Add(this.labelDebug);
            this.panelProgress.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelProgress.Location = new System.Drawing.Point(330, 627);
            this.panelProgress.Name = "panelProgress";
            this.panelProgress.Size = new System.Drawing.Size(670, 70);
            this.panelProgress.TabIndex = 1;
            // 
            // chartSpectrum
            // 
            chartArea1.Name = "ChartArea1";
            this.chartSpectrum.ChartAreas.Add(chartArea1);
            this.chartSpectrum.Dock = System.Windows.Forms.DockStyle.Fill;
            this.chartSpectrum.Location = new System.Drawing.Point(330, 0);
            this.chartSpectrum.Name = "chartSpectrum";
            series1.ChartArea = "ChartArea1";
            series1.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Line;
            series1.Name = "Series1";
            this.chartSpectrum.Series.Add(series1);
            this.chartSpectrum.Size = new System.Drawing.Size(670, 627);
            this.chartSpectrum.TabIndex = 0;
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.Filter = "WAV files|*.wav|All files|*.*";
            this.openFileDialog1.Multiselect = true;
            // 
            // NDBProcessing
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1000, 697);
            this.Controls.Add(this.chartSpectrum);
            this.Controls.Add(this.panelProgress);
            this.Controls.Add(this.panelSettings);
            this.Name = "NDBProcessing";
            this.Text = "NDB Processing";
            this.panelSettings.ResumeLayout(false);
            this.panelSettings.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericOverlap)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericParam)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericParam2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericLowerHz)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpperHz)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericThreads)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericFFTsPerRead)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericArea9k)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericArea10k)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericArea1k)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericAreaSpec)).EndInit();
            this.panelProgress.ResumeLayout(false);
            this.panelProgress.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chartSpectrum)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel panelSettings;
        private System.Windows.Forms.Panel panelProgress;
        private System.Windows.Forms.ListBox listFiles;
        private System.Windows.Forms.Button buttonAddFiles;
        private System.Windows.Forms.Label labelOutputDir;
        private System.Windows.Forms.TextBox textOutputDir;
        private System.Windows.Forms.Button buttonOutputDir;
        private System.Windows.Forms.Label labelFFTSize;
        private System.Windows.Forms.ComboBox comboFFTSize;
        private System.Windows.Forms.Label labelOverlap;
        private System.Windows.Forms.NumericUpDown numericOverlap;
        private System.Windows.Forms.Label labelPrecision;
        private System.Windows.Forms.ComboBox comboPrecision;
        private System.Windows.Forms.Label labelWindow;
        private System.Windows.Forms.ComboBox comboWindow;
        private System.Windows.Forms.Label labelParam;
        private System.Windows.Forms.NumericUpDown numericParam;
        private System.Windows.Forms.Label labelParam2;
        private System.Windows.Forms.NumericUpDown numericParam2;
        private System.Windows.Forms.Label labelLowerHz;
        private System.Windows.Forms.NumericUpDown numericLowerHz;
        private System.Windows.Forms.Label labelUpperHz;
        private System.Windows.Forms.NumericUpDown numericUpperHz;
        private System.Windows.Forms.Label labelThreads;
        private System.Windows.Forms.NumericUpDown numericThreads;
        private System.Windows.Forms.Button buttonConvert;
        private System.Windows.Forms.Label labelFFTsPerRead;
        private System.Windows.Forms.NumericUpDown numericFFTsPerRead;
        private System.Windows.Forms.CheckBox checkAreas;
        private System.Windows.Forms.Label labelArea9k;
        private System.Windows.Forms.NumericUpDown numericArea9k;
        private System.Windows.Forms.Label labelArea10k;
        private System.Windows.Forms.NumericUpDown numericArea10k;
        private System.Windows.Forms.Label labelArea1k;
        private System.Windows.Forms.NumericUpDown numericArea1k;
        private System.Windows.Forms.Label labelAreaSpec;
        private System.Windows.Forms.NumericUpDown numericAreaSpec;
        private System.Windows.Forms.Label labelSpecFreqs;
        private System.Windows.Forms.TextBox textSpecFreqs;
        private System.Windows.Forms.Button buttonConvertAll;
        private System.Windows.Forms.ProgressBar progressBar1;
        private System.Windows.Forms.Label labelTime;
        private System.Windows.Forms.Label labelSample;
        private System.Windows.Forms.Label labelDebug;
        private System.Windows.Forms.DataVisualization.Charting.Chart chartSpectrum;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
        private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog1;
    }
}
