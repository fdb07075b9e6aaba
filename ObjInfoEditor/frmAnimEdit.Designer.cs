namespace ObjInfoEditor
{
    partial class frmAnimEdit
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
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.glPreview = new OpenTK.GLControl();
            this.grpAnimations = new System.Windows.Forms.GroupBox();
            this.label4 = new System.Windows.Forms.Label();
            this.cmdAnimationMoveDown = new System.Windows.Forms.Button();
            this.cmdAnimationMoveUp = new System.Windows.Forms.Button();
            this.cmdAnimationDelete = new System.Windows.Forms.Button();
            this.cmdAnimationAdd = new System.Windows.Forms.Button();
            this.txtAnimationName = new System.Windows.Forms.TextBox();
            this.lstAnimations = new System.Windows.Forms.ListBox();
            this.grpStates = new System.Windows.Forms.GroupBox();
            this.label5 = new System.Windows.Forms.Label();
            this.cmdStateMoveDown = new System.Windows.Forms.Button();
            this.cmdStateMoveUp = new System.Windows.Forms.Button();
            this.cmdStateDelete = new System.Windows.Forms.Button();
            this.cmdStateAdd = new System.Windows.Forms.Button();
            this.txtStateName = new System.Windows.Forms.TextBox();
            this.lstStates = new System.Windows.Forms.ListBox();
            this.grpStateInfo = new System.Windows.Forms.GroupBox();
            this.chkLuaConstant = new System.Windows.Forms.CheckBox();
            this.label9 = new System.Windows.Forms.Label();
            this.txtLuaScript = new System.Windows.Forms.TextBox();
            this.cboNextAnimation = new System.Windows.Forms.ComboBox();
            this.label6 = new System.Windows.Forms.Label();
            this.chkLerpToNext = new System.Windows.Forms.CheckBox();
            this.txtDuration = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.cboNextState = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.txtFrameNum = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.groupBox5 = new System.Windows.Forms.GroupBox();
            this.cmdPreviewStop = new System.Windows.Forms.Button();
            this.cmdPreviewPlay = new System.Windows.Forms.Button();
            this.label7 = new System.Windows.Forms.Label();
            this.cmdBackColor = new System.Windows.Forms.Button();
            this.cmdResetTransformations = new System.Windows.Forms.Button();
            this.trackScale = new System.Windows.Forms.TrackBar();
            this.label8 = new System.Windows.Forms.Label();
            this.cmdImportQ3 = new System.Windows.Forms.Button();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.fileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.saveToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.saveAsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.groupBox1.SuspendLayout();
            this.grpAnimations.SuspendLayout();
            this.grpStates.SuspendLayout();
            this.grpStateInfo.SuspendLayout();
            this.groupBox5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trackScale)).BeginInit();
            this.menuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.glPreview);
            this.groupBox1.Location = new System.Drawing.Point(552, 27);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(390, 403);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Preview";
            // 
            // glPreview
            // 
            this.glPreview.BackColor = System.Drawing.Color.LightGray;
            this.glPreview.Dock = System.Windows.Forms.DockStyle.Fill;
            this.glPreview.Location = new System.Drawing.Point(3, 16);
            this.glPreview.Name = "glPreview";
            this.glPreview.Size = new System.Drawing.Size(384, 384);
            this.glPreview.TabIndex = 0;
            this.glPreview.VSync = false;
            this.glPreview.Paint += new System.Windows.Forms.PaintEventHandler(this.glPreview_Paint);
            this.glPreview.MouseMove += new System.Windows.Forms.MouseEventHandler(this.glPreview_MouseMove);
            this.glPreview.MouseUp += new System.Windows.Forms.MouseEventHandler(this.glPreview_MouseUp);
            // 
            // grpAnimations
            // 
            this.grpAnimations.Controls.Add(this.label4);
            this.grpAnimations.Controls.Add(this.cmdAnimationMoveDown);
            this.grpAnimations.Controls.Add(this.cmdAnimationMoveUp);
            this.grpAnimations.Controls.Add(this.cmdAnimationDelete);
            this.grpAnimations.Controls.Add(this.cmdAnimationAdd);
            this.grpAnimations.Controls.Add(this.txtAnimationName);
            this.grpAnimations.Controls.Add(this.lstAnimations);
            this.grpAnimations.Location = new System.Drawing.Point(12, 27);
            this.grpAnimations.Name = "grpAnimations";
            this.grpAnimations.Size = new System.Drawing.Size(137, 403);
            this.grpAnimations.TabIndex = 1;
            this.grpAnimations.TabStop = false;
            this.grpAnimations.Text = "Animations";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(6, 323);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(38, 13);
            this.label4.TabIndex = 6;
            this.label4.Text = "Name:";
            // 
            // cmdAnimationMoveDown
            // 
            this.cmdAnimationMoveDown.Font = new System.Drawing.Font("Wingdings", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(2)));
            this.cmdAnimationMoveDown.Location = new System.Drawing.Point(98, 370);
            this.cmdAnimationMoveDown.Name = "cmdAnimationMoveDown";
            this.cmdAnimationMoveDown.Size = new System.Drawing.Size(28, 23);
            this.cmdAnimationMoveDown.TabIndex = 5;
            this.cmdAnimationMoveDown.Text = "â";
            this.cmdAnimationMoveDown.UseVisualStyleBackColor = true;
            this.cmdAnimationMoveDown.Click += new System.EventHandler(this.cmdAnimationMoveDown_Click);
            // 
            // cmdAnimationMoveUp
            // 
            this.cmdAnimationMoveUp.Font = new System.Drawing.Font("Wingdings", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(2)));
            this.cmdAnimationMoveUp.Location = new System.Drawing.Point(68, 370);
            this.cmdAnimationMoveUp.Name = "cmdAnimationMoveUp";
            this.cmdAnimationMoveUp.Size = new System.Drawing.Size(28, 23);
            this.cmdAnimationMoveUp.TabIndex = 4;
            this.cmdAnimationMoveUp.Text = "á";
            this.cmdAnimationMoveUp.UseVisualStyleBackColor = true;
            this.cmdAnimationMoveUp.Click += new System.EventHandler(this.cmdAnimationMoveUp_Click);
            // 
            // cmdAnimationDelete
            // 
            this.cmdAnimationDelete.Location = new System.Drawing.Point(36, 370);
            this.cmdAnimationDelete.Name = "cmdAnimationDelete";
            this.cmdAnimationDelete.Size = new System.Drawing.Size(28, 23);
            this.cmdAnimationDelete.TabIndex = 3;
            this.cmdAnimationDelete.Text = "-";
            this.cmdAnimationDelete.UseVisualStyleBackColor = true;
            this.cmdAnimationDelete.Click += new System.EventHandler(this.cmdAnimationDelete_Click);
            // 
            // cmdAnimationAdd
            // 
            this.cmdAnimationAdd.Location = new System.Drawing.Point(6, 370);
            this.cmdAnimationAdd.Name = "cmdAnimationAdd";
            this.cmdAnimationAdd.Size = new System.Drawing.Size(28, 23);
            this.cmdAnimationAdd.TabIndex = 2;
            this.cmdAnimationAdd.Text = "+";
            this.cmdAnimationAdd.UseVisualStyleBackColor = true;
            this.cmdAnimationAdd.Click += new System.EventHandler(this.cmdAnimationAdd_Click);
            // 
            // txtAnimationName
            // 
            this.txtAnimationName.Location = new System.Drawing.Point(6, 344);
            this.txtAnimationName.Name = "txtAnimationName";
            this.txtAnimationName.Size = new System.Drawing.Size(120, 20);
            this.txtAnimationName.TabIndex = 1;
            // 
            // lstAnimations
            // 
            this.lstAnimations.FormattingEnabled = true;
            this.lstAnimations.Location = new System.Drawing.Point(7, 20);
            this.lstAnimations.Name = "lstAnimations";
            this.lstAnimations.Size = new System.Drawing.Size(120, 290);
            this.lstAnimations.TabIndex = 0;
            this.lstAnimations.SelectedIndexChanged += new System.EventHandler(this.lstAnimations_SelectedIndexChanged);
            this.lstAnimations.MouseMove += new System.Windows.Forms.MouseEventHandler(this.ListBox_MouseMove);
            // 
            // grpStates
            // 
            this.grpStates.Controls.Add(this.label5);
            this.grpStates.Controls.Add(this.cmdStateMoveDown);
            this.grpStates.Controls.Add(this.cmdStateMoveUp);
            this.grpStates.Controls.Add(this.cmdStateDelete);
            this.grpStates.Controls.Add(this.cmdStateAdd);
            this.grpStates.Controls.Add(this.txtStateName);
            this.grpStates.Controls.Add(this.lstStates);
            this.grpStates.Location = new System.Drawing.Point(155, 27);
            this.grpStates.Name = "grpStates";
            this.grpStates.Size = new System.Drawing.Size(191, 403);
            this.grpStates.TabIndex = 2;
            this.grpStates.TabStop = false;
            this.grpStates.Text = "States";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(6, 322);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(38, 13);
            this.label5.TabIndex = 8;
            this.label5.Text = "Name:";
            // 
            // cmdStateMoveDown
            // 
            this.cmdStateMoveDown.Font = new System.Drawing.Font("Wingdings", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(2)));
            this.cmdStateMoveDown.Location = new System.Drawing.Point(99, 369);
            this.cmdStateMoveDown.Name = "cmdStateMoveDown";
            this.cmdStateMoveDown.Size = new System.Drawing.Size(28, 23);
            this.cmdStateMoveDown.TabIndex = 7;
            this.cmdStateMoveDown.Text = "â";
            this.cmdStateMoveDown.UseVisualStyleBackColor = true;
            this.cmdStateMoveDown.Click += new System.EventHandler(this.cmdStateMoveDown_Click);
            // 
            // cmdStateMoveUp
            // 
            this.cmdStateMoveUp.Font = new System.Drawing.Font("Wingdings", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(2)));
            this.cmdStateMoveUp.Location = new System.Drawing.Point(69, 369);
            this.cmdStateMoveUp.Name = "cmdStateMoveUp";
            this.cmdStateMoveUp.Size = new System.Drawing.Size(28, 23);
            this.cmdStateMoveUp.TabIndex = 6;
            this.cmdStateMoveUp.Text = "á";
            this.cmdStateMoveUp.UseVisualStyleBackColor = true;
            this.cmdStateMoveUp.Click += new System.EventHandler(this.cmdStateMoveUp_Click);
            // 
            // cmdStateDelete
            // 
            this.cmdStateDelete.Location = new System.Drawing.Point(37, 369);
            this.cmdStateDelete.Name = "cmdStateDelete";
            this.cmdStateDelete.Size = new System.Drawing.Size(28, 23);
            this.cmdStateDelete.TabIndex = 3;
            this.cmdStateDelete.Text = "-";
            this.cmdStateDelete.UseVisualStyleBackColor = true;
            this.cmdStateDelete.Click += new System.EventHandler(this.cmdStateDelete_Click);
            // 
            // cmdStateAdd
            // 
            this.cmdStateAdd.Location = new System.Drawing.Point(7, 369);
            this.cmdStateAdd.Name = "cmdStateAdd";
            this.cmdStateAdd.Size = new System.Drawing.Size(28, 23);
            this.cmdStateAdd.TabIndex = 2;
            this.cmdStateAdd.Text = "+";
            this.cmdStateAdd.UseVisualStyleBackColor = true;
            this.cmdStateAdd.Click += new System.EventHandler(this.cmdStateAdd_Click);
            // 
            // txtStateName
            // 
            this.txtStateName.Location = new System.Drawing.Point(7, 343);
            this.txtStateName.Name = "txtStateName";
            this.txtStateName.Size = new System.Drawing.Size(178, 20);
            this.txtStateName.TabIndex = 1;
            // 
            // lstStates
            // 
            this.lstStates.FormattingEnabled = true;
            this.lstStates.Location = new System.Drawing.Point(7, 20);
            this.lstStates.Name = "lstStates";
            this.lstStates.Size = new System.Drawing.Size(178, 290);
            this.lstStates.TabIndex = 0;
            this.lstStates.SelectedIndexChanged += new System.EventHandler(this.lstStates_SelectedIndexChanged);
            this.lstStates.MouseMove += new System.Windows.Forms.MouseEventHandler(this.ListBox_MouseMove);
            // 
            // grpStateInfo
            // 
            this.grpStateInfo.Controls.Add(this.chkLuaConstant);
            this.grpStateInfo.Controls.Add(this.label9);
            this.grpStateInfo.Controls.Add(this.txtLuaScript);
            this.grpStateInfo.Controls.Add(this.cboNextAnimation);
            this.grpStateInfo.Controls.Add(this.label6);
            this.grpStateInfo.Controls.Add(this.chkLerpToNext);
            this.grpStateInfo.Controls.Add(this.txtDuration);
            this.grpStateInfo.Controls.Add(this.label3);
            this.grpStateInfo.Controls.Add(this.cboNextState);
            this.grpStateInfo.Controls.Add(this.label2);
            this.grpStateInfo.Controls.Add(this.txtFrameNum);
            this.grpStateInfo.Controls.Add(this.label1);
            this.grpStateInfo.Location = new System.Drawing.Point(353, 27);
            this.grpStateInfo.Name = "grpStateInfo";
            this.grpStateInfo.Size = new System.Drawing.Size(193, 232);
            this.grpStateInfo.TabIndex = 3;
            this.grpStateInfo.TabStop = false;
            this.grpStateInfo.Text = "State Info";
            // 
            // chkLuaConstant
            // 
            this.chkLuaConstant.AutoSize = true;
            this.chkLuaConstant.Location = new System.Drawing.Point(12, 210);
            this.chkLuaConstant.Name = "chkLuaConstant";
            this.chkLuaConstant.Size = new System.Drawing.Size(94, 17);
            this.chkLuaConstant.TabIndex = 11;
            this.chkLuaConstant.Text = "Call constantly";
            this.chkLuaConstant.UseVisualStyleBackColor = true;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(9, 168);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(51, 13);
            this.label9.TabIndex = 10;
            this.label9.Text = "Run Lua:";
            // 
            // txtLuaScript
            // 
            this.txtLuaScript.Location = new System.Drawing.Point(12, 184);
            this.txtLuaScript.Name = "txtLuaScript";
            this.txtLuaScript.Size = new System.Drawing.Size(175, 20);
            this.txtLuaScript.TabIndex = 9;
            // 
            // cboNextAnimation
            // 
            this.cboNextAnimation.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboNextAnimation.FormattingEnabled = true;
            this.cboNextAnimation.Location = new System.Drawing.Point(9, 80);
            this.cboNextAnimation.Name = "cboNextAnimation";
            this.cboNextAnimation.Size = new System.Drawing.Size(178, 21);
            this.cboNextAnimation.TabIndex = 8;
            this.cboNextAnimation.SelectedIndexChanged += new System.EventHandler(this.cboNextAnimation_SelectedIndexChanged);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(6, 64);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(80, 13);
            this.label6.TabIndex = 7;
            this.label6.Text = "Next animation:";
            // 
            // chkLerpToNext
            // 
            this.chkLerpToNext.AutoSize = true;
            this.chkLerpToNext.Location = new System.Drawing.Point(10, 148);
            this.chkLerpToNext.Name = "chkLerpToNext";
            this.chkLerpToNext.Size = new System.Drawing.Size(115, 17);
            this.chkLerpToNext.TabIndex = 6;
            this.chkLerpToNext.Text = "LERP to next state";
            this.chkLerpToNext.UseVisualStyleBackColor = true;
            // 
            // txtDuration
            // 
            this.txtDuration.Location = new System.Drawing.Point(62, 41);
            this.txtDuration.Name = "txtDuration";
            this.txtDuration.Size = new System.Drawing.Size(68, 20);
            this.txtDuration.TabIndex = 5;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(7, 44);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(50, 13);
            this.label3.TabIndex = 4;
            this.label3.Text = "Duration:";
            // 
            // cboNextState
            // 
            this.cboNextState.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboNextState.FormattingEnabled = true;
            this.cboNextState.Location = new System.Drawing.Point(9, 120);
            this.cboNextState.Name = "cboNextState";
            this.cboNextState.Size = new System.Drawing.Size(178, 21);
            this.cboNextState.TabIndex = 3;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(6, 104);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(58, 13);
            this.label2.TabIndex = 2;
            this.label2.Text = "Next state:";
            // 
            // txtFrameNum
            // 
            this.txtFrameNum.Location = new System.Drawing.Point(62, 15);
            this.txtFrameNum.Name = "txtFrameNum";
            this.txtFrameNum.Size = new System.Drawing.Size(68, 20);
            this.txtFrameNum.TabIndex = 1;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(7, 18);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(49, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Frame #:";
            // 
            // groupBox5
            // 
            this.groupBox5.Controls.Add(this.cmdPreviewStop);
            this.groupBox5.Controls.Add(this.cmdPreviewPlay);
            this.groupBox5.Location = new System.Drawing.Point(353, 265);
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.Size = new System.Drawing.Size(106, 48);
            this.groupBox5.TabIndex = 4;
            this.groupBox5.TabStop = false;
            this.groupBox5.Text = "Preview Controls";
            // 
            // cmdPreviewStop
            // 
            this.cmdPreviewStop.Enabled = false;
            this.cmdPreviewStop.Font = new System.Drawing.Font("Webdings", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(2)));
            this.cmdPreviewStop.Location = new System.Drawing.Point(39, 19);
            this.cmdPreviewStop.Name = "cmdPreviewStop";
            this.cmdPreviewStop.Size = new System.Drawing.Size(28, 23);
            this.cmdPreviewStop.TabIndex = 9;
            this.cmdPreviewStop.Text = "<";
            this.cmdPreviewStop.UseVisualStyleBackColor = true;
            this.cmdPreviewStop.Click += new System.EventHandler(this.cmdPreviewStop_Click);
            // 
            // cmdPreviewPlay
            // 
            this.cmdPreviewPlay.Font = new System.Drawing.Font("Webdings", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(2)));
            this.cmdPreviewPlay.Location = new System.Drawing.Point(9, 19);
            this.cmdPreviewPlay.Name = "cmdPreviewPlay";
            this.cmdPreviewPlay.Size = new System.Drawing.Size(28, 23);
            this.cmdPreviewPlay.TabIndex = 8;
            this.cmdPreviewPlay.Text = "4";
            this.cmdPreviewPlay.UseVisualStyleBackColor = true;
            this.cmdPreviewPlay.Click += new System.EventHandler(this.cmdPreviewPlay_Click);
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(352, 377);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(95, 13);
            this.label7.TabIndex = 5;
            this.label7.Text = "Background Color:";
            // 
            // cmdBackColor
            // 
            this.cmdBackColor.BackColor = System.Drawing.Color.LightGray;
            this.cmdBackColor.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cmdBackColor.ForeColor = System.Drawing.SystemColors.ControlText;
            this.cmdBackColor.Location = new System.Drawing.Point(453, 372);
            this.cmdBackColor.Name = "cmdBackColor";
            this.cmdBackColor.Size = new System.Drawing.Size(35, 23);
            this.cmdBackColor.TabIndex = 30;
            this.cmdBackColor.UseVisualStyleBackColor = false;
            this.cmdBackColor.Click += new System.EventHandler(this.cmdBackColor_Click);
            // 
            // cmdResetTransformations
            // 
            this.cmdResetTransformations.Location = new System.Drawing.Point(362, 401);
            this.cmdResetTransformations.Name = "cmdResetTransformations";
            this.cmdResetTransformations.Size = new System.Drawing.Size(127, 23);
            this.cmdResetTransformations.TabIndex = 31;
            this.cmdResetTransformations.Text = "Reset Transformations";
            this.cmdResetTransformations.UseVisualStyleBackColor = true;
            this.cmdResetTransformations.Click += new System.EventHandler(this.cmdResetTransformations_Click);
            // 
            // trackScale
            // 
            this.trackScale.Location = new System.Drawing.Point(353, 332);
            this.trackScale.Maximum = 100;
            this.trackScale.Minimum = 1;
            this.trackScale.Name = "trackScale";
            this.trackScale.Size = new System.Drawing.Size(187, 42);
            this.trackScale.TabIndex = 32;
            this.trackScale.Value = 10;
            this.trackScale.Scroll += new System.EventHandler(this.trackScale_Scroll);
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(359, 316);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(37, 13);
            this.label8.TabIndex = 33;
            this.label8.Text = "Scale:";
            // 
            // cmdImportQ3
            // 
            this.cmdImportQ3.Location = new System.Drawing.Point(465, 265);
            this.cmdImportQ3.Name = "cmdImportQ3";
            this.cmdImportQ3.Size = new System.Drawing.Size(75, 48);
            this.cmdImportQ3.TabIndex = 34;
            this.cmdImportQ3.Text = "Import Q3 animation cfg...";
            this.cmdImportQ3.UseVisualStyleBackColor = true;
            this.cmdImportQ3.Click += new System.EventHandler(this.cmdImportQ3_Click);
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fileToolStripMenuItem});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(954, 24);
            this.menuStrip1.TabIndex = 35;
            this.menuStrip1.Text = "menuStrip1";
            // 
            // fileToolStripMenuItem
            // 
            this.fileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.saveToolStripMenuItem,
            this.saveAsToolStripMenuItem});
            this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
            this.fileToolStripMenuItem.Size = new System.Drawing.Size(35, 20);
            this.fileToolStripMenuItem.Text = "&File";
            // 
            // saveToolStripMenuItem
            // 
            this.saveToolStripMenuItem.Name = "saveToolStripMenuItem";
            this.saveToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
            this.saveToolStripMenuItem.Text = "&Save";
            this.saveToolStripMenuItem.Click += new System.EventHandler(this.saveToolStripMenuItem_Click);
            // 
            // saveAsToolStripMenuItem
            // 
            this.saveAsToolStripMenuItem.Name = "saveAsToolStripMenuItem";
            this.saveAsToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
            this.saveAsToolStripMenuItem.Text = "&Save As...";
            this.saveAsToolStripMenuItem.Click += new System.EventHandler(this.saveAsToolStripMenuItem_Click);
            // 
            // frmAnimEdit
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(954, 442);
            this.Controls.Add(this.menuStrip1);
            this.Controls.Add(this.cmdImportQ3);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.cmdResetTransformations);
            this.Controls.Add(this.cmdBackColor);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.groupBox5);
            this.Controls.Add(this.grpStateInfo);
            this.Controls.Add(this.grpStates);
            this.Controls.Add(this.grpAnimations);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.trackScale);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "frmAnimEdit";
            this.Text = "Animation Editor";
            this.groupBox1.ResumeLayout(false);
            this.grpAnimations.ResumeLayout(false);
            this.grpAnimations.PerformLayout();
            this.grpStates.ResumeLayout(false);
            this.grpStates.PerformLayout();
            this.grpStateInfo.ResumeLayout(false);
            this.grpStateInfo.PerformLayout();
            this.groupBox5.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.trackScale)).EndInit();
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.GroupBox groupBox1;
        private OpenTK.GLControl glPreview;
        private System.Windows.Forms.GroupBox grpAnimations;
        private System.Windows.Forms.Button cmdAnimationMoveDown;
        private System.Windows.Forms.Button cmdAnimationMoveUp;
        private System.Windows.Forms.Button cmdAnimationDelete;
        private System.Windows.Forms.Button cmdAnimationAdd;
        private System.Windows.Forms.TextBox txtAnimationName;
        private System.Windows.Forms.ListBox lstAnimations;
        private System.Windows.Forms.GroupBox grpStates;
        private System.Windows.Forms.Button cmdStateMoveDown;
        private System.Windows.Forms.Button cmdStateMoveUp;
        private System.Windows.Forms.Button cmdStateDelete;
        private System.Windows.Forms.Button cmdStateAdd;
        private System.Windows.Forms.TextBox txtStateName;
        private System.Windows.Forms.ListBox lstStates;
        private System.Windows.Forms.GroupBox grpStateInfo;
        private System.Windows.Forms.TextBox txtDuration;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.ComboBox cboNextState;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox txtFrameNum;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.GroupBox groupBox5;
        private System.Windows.Forms.Button cmdPreviewStop;
        private System.Windows.Forms.Button cmdPreviewPlay;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.CheckBox chkLerpToNext;
        private System.Windows.Forms.ComboBox cboNextAnimation;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Button cmdBackColor;
        private System.Windows.Forms.Button cmdResetTransformations;
        private System.Windows.Forms.TrackBar trackScale;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.TextBox txtLuaScript;
        private System.Windows.Forms.CheckBox chkLuaConstant;
        private System.Windows.Forms.Button cmdImportQ3;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem fileToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem saveToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem saveAsToolStripMenuItem;
    }
}
