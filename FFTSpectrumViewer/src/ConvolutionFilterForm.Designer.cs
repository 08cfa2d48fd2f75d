namespace FFTSpectrumViewer
{
    partial class ConvolutionFilterForm
    {
        private System.Windows.Forms.Panel panelTools;
        private System.Windows.Forms.Button buttonCancel;
        private System.Windows.Forms.Button buttonOKAuto;
        private System.Windows.Forms.Button buttonOKNoAuto;
        private System.Windows.Forms.Label labelFilterLowLevel;
        private System.Windows.Forms.VScrollBar vScrollFilterLow;
        private System.Windows.Forms.Label labelFilterHighLevel;
        private System.Windows.Forms.VScrollBar vScrollFilterHigh;
        public System.Windows.Forms.SplitContainer splitContainer1;
        public System.Windows.Forms.PictureBox pictureBox1;


        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.panelTools = new System.Windows.Forms.Panel();
            this.vScrollFilterHigh = new System.Windows.Forms.VScrollBar();
            this.labelFilterHighLevel = new System.Windows.Forms.Label();
            this.labelFilterLowLevel = new System.Windows.Forms.Label();
            this.vScrollFilterLow = new System.Windows.Forms.VScrollBar();
            this.buttonOKNoAuto = new System.Windows.Forms.Button();
            this.buttonOKAuto = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.panelTools.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Location = new System.Drawing.Point(0, 0);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.pictureBox1);
            this.splitContainer1.Size = new System.Drawing.Size(816, 573);
            this.splitContainer1.SplitterDistance = 267;
            this.splitContainer1.TabIndex = 0;
            // 
            // panelTools
            // 
            this.panelTools.Controls.Add(this.buttonCancel);
            this.panelTools.Controls.Add(this.buttonOKAuto);
            this.panelTools.Controls.Add(this.buttonOKNoAuto);
            this.panelTools.Controls.Add(this.labelFilterLowLevel);
            this.panelTools.Controls.Add(this.vScrollFilterLow);
            this.panelTools.Controls.Add(this.labelFilterHighLevel);
            this.panelTools.Controls.Add(this.vScrollFilterHigh);
            this.panelTools.Dock = System.Windows.Forms.DockStyle.Right;
            this.panelTools.Location = new System.Drawing.Point(816, 0);
            this.panelTools.Name = "panelTools";
            this.panelTools.Size = new System.Drawing.Size(176, 573);
            this.panelTools.TabIndex = 1;
            // 
            // vScrollFilterHigh
            // 
            this.vScrollFilterHigh.Location = new System.Drawing.Point(5, 19);
            this.vScrollFilterHigh.Name = "vScrollFilterHigh";
            this.vScrollFilterHigh.Size = new System.Drawing.Size(41, 496);
            this.vScrollFilterHigh.TabIndex = 0;
            this.vScrollFilterHigh.Scroll += new System.Windows.Forms.ScrollEventHandler(this.HScrollConvolutionLimit_Scroll);
            // 
            // labelFilterHighLevel
            // 
            this.labelFilterHighLevel.AutoSize = true;
            this.labelFilterHighLevel.Location = new System.Drawing.Point(6, 6);
            this.labelFilterHighLevel.Name = "labelFilterHighLevel";
            this.labelFilterHighLevel.Size = new System.Drawing.Size(37, 13);
            this.labelFilterHighLevel.TabIndex = 1;
            this.labelFilterHighLevel.Text = "22222";
            // 
            // labelFilterLowLevel
            // 
            this.labelFilterLowLevel.AutoSize = true;
            this.labelFilterLowLevel.Location = new System.Drawing.Point(51, 6);
            this.labelFilterLowLevel.Name = "labelFilterLowLevel";
            this.labelFilterLowLevel.Size = new System.Drawing.Size(37, 13);
            this.labelFilterLowLevel.TabIndex = 3;
            this.labelFilterLowLevel.Text = "22222";
            // 
            // vScrollFilterLow
            // 
            this.vScrollFilterLow.Location = new System.Drawing.Point(50, 19);
            this.vScrollFilterLow.Name = "vScrollFilterLow";
            this.vScrollFilterLow.Size = new System.Drawing.Size(41, 496);
            this.vScrollFilterLow.TabIndex = 2;
            this.vScrollFilterLow.Scroll += new System.Windows.Forms.ScrollEventHandler(this.HScrollConvolutionLimit_Scroll);
            // 
            // buttonOKNoAuto
            // 
            this.buttonOKNoAuto.Location = new System.Drawing.Point(6, 518);
            this.buttonOKNoAuto.Name = "buttonOKNoAuto";
            this.buttonOKNoAuto.Size = new System.Drawing.Size(165, 23);
            this.buttonOKNoAuto.TabIndex = 4;
            this.buttonOKNoAuto.Text = "Apply (NO AUTO-INTERVAL)";
            this.buttonOKNoAuto.UseVisualStyleBackColor = true;
            this.buttonOKNoAuto.Click += new System.EventHandler(this.buttonOKNoAuto_Click);
            // 
            // buttonOKAuto
            // 
            this.buttonOKAuto.Location = new System.Drawing.Point(6, 547);
            this.buttonOKAuto.Name = "buttonOKAuto";
            this.buttonOKAuto.Size = new System.Drawing.Size(165, 23);
            this.buttonOKAuto.TabIndex = 5;
            this.buttonOKAuto.Text = "Apply (AUTO-INTERVAL)";
            this.buttonOKAuto.UseVisualStyleBackColor = true;
            this.buttonOKAuto.Click += new System.EventHandler(this.buttonOKAuto_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.Location = new System.Drawing.Point(96, 492);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 23);
            this.buttonCancel.TabIndex = 6;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // pictureBox1
            // 
            this.pictureBox1.Location = new System.Drawing.Point(0, 0);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(100, 50);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureBox1.TabIndex = 0;
            this.pictureBox1.TabStop = false;
            // 
            // ConvolutionFilterForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(992, 573);
            this.Controls.Add(this.splitContainer1);
            this.Controls.Add(this.panelTools);
            this.Name = "ConvolutionFilterForm";
            this.Text = "Convolution Filter";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(ConvolutionFilterForm_FormClosing);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            this.panelTools.ResumeLayout(false);
            this.panelTools.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
