namespace FFTSpectrumViewer
{
	partial class REU_LIST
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

		#region Windows Form Designer generated code

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(REU_LIST));
			this.richLoggings = new System.Windows.Forms.RichTextBox();
			this.buttonOK = new System.Windows.Forms.Button();
			this.buttonSaveToFile = new System.Windows.Forms.Button();
			this.buttonCopyToClipboard = new System.Windows.Forms.Button();
			this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
			this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
			this.checkITU = new System.Windows.Forms.CheckBox();
			this.checkQTH = new System.Windows.Forms.CheckBox();
			this.checkComment = new System.Windows.Forms.CheckBox();
			this.checkPower = new System.Windows.Forms.CheckBox();
			this.checkDistance = new System.Windows.Forms.CheckBox();
			this.checkAzimuth = new System.Windows.Forms.CheckBox();
			this.splitContainer1 = new System.Windows.Forms.SplitContainer();
			this.triStateTreeView1 = new RikTheVeggie.TriStateTreeView();
			this.panel1 = new System.Windows.Forms.Panel();
			this.label1 = new System.Windows.Forms.Label();
			this.buttonSelectNone = new System.Windows.Forms.Button();
			this.buttonSelectAll = new System.Windows.Forms.Button();
			this.splitContainer2 = new System.Windows.Forms.SplitContainer();
			this.textNewAntennaName = new System.Windows.Forms.TextBox();
			this.buttonSelectAfterDate = new System.Windows.Forms.Button();
			this.dateTimePicker1 = new System.Windows.Forms.DateTimePicker();
			this.buttonChangeAntenna = new System.Windows.Forms.Button();
			this.buttonSortBySubdirs = new System.Windows.Forms.Button();
			this.richDebug = new System.Windows.Forms.RichTextBox();
			this.checkMeasuredSec = new System.Windows.Forms.CheckBox();
			this.checkSidebands = new System.Windows.Forms.CheckBox();
			this.checkEditManually = new System.Windows.Forms.CheckBox();
			this.checkNew = new System.Windows.Forms.CheckBox();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.radioSortByAzimuth = new System.Windows.Forms.RadioButton();
			this.radioSortByITU = new System.Windows.Forms.RadioButton();
			this.radioSortByDistance = new System.Windows.Forms.RadioButton();
			this.radioSortByTime = new System.Windows.Forms.RadioButton();
			this.radioSortByQRG = new System.Windows.Forms.RadioButton();
			this.panel2 = new System.Windows.Forms.Panel();
			this.checkLastREULog = new System.Windows.Forms.CheckBox();
			this.checkREULogs = new System.Windows.Forms.CheckBox();
			this.checkLevelDB = new System.Windows.Forms.CheckBox();
			this.checkUseExcludeList = new System.Windows.Forms.CheckBox();
			this.buttonSaveSmallPix = new System.Windows.Forms.Button();
			this.folderBrowserDialog1 = new System.Windows.Forms.FolderBrowserDialog();
			this.buttonCheckForNew = new System.Windows.Forms.Button();
			this.textCheckForNew = new System.Windows.Forms.TextBox();
			((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
			this.splitContainer1.Panel1.SuspendLayout();
			this.splitContainer1.Panel2.SuspendLayout();
			this.splitContainer1.SuspendLayout();
			this.panel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.splitContainer2)).BeginInit();
			this.splitContainer2.Panel1.SuspendLayout();
			this.splitContainer2.Panel2.SuspendLayout();
			this.splitContainer2.SuspendLayout();
			this.groupBox1.SuspendLayout();
			this.panel2.SuspendLayout();
			this.SuspendLayout();
			// 
			// richLoggings
			// 
			this.richLoggings.BackColor = System.Drawing.SystemColors.Control;
			this.richLoggings.Dock = System.Windows.Forms.DockStyle.Fill;
			this.richLoggings.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.richLoggings.Location = new System.Drawing.Point(0, 0);
			this.richLoggings.Name = "richLoggings";
			this.richLoggings.ReadOnly = true;
			this.richLoggings.Size = new System.Drawing.Size(782, 526);
			this.richLoggings.TabIndex = 0;
			this.richLoggings.Text = "";
			this.richLoggings.WordWrap = false;
			this.richLoggings.TextChanged += new System.EventHandler(this.richLoggings_TextChanged);
			// 
			// buttonOK
			// 
			this.buttonOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonOK.Location = new System.Drawing.Point(1172, 648);
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.Size = new System.Drawing.Size(116, 23);
			this.buttonOK.TabIndex = 1;
			this.buttonOK.Text = "Close";
			this.buttonOK.UseVisualStyleBackColor = true;
			this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
			// 
			// buttonSaveToFile
			// 
			this.buttonSaveToFile.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonSaveToFile.Location = new System.Drawing.Point(1172, 603);
			this.buttonSaveToFile.Name = "buttonSaveToFile";
			this.buttonSaveToFile.Size = new System.Drawing.Size(116, 36);
			this.buttonSaveToFile.TabIndex = 4;
			this.buttonSaveToFile.Text = "Save to File";
			this.buttonSaveToFile.UseVisualStyleBackColor = true;
			this.buttonSaveToFile.Click += new System.EventHandler(this.buttonSaveToFile_Click);
			// 
			// buttonCopyToClipboard
			// 
			this.buttonCopyToClipboard.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonCopyToClipboard.Location = new System.Drawing.Point(1172, 561);
			this.buttonCopyToClipboard.Name = "buttonCopyToClipboard";
			this.buttonCopyToClipboard.Size = new System.Drawing.Size(116, 36);
			this.buttonCopyToClipboard.TabIndex = 5;
			this.buttonCopyToClipboard.Text = "Copy to Clipboard";
			this.buttonCopyToClipboard.UseVisualStyleBackColor = true;
			this.buttonCopyToClipboard.Click += new System.EventHandler(this.buttonCopyToClipboard_Click);
			// 
			// openFileDialog1
			// 
			this.openFileDialog1.Filter = "text files|*.txt";
			// 
			// saveFileDialog1
			// 
			this.saveFileDialog1.FileName = "reu_log.txt";
			this.saveFileDialog1.Filter = "text files|*.txt";
			// 
			// checkITU
			// 
			this.checkITU.AutoSize = true;
			this.checkITU.Checked = true;
			this.checkITU.CheckState = System.Windows.Forms.CheckState.Checked;
			this.checkITU.Location = new System.Drawing.Point(3, 118);
			this.checkITU.Name = "checkITU";
			this.checkITU.Size = new System.Drawing.Size(44, 17);
			this.checkITU.TabIndex = 6;
			this.checkITU.Text = "ITU";
			this.checkITU.UseVisualStyleBackColor = true;
			this.checkITU.CheckedChanged += new System.EventHandler(this.checkSidebands_CheckedChanged);
			// 
			// checkQTH
			// 
			this.checkQTH.AutoSize = true;
			this.checkQTH.Checked = true;
			this.checkQTH.CheckState = System.Windows.Forms.CheckState.Checked;
			this.checkQTH.Location = new System.Drawing.Point(3, 141);
			this.checkQTH.Name = "checkQTH";
			this.checkQTH.Size = new System.Drawing.Size(49, 17);
			this.checkQTH.TabIndex = 7;
			this.checkQTH.Text = "QTH";
			this.checkQTH.UseVisualStyleBackColor = true;
			this.checkQTH.CheckedChanged += new System.EventHandler(this.checkSidebands_CheckedChanged);
			// 
			// checkComment
			// 
			this.checkComment.AutoSize = true;
			this.checkComment.Location = new System.Drawing.Point(3, 164);
			this.checkComment.Name = "checkComment";
			this.checkComment.Size = new System.Drawing.Size(70, 17);
			this.checkComment.TabIndex = 10;
			this.checkComment.Text = "Comment";
			this.checkComment.UseVisualStyleBackColor = true;
			this.checkComment.CheckedChanged += new System.EventHandler(this.checkSidebands_CheckedChanged);
			// 
			// checkPower
			// 
			this.checkPower.AutoSize = true;
			this.checkPower.Checked = true;
			this.checkPower.CheckState = System.Windows.Forms.CheckState.Checked;
			this.checkPower.Location = new System.Drawing.Point(3, 49);
			this.checkPower.Name = "checkPower";
			this.checkPower.Size = new System.Drawing.Size(56, 17);
			this.checkPower.TabIndex = 12;
			this.checkPower.Text = "Power";
			this.checkPower.UseVisualStyleBackColor = true;
			this.checkPower.CheckedChanged += new System.EventHandler(this.checkSidebands_CheckedChanged);
			// 
			// checkDistance
			// 
			this.checkDistance.AutoSize = true;
			this.checkDistance.Checked = true;
			this.checkDistance.CheckState = System.Windows.Forms.CheckState.Checked;
			this.checkDistance.Location = new System.Drawing.Point(3, 72);
			this.checkDistance.Name = "checkDistance";
			this.checkDistance.Size = new System.Drawing.Size(68, 17);
			this.checkDistance.TabIndex = 13;
			this.checkDistance.Text = "Distance";
			this.checkDistance.UseVisualStyleBackColor = true;
			this.checkDistance.CheckedChanged += new System.EventHandler(this.checkSidebands_CheckedChanged);
			// 
			// checkAzimuth
			// 
			this.checkAzimuth.AutoSize = true;
			this.checkAzimuth.Checked = true;
			this.checkAzimuth.CheckState = System.Windows.Forms.CheckState.Checked;
			this.checkAzimuth.Location = new System.Drawing.Point(3, 95);
			this.checkAzimuth.Name = "checkAzimuth";
			this.checkAzimuth.Size = new System.Drawing.Size(63, 17);
			this.checkAzimuth.TabIndex = 14;
			this.checkAzimuth.Text = "Azimuth";
			this.checkAzimuth.UseVisualStyleBackColor = true;
			this.checkAzimuth.CheckedChanged += new System.EventHandler(this.checkSidebands_CheckedChanged);
			// 
			// splitContainer1
			// 
			this.splitContainer1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.splitContainer1.Location = new System.Drawing.Point(0, 0);
			this.splitContainer1.Name = "splitContainer1";
			// 
			// splitContainer1.Panel1
			// 
			this.splitContainer1.Panel1.Controls.Add(this.triStateTreeView1);
			this.splitContainer1.Panel1.Controls.Add(this.panel1);
			// 
			// splitContainer1.Panel2
			// 
			this.splitContainer1.Panel2.Controls.Add(this.richLoggings);
			this.splitContainer1.Size = new System.Drawing.Size(1166, 528);
			this.splitContainer1.SplitterDistance = 378;
			this.splitContainer1.TabIndex = 16;
			// 
			// triStateTreeView1
			// 
			this.triStateTreeView1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.triStateTreeView1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.triStateTreeView1.Location = new System.Drawing.Point(0, 26);
			this.triStateTreeView1.Name = "triStateTreeView1";
			this.triStateTreeView1.Size = new System.Drawing.Size(376, 500);
			this.triStateTreeView1.TabIndex = 0;
			this.triStateTreeView1.TriStateStyleProperty = RikTheVeggie.TriStateTreeView.TriStateStyles.Standard;
			this.triStateTreeView1.AfterCheck += new System.Windows.Forms.TreeViewEventHandler(this.triStateTreeView1_AfterCheck);
			this.triStateTreeView1.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.triStateTreeView1_AfterSelect);
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.label1);
			this.panel1.Controls.Add(this.buttonSelectNone);
			this.panel1.Controls.Add(this.buttonSelectAll);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel1.Location = new System.Drawing.Point(0, 0);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(376, 26);
			this.panel1.TabIndex = 1;
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(165, 7);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(123, 13);
			this.label1.TabIndex = 2;
			this.label1.Text = "YYYY.MM.DD / HH:MM";
			// 
			// buttonSelectNone
			// 
			this.buttonSelectNone.Location = new System.Drawing.Point(84, 2);
			this.buttonSelectNone.Name = "buttonSelectNone";
			this.buttonSelectNone.Size = new System.Drawing.Size(75, 23);
			this.buttonSelectNone.TabIndex = 1;
			this.buttonSelectNone.Text = "Select None";
			this.buttonSelectNone.UseVisualStyleBackColor = true;
			this.buttonSelectNone.Click += new System.EventHandler(this.buttonSelectNone_Click);
			// 
			// buttonSelectAll
			// 
			this.buttonSelectAll.Location = new System.Drawing.Point(3, 2);
			this.buttonSelectAll.Name = "buttonSelectAll";
			this.buttonSelectAll.Size = new System.Drawing.Size(75, 23);
			this.buttonSelectAll.TabIndex = 0;
			this.buttonSelectAll.Text = "Select All";
			this.buttonSelectAll.UseVisualStyleBackColor = true;
			this.buttonSelectAll.Click += new System.EventHandler(this.buttonSelectAll_Click);
			// 
			// splitContainer2
			// 
			this.splitContainer2.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
			| System.Windows.Forms.AnchorStyles.Left)
			| System.Windows.Forms.AnchorStyles.Right)));
			this.splitContainer2.Location = new System.Drawing.Point(0, 0);
			this.splitContainer2.Name = "splitContainer2";
			this.splitContainer2.Orientation = System.Windows.Forms.Orientation.Horizontal;
			// 
			// splitContainer2.Panel1
			// 
			this.splitContainer2.Panel1.Controls.Add(this.splitContainer1);
			// 
			// splitContainer2.Panel2
			// 
			this.splitContainer2.Panel2.Controls.Add(this.textCheckForNew);
			this.splitContainer2.Panel2.Controls.Add(this.buttonCheckForNew);
			this.splitContainer2.Panel2.Controls.Add(this.textNewAntennaName);
			this.splitContainer2.Panel2.Controls.Add(this.buttonSelectAfterDate);
			this.splitContainer2.Panel2.Controls.Add(this.dateTimePicker1);
			this.splitContainer2.Panel2.Controls.Add(this.buttonChangeAntenna);
			this.splitContainer2.Panel2.Controls.Add(this.buttonSortBySubdirs);
			this.splitContainer2.Panel2.Controls.Add(this.richDebug);
			this.splitContainer2.Size = new System.Drawing.Size(1166, 672);
			this.splitContainer2.SplitterDistance = 528;
			this.splitContainer2.TabIndex = 17;
			// 
			// textNewAntennaName
			// 
			this.textNewAntennaName.Location = new System.Drawing.Point(453, 5);
			this.textNewAntennaName.Name = "textNewAntennaName";
			this.textNewAntennaName.Size = new System.Drawing.Size(100, 20);
			this.textNewAntennaName.TabIndex = 5;
			this.textNewAntennaName.Visible = false;
			// 
			// buttonSelectAfterDate
			// 
			this.buttonSelectAfterDate.Location = new System.Drawing.Point(4, 29);
			this.buttonSelectAfterDate.Name = "buttonSelectAfterDate";
			this.buttonSelectAfterDate.Size = new System.Drawing.Size(194, 24);
			this.buttonSelectAfterDate.TabIndex = 4;
			this.buttonSelectAfterDate.Text = "Select loggings made after date time UTC:";
			this.buttonSelectAfterDate.UseVisualStyleBackColor = true;
			this.buttonSelectAfterDate.Click += new System.EventHandler(this.buttonSelectAfterDate_Click);
			// 
			// dateTimePicker1
			// 
			this.dateTimePicker1.CustomFormat = "dd.MM.yyyy HH:mm";
			this.dateTimePicker1.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			this.dateTimePicker1.Location = new System.Drawing.Point(204, 29);
			this.dateTimePicker1.MinDate = new System.DateTime(2019, 1, 1, 0, 0, 0, 0);
			this.dateTimePicker1.Name = "dateTimePicker1";
			this.dateTimePicker1.Size = new System.Drawing.Size(173, 20);
			this.dateTimePicker1.TabIndex = 3;
			// 
			// buttonChangeAntenna
			// 
			this.buttonChangeAntenna.Location = new System.Drawing.Point(206, 3);
			this.buttonChangeAntenna.Name = "buttonChangeAntenna";
			this.buttonChangeAntenna.Size = new System.Drawing.Size(241, 23);
			this.buttonChangeAntenna.TabIndex = 2;
			this.buttonChangeAntenna.Text = "Change Antenna for selected to:";
			this.buttonChangeAntenna.UseVisualStyleBackColor = true;
			this.buttonChangeAntenna.Visible = false;
			this.buttonChangeAntenna.Click += new System.EventHandler(this.buttonChangeAntenna_Click);
			// 
			// buttonSortBySubdirs
			// 
			this.buttonSortBySubdirs.Location = new System.Drawing.Point(3, 3);
			this.buttonSortBySubdirs.Name = "buttonSortBySubdirs";
			this.buttonSortBySubdirs.Size = new System.Drawing.Size(197, 23);
			this.buttonSortBySubdirs.TabIndex = 1;
			this.buttonSortBySubdirs.Text = "Sort all loggings by subdirs";
			this.buttonSortBySubdirs.UseVisualStyleBackColor = true;
			this.buttonSortBySubdirs.Visible = false;
			this.buttonSortBySubdirs.Click += new System.EventHandler(this.buttonSortBySubdirs_Click);
			// 
			// richDebug
			// 
			this.richDebug.Dock = System.Windows.Forms.DockStyle.Fill;
			this.richDebug.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.richDebug.Location = new System.Drawing.Point(0, 0);
			this.richDebug.Name = "richDebug";
			this.richDebug.Size = new System.Drawing.Size(1166, 140);
			this.richDebug.TabIndex = 0;
			this.richDebug.Text = "";
			this.richDebug.WordWrap = false;
			// 
			// checkMeasuredSec
			// 
			this.checkMeasuredSec.AutoSize = true;
			this.checkMeasuredSec.Checked = true;
			this.checkMeasuredSec.CheckState = System.Windows.Forms.CheckState.Checked;
			this.checkMeasuredSec.Location = new System.Drawing.Point(3, 26);
			this.checkMeasuredSec.Name = "checkMeasuredSec";
			this.checkMeasuredSec.Size = new System.Drawing.Size(98, 17);
			this.checkMeasuredSec.TabIndex = 18;
			this.checkMeasuredSec.Text = "Measured Sec.";
			this.checkMeasuredSec.UseVisualStyleBackColor = true;
			this.checkMeasuredSec.CheckedChanged += new System.EventHandler(this.checkSidebands_CheckedChanged);
			// 
			// checkSidebands
			// 
			this.checkSidebands.AutoSize = true;
			this.checkSidebands.Checked = true;
			this.checkSidebands.CheckState = System.Windows.Forms.CheckState.Checked;
			this.checkSidebands.Location = new System.Drawing.Point(3, 3);
			this.checkSidebands.Name = "checkSidebands";
			this.checkSidebands.Size = new System.Drawing.Size(73, 17);
			this.checkSidebands.TabIndex = 19;
			this.checkSidebands.Text = "LSB/USB";
			this.checkSidebands.UseVisualStyleBackColor = true;
			this.checkSidebands.CheckedChanged += new System.EventHandler(this.checkSidebands_CheckedChanged);
			// 
			// checkEditManually
			// 
			this.checkEditManually.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.checkEditManually.Appearance = System.Windows.Forms.Appearance.Button;
			this.checkEditManually.FlatAppearance.BorderColor = System.Drawing.Color.Maroon;
			this.checkEditManually.FlatAppearance.BorderSize = 2;
			this.checkEditManually.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.checkEditManually.Location = new System.Drawing.Point(1171, 444);
			this.checkEditManually.Name = "checkEditManually";
			this.checkEditManually.Size = new System.Drawing.Size(117, 36);
			this.checkEditManually.TabIndex = 20;
			this.checkEditManually.Text = "Edit manually";
			this.checkEditManually.UseVisualStyleBackColor = true;
			this.checkEditManually.CheckedChanged += new System.EventHandler(this.checkEditManually_CheckedChanged);
			// 
			// checkNew
			// 
			this.checkNew.AutoSize = true;
			this.checkNew.Checked = true;
			this.checkNew.CheckState = System.Windows.Forms.CheckState.Checked;
			this.checkNew.Location = new System.Drawing.Point(3, 187);
			this.checkNew.Name = "checkNew";
			this.checkNew.Size = new System.Drawing.Size(48, 17);
			this.checkNew.TabIndex = 21;
			this.checkNew.Text = "New";
			this.checkNew.UseVisualStyleBackColor = true;
			this.checkNew.CheckedChanged += new System.EventHandler(this.checkSidebands_CheckedChanged);
			// 
			// groupBox1
			// 
			this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.groupBox1.Controls.Add(this.radioSortByAzimuth);
			this.groupBox1.Controls.Add(this.radioSortByITU);
			this.groupBox1.Controls.Add(this.radioSortByDistance);
			this.groupBox1.Controls.Add(this.radioSortByTime);
			this.groupBox1.Controls.Add(this.radioSortByQRG);
			this.groupBox1.Location = new System.Drawing.Point(1172, 3);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(118, 137);
			this.groupBox1.TabIndex = 22;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Sort by:";
			// 
			// radioSortByAzimuth
			// 
			this.radioSortByAzimuth.AutoSize = true;
			this.radioSortByAzimuth.Location = new System.Drawing.Point(6, 111);
			this.radioSortByAzimuth.Name = "radioSortByAzimuth";
			this.radioSortByAzimuth.Size = new System.Drawing.Size(62, 17);
			this.radioSortByAzimuth.TabIndex = 4;
			this.radioSortByAzimuth.TabStop = true;
			this.radioSortByAzimuth.Text = "Azimuth";
			this.radioSortByAzimuth.UseVisualStyleBackColor = true;
			this.radioSortByAzimuth.CheckedChanged += new System.EventHandler(this.radioSortByAzimuth_CheckedChanged);
			// 
			// radioSortByITU
			// 
			this.radioSortByITU.AutoSize = true;
			this.radioSortByITU.Location = new System.Drawing.Point(6, 88);
			this.radioSortByITU.Name = "radioSortByITU";
			this.radioSortByITU.Size = new System.Drawing.Size(43, 17);
			this.radioSortByITU.TabIndex = 3;
			this.radioSortByITU.TabStop = true;
			this.radioSortByITU.Text = "ITU";
			this.radioSortByITU.UseVisualStyleBackColor = true;
			this.radioSortByITU.CheckedChanged += new System.EventHandler(this.radioSortByAzimuth_CheckedChanged);
			// 
			// radioSortByDistance
			// 
			this.radioSortByDistance.AutoSize = true;
			this.radioSortByDistance.Location = new System.Drawing.Point(6, 65);
			this.radioSortByDistance.Name = "radioSortByDistance";
			this.radioSortByDistance.Size = new System.Drawing.Size(67, 17);
			this.radioSortByDistance.TabIndex = 2;
			this.radioSortByDistance.TabStop = true;
			this.radioSortByDistance.Text = "Distance";
			this.radioSortByDistance.UseVisualStyleBackColor = true;
			this.radioSortByDistance.CheckedChanged += new System.EventHandler(this.radioSortByAzimuth_CheckedChanged);
			// 
			// radioSortByTime
			// 
			this.radioSortByTime.AutoSize = true;
			this.radioSortByTime.Location = new System.Drawing.Point(6, 42);
			this.radioSortByTime.Name = "radioSortByTime";
			this.radioSortByTime.Size = new System.Drawing.Size(76, 17);
			this.radioSortByTime.TabIndex = 1;
			this.radioSortByTime.TabStop = true;
			this.radioSortByTime.Text = "Date/Time";
			this.radioSortByTime.UseVisualStyleBackColor = true;
			this.radioSortByTime.CheckedChanged += new System.EventHandler(this.radioSortByAzimuth_CheckedChanged);
			// 
			// radioSortByQRG
			// 
			this.radioSortByQRG.AutoSize = true;
			this.radioSortByQRG.Location = new System.Drawing.Point(6, 19);
			this.radioSortByQRG.Name = "radioSortByQRG";
			this.radioSortByQRG.Size = new System.Drawing.Size(49, 17);
			this.radioSortByQRG.TabIndex = 0;
			this.radioSortByQRG.TabStop = true;
			this.radioSortByQRG.Text = "QRG";
			this.radioSortByQRG.UseVisualStyleBackColor = true;
			this.radioSortByQRG.CheckedChanged += new System.EventHandler(this.radioSortByAzimuth_CheckedChanged);
			// 
			// panel2
			// 
			this.panel2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.panel2.Controls.Add(this.checkLastREULog);
			this.panel2.Controls.Add(this.checkREULogs);
			this.panel2.Controls.Add(this.checkLevelDB);
			this.panel2.Controls.Add(this.checkSidebands);
			this.panel2.Controls.Add(this.checkNew);
			this.panel2.Controls.Add(this.checkITU);
			this.panel2.Controls.Add(this.checkQTH);
			this.panel2.Controls.Add(this.checkComment);
			this.panel2.Controls.Add(this.checkMeasuredSec);
			this.panel2.Controls.Add(this.checkPower);
			this.panel2.Controls.Add(this.checkDistance);
			this.panel2.Controls.Add(this.checkAzimuth);
			this.panel2.Location = new System.Drawing.Point(1175, 146);
			this.panel2.Name = "panel2";
			this.panel2.Size = new System.Drawing.Size(109, 292);
			this.panel2.TabIndex = 1;
			// 
			// checkLastREULog
			// 
			this.checkLastREULog.AutoSize = true;
			this.checkLastREULog.Location = new System.Drawing.Point(3, 256);
			this.checkLastREULog.Name = "checkLastREULog";
			this.checkLastREULog.Size = new System.Drawing.Size(93, 17);
			this.checkLastREULog.TabIndex = 24;
			this.checkLastREULog.Text = "Last REU Log";
			this.checkLastREULog.UseVisualStyleBackColor = true;
			this.checkLastREULog.CheckedChanged += new System.EventHandler(this.checkSidebands_CheckedChanged);
			// 
			// checkREULogs
			// 
			this.checkREULogs.AutoSize = true;
			this.checkREULogs.Checked = true;
			this.checkREULogs.CheckState = System.Windows.Forms.CheckState.Checked;
			this.checkREULogs.Location = new System.Drawing.Point(3, 233);
			this.checkREULogs.Name = "checkREULogs";
			this.checkREULogs.Size = new System.Drawing.Size(75, 17);
			this.checkREULogs.TabIndex = 23;
			this.checkREULogs.Text = "REU Logs";
			this.checkREULogs.UseVisualStyleBackColor = true;
			this.checkREULogs.CheckedChanged += new System.EventHandler(this.checkSidebands_CheckedChanged);
			// 
			// checkLevelDB
			// 
			this.checkLevelDB.AutoSize = true;
			this.checkLevelDB.Checked = true;
			this.checkLevelDB.CheckState = System.Windows.Forms.CheckState.Checked;
			this.checkLevelDB.Location = new System.Drawing.Point(3, 210);
			this.checkLevelDB.Name = "checkLevelDB";
			this.checkLevelDB.Size = new System.Drawing.Size(68, 17);
			this.checkLevelDB.TabIndex = 22;
			this.checkLevelDB.Text = "Level dB";
			this.checkLevelDB.UseVisualStyleBackColor = true;
			this.checkLevelDB.CheckedChanged += new System.EventHandler(this.checkSidebands_CheckedChanged);
			// 
			// checkUseExcludeList
			// 
			this.checkUseExcludeList.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.checkUseExcludeList.AutoSize = true;
			this.checkUseExcludeList.Location = new System.Drawing.Point(1178, 486);
			this.checkUseExcludeList.Name = "checkUseExcludeList";
			this.checkUseExcludeList.Size = new System.Drawing.Size(79, 17);
			this.checkUseExcludeList.TabIndex = 23;
			this.checkUseExcludeList.Text = "Exclude list";
			this.checkUseExcludeList.UseVisualStyleBackColor = true;
			this.checkUseExcludeList.Visible = false;
			// 
			// buttonSaveSmallPix
			// 
			this.buttonSaveSmallPix.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonSaveSmallPix.Location = new System.Drawing.Point(1172, 519);
			this.buttonSaveSmallPix.Name = "buttonSaveSmallPix";
			this.buttonSaveSmallPix.Size = new System.Drawing.Size(116, 36);
			this.buttonSaveSmallPix.TabIndex = 24;
			this.buttonSaveSmallPix.Text = "Save small pix";
			this.buttonSaveSmallPix.UseVisualStyleBackColor = true;
			this.buttonSaveSmallPix.Click += new System.EventHandler(this.buttonSaveSmallPix_Click);
			// 
			// buttonCheckForNew
			// 
			this.buttonCheckForNew.Location = new System.Drawing.Point(12, 78);
			this.buttonCheckForNew.Name = "buttonCheckForNew";
			this.buttonCheckForNew.Size = new System.Drawing.Size(174, 23);
			this.buttonCheckForNew.TabIndex = 6;
			this.buttonCheckForNew.Text = "Check for new";
			this.buttonCheckForNew.UseVisualStyleBackColor = true;
			this.buttonCheckForNew.Visible = false;
			this.buttonCheckForNew.Click += new System.EventHandler(this.button1_Click);
			// 
			// textCheckForNew
			// 
			this.textCheckForNew.Font = new System.Drawing.Font("Courier New", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.textCheckForNew.Location = new System.Drawing.Point(204, 55);
			this.textCheckForNew.Multiline = true;
			this.textCheckForNew.Name = "textCheckForNew";
			this.textCheckForNew.Size = new System.Drawing.Size(755, 74);
			this.textCheckForNew.TabIndex = 7;
			this.textCheckForNew.Text = resources.GetString("textCheckForNew.Text");
			this.textCheckForNew.Visible = false;
			// 
			// REU_LIST
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(1292, 673);
			this.Controls.Add(this.buttonSaveSmallPix);
			this.Controls.Add(this.checkUseExcludeList);
			this.Controls.Add(this.panel2);
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.checkEditManually);
			this.Controls.Add(this.splitContainer2);
			this.Controls.Add(this.buttonCopyToClipboard);
			this.Controls.Add(this.buttonSaveToFile);
			this.Controls.Add(this.buttonOK);
			this.Name = "REU_LIST";
			this.Text = "REU Log";
			this.splitContainer1.Panel1.ResumeLayout(false);
			this.splitContainer1.Panel2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
			this.splitContainer1.ResumeLayout(false);
			this.panel1.ResumeLayout(false);
			this.panel1.PerformLayout();
			this.splitContainer2.Panel1.ResumeLayout(false);
			this.splitContainer2.Panel2.ResumeLayout(false);
			this.splitContainer2.Panel2.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.splitContainer2)).EndInit();
			this.splitContainer2.ResumeLayout(false);
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			this.panel2.ResumeLayout(false);
			this.panel2.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion

		private System.Windows.Forms.RichTextBox richLoggings;
		private System.Windows.Forms.Button buttonOK;
		private System.Windows.Forms.Button buttonSaveToFile;
		private System.Windows.Forms.Button buttonCopyToClipboard;
		private System.Windows.Forms.OpenFileDialog openFileDialog1;
		private System.Windows.Forms.SaveFileDialog saveFileDialog1;
		private System.Windows.Forms.CheckBox checkITU;
		private System.Windows.Forms.CheckBox checkQTH;
		private System.Windows.Forms.CheckBox checkComment;
		private System.Windows.Forms.CheckBox checkPower;
		private System.Windows.Forms.CheckBox checkDistance;
		private System.Windows.Forms.CheckBox checkAzimuth;
		private System.Windows.Forms.SplitContainer splitContainer1;
		private System.Windows.Forms.SplitContainer splitContainer2;
		private System.Windows.Forms.RichTextBox richDebug;
		private RikTheVeggie.TriStateTreeView triStateTreeView1;
		private System.Windows.Forms.CheckBox checkMeasuredSec;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Button buttonSelectNone;
		private System.Windows.Forms.Button buttonSelectAll;
		private System.Windows.Forms.CheckBox checkSidebands;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.CheckBox checkEditManually;
		private System.Windows.Forms.CheckBox checkNew;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.RadioButton radioSortByITU;
		private System.Windows.Forms.RadioButton radioSortByDistance;
		private System.Windows.Forms.RadioButton radioSortByTime;
		private System.Windows.Forms.RadioButton radioSortByQRG;
		private System.Windows.Forms.Panel panel2;
		private System.Windows.Forms.RadioButton radioSortByAzimuth;
		private System.Windows.Forms.CheckBox checkLastREULog;
		private System.Windows.Forms.CheckBox checkREULogs;
		private System.Windows.Forms.CheckBox checkLevelDB;
		private System.Windows.Forms.Button buttonSortBySubdirs;
		private System.Windows.Forms.Button buttonChangeAntenna;
		private System.Windows.Forms.CheckBox checkUseExcludeList;
		private System.Windows.Forms.DateTimePicker dateTimePicker1;
		private System.Windows.Forms.Button buttonSelectAfterDate;
		private System.Windows.Forms.Button buttonSaveSmallPix;
		private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog1;
		private System.Windows.Forms.TextBox textNewAntennaName;
		private System.Windows.Forms.Button buttonCheckForNew;
		private System.Windows.Forms.TextBox textCheckForNew;
	}
}
