namespace Image.BUZ
{
    partial class BUZOptionsDlg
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
            this.fraRAW = new System.Windows.Forms.GroupBox();
            this.chkRAWFlip = new System.Windows.Forms.CheckBox();
            this.chkEmbedRAW = new System.Windows.Forms.CheckBox();
            this.fraPNG = new System.Windows.Forms.GroupBox();
            this.chkPNGFlip = new System.Windows.Forms.CheckBox();
            this.txtPNGSpecificFile = new System.Windows.Forms.TextBox();
            this.chkPNGUseSpecificFile = new System.Windows.Forms.CheckBox();
            this.cmdPNGBrowse = new System.Windows.Forms.Button();
            this.chkPNGUseExisting = new System.Windows.Forms.CheckBox();
            this.chkPNGCrush = new System.Windows.Forms.CheckBox();
            this.chkEmbedPNG = new System.Windows.Forms.CheckBox();
            this.PVR = new System.Windows.Forms.GroupBox();
            this.chkPVRFlip = new System.Windows.Forms.CheckBox();
            this.txtPVRSpecificFile = new System.Windows.Forms.TextBox();
            this.cmdPVRBrowse = new System.Windows.Forms.Button();
            this.chkPVRUseSpecificFile = new System.Windows.Forms.CheckBox();
            this.lblPVRQuality = new System.Windows.Forms.Label();
            this.trkPVRQuality = new System.Windows.Forms.TrackBar();
            this.lblPVRQual = new System.Windows.Forms.Label();
            this.chkGenerateMipmaps = new System.Windows.Forms.CheckBox();
            this.chkPVRUseExisting = new System.Windows.Forms.CheckBox();
            this.chkEmbedPVR = new System.Windows.Forms.CheckBox();
            this.fraJPG = new System.Windows.Forms.GroupBox();
            this.chkJPGFlip = new System.Windows.Forms.CheckBox();
            this.txtJPGSpecificFile = new System.Windows.Forms.TextBox();
            this.chkJPGUseSpecificFile = new System.Windows.Forms.CheckBox();
            this.cmdJPGBrowse = new System.Windows.Forms.Button();
            this.chkJpegUseExisting = new System.Windows.Forms.CheckBox();
            this.lblJpegQuality = new System.Windows.Forms.Label();
            this.lblJpgQual = new System.Windows.Forms.Label();
            this.trkJpegQuality = new System.Windows.Forms.TrackBar();
            this.chkEmbedJPG = new System.Windows.Forms.CheckBox();
            this.cmdSave = new System.Windows.Forms.Button();
            this.fraGlobal = new System.Windows.Forms.GroupBox();
            this.txtFakeHeight = new System.Windows.Forms.TextBox();
            this.txtFakeWidth = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.cboBitDepth = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.fraRAW.SuspendLayout();
            this.fraPNG.SuspendLayout();
            this.PVR.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trkPVRQuality)).BeginInit();
            this.fraJPG.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trkJpegQuality)).BeginInit();
            this.fraGlobal.SuspendLayout();
            this.SuspendLayout();
            // 
            // fraRAW
            // 
            this.fraRAW.Controls.Add(this.chkRAWFlip);
            this.fraRAW.Controls.Add(this.chkEmbedRAW);
            this.fraRAW.Location = new System.Drawing.Point(12, 52);
            this.fraRAW.Name = "fraRAW";
            this.fraRAW.Size = new System.Drawing.Size(351, 95);
            this.fraRAW.TabIndex = 0;
            this.fraRAW.TabStop = false;
            this.fraRAW.Text = "RAW";
            // 
            // chkRAWFlip
            // 
            this.chkRAWFlip.AutoSize = true;
            this.chkRAWFlip.Checked = true;
            this.chkRAWFlip.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkRAWFlip.Location = new System.Drawing.Point(7, 56);
            this.chkRAWFlip.Name = "chkRAWFlip";
            this.chkRAWFlip.Size = new System.Drawing.Size(128, 17);
            this.chkRAWFlip.TabIndex = 14;
            this.chkRAWFlip.Text = "Vertically Flip (default)";
            this.chkRAWFlip.UseVisualStyleBackColor = true;
            // 
            // chkEmbedRAW
            // 
            this.chkEmbedRAW.AutoSize = true;
            this.chkEmbedRAW.Location = new System.Drawing.Point(7, 20);
            this.chkEmbedRAW.Name = "chkEmbedRAW";
            this.chkEmbedRAW.Size = new System.Drawing.Size(59, 17);
            this.chkEmbedRAW.TabIndex = 0;
            this.chkEmbedRAW.Text = "Embed";
            this.chkEmbedRAW.UseVisualStyleBackColor = true;
            this.chkEmbedRAW.CheckedChanged += new System.EventHandler(this.chkEmbedRAW_CheckedChanged);
            // 
            // fraPNG
            // 
            this.fraPNG.Controls.Add(this.chkPNGFlip);
            this.fraPNG.Controls.Add(this.txtPNGSpecificFile);
            this.fraPNG.Controls.Add(this.chkPNGUseSpecificFile);
            this.fraPNG.Controls.Add(this.cmdPNGBrowse);
            this.fraPNG.Controls.Add(this.chkPNGUseExisting);
            this.fraPNG.Controls.Add(this.chkPNGCrush);
            this.fraPNG.Controls.Add(this.chkEmbedPNG);
            this.fraPNG.Location = new System.Drawing.Point(369, 52);
            this.fraPNG.Name = "fraPNG";
            this.fraPNG.Size = new System.Drawing.Size(351, 95);
            this.fraPNG.TabIndex = 1;
            this.fraPNG.TabStop = false;
            this.fraPNG.Text = "PNG";
            // 
            // chkPNGFlip
            // 
            this.chkPNGFlip.AutoSize = true;
            this.chkPNGFlip.Checked = true;
            this.chkPNGFlip.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkPNGFlip.Location = new System.Drawing.Point(72, 37);
            this.chkPNGFlip.Name = "chkPNGFlip";
            this.chkPNGFlip.Size = new System.Drawing.Size(128, 17);
            this.chkPNGFlip.TabIndex = 19;
            this.chkPNGFlip.Text = "Vertically Flip (default)";
            this.chkPNGFlip.UseVisualStyleBackColor = true;
            // 
            // txtPNGSpecificFile
            // 
            this.txtPNGSpecificFile.Location = new System.Drawing.Point(6, 71);
            this.txtPNGSpecificFile.Name = "txtPNGSpecificFile";
            this.txtPNGSpecificFile.Size = new System.Drawing.Size(229, 20);
            this.txtPNGSpecificFile.TabIndex = 16;
            // 
            // chkPNGUseSpecificFile
            // 
            this.chkPNGUseSpecificFile.AutoSize = true;
            this.chkPNGUseSpecificFile.Location = new System.Drawing.Point(6, 56);
            this.chkPNGUseSpecificFile.Name = "chkPNGUseSpecificFile";
            this.chkPNGUseSpecificFile.Size = new System.Drawing.Size(197, 17);
            this.chkPNGUseSpecificFile.TabIndex = 18;
            this.chkPNGUseSpecificFile.Text = "Use specific file (all options ignored);";
            this.chkPNGUseSpecificFile.UseVisualStyleBackColor = true;
            // 
            // cmdPNGBrowse
            // 
            this.cmdPNGBrowse.Location = new System.Drawing.Point(241, 70);
            this.cmdPNGBrowse.Name = "cmdPNGBrowse";
            this.cmdPNGBrowse.Size = new System.Drawing.Size(75, 23);
            this.cmdPNGBrowse.TabIndex = 17;
            this.cmdPNGBrowse.Text = "Browse...";
            this.cmdPNGBrowse.UseVisualStyleBackColor = true;
            this.cmdPNGBrowse.Click += new System.EventHandler(this.cmdPNGBrowse_Click);
            // 
            // chkPNGUseExisting
            // 
            this.chkPNGUseExisting.AutoSize = true;
            this.chkPNGUseExisting.Location = new System.Drawing.Point(188, 20);
            this.chkPNGUseExisting.Name = "chkPNGUseExisting";
            this.chkPNGUseExisting.Size = new System.Drawing.Size(157, 17);
            this.chkPNGUseExisting.TabIndex = 5;
            this.chkPNGUseExisting.Text = "Use Existing Embedded File";
            this.chkPNGUseExisting.UseVisualStyleBackColor = true;
            this.chkPNGUseExisting.CheckedChanged += new System.EventHandler(this.chkPNGUseExisting_CheckedChanged);
            // 
            // chkPNGCrush
            // 
            this.chkPNGCrush.AutoSize = true;
            this.chkPNGCrush.Checked = true;
            this.chkPNGCrush.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkPNGCrush.Location = new System.Drawing.Point(72, 20);
            this.chkPNGCrush.Name = "chkPNGCrush";
            this.chkPNGCrush.Size = new System.Drawing.Size(53, 17);
            this.chkPNGCrush.TabIndex = 1;
            this.chkPNGCrush.Text = "Crush";
            this.chkPNGCrush.UseVisualStyleBackColor = true;
            // 
            // chkEmbedPNG
            // 
            this.chkEmbedPNG.AutoSize = true;
            this.chkEmbedPNG.Location = new System.Drawing.Point(7, 20);
            this.chkEmbedPNG.Name = "chkEmbedPNG";
            this.chkEmbedPNG.Size = new System.Drawing.Size(59, 17);
            this.chkEmbedPNG.TabIndex = 0;
            this.chkEmbedPNG.Text = "Embed";
            this.chkEmbedPNG.UseVisualStyleBackColor = true;
            this.chkEmbedPNG.CheckedChanged += new System.EventHandler(this.chkEmbedPNG_CheckedChanged);
            // 
            // PVR
            // 
            this.PVR.Controls.Add(this.chkPVRFlip);
            this.PVR.Controls.Add(this.txtPVRSpecificFile);
            this.PVR.Controls.Add(this.cmdPVRBrowse);
            this.PVR.Controls.Add(this.chkPVRUseSpecificFile);
            this.PVR.Controls.Add(this.lblPVRQuality);
            this.PVR.Controls.Add(this.trkPVRQuality);
            this.PVR.Controls.Add(this.lblPVRQual);
            this.PVR.Controls.Add(this.chkGenerateMipmaps);
            this.PVR.Controls.Add(this.chkPVRUseExisting);
            this.PVR.Controls.Add(this.chkEmbedPVR);
            this.PVR.Location = new System.Drawing.Point(12, 153);
            this.PVR.Name = "PVR";
            this.PVR.Size = new System.Drawing.Size(351, 135);
            this.PVR.TabIndex = 1;
            this.PVR.TabStop = false;
            this.PVR.Text = "PVR";
            // 
            // chkPVRFlip
            // 
            this.chkPVRFlip.AutoSize = true;
            this.chkPVRFlip.Checked = true;
            this.chkPVRFlip.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkPVRFlip.Location = new System.Drawing.Point(6, 71);
            this.chkPVRFlip.Name = "chkPVRFlip";
            this.chkPVRFlip.Size = new System.Drawing.Size(128, 17);
            this.chkPVRFlip.TabIndex = 13;
            this.chkPVRFlip.Text = "Vertically Flip (default)";
            this.chkPVRFlip.UseVisualStyleBackColor = true;
            // 
            // txtPVRSpecificFile
            // 
            this.txtPVRSpecificFile.Location = new System.Drawing.Point(6, 109);
            this.txtPVRSpecificFile.Name = "txtPVRSpecificFile";
            this.txtPVRSpecificFile.Size = new System.Drawing.Size(229, 20);
            this.txtPVRSpecificFile.TabIndex = 10;
            // 
            // cmdPVRBrowse
            // 
            this.cmdPVRBrowse.Location = new System.Drawing.Point(241, 108);
            this.cmdPVRBrowse.Name = "cmdPVRBrowse";
            this.cmdPVRBrowse.Size = new System.Drawing.Size(75, 23);
            this.cmdPVRBrowse.TabIndex = 12;
            this.cmdPVRBrowse.Text = "Browse...";
            this.cmdPVRBrowse.UseVisualStyleBackColor = true;
            this.cmdPVRBrowse.Click += new System.EventHandler(this.cmdPVRBrowse_Click);
            // 
            // chkPVRUseSpecificFile
            // 
            this.chkPVRUseSpecificFile.AutoSize = true;
            this.chkPVRUseSpecificFile.Location = new System.Drawing.Point(7, 94);
            this.chkPVRUseSpecificFile.Name = "chkPVRUseSpecificFile";
            this.chkPVRUseSpecificFile.Size = new System.Drawing.Size(197, 17);
            this.chkPVRUseSpecificFile.TabIndex = 11;
            this.chkPVRUseSpecificFile.Text = "Use specific file (all options ignored);";
            this.chkPVRUseSpecificFile.UseVisualStyleBackColor = true;
            // 
            // lblPVRQuality
            // 
            this.lblPVRQuality.AutoSize = true;
            this.lblPVRQuality.Location = new System.Drawing.Point(275, 82);
            this.lblPVRQuality.Name = "lblPVRQuality";
            this.lblPVRQuality.Size = new System.Drawing.Size(34, 13);
            this.lblPVRQuality.TabIndex = 9;
            this.lblPVRQuality.Text = "4 bpp";
            // 
            // trkPVRQuality
            // 
            this.trkPVRQuality.LargeChange = 2;
            this.trkPVRQuality.Location = new System.Drawing.Point(241, 61);
            this.trkPVRQuality.Maximum = 4;
            this.trkPVRQuality.Minimum = 2;
            this.trkPVRQuality.Name = "trkPVRQuality";
            this.trkPVRQuality.Size = new System.Drawing.Size(104, 45);
            this.trkPVRQuality.SmallChange = 2;
            this.trkPVRQuality.TabIndex = 8;
            this.trkPVRQuality.TickFrequency = 2;
            this.trkPVRQuality.Value = 4;
            this.trkPVRQuality.ValueChanged += new System.EventHandler(this.trkPVRQuality_ValueChanged);
            // 
            // lblPVRQual
            // 
            this.lblPVRQual.AutoSize = true;
            this.lblPVRQual.Location = new System.Drawing.Point(275, 45);
            this.lblPVRQual.Name = "lblPVRQual";
            this.lblPVRQual.Size = new System.Drawing.Size(42, 13);
            this.lblPVRQual.TabIndex = 7;
            this.lblPVRQual.Text = "Quality:";
            // 
            // chkGenerateMipmaps
            // 
            this.chkGenerateMipmaps.AutoSize = true;
            this.chkGenerateMipmaps.Location = new System.Drawing.Point(6, 49);
            this.chkGenerateMipmaps.Name = "chkGenerateMipmaps";
            this.chkGenerateMipmaps.Size = new System.Drawing.Size(115, 17);
            this.chkGenerateMipmaps.TabIndex = 6;
            this.chkGenerateMipmaps.Text = "Generate Mipmaps";
            this.chkGenerateMipmaps.UseVisualStyleBackColor = true;
            // 
            // chkPVRUseExisting
            // 
            this.chkPVRUseExisting.AutoSize = true;
            this.chkPVRUseExisting.Location = new System.Drawing.Point(188, 19);
            this.chkPVRUseExisting.Name = "chkPVRUseExisting";
            this.chkPVRUseExisting.Size = new System.Drawing.Size(157, 17);
            this.chkPVRUseExisting.TabIndex = 5;
            this.chkPVRUseExisting.Text = "Use Existing Embedded File";
            this.chkPVRUseExisting.UseVisualStyleBackColor = true;
            this.chkPVRUseExisting.CheckedChanged += new System.EventHandler(this.chkPVRUseExisting_CheckedChanged);
            // 
            // chkEmbedPVR
            // 
            this.chkEmbedPVR.AutoSize = true;
            this.chkEmbedPVR.Location = new System.Drawing.Point(7, 20);
            this.chkEmbedPVR.Name = "chkEmbedPVR";
            this.chkEmbedPVR.Size = new System.Drawing.Size(59, 17);
            this.chkEmbedPVR.TabIndex = 0;
            this.chkEmbedPVR.Text = "Embed";
            this.chkEmbedPVR.UseVisualStyleBackColor = true;
            this.chkEmbedPVR.CheckedChanged += new System.EventHandler(this.chkEmbedPVR_CheckedChanged);
            // 
            // fraJPG
            // 
            this.fraJPG.Controls.Add(this.chkJPGFlip);
            this.fraJPG.Controls.Add(this.txtJPGSpecificFile);
            this.fraJPG.Controls.Add(this.chkJPGUseSpecificFile);
            this.fraJPG.Controls.Add(this.cmdJPGBrowse);
            this.fraJPG.Controls.Add(this.chkJpegUseExisting);
            this.fraJPG.Controls.Add(this.lblJpegQuality);
            this.fraJPG.Controls.Add(this.lblJpgQual);
            this.fraJPG.Controls.Add(this.trkJpegQuality);
            this.fraJPG.Controls.Add(this.chkEmbedJPG);
            this.fraJPG.Location = new System.Drawing.Point(369, 153);
            this.fraJPG.Name = "fraJPG";
            this.fraJPG.Size = new System.Drawing.Size(351, 135);
            this.fraJPG.TabIndex = 1;
            this.fraJPG.TabStop = false;
            this.fraJPG.Text = "JPG";
            // 
            // chkJPGFlip
            // 
            this.chkJPGFlip.AutoSize = true;
            this.chkJPGFlip.Checked = true;
            this.chkJPGFlip.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkJPGFlip.Location = new System.Drawing.Point(7, 37);
            this.chkJPGFlip.Name = "chkJPGFlip";
            this.chkJPGFlip.Size = new System.Drawing.Size(128, 17);
            this.chkJPGFlip.TabIndex = 16;
            this.chkJPGFlip.Text = "Vertically Flip (default)";
            this.chkJPGFlip.UseVisualStyleBackColor = true;
            // 
            // txtJPGSpecificFile
            // 
            this.txtJPGSpecificFile.Location = new System.Drawing.Point(7, 109);
            this.txtJPGSpecificFile.Name = "txtJPGSpecificFile";
            this.txtJPGSpecificFile.Size = new System.Drawing.Size(229, 20);
            this.txtJPGSpecificFile.TabIndex = 13;
            // 
            // chkJPGUseSpecificFile
            // 
            this.chkJPGUseSpecificFile.AutoSize = true;
            this.chkJPGUseSpecificFile.Location = new System.Drawing.Point(7, 94);
            this.chkJPGUseSpecificFile.Name = "chkJPGUseSpecificFile";
            this.chkJPGUseSpecificFile.Size = new System.Drawing.Size(197, 17);
            this.chkJPGUseSpecificFile.TabIndex = 15;
            this.chkJPGUseSpecificFile.Text = "Use specific file (all options ignored);";
            this.chkJPGUseSpecificFile.UseVisualStyleBackColor = true;
            // 
            // cmdJPGBrowse
            // 
            this.cmdJPGBrowse.Location = new System.Drawing.Point(242, 108);
            this.cmdJPGBrowse.Name = "cmdJPGBrowse";
            this.cmdJPGBrowse.Size = new System.Drawing.Size(75, 23);
            this.cmdJPGBrowse.TabIndex = 14;
            this.cmdJPGBrowse.Text = "Browse...";
            this.cmdJPGBrowse.UseVisualStyleBackColor = true;
            this.cmdJPGBrowse.Click += new System.EventHandler(this.cmdJPGBrowse_Click);
            // 
            // chkJpegUseExisting
            // 
            this.chkJpegUseExisting.AutoSize = true;
            this.chkJpegUseExisting.Location = new System.Drawing.Point(188, 20);
            this.chkJpegUseExisting.Name = "chkJpegUseExisting";
            this.chkJpegUseExisting.Size = new System.Drawing.Size(157, 17);
            this.chkJpegUseExisting.TabIndex = 4;
            this.chkJpegUseExisting.Text = "Use Existing Embedded File";
            this.chkJpegUseExisting.UseVisualStyleBackColor = true;
            this.chkJpegUseExisting.CheckedChanged += new System.EventHandler(this.chkJpegUseExisting_CheckedChanged);
            // 
            // lblJpegQuality
            // 
            this.lblJpegQuality.Location = new System.Drawing.Point(7, 82);
            this.lblJpegQuality.Name = "lblJpegQuality";
            this.lblJpegQuality.Size = new System.Drawing.Size(338, 18);
            this.lblJpegQuality.TabIndex = 3;
            this.lblJpegQuality.Text = "80";
            this.lblJpegQuality.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // lblJpgQual
            // 
            this.lblJpgQual.AutoSize = true;
            this.lblJpgQual.Location = new System.Drawing.Point(157, 37);
            this.lblJpgQual.Name = "lblJpgQual";
            this.lblJpgQual.Size = new System.Drawing.Size(42, 13);
            this.lblJpgQual.TabIndex = 2;
            this.lblJpgQual.Text = "Quality:";
            // 
            // trkJpegQuality
            // 
            this.trkJpegQuality.LargeChange = 10;
            this.trkJpegQuality.Location = new System.Drawing.Point(7, 53);
            this.trkJpegQuality.Maximum = 100;
            this.trkJpegQuality.Minimum = 1;
            this.trkJpegQuality.Name = "trkJpegQuality";
            this.trkJpegQuality.Size = new System.Drawing.Size(338, 45);
            this.trkJpegQuality.TabIndex = 1;
            this.trkJpegQuality.Value = 80;
            this.trkJpegQuality.ValueChanged += new System.EventHandler(this.trkJpegQuality_ValueChanged);
            // 
            // chkEmbedJPG
            // 
            this.chkEmbedJPG.AutoSize = true;
            this.chkEmbedJPG.Location = new System.Drawing.Point(7, 20);
            this.chkEmbedJPG.Name = "chkEmbedJPG";
            this.chkEmbedJPG.Size = new System.Drawing.Size(59, 17);
            this.chkEmbedJPG.TabIndex = 0;
            this.chkEmbedJPG.Text = "Embed";
            this.chkEmbedJPG.UseVisualStyleBackColor = true;
            this.chkEmbedJPG.CheckedChanged += new System.EventHandler(this.chkEmbedJPG_CheckedChanged);
            // 
            // cmdSave
            // 
            this.cmdSave.Location = new System.Drawing.Point(645, 294);
            this.cmdSave.Name = "cmdSave";
            this.cmdSave.Size = new System.Drawing.Size(75, 23);
            this.cmdSave.TabIndex = 2;
            this.cmdSave.Text = "&Save";
            this.cmdSave.UseVisualStyleBackColor = true;
            this.cmdSave.Click += new System.EventHandler(this.cmdSave_Click);
            // 
            // fraGlobal
            // 
            this.fraGlobal.Controls.Add(this.txtFakeHeight);
            this.fraGlobal.Controls.Add(this.txtFakeWidth);
            this.fraGlobal.Controls.Add(this.label3);
            this.fraGlobal.Controls.Add(this.label2);
            this.fraGlobal.Controls.Add(this.cboBitDepth);
            this.fraGlobal.Controls.Add(this.label1);
            this.fraGlobal.Location = new System.Drawing.Point(12, 12);
            this.fraGlobal.Name = "fraGlobal";
            this.fraGlobal.Size = new System.Drawing.Size(708, 34);
            this.fraGlobal.TabIndex = 3;
            this.fraGlobal.TabStop = false;
            this.fraGlobal.Text = "Global";
            // 
            // txtFakeHeight
            // 
            this.txtFakeHeight.Location = new System.Drawing.Point(249, 10);
            this.txtFakeHeight.MaxLength = 5;
            this.txtFakeHeight.Name = "txtFakeHeight";
            this.txtFakeHeight.Size = new System.Drawing.Size(56, 20);
            this.txtFakeHeight.TabIndex = 6;
            // 
            // txtFakeWidth
            // 
            this.txtFakeWidth.Location = new System.Drawing.Point(123, 10);
            this.txtFakeWidth.MaxLength = 5;
            this.txtFakeWidth.Name = "txtFakeWidth";
            this.txtFakeWidth.Size = new System.Drawing.Size(56, 20);
            this.txtFakeWidth.TabIndex = 5;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(183, 13);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(68, 13);
            this.label3.TabIndex = 4;
            this.label3.Text = "Fake Height:";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(58, 13);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(65, 13);
            this.label2.TabIndex = 3;
            this.label2.Text = "Fake Width:";
            // 
            // cboBitDepth
            // 
            this.cboBitDepth.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboBitDepth.FormattingEnabled = true;
            this.cboBitDepth.Location = new System.Drawing.Point(511, 9);
            this.cboBitDepth.Name = "cboBitDepth";
            this.cboBitDepth.Size = new System.Drawing.Size(192, 21);
            this.cboBitDepth.TabIndex = 2;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(350, 12);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(162, 13);
            this.label1.TabIndex = 1;
            this.label1.Text = "Bit Depth (doesn\'t apply to PVR):";
            // 
            // BUZOptionsDlg
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(734, 329);
            this.Controls.Add(this.fraGlobal);
            this.Controls.Add(this.cmdSave);
            this.Controls.Add(this.fraJPG);
            this.Controls.Add(this.PVR);
            this.Controls.Add(this.fraPNG);
            this.Controls.Add(this.fraRAW);
            this.Name = "BUZOptionsDlg";
            this.Text = "BUZOptionsDlg";
            this.fraRAW.ResumeLayout(false);
            this.fraRAW.PerformLayout();
            this.fraPNG.ResumeLayout(false);
            this.fraPNG.PerformLayout();
            this.PVR.ResumeLayout(false);
            this.PVR.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trkPVRQuality)).EndInit();
            this.fraJPG.ResumeLayout(false);
            this.fraJPG.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trkJpegQuality)).EndInit();
            this.fraGlobal.ResumeLayout(false);
            this.fraGlobal.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox fraRAW;
        private System.Windows.Forms.GroupBox fraPNG;
        private System.Windows.Forms.GroupBox PVR;
        private System.Windows.Forms.GroupBox fraJPG;
        private System.Windows.Forms.Button cmdSave;
        private System.Windows.Forms.CheckBox chkEmbedRAW;
        private System.Windows.Forms.CheckBox chkEmbedPNG;
        private System.Windows.Forms.CheckBox chkEmbedPVR;
        private System.Windows.Forms.CheckBox chkEmbedJPG;
        private System.Windows.Forms.Label lblJpegQuality;
        private System.Windows.Forms.Label lblJpgQual;
        private System.Windows.Forms.TrackBar trkJpegQuality;
        private System.Windows.Forms.CheckBox chkJpegUseExisting;
        private System.Windows.Forms.Label lblPVRQuality;
        private System.Windows.Forms.TrackBar trkPVRQuality;
        private System.Windows.Forms.Label lblPVRQual;
        private System.Windows.Forms.CheckBox chkGenerateMipmaps;
        private System.Windows.Forms.CheckBox chkPVRUseExisting;
        private System.Windows.Forms.CheckBox chkPNGCrush;
        private System.Windows.Forms.GroupBox fraGlobal;
        private System.Windows.Forms.Button cmdPVRBrowse;
        private System.Windows.Forms.CheckBox chkPVRUseSpecificFile;
        private System.Windows.Forms.TextBox txtPVRSpecificFile;
        private System.Windows.Forms.TextBox txtJPGSpecificFile;
        private System.Windows.Forms.CheckBox chkJPGUseSpecificFile;
        private System.Windows.Forms.Button cmdJPGBrowse;
        private System.Windows.Forms.ComboBox cboBitDepth;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txtPNGSpecificFile;
        private System.Windows.Forms.CheckBox chkPNGUseSpecificFile;
        private System.Windows.Forms.Button cmdPNGBrowse;
        private System.Windows.Forms.CheckBox chkPNGUseExisting;
        private System.Windows.Forms.TextBox txtFakeHeight;
        private System.Windows.Forms.TextBox txtFakeWidth;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.CheckBox chkPVRFlip;
        private System.Windows.Forms.CheckBox chkRAWFlip;
        private System.Windows.Forms.CheckBox chkPNGFlip;
        private System.Windows.Forms.CheckBox chkJPGFlip;
    }
}
