namespace WizEd.Plugins.Edit.ObjShooter
{
    partial class ObjectShooter
    {
        /// <summary> 
        /// Erforderliche Designervariable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Verwendete Ressourcen bereinigen.
        /// </summary>
        /// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Vom Komponenten-Designer generierter Code

        /// <summary> 
        /// Erforderliche Methode für die Designerunterstützung. 
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.lblZ = new System.Windows.Forms.Label();
            this.lblY = new System.Windows.Forms.Label();
            this.lblX = new System.Windows.Forms.Label();
            this.txtZ = new System.Windows.Forms.TextBox();
            this.txtY = new System.Windows.Forms.TextBox();
            this.txtX = new System.Windows.Forms.TextBox();
            this.radCustom = new System.Windows.Forms.RadioButton();
            this.radReverseSide = new System.Windows.Forms.RadioButton();
            this.radSide = new System.Windows.Forms.RadioButton();
            this.radReverseAngle = new System.Windows.Forms.RadioButton();
            this.radAngle = new System.Windows.Forms.RadioButton();
            this.radReverseUp = new System.Windows.Forms.RadioButton();
            this.radUp = new System.Windows.Forms.RadioButton();
            this.splitContainer2 = new System.Windows.Forms.SplitContainer();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.chkSelectedOnly = new System.Windows.Forms.CheckBox();
            this.radBothFace = new System.Windows.Forms.RadioButton();
            this.radBackFace = new System.Windows.Forms.RadioButton();
            this.radFrontFace = new System.Windows.Forms.RadioButton();
            this.chkUsePolygonNormal = new System.Windows.Forms.CheckBox();
            this.txtOffset = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.cmdGo = new System.Windows.Forms.Button();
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
            this.splitContainer1.Size = new System.Drawing.Size(232, 384);
            this.splitContainer1.SplitterDistance = 192;
            this.splitContainer1.TabIndex = 0;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.lblZ);
            this.groupBox1.Controls.Add(this.lblY);
            this.groupBox1.Controls.Add(this.lblX);
            this.groupBox1.Controls.Add(this.txtZ);
            this.groupBox1.Controls.Add(this.txtY);
            this.groupBox1.Controls.Add(this.txtX);
            this.groupBox1.Controls.Add(this.radCustom);
            this.groupBox1.Controls.Add(this.radReverseSide);
            this.groupBox1.Controls.Add(this.radSide);
            this.groupBox1.Controls.Add(this.radReverseAngle);
            this.groupBox1.Controls.Add(this.radAngle);
            this.groupBox1.Controls.Add(this.radReverseUp);
            this.groupBox1.Controls.Add(this.radUp);
            this.groupBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox1.Location = new System.Drawing.Point(0, 0);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(232, 192);
            this.groupBox1.TabIndex = 1;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Move objects in direction:";
            // 
            // lblZ
            // 
            this.lblZ.AutoSize = true;
            this.lblZ.Enabled = false;
            this.lblZ.Location = new System.Drawing.Point(51, 167);
            this.lblZ.Name = "lblZ";
            this.lblZ.Size = new System.Drawing.Size(17, 13);
            this.lblZ.TabIndex = 27;
            this.lblZ.Text = "Z:";
            // 
            // lblY
            // 
            this.lblY.AutoSize = true;
            this.lblY.Enabled = false;
            this.lblY.Location = new System.Drawing.Point(51, 141);
            this.lblY.Name = "lblY";
            this.lblY.Size = new System.Drawing.Size(17, 13);
            this.lblY.TabIndex = 26;
            this.lblY.Text = "Y:";
            // 
            // lblX
            // 
            this.lblX.AutoSize = true;
            this.lblX.Enabled = false;
            this.lblX.Location = new System.Drawing.Point(51, 115);
            this.lblX.Name = "lblX";
            this.lblX.Size = new System.Drawing.Size(17, 13);
            this.lblX.TabIndex = 25;
            this.lblX.Text = "X:";
            // 
            // txtZ
            // 
            this.txtZ.Enabled = false;
            this.txtZ.Location = new System.Drawing.Point(74, 164);
            this.txtZ.Name = "txtZ";
            this.txtZ.Size = new System.Drawing.Size(100, 20);
            this.txtZ.TabIndex = 24;
            // 
            // txtY
            // 
            this.txtY.Enabled = false;
            this.txtY.Location = new System.Drawing.Point(74, 138);
            this.txtY.Name = "txtY";
            this.txtY.Size = new System.Drawing.Size(100, 20);
            this.txtY.TabIndex = 23;
            // 
            // txtX
            // 
            this.txtX.Enabled = false;
            this.txtX.Location = new System.Drawing.Point(74, 112);
            this.txtX.Name = "txtX";
            this.txtX.Size = new System.Drawing.Size(100, 20);
            this.txtX.TabIndex = 22;
            // 
            // radCustom
            // 
            this.radCustom.AutoSize = true;
            this.radCustom.Location = new System.Drawing.Point(16, 89);
            this.radCustom.Name = "radCustom";
            this.radCustom.Size = new System.Drawing.Size(63, 17);
            this.radCustom.TabIndex = 21;
            this.radCustom.TabStop = true;
            this.radCustom.Text = "Custom:";
            this.radCustom.UseVisualStyleBackColor = true;
            this.radCustom.CheckedChanged += new System.EventHandler(this.radCustom_CheckedChanged);
            // 
            // radReverseSide
            // 
            this.radReverseSide.AutoSize = true;
            this.radReverseSide.Location = new System.Drawing.Point(75, 66);
            this.radReverseSide.Name = "radReverseSide";
            this.radReverseSide.Size = new System.Drawing.Size(89, 17);
            this.radReverseSide.TabIndex = 20;
            this.radReverseSide.TabStop = true;
            this.radReverseSide.Text = "Reverse Side";
            this.radReverseSide.UseVisualStyleBackColor = true;
            // 
            // radSide
            // 
            this.radSide.AutoSize = true;
            this.radSide.Location = new System.Drawing.Point(16, 66);
            this.radSide.Name = "radSide";
            this.radSide.Size = new System.Drawing.Size(46, 17);
            this.radSide.TabIndex = 19;
            this.radSide.TabStop = true;
            this.radSide.Text = "Side";
            this.radSide.UseVisualStyleBackColor = true;
            // 
            // radReverseAngle
            // 
            this.radReverseAngle.AutoSize = true;
            this.radReverseAngle.Location = new System.Drawing.Point(75, 43);
            this.radReverseAngle.Name = "radReverseAngle";
            this.radReverseAngle.Size = new System.Drawing.Size(95, 17);
            this.radReverseAngle.TabIndex = 18;
            this.radReverseAngle.TabStop = true;
            this.radReverseAngle.Text = "Reverse Angle";
            this.radReverseAngle.UseVisualStyleBackColor = true;
            // 
            // radAngle
            // 
            this.radAngle.AutoSize = true;
            this.radAngle.Location = new System.Drawing.Point(16, 43);
            this.radAngle.Name = "radAngle";
            this.radAngle.Size = new System.Drawing.Size(52, 17);
            this.radAngle.TabIndex = 17;
            this.radAngle.TabStop = true;
            this.radAngle.Text = "Angle";
            this.radAngle.UseVisualStyleBackColor = true;
            // 
            // radReverseUp
            // 
            this.radReverseUp.AutoSize = true;
            this.radReverseUp.Location = new System.Drawing.Point(74, 19);
            this.radReverseUp.Name = "radReverseUp";
            this.radReverseUp.Size = new System.Drawing.Size(82, 17);
            this.radReverseUp.TabIndex = 16;
            this.radReverseUp.TabStop = true;
            this.radReverseUp.Text = "Reverse Up";
            this.radReverseUp.UseVisualStyleBackColor = true;
            // 
            // radUp
            // 
            this.radUp.AutoSize = true;
            this.radUp.Location = new System.Drawing.Point(16, 20);
            this.radUp.Name = "radUp";
            this.radUp.Size = new System.Drawing.Size(39, 17);
            this.radUp.TabIndex = 15;
            this.radUp.TabStop = true;
            this.radUp.Text = "Up";
            this.radUp.UseVisualStyleBackColor = true;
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
            this.splitContainer2.Panel2.Controls.Add(this.chkUsePolygonNormal);
            this.splitContainer2.Panel2.Controls.Add(this.txtOffset);
            this.splitContainer2.Panel2.Controls.Add(this.label1);
            this.splitContainer2.Panel2.Controls.Add(this.cmdGo);
            this.splitContainer2.Size = new System.Drawing.Size(232, 188);
            this.splitContainer2.SplitterDistance = 95;
            this.splitContainer2.TabIndex = 0;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.chkSelectedOnly);
            this.groupBox2.Controls.Add(this.radBothFace);
            this.groupBox2.Controls.Add(this.radBackFace);
            this.groupBox2.Controls.Add(this.radFrontFace);
            this.groupBox2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox2.Location = new System.Drawing.Point(0, 0);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(232, 95);
            this.groupBox2.TabIndex = 0;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Stop when polygon is hit:";
            // 
            // chkSelectedOnly
            // 
            this.chkSelectedOnly.AutoSize = true;
            this.chkSelectedOnly.Location = new System.Drawing.Point(16, 67);
            this.chkSelectedOnly.Name = "chkSelectedOnly";
            this.chkSelectedOnly.Size = new System.Drawing.Size(138, 17);
            this.chkSelectedOnly.TabIndex = 3;
            this.chkSelectedOnly.Text = "Selected Polygons Only";
            this.chkSelectedOnly.UseVisualStyleBackColor = true;
            // 
            // radBothFace
            // 
            this.radBothFace.AutoSize = true;
            this.radBothFace.Enabled = false;
            this.radBothFace.Location = new System.Drawing.Point(16, 43);
            this.radBothFace.Name = "radBothFace";
            this.radBothFace.Size = new System.Drawing.Size(115, 17);
            this.radBothFace.TabIndex = 2;
            this.radBothFace.TabStop = true;
            this.radBothFace.Text = "Front Or Back Side";
            this.radBothFace.UseVisualStyleBackColor = true;
            // 
            // radBackFace
            // 
            this.radBackFace.AutoSize = true;
            this.radBackFace.Enabled = false;
            this.radBackFace.Location = new System.Drawing.Point(119, 20);
            this.radBackFace.Name = "radBackFace";
            this.radBackFace.Size = new System.Drawing.Size(98, 17);
            this.radBackFace.TabIndex = 1;
            this.radBackFace.TabStop = true;
            this.radBackFace.Text = "Back Side Only";
            this.radBackFace.UseVisualStyleBackColor = true;
            // 
            // radFrontFace
            // 
            this.radFrontFace.AutoSize = true;
            this.radFrontFace.Location = new System.Drawing.Point(16, 20);
            this.radFrontFace.Name = "radFrontFace";
            this.radFrontFace.Size = new System.Drawing.Size(97, 17);
            this.radFrontFace.TabIndex = 0;
            this.radFrontFace.TabStop = true;
            this.radFrontFace.Text = "Front Side Only";
            this.radFrontFace.UseVisualStyleBackColor = true;
            // 
            // chkUsePolygonNormal
            // 
            this.chkUsePolygonNormal.AutoSize = true;
            this.chkUsePolygonNormal.Location = new System.Drawing.Point(6, 6);
            this.chkUsePolygonNormal.Name = "chkUsePolygonNormal";
            this.chkUsePolygonNormal.Size = new System.Drawing.Size(146, 17);
            this.chkUsePolygonNormal.TabIndex = 3;
            this.chkUsePolygonNormal.Text = "Set UP to polygon normal";
            this.chkUsePolygonNormal.UseVisualStyleBackColor = true;
            // 
            // txtOffset
            // 
            this.txtOffset.Location = new System.Drawing.Point(151, 27);
            this.txtOffset.Name = "txtOffset";
            this.txtOffset.Size = new System.Drawing.Size(66, 20);
            this.txtOffset.TabIndex = 2;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(3, 30);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(144, 13);
            this.label1.TabIndex = 1;
            this.label1.Text = "Offset distance from polygon:";
            // 
            // cmdGo
            // 
            this.cmdGo.Location = new System.Drawing.Point(6, 50);
            this.cmdGo.Name = "cmdGo";
            this.cmdGo.Size = new System.Drawing.Size(75, 23);
            this.cmdGo.TabIndex = 0;
            this.cmdGo.Text = "Fire!";
            this.cmdGo.UseVisualStyleBackColor = true;
            this.cmdGo.Click += new System.EventHandler(this.cmdGo_Click);
            // 
            // ObjectShooter
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.splitContainer1);
            this.Name = "ObjectShooter";
            this.Size = new System.Drawing.Size(232, 384);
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
        private System.Windows.Forms.Label lblZ;
        private System.Windows.Forms.Label lblY;
        private System.Windows.Forms.Label lblX;
        private System.Windows.Forms.TextBox txtZ;
        private System.Windows.Forms.TextBox txtY;
        private System.Windows.Forms.TextBox txtX;
        private System.Windows.Forms.RadioButton radCustom;
        private System.Windows.Forms.RadioButton radReverseSide;
        private System.Windows.Forms.RadioButton radSide;
        private System.Windows.Forms.RadioButton radReverseAngle;
        private System.Windows.Forms.RadioButton radAngle;
        private System.Windows.Forms.RadioButton radReverseUp;
        private System.Windows.Forms.RadioButton radUp;
        private System.Windows.Forms.SplitContainer splitContainer2;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.RadioButton radBothFace;
        private System.Windows.Forms.RadioButton radBackFace;
        private System.Windows.Forms.RadioButton radFrontFace;
        private System.Windows.Forms.CheckBox chkSelectedOnly;
        private System.Windows.Forms.Button cmdGo;
        private System.Windows.Forms.TextBox txtOffset;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.CheckBox chkUsePolygonNormal;
    }
}
