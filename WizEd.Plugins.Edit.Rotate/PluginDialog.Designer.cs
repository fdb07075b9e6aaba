namespace WizEd.Plugins.Edit.Rotate
{
    partial class PluginDialog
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

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.lblAutoNormalized = new System.Windows.Forms.Label();
            this.lblAxisZ = new System.Windows.Forms.Label();
            this.lblAxisY = new System.Windows.Forms.Label();
            this.lblAxisX = new System.Windows.Forms.Label();
            this.txtAxisZ = new System.Windows.Forms.TextBox();
            this.txtAxisY = new System.Windows.Forms.TextBox();
            this.txtAxisX = new System.Windows.Forms.TextBox();
            this.radAxisCustom = new System.Windows.Forms.RadioButton();
            this.radAxisZ = new System.Windows.Forms.RadioButton();
            this.radAxisY = new System.Windows.Forms.RadioButton();
            this.radAxisX = new System.Windows.Forms.RadioButton();
            this.splitContainer2 = new System.Windows.Forms.SplitContainer();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.radOriginFeet = new System.Windows.Forms.RadioButton();
            this.lblOriginZ = new System.Windows.Forms.Label();
            this.lblOriginY = new System.Windows.Forms.Label();
            this.lblOriginX = new System.Windows.Forms.Label();
            this.txtOriginZ = new System.Windows.Forms.TextBox();
            this.txtOriginY = new System.Windows.Forms.TextBox();
            this.txtOriginX = new System.Windows.Forms.TextBox();
            this.radOriginCustom = new System.Windows.Forms.RadioButton();
            this.radOriginAverageCentroid = new System.Windows.Forms.RadioButton();
            this.radOriginIndivCentroid = new System.Windows.Forms.RadioButton();
            this.radOriginFirstVertex = new System.Windows.Forms.RadioButton();
            this.radOriginZero = new System.Windows.Forms.RadioButton();
            this.label1 = new System.Windows.Forms.Label();
            this.txtDegrees = new System.Windows.Forms.TextBox();
            this.cmdRotate = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.chkAxisIndiv = new System.Windows.Forms.CheckBox();
            this.radAxisSide = new System.Windows.Forms.RadioButton();
            this.radAxisAngle = new System.Windows.Forms.RadioButton();
            this.radAxisUp = new System.Windows.Forms.RadioButton();
            this.radAxisTwoVerts = new System.Windows.Forms.RadioButton();
            this.radOriginTwoVerts = new System.Windows.Forms.RadioButton();
            this.lblMessage = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer2)).BeginInit();
            this.splitContainer2.Panel1.SuspendLayout();
            this.splitContainer2.Panel2.SuspendLayout();
            this.splitContainer2.SuspendLayout();
            this.groupBox2.SuspendLayout();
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
            this.splitContainer1.Panel1.Controls.Add(this.groupBox1);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.splitContainer2);
            this.splitContainer1.Size = new System.Drawing.Size(192, 576);
            this.splitContainer1.SplitterDistance = 247;
            this.splitContainer1.TabIndex = 0;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.chkAxisIndiv);
            this.groupBox1.Controls.Add(this.radAxisSide);
            this.groupBox1.Controls.Add(this.radAxisAngle);
            this.groupBox1.Controls.Add(this.radAxisUp);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.lblAutoNormalized);
            this.groupBox1.Controls.Add(this.lblAxisZ);
            this.groupBox1.Controls.Add(this.lblAxisY);
            this.groupBox1.Controls.Add(this.lblAxisX);
            this.groupBox1.Controls.Add(this.txtAxisZ);
            this.groupBox1.Controls.Add(this.txtAxisY);
            this.groupBox1.Controls.Add(this.txtAxisX);
            this.groupBox1.Controls.Add(this.radAxisCustom);
            this.groupBox1.Controls.Add(this.radAxisZ);
            this.groupBox1.Controls.Add(this.radAxisY);
            this.groupBox1.Controls.Add(this.radAxisX);
            this.groupBox1.Controls.Add(this.radAxisTwoVerts);
            this.groupBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox1.Location = new System.Drawing.Point(0, 0);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(192, 247);
            this.groupBox1.TabIndex = 1;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Rotate on axis:";
            // 
            // lblAutoNormalized
            // 
            this.lblAutoNormalized.AutoSize = true;
            this.lblAutoNormalized.Enabled = false;
            this.lblAutoNormalized.Location = new System.Drawing.Point(32, 164);
            this.lblAutoNormalized.Name = "lblAutoNormalized";
            this.lblAutoNormalized.Size = new System.Drawing.Size(141, 13);
            this.lblAutoNormalized.TabIndex = 10;
            this.lblAutoNormalized.Text = "(Axis will be auto-normalized)";
            // 
            // lblAxisZ
            // 
            this.lblAxisZ.AutoSize = true;
            this.lblAxisZ.Enabled = false;
            this.lblAxisZ.Location = new System.Drawing.Point(42, 144);
            this.lblAxisZ.Name = "lblAxisZ";
            this.lblAxisZ.Size = new System.Drawing.Size(17, 13);
            this.lblAxisZ.TabIndex = 9;
            this.lblAxisZ.Text = "Z:";
            // 
            // lblAxisY
            // 
            this.lblAxisY.AutoSize = true;
            this.lblAxisY.Enabled = false;
            this.lblAxisY.Location = new System.Drawing.Point(42, 118);
            this.lblAxisY.Name = "lblAxisY";
            this.lblAxisY.Size = new System.Drawing.Size(17, 13);
            this.lblAxisY.TabIndex = 8;
            this.lblAxisY.Text = "Y:";
            // 
            // lblAxisX
            // 
            this.lblAxisX.AutoSize = true;
            this.lblAxisX.Enabled = false;
            this.lblAxisX.Location = new System.Drawing.Point(42, 92);
            this.lblAxisX.Name = "lblAxisX";
            this.lblAxisX.Size = new System.Drawing.Size(17, 13);
            this.lblAxisX.TabIndex = 7;
            this.lblAxisX.Text = "X:";
            // 
            // txtAxisZ
            // 
            this.txtAxisZ.Enabled = false;
            this.txtAxisZ.Location = new System.Drawing.Point(73, 141);
            this.txtAxisZ.Name = "txtAxisZ";
            this.txtAxisZ.Size = new System.Drawing.Size(100, 20);
            this.txtAxisZ.TabIndex = 6;
            // 
            // txtAxisY
            // 
            this.txtAxisY.Enabled = false;
            this.txtAxisY.Location = new System.Drawing.Point(73, 115);
            this.txtAxisY.Name = "txtAxisY";
            this.txtAxisY.Size = new System.Drawing.Size(100, 20);
            this.txtAxisY.TabIndex = 5;
            // 
            // txtAxisX
            // 
            this.txtAxisX.Enabled = false;
            this.txtAxisX.Location = new System.Drawing.Point(73, 89);
            this.txtAxisX.Name = "txtAxisX";
            this.txtAxisX.Size = new System.Drawing.Size(100, 20);
            this.txtAxisX.TabIndex = 4;
            // 
            // radAxisCustom
            // 
            this.radAxisCustom.AutoSize = true;
            this.radAxisCustom.Location = new System.Drawing.Point(7, 66);
            this.radAxisCustom.Name = "radAxisCustom";
            this.radAxisCustom.Size = new System.Drawing.Size(63, 17);
            this.radAxisCustom.TabIndex = 3;
            this.radAxisCustom.Text = "Custom:";
            this.radAxisCustom.UseVisualStyleBackColor = true;
            this.radAxisCustom.CheckedChanged += new System.EventHandler(this.radAxisCustom_CheckedChanged);
            // 
            // radAxisZ
            // 
            this.radAxisZ.AutoSize = true;
            this.radAxisZ.Location = new System.Drawing.Point(83, 20);
            this.radAxisZ.Name = "radAxisZ";
            this.radAxisZ.Size = new System.Drawing.Size(32, 17);
            this.radAxisZ.TabIndex = 2;
            this.radAxisZ.Text = "Z";
            this.radAxisZ.UseVisualStyleBackColor = true;
            // 
            // radAxisY
            // 
            this.radAxisY.AutoSize = true;
            this.radAxisY.Checked = true;
            this.radAxisY.Location = new System.Drawing.Point(45, 20);
            this.radAxisY.Name = "radAxisY";
            this.radAxisY.Size = new System.Drawing.Size(32, 17);
            this.radAxisY.TabIndex = 1;
            this.radAxisY.TabStop = true;
            this.radAxisY.Text = "Y";
            this.radAxisY.UseVisualStyleBackColor = true;
            // 
            // radAxisX
            // 
            this.radAxisX.AutoSize = true;
            this.radAxisX.Location = new System.Drawing.Point(7, 20);
            this.radAxisX.Name = "radAxisX";
            this.radAxisX.Size = new System.Drawing.Size(32, 17);
            this.radAxisX.TabIndex = 0;
            this.radAxisX.Text = "X";
            this.radAxisX.UseVisualStyleBackColor = true;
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
            this.splitContainer2.Panel1.Controls.Add(this.groupBox2);
            // 
            // splitContainer2.Panel2
            // 
            this.splitContainer2.Panel2.Controls.Add(this.label1);
            this.splitContainer2.Panel2.Controls.Add(this.txtDegrees);
            this.splitContainer2.Panel2.Controls.Add(this.cmdRotate);
            this.splitContainer2.Size = new System.Drawing.Size(192, 325);
            this.splitContainer2.SplitterDistance = 263;
            this.splitContainer2.TabIndex = 0;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.lblMessage);
            this.groupBox2.Controls.Add(this.radOriginTwoVerts);
            this.groupBox2.Controls.Add(this.radOriginFeet);
            this.groupBox2.Controls.Add(this.lblOriginZ);
            this.groupBox2.Controls.Add(this.lblOriginY);
            this.groupBox2.Controls.Add(this.lblOriginX);
            this.groupBox2.Controls.Add(this.txtOriginZ);
            this.groupBox2.Controls.Add(this.txtOriginY);
            this.groupBox2.Controls.Add(this.txtOriginX);
            this.groupBox2.Controls.Add(this.radOriginCustom);
            this.groupBox2.Controls.Add(this.radOriginAverageCentroid);
            this.groupBox2.Controls.Add(this.radOriginIndivCentroid);
            this.groupBox2.Controls.Add(this.radOriginFirstVertex);
            this.groupBox2.Controls.Add(this.radOriginZero);
            this.groupBox2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox2.Location = new System.Drawing.Point(0, 0);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(192, 263);
            this.groupBox2.TabIndex = 0;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Rotation Origin";
            // 
            // radOriginFeet
            // 
            this.radOriginFeet.AutoSize = true;
            this.radOriginFeet.Location = new System.Drawing.Point(7, 193);
            this.radOriginFeet.Name = "radOriginFeet";
            this.radOriginFeet.Size = new System.Drawing.Size(116, 30);
            this.radOriginFeet.TabIndex = 16;
            this.radOriginFeet.TabStop = true;
            this.radOriginFeet.Text = "Object's 'Feet'\r\n(Object Mode Only)";
            this.radOriginFeet.UseVisualStyleBackColor = true;
            // 
            // lblOriginZ
            // 
            this.lblOriginZ.AutoSize = true;
            this.lblOriginZ.Enabled = false;
            this.lblOriginZ.Location = new System.Drawing.Point(42, 173);
            this.lblOriginZ.Name = "lblOriginZ";
            this.lblOriginZ.Size = new System.Drawing.Size(17, 13);
            this.lblOriginZ.TabIndex = 15;
            this.lblOriginZ.Text = "Z:";
            // 
            // lblOriginY
            // 
            this.lblOriginY.AutoSize = true;
            this.lblOriginY.Enabled = false;
            this.lblOriginY.Location = new System.Drawing.Point(42, 147);
            this.lblOriginY.Name = "lblOriginY";
            this.lblOriginY.Size = new System.Drawing.Size(17, 13);
            this.lblOriginY.TabIndex = 14;
            this.lblOriginY.Text = "Y:";
            // 
            // lblOriginX
            // 
            this.lblOriginX.AutoSize = true;
            this.lblOriginX.Enabled = false;
            this.lblOriginX.Location = new System.Drawing.Point(42, 121);
            this.lblOriginX.Name = "lblOriginX";
            this.lblOriginX.Size = new System.Drawing.Size(17, 13);
            this.lblOriginX.TabIndex = 13;
            this.lblOriginX.Text = "X:";
            // 
            // txtOriginZ
            // 
            this.txtOriginZ.Enabled = false;
            this.txtOriginZ.Location = new System.Drawing.Point(73, 170);
            this.txtOriginZ.Name = "txtOriginZ";
            this.txtOriginZ.Size = new System.Drawing.Size(100, 20);
            this.txtOriginZ.TabIndex = 12;
            // 
            // txtOriginY
            // 
            this.txtOriginY.Enabled = false;
            this.txtOriginY.Location = new System.Drawing.Point(73, 144);
            this.txtOriginY.Name = "txtOriginY";
            this.txtOriginY.Size = new System.Drawing.Size(100, 20);
            this.txtOriginY.TabIndex = 11;
            // 
            // txtOriginX
            // 
            this.txtOriginX.Enabled = false;
            this.txtOriginX.Location = new System.Drawing.Point(73, 118);
            this.txtOriginX.Name = "txtOriginX";
            this.txtOriginX.Size = new System.Drawing.Size(100, 20);
            this.txtOriginX.TabIndex = 10;
            // 
            // radOriginCustom
            // 
            this.radOriginCustom.AutoSize = true;
            this.radOriginCustom.Location = new System.Drawing.Point(7, 100);
            this.radOriginCustom.Name = "radOriginCustom";
            this.radOriginCustom.Size = new System.Drawing.Size(63, 17);
            this.radOriginCustom.TabIndex = 4;
            this.radOriginCustom.Text = "Custom:";
            this.radOriginCustom.UseVisualStyleBackColor = true;
            this.radOriginCustom.CheckedChanged += new System.EventHandler(this.radOriginCustom_CheckedChanged);
            // 
            // radOriginAverageCentroid
            // 
            this.radOriginAverageCentroid.AutoSize = true;
            this.radOriginAverageCentroid.Location = new System.Drawing.Point(7, 80);
            this.radOriginAverageCentroid.Name = "radOriginAverageCentroid";
            this.radOriginAverageCentroid.Size = new System.Drawing.Size(113, 17);
            this.radOriginAverageCentroid.TabIndex = 3;
            this.radOriginAverageCentroid.Text = "Collective Centroid";
            this.radOriginAverageCentroid.UseVisualStyleBackColor = true;
            // 
            // radOriginIndivCentroid
            // 
            this.radOriginIndivCentroid.AutoSize = true;
            this.radOriginIndivCentroid.Location = new System.Drawing.Point(7, 60);
            this.radOriginIndivCentroid.Name = "radOriginIndivCentroid";
            this.radOriginIndivCentroid.Size = new System.Drawing.Size(112, 17);
            this.radOriginIndivCentroid.TabIndex = 2;
            this.radOriginIndivCentroid.Text = "Individual Centroid";
            this.radOriginIndivCentroid.UseVisualStyleBackColor = true;
            this.radOriginIndivCentroid.CheckedChanged += new System.EventHandler(this.radOriginIndivCentroid_CheckedChanged);
            // 
            // radOriginFirstVertex
            // 
            this.radOriginFirstVertex.AutoSize = true;
            this.radOriginFirstVertex.Location = new System.Drawing.Point(68, 20);
            this.radOriginFirstVertex.Name = "radOriginFirstVertex";
            this.radOriginFirstVertex.Size = new System.Drawing.Size(122, 17);
            this.radOriginFirstVertex.TabIndex = 1;
            this.radOriginFirstVertex.Text = "First Selected Vertex";
            this.radOriginFirstVertex.UseVisualStyleBackColor = true;
            // 
            // radOriginZero
            // 
            this.radOriginZero.AutoSize = true;
            this.radOriginZero.Checked = true;
            this.radOriginZero.Location = new System.Drawing.Point(7, 20);
            this.radOriginZero.Name = "radOriginZero";
            this.radOriginZero.Size = new System.Drawing.Size(55, 17);
            this.radOriginZero.TabIndex = 0;
            this.radOriginZero.TabStop = true;
            this.radOriginZero.Text = "0, 0, 0";
            this.radOriginZero.UseVisualStyleBackColor = true;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(17, 6);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(50, 13);
            this.label1.TabIndex = 2;
            this.label1.Text = "Degrees:";
            // 
            // txtDegrees
            // 
            this.txtDegrees.Location = new System.Drawing.Point(73, 3);
            this.txtDegrees.Name = "txtDegrees";
            this.txtDegrees.Size = new System.Drawing.Size(100, 20);
            this.txtDegrees.TabIndex = 1;
            // 
            // cmdRotate
            // 
            this.cmdRotate.Location = new System.Drawing.Point(7, 29);
            this.cmdRotate.Name = "cmdRotate";
            this.cmdRotate.Size = new System.Drawing.Size(75, 23);
            this.cmdRotate.TabIndex = 0;
            this.cmdRotate.Text = "Rotate";
            this.cmdRotate.UseVisualStyleBackColor = true;
            this.cmdRotate.Click += new System.EventHandler(this.cmdRotate_Click);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(7, 186);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(95, 13);
            this.label2.TabIndex = 11;
            this.label2.Text = "Object Mode Only:";
            // 
            // chkAxisIndiv
            // 
            this.chkAxisIndiv.AutoSize = true;
            this.chkAxisIndiv.Checked = true;
            this.chkAxisIndiv.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkAxisIndiv.Location = new System.Drawing.Point(10, 221);
            this.chkAxisIndiv.Name = "chkAxisIndiv";
            this.chkAxisIndiv.Size = new System.Drawing.Size(158, 17);
            this.chkAxisIndiv.TabIndex = 22;
            this.chkAxisIndiv.Text = "Individual (uncheck for avg)";
            this.chkAxisIndiv.UseVisualStyleBackColor = true;
            // 
            // radAxisSide
            // 
            this.radAxisSide.AutoSize = true;
            this.radAxisSide.Location = new System.Drawing.Point(114, 203);
            this.radAxisSide.Name = "radAxisSide";
            this.radAxisSide.Size = new System.Drawing.Size(46, 17);
            this.radAxisSide.TabIndex = 21;
            this.radAxisSide.TabStop = true;
            this.radAxisSide.Text = "Side";
            this.radAxisSide.UseVisualStyleBackColor = true;
            // 
            // radAxisAngle
            // 
            this.radAxisAngle.AutoSize = true;
            this.radAxisAngle.Location = new System.Drawing.Point(56, 203);
            this.radAxisAngle.Name = "radAxisAngle";
            this.radAxisAngle.Size = new System.Drawing.Size(52, 17);
            this.radAxisAngle.TabIndex = 20;
            this.radAxisAngle.TabStop = true;
            this.radAxisAngle.Text = "Angle";
            this.radAxisAngle.UseVisualStyleBackColor = true;
            // 
            // radAxisUp
            // 
            this.radAxisUp.AutoSize = true;
            this.radAxisUp.Location = new System.Drawing.Point(11, 203);
            this.radAxisUp.Name = "radAxisUp";
            this.radAxisUp.Size = new System.Drawing.Size(39, 17);
            this.radAxisUp.TabIndex = 19;
            this.radAxisUp.TabStop = true;
            this.radAxisUp.Text = "Up";
            this.radAxisUp.UseVisualStyleBackColor = true;
            // 
            // radAxisTwoVerts
            // 
            this.radAxisTwoVerts.Location = new System.Drawing.Point(7, 31);
            this.radAxisTwoVerts.Name = "radAxisTwoVerts";
            this.radAxisTwoVerts.Size = new System.Drawing.Size(179, 40);
            this.radAxisTwoVerts.TabIndex = 23;
            this.radAxisTwoVerts.TabStop = true;
            this.radAxisTwoVerts.Text = "Form axis from first two selected vertices";
            this.radAxisTwoVerts.UseVisualStyleBackColor = true;
            // 
            // radOriginTwoVerts
            // 
            this.radOriginTwoVerts.AutoSize = true;
            this.radOriginTwoVerts.Location = new System.Drawing.Point(7, 40);
            this.radOriginTwoVerts.Name = "radOriginTwoVerts";
            this.radOriginTwoVerts.Size = new System.Drawing.Size(154, 17);
            this.radOriginTwoVerts.TabIndex = 17;
            this.radOriginTwoVerts.Text = "First Two Selected Vertices";
            this.radOriginTwoVerts.UseVisualStyleBackColor = true;
            // 
            // lblMessage
            // 
            this.lblMessage.ForeColor = System.Drawing.Color.Red;
            this.lblMessage.Location = new System.Drawing.Point(4, 220);
            this.lblMessage.Name = "lblMessage";
            this.lblMessage.Size = new System.Drawing.Size(182, 40);
            this.lblMessage.TabIndex = 18;
            // 
            // PluginDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.splitContainer1);
            this.Name = "PluginDialog";
            this.Size = new System.Drawing.Size(192, 576);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.splitContainer2.Panel1.ResumeLayout(false);
            this.splitContainer2.Panel2.ResumeLayout(false);
            this.splitContainer2.Panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer2)).EndInit();
            this.splitContainer2.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label lblAutoNormalized;
        private System.Windows.Forms.Label lblAxisZ;
        private System.Windows.Forms.Label lblAxisY;
        private System.Windows.Forms.Label lblAxisX;
        private System.Windows.Forms.TextBox txtAxisZ;
        private System.Windows.Forms.TextBox txtAxisY;
        private System.Windows.Forms.TextBox txtAxisX;
        private System.Windows.Forms.RadioButton radAxisCustom;
        private System.Windows.Forms.RadioButton radAxisZ;
        private System.Windows.Forms.RadioButton radAxisY;
        private System.Windows.Forms.RadioButton radAxisX;
        private System.Windows.Forms.SplitContainer splitContainer2;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Label lblOriginZ;
        private System.Windows.Forms.Label lblOriginY;
        private System.Windows.Forms.Label lblOriginX;
        private System.Windows.Forms.TextBox txtOriginZ;
        private System.Windows.Forms.TextBox txtOriginY;
        private System.Windows.Forms.TextBox txtOriginX;
        private System.Windows.Forms.RadioButton radOriginCustom;
        private System.Windows.Forms.RadioButton radOriginAverageCentroid;
        private System.Windows.Forms.RadioButton radOriginIndivCentroid;
        private System.Windows.Forms.RadioButton radOriginFirstVertex;
        private System.Windows.Forms.RadioButton radOriginZero;
        private System.Windows.Forms.Button cmdRotate;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txtDegrees;
        private System.Windows.Forms.RadioButton radOriginFeet;
        private System.Windows.Forms.CheckBox chkAxisIndiv;
        private System.Windows.Forms.RadioButton radAxisSide;
        private System.Windows.Forms.RadioButton radAxisAngle;
        private System.Windows.Forms.RadioButton radAxisUp;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.RadioButton radAxisTwoVerts;
        private System.Windows.Forms.RadioButton radOriginTwoVerts;
        private System.Windows.Forms.Label lblMessage;
    }
}
