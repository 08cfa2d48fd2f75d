namespace FFTSpectrumViewer
{
	partial class Log
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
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
			this.dataGridView1 = new System.Windows.Forms.DataGridView();
			this.colName = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.colValue = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.buttonSave = new System.Windows.Forms.Button();
			this.textAntenna = new System.Windows.Forms.TextBox();
			this.buttonSetAntenna = new System.Windows.Forms.Button();
			this.textReceiver = new System.Windows.Forms.TextBox();
			this.buttonSetReceiver = new System.Windows.Forms.Button();
			this.label1 = new System.Windows.Forms.Label();
			this.textComment = new System.Windows.Forms.TextBox();
			this.textQTH = new System.Windows.Forms.TextBox();
			this.buttonSetQTH = new System.Windows.Forms.Button();
			this.label2 = new System.Windows.Forms.Label();
			this.pictureScreenshot = new System.Windows.Forms.PictureBox();
			this.label3 = new System.Windows.Forms.Label();
			this.textMeasuredInterval = new System.Windows.Forms.TextBox();
			this.textDateTime = new System.Windows.Forms.TextBox();
			this.label4 = new System.Windows.Forms.Label();
			this.labelLogHead = new System.Windows.Forms.Label();
			this.labelLogSidebandAndInterval = new System.Windows.Forms.Label();
			this.labelLogRX = new System.Windows.Forms.Label();
			this.labelLogQTH = new System.Windows.Forms.Label();
			this.labelLogAntenna = new System.Windows.Forms.Label();
			this.labelLogREWData = new System.Windows.Forms.Label();
			this.labelLogComment = new System.Windows.Forms.Label();
			this.labelLogReceivedAt = new System.Windows.Forms.Label();
			this.labelLogFFTData = new System.Windows.Forms.Label();
			this.panel1 = new System.Windows.Forms.Panel();
			this.labelLogConvolutionFilter = new System.Windows.Forms.Label();
			((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureScreenshot)).BeginInit();
			this.panel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// dataGridView1
			// 
			this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.dataGridView1.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colName,
            this.colValue});
			this.dataGridView1.Dock = System.Windows.Forms.DockStyle.Left;
			this.dataGridView1.Location = new System.Drawing.Point(0, 0);
			this.dataGridView1.Name = "dataGridView1";
			this.dataGridView1.Size = new System.Drawing.Size(405, 671);
			this.dataGridView1.TabIndex = 0;
			this.dataGridView1.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1_CellValueChanged);
			// 
			// colName
			// 
			this.colName.HeaderText = "Name";
			this.colName.Name = "colName";
			// 
			// colValue
			// 
			this.colValue.HeaderText = "Value";
			this.colValue.Name = "colValue";
			this.colValue.Width = 432;
			// 
			// buttonSave
			// 
			this.buttonSave.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.buttonSave.Location = new System.Drawing.Point(430, 636);
			this.buttonSave.Name = "buttonSave";
			this.buttonSave.Size = new System.Drawing.Size(75, 23);
			this.buttonSave.TabIndex = 1;
			this.buttonSave.Text = "Save";
			this.buttonSave.UseVisualStyleBackColor = true;
			this.buttonSave.Click += new System.EventHandler(this.buttonSave_Click);
			// 
			// textAntenna
			// 
			this.textAntenna.Location = new System.Drawing.Point(530, 30);
			this.textAntenna.Margin = new System.Windows.Forms.Padding(2);
			this.textAntenna.Name = "textAntenna";
			this.textAntenna.ReadOnly = true;
			this.textAntenna.Size = new System.Drawing.Size(192, 20);
			this.textAntenna.TabIndex = 7;
			this.textAntenna.Text = "TX3A 0deg";
			// 
			// buttonSetAntenna
			// 
			this.buttonSetAntenna.Location = new System.Drawing.Point(410, 30);
			this.buttonSetAntenna.Margin = new System.Windows.Forms.Padding(2);
			this.buttonSetAntenna.Name = "buttonSetAntenna";
			this.buttonSetAntenna.Size = new System.Drawing.Size(116, 19);
			this.buttonSetAntenna.TabIndex = 6;
			this.buttonSetAntenna.Text = "Set Antenna";
			this.buttonSetAntenna.UseVisualStyleBackColor = true;
			this.buttonSetAntenna.Click += new System.EventHandler(this.buttonSetAntenna_Click);
			// 
			// textReceiver
			// 
			this.textReceiver.Location = new System.Drawing.Point(530, 54);
			this.textReceiver.Margin = new System.Windows.Forms.Padding(2);
			this.textReceiver.Name = "textReceiver";
			this.textReceiver.ReadOnly = true;
			this.textReceiver.Size = new System.Drawing.Size(192, 20);
			this.textReceiver.TabIndex = 9;
			this.textReceiver.Text = "Afedri SDR";
			// 
			// buttonSetReceiver
			// 
			this.buttonSetReceiver.Location = new System.Drawing.Point(410, 54);
			this.buttonSetReceiver.Margin = new System.Windows.Forms.Padding(2);
			this.buttonSetReceiver.Name = "buttonSetReceiver";
			this.buttonSetReceiver.Size = new System.Drawing.Size(116, 19);
			this.buttonSetReceiver.TabIndex = 8;
			this.buttonSetReceiver.Text = "Set Receiver";
			this.buttonSetReceiver.UseVisualStyleBackColor = true;
			this.buttonSetReceiver.Click += new System.EventHandler(this.buttonSetReceiver_Click);
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(411, 79);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(54, 13);
			this.label1.TabIndex = 10;
			this.label1.Text = "Comment:";
			// 
			// textComment
			// 
			this.textComment.Location = new System.Drawing.Point(530, 79);
			this.textComment.Multiline = true;
			this.textComment.Name = "textComment";
			this.textComment.Size = new System.Drawing.Size(448, 43);
			this.textComment.TabIndex = 11;
			this.textComment.TextChanged += new System.EventHandler(this.textComment_TextChanged);
			// 
			// textQTH
			// 
			this.textQTH.Location = new System.Drawing.Point(530, 5);
			this.textQTH.Margin = new System.Windows.Forms.Padding(2);
			this.textQTH.Name = "textQTH";
			this.textQTH.ReadOnly = true;
			this.textQTH.Size = new System.Drawing.Size(55, 20);
			this.textQTH.TabIndex = 13;
			this.textQTH.Text = "KO99KO";
			// 
			// buttonSetQTH
			// 
			this.buttonSetQTH.Location = new System.Drawing.Point(410, 6);
			this.buttonSetQTH.Margin = new System.Windows.Forms.Padding(2);
			this.buttonSetQTH.Name = "buttonSetQTH";
			this.buttonSetQTH.Size = new System.Drawing.Size(116, 19);
			this.buttonSetQTH.TabIndex = 12;
			this.buttonSetQTH.Text = "Set QTH";
			this.buttonSetQTH.UseVisualStyleBackColor = true;
			this.buttonSetQTH.Click += new System.EventHandler(this.buttonSetQTH_Click);
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(411, 171);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(64, 13);
			this.label2.TabIndex = 14;
			this.label2.Text = "Screenshot:";
			// 
			// pictureScreenshot
			// 
			this.pictureScreenshot.BackColor = System.Drawing.Color.White;
			this.pictureScreenshot.Location = new System.Drawing.Point(0, 0);
			this.pictureScreenshot.Name = "pictureScreenshot";
			this.pictureScreenshot.Size = new System.Drawing.Size(439, 369);
			this.pictureScreenshot.TabIndex = 15;
			this.pictureScreenshot.TabStop = false;
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(411, 128);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(94, 13);
			this.label3.TabIndex = 16;
			this.label3.Text = "Measured interval:";
			// 
			// textMeasuredInterval
			// 
			this.textMeasuredInterval.Location = new System.Drawing.Point(530, 126);
			this.textMeasuredInterval.Name = "textMeasuredInterval";
			this.textMeasuredInterval.ReadOnly = true;
			this.textMeasuredInterval.Size = new System.Drawing.Size(100, 20);
			this.textMeasuredInterval.TabIndex = 17;
			// 
			// textDateTime
			// 
			this.textDateTime.Location = new System.Drawing.Point(530, 149);
			this.textDateTime.Name = "textDateTime";
			this.textDateTime.ReadOnly = true;
			this.textDateTime.Size = new System.Drawing.Size(100, 20);
			this.textDateTime.TabIndex = 19;
			// 
			// label4
			// 
			this.label4.AutoSize = true;
			this.label4.Location = new System.Drawing.Point(411, 151);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(76, 13);
			this.label4.TabIndex = 18;
			this.label4.Text = "Date and time:";
			// 
			// labelLogHead
			// 
			this.labelLogHead.AutoSize = true;
			this.labelLogHead.BackColor = System.Drawing.Color.White;
			this.labelLogHead.Font = new System.Drawing.Font("Franklin Gothic Demi", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.labelLogHead.ForeColor = System.Drawing.Color.RoyalBlue;
			this.labelLogHead.Location = new System.Drawing.Point(3, 3);
			this.labelLogHead.Name = "labelLogHead";
			this.labelLogHead.Size = new System.Drawing.Size(279, 21);
			this.labelLogHead.TabIndex = 20;
			this.labelLogHead.Text = "222.500 G [EST Villiandi] 5345 km 23°";
			this.labelLogHead.Visible = false;
			// 
			// labelLogSidebandAndInterval
			// 
			this.labelLogSidebandAndInterval.AutoSize = true;
			this.labelLogSidebandAndInterval.BackColor = System.Drawing.Color.White;
			this.labelLogSidebandAndInterval.Font = new System.Drawing.Font("Franklin Gothic Medium", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.labelLogSidebandAndInterval.ForeColor = System.Drawing.Color.RoyalBlue;
			this.labelLogSidebandAndInterval.Location = new System.Drawing.Point(20, 22);
			this.labelLogSidebandAndInterval.Name = "labelLogSidebandAndInterval";
			this.labelLogSidebandAndInterval.Size = new System.Drawing.Size(166, 20);
			this.labelLogSidebandAndInterval.TabIndex = 21;
			this.labelLogSidebandAndInterval.Text = "+396 Hz 12.25 seconds";
			this.labelLogSidebandAndInterval.Visible = false;
			// 
			// labelLogRX
			// 
			this.labelLogRX.AutoSize = true;
			this.labelLogRX.BackColor = System.Drawing.Color.White;
			this.labelLogRX.Font = new System.Drawing.Font("Franklin Gothic Medium", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.labelLogRX.ForeColor = System.Drawing.Color.RoyalBlue;
			this.labelLogRX.Location = new System.Drawing.Point(21, 82);
			this.labelLogRX.Name = "labelLogRX";
			this.labelLogRX.Size = new System.Drawing.Size(107, 20);
			this.labelLogRX.TabIndex = 22;
			this.labelLogRX.Text = "RX: Afedri SDR";
			this.labelLogRX.Visible = false;
			// 
			// labelLogQTH
			// 
			this.labelLogQTH.AutoSize = true;
			this.labelLogQTH.BackColor = System.Drawing.Color.White;
			this.labelLogQTH.Font = new System.Drawing.Font("Franklin Gothic Medium", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.labelLogQTH.ForeColor = System.Drawing.Color.RoyalBlue;
			this.labelLogQTH.Location = new System.Drawing.Point(21, 62);
			this.labelLogQTH.Name = "labelLogQTH";
			this.labelLogQTH.Size = new System.Drawing.Size(96, 20);
			this.labelLogQTH.TabIndex = 23;
			this.labelLogQTH.Text = "QTH: KO37xu";
			this.labelLogQTH.Visible = false;
			// 
			// labelLogAntenna
			// 
			this.labelLogAntenna.AutoSize = true;
			this.labelLogAntenna.BackColor = System.Drawing.Color.White;
			this.labelLogAntenna.Font = new System.Drawing.Font("Franklin Gothic Medium", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.labelLogAntenna.ForeColor = System.Drawing.Color.RoyalBlue;
			this.labelLogAntenna.Location = new System.Drawing.Point(21, 102);
			this.labelLogAntenna.Name = "labelLogAntenna";
			this.labelLogAntenna.Size = new System.Drawing.Size(126, 20);
			this.labelLogAntenna.TabIndex = 24;
			this.labelLogAntenna.Text = "Antenna: TX3A 0°";
			this.labelLogAntenna.Visible = false;
			// 
			// labelLogREWData
			// 
			this.labelLogREWData.AutoSize = true;
			this.labelLogREWData.BackColor = System.Drawing.Color.White;
			this.labelLogREWData.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.labelLogREWData.ForeColor = System.Drawing.Color.RoyalBlue;
			this.labelLogREWData.Location = new System.Drawing.Point(3, 122);
			this.labelLogREWData.Name = "labelLogREWData";
			this.labelLogREWData.Size = new System.Drawing.Size(682, 15);
			this.labelLogREWData.TabIndex = 25;
			this.labelLogREWData.Text = "REU: 352.000 CG 0 400 402   Stockholm / Arlanda  SWE JO89xm  INACTIVE CZE DEU DNK " +
    "ENG FIN FRA HOL LVA NOR POL RUS SVN SWE 136 2013-07-08";
			this.labelLogREWData.Visible = false;
			// 
			// labelLogComment
			// 
			this.labelLogComment.AutoSize = true;
			this.labelLogComment.BackColor = System.Drawing.Color.White;
			this.labelLogComment.Font = new System.Drawing.Font("Arial Narrow", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.labelLogComment.ForeColor = System.Drawing.Color.RoyalBlue;
			this.labelLogComment.Location = new System.Drawing.Point(3, 165);
			this.labelLogComment.Name = "labelLogComment";
			this.labelLogComment.Size = new System.Drawing.Size(142, 16);
			this.labelLogComment.TabIndex = 26;
			this.labelLogComment.Text = "Comment: asdgfsadfg sadgasdg";
			this.labelLogComment.Visible = false;
			// 
			// labelLogReceivedAt
			// 
			this.labelLogReceivedAt.AutoSize = true;
			this.labelLogReceivedAt.BackColor = System.Drawing.Color.White;
			this.labelLogReceivedAt.Font = new System.Drawing.Font("Franklin Gothic Medium", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.labelLogReceivedAt.ForeColor = System.Drawing.Color.RoyalBlue;
			this.labelLogReceivedAt.Location = new System.Drawing.Point(21, 42);
			this.labelLogReceivedAt.Name = "labelLogReceivedAt";
			this.labelLogReceivedAt.Size = new System.Drawing.Size(214, 20);
			this.labelLogReceivedAt.TabIndex = 27;
			this.labelLogReceivedAt.Text = "Received at 12.12.2018 23:22";
			this.labelLogReceivedAt.Visible = false;
			// 
			// labelLogFFTData
			// 
			this.labelLogFFTData.AutoSize = true;
			this.labelLogFFTData.BackColor = System.Drawing.Color.White;
			this.labelLogFFTData.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.labelLogFFTData.ForeColor = System.Drawing.Color.RoyalBlue;
			this.labelLogFFTData.Location = new System.Drawing.Point(3, 137);
			this.labelLogFFTData.Name = "labelLogFFTData";
			this.labelLogFFTData.Size = new System.Drawing.Size(269, 15);
			this.labelLogFFTData.TabIndex = 28;
			this.labelLogFFTData.Text = "FFT: 5,45Hz/frame 90% 12,3ms/pix BlackmanHarris 312067Hz";
			this.labelLogFFTData.Visible = false;
			// 
			// panel1
			// 
			this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
						| System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.panel1.AutoScroll = true;
			this.panel1.Controls.Add(this.labelLogConvolutionFilter);
			this.panel1.Controls.Add(this.labelLogReceivedAt);
			this.panel1.Controls.Add(this.labelLogFFTData);
			this.panel1.Controls.Add(this.labelLogAntenna);
			this.panel1.Controls.Add(this.labelLogHead);
			this.panel1.Controls.Add(this.labelLogQTH);
			this.panel1.Controls.Add(this.labelLogREWData);
			this.panel1.Controls.Add(this.labelLogSidebandAndInterval);
			this.panel1.Controls.Add(this.labelLogRX);
			this.panel1.Controls.Add(this.labelLogComment);
			this.panel1.Controls.Add(this.pictureScreenshot);
			this.panel1.Location = new System.Drawing.Point(530, 171);
			this.panel1.Margin = new System.Windows.Forms.Padding(2);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(460, 500);
			this.panel1.TabIndex = 29;
			// 
			// labelLogConvolutionFilter
			// 
			this.labelLogConvolutionFilter.AutoSize = true;
			this.labelLogConvolutionFilter.BackColor = System.Drawing.Color.White;
			this.labelLogConvolutionFilter.Font = new System.Drawing.Font("Arial Narrow", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.labelLogConvolutionFilter.ForeColor = System.Drawing.Color.RoyalBlue;
			this.labelLogConvolutionFilter.Location = new System.Drawing.Point(3, 151);
			this.labelLogConvolutionFilter.Name = "labelLogConvolutionFilter";
			this.labelLogConvolutionFilter.Size = new System.Drawing.Size(123, 16);
			this.labelLogConvolutionFilter.TabIndex = 29;
			this.labelLogConvolutionFilter.Text = "Convolution filters: YES (2)";
			this.labelLogConvolutionFilter.Visible = false;
			// 
			// Log
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.ClientSize = new System.Drawing.Size(990, 671);
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.textDateTime);
			this.Controls.Add(this.label4);
			this.Controls.Add(this.textMeasuredInterval);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.textQTH);
			this.Controls.Add(this.buttonSetQTH);
			this.Controls.Add(this.textComment);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.textReceiver);
			this.Controls.Add(this.buttonSetReceiver);
			this.Controls.Add(this.textAntenna);
			this.Controls.Add(this.buttonSetAntenna);
			this.Controls.Add(this.buttonSave);
			this.Controls.Add(this.dataGridView1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
			this.Name = "Log";
			this.Text = "Log";
			this.Load += new System.EventHandler(this.Log_Load);
			((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureScreenshot)).EndInit();
			this.panel1.ResumeLayout(false);
			this.panel1.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion

		private System.Windows.Forms.DataGridView dataGridView1;
		private System.Windows.Forms.Button buttonSave;
		private System.Windows.Forms.TextBox textAntenna;
		private System.Windows.Forms.Button buttonSetAntenna;
		private System.Windows.Forms.TextBox textReceiver;
		private System.Windows.Forms.Button buttonSetReceiver;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox textComment;
		private System.Windows.Forms.TextBox textQTH;
		private System.Windows.Forms.Button buttonSetQTH;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.PictureBox pictureScreenshot;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.TextBox textMeasuredInterval;
		private System.Windows.Forms.TextBox textDateTime;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label labelLogHead;
		private System.Windows.Forms.Label labelLogSidebandAndInterval;
		private System.Windows.Forms.Label labelLogRX;
		private System.Windows.Forms.Label labelLogQTH;
		private System.Windows.Forms.Label labelLogAntenna;
		private System.Windows.Forms.Label labelLogREWData;
		private System.Windows.Forms.Label labelLogComment;
		private System.Windows.Forms.Label labelLogReceivedAt;
		private System.Windows.Forms.Label labelLogFFTData;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.DataGridViewTextBoxColumn colName;
		private System.Windows.Forms.DataGridViewTextBoxColumn colValue;
	}
}
