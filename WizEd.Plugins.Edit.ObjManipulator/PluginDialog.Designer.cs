namespace WizEd.Plugins.Edit.ObjManipulator
{
    partial class PluginDialog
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

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.cmdUseUp = new System.Windows.Forms.Button();
            this.cmdUseAngle = new System.Windows.Forms.Button();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.txtZ = new System.Windows.Forms.TextBox();
            this.txtY = new System.Windows.Forms.TextBox();
            this.txtX = new System.Windows.Forms.TextBox();
            this.cmdNormalize = new System.Windows.Forms.Button();
            this.cmdSetUp = new System.Windows.Forms.Button();
            this.cmdSetAngle = new System.Windows.Forms.Button();
            this.cmdUsePolyNormal = new System.Windows.Forms.Button();
            this.cmdUseTwoVertices = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(4, 4);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(76, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Input a vector:";
            // 
            // cmdUseUp
            // 
            this.cmdUseUp.Location = new System.Drawing.Point(79, 4);
            this.cmdUseUp.Name = "cmdUseUp";
            this.cmdUseUp.Size = new System.Drawing.Size(132, 23);
            this.cmdUseUp.TabIndex = 1;
            this.cmdUseUp.Text = "Use 1st selected\'s Up";
            this.cmdUseUp.UseVisualStyleBackColor = true;
            this.cmdUseUp.Click += new System.EventHandler(this.cmdUseUp_Click);
            // 
            // cmdUseAngle
            // 
            this.cmdUseAngle.Location = new System.Drawing.Point(79, 33);
            this.cmdUseAngle.Name = "cmdUseAngle";
            this.cmdUseAngle.Size = new System.Drawing.Size(132, 23);
            this.cmdUseAngle.TabIndex = 2;
            this.cmdUseAngle.Text = "Use 1st selected\'s Angle";
            this.cmdUseAngle.UseVisualStyleBackColor = true;
            this.cmdUseAngle.Click += new System.EventHandler(this.cmdUseAngle_Click);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(4, 178);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(17, 13);
            this.label4.TabIndex = 13;
            this.label4.Text = "Z:";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(4, 152);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(17, 13);
            this.label3.TabIndex = 12;
            this.label3.Text = "Y:";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(4, 126);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(17, 13);
            this.label2.TabIndex = 11;
            this.label2.Text = "X:";
            // 
            // txtZ
            // 
            this.txtZ.Location = new System.Drawing.Point(27, 175);
            this.txtZ.Name = "txtZ";
            this.txtZ.Size = new System.Drawing.Size(100, 20);
            this.txtZ.TabIndex = 10;
            // 
            // txtY
            // 
            this.txtY.Location = new System.Drawing.Point(27, 149);
            this.txtY.Name = "txtY";
            this.txtY.Size = new System.Drawing.Size(100, 20);
            this.txtY.TabIndex = 9;
            // 
            // txtX
            // 
            this.txtX.Location = new System.Drawing.Point(27, 123);
            this.txtX.Name = "txtX";
            this.txtX.Size = new System.Drawing.Size(100, 20);
            this.txtX.TabIndex = 8;
            // 
            // cmdNormalize
            // 
            this.cmdNormalize.Location = new System.Drawing.Point(133, 123);
            this.cmdNormalize.Name = "cmdNormalize";
            this.cmdNormalize.Size = new System.Drawing.Size(76, 72);
            this.cmdNormalize.TabIndex = 14;
            this.cmdNormalize.Text = "Normalize";
            this.cmdNormalize.UseVisualStyleBackColor = true;
            this.cmdNormalize.Click += new System.EventHandler(this.cmdNormalize_Click);
            // 
            // cmdSetUp
            // 
            this.cmdSetUp.Location = new System.Drawing.Point(7, 201);
            this.cmdSetUp.Name = "cmdSetUp";
            this.cmdSetUp.Size = new System.Drawing.Size(125, 23);
            this.cmdSetUp.TabIndex = 15;
            this.cmdSetUp.Text = "Set selected\'s Up";
            this.cmdSetUp.UseVisualStyleBackColor = true;
            this.cmdSetUp.Click += new System.EventHandler(this.cmdSetUp_Click);
            // 
            // cmdSetAngle
            // 
            this.cmdSetAngle.Location = new System.Drawing.Point(7, 230);
            this.cmdSetAngle.Name = "cmdSetAngle";
            this.cmdSetAngle.Size = new System.Drawing.Size(125, 23);
            this.cmdSetAngle.TabIndex = 16;
            this.cmdSetAngle.Text = "Set selected\'s Angle";
            this.cmdSetAngle.UseVisualStyleBackColor = true;
            this.cmdSetAngle.Click += new System.EventHandler(this.cmdSetAngle_Click);
            // 
            // cmdUsePolyNormal
            // 
            this.cmdUsePolyNormal.Location = new System.Drawing.Point(7, 62);
            this.cmdUsePolyNormal.Name = "cmdUsePolyNormal";
            this.cmdUsePolyNormal.Size = new System.Drawing.Size(204, 23);
            this.cmdUsePolyNormal.TabIndex = 17;
            this.cmdUsePolyNormal.Text = "Use 1st selected polygon normal";
            this.cmdUsePolyNormal.UseVisualStyleBackColor = true;
            this.cmdUsePolyNormal.Click += new System.EventHandler(this.cmdUsePolyNormal_Click);
            // 
            // cmdUseTwoVertices
            // 
            this.cmdUseTwoVertices.Location = new System.Drawing.Point(7, 91);
            this.cmdUseTwoVertices.Name = "cmdUseTwoVertices";
            this.cmdUseTwoVertices.Size = new System.Drawing.Size(202, 23);
            this.cmdUseTwoVertices.TabIndex = 18;
            this.cmdUseTwoVertices.Text = "Use first two selected vertices";
            this.cmdUseTwoVertices.UseVisualStyleBackColor = true;
            this.cmdUseTwoVertices.Click += new System.EventHandler(this.cmdUseTwoVertices_Click);
            // 
            // PluginDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.cmdUseTwoVertices);
            this.Controls.Add(this.cmdUsePolyNormal);
            this.Controls.Add(this.cmdSetAngle);
            this.Controls.Add(this.cmdSetUp);
            this.Controls.Add(this.cmdNormalize);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.txtZ);
            this.Controls.Add(this.txtY);
            this.Controls.Add(this.txtX);
            this.Controls.Add(this.cmdUseAngle);
            this.Controls.Add(this.cmdUseUp);
            this.Controls.Add(this.label1);
            this.Name = "PluginDialog";
            this.Size = new System.Drawing.Size(240, 256);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button cmdUseUp;
        private System.Windows.Forms.Button cmdUseAngle;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox txtZ;
        private System.Windows.Forms.TextBox txtY;
        private System.Windows.Forms.TextBox txtX;
        private System.Windows.Forms.Button cmdNormalize;
        private System.Windows.Forms.Button cmdSetUp;
        private System.Windows.Forms.Button cmdSetAngle;
        private System.Windows.Forms.Button cmdUsePolyNormal;
        private System.Windows.Forms.Button cmdUseTwoVertices;
    }
}
