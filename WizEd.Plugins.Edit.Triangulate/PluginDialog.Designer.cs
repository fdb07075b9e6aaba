namespace WizEd.Plugins.Edit.Triangulate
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
            this.radNormal = new System.Windows.Forms.RadioButton();
            this.radCentroid = new System.Windows.Forms.RadioButton();
            this.cmdTriangulate = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // radNormal
            // 
            this.radNormal.AutoSize = true;
            this.radNormal.Checked = true;
            this.radNormal.Location = new System.Drawing.Point(4, 4);
            this.radNormal.Name = "radNormal";
            this.radNormal.Size = new System.Drawing.Size(122, 17);
            this.radNormal.TabIndex = 0;
            this.radNormal.TabStop = true;
            this.radNormal.Text = "Normal Triangulation";
            this.radNormal.UseVisualStyleBackColor = true;
            // 
            // radCentroid
            // 
            this.radCentroid.AutoSize = true;
            this.radCentroid.Location = new System.Drawing.Point(4, 27);
            this.radCentroid.Name = "radCentroid";
            this.radCentroid.Size = new System.Drawing.Size(128, 17);
            this.radCentroid.TabIndex = 1;
            this.radCentroid.TabStop = true;
            this.radCentroid.Text = "Centroid Triangulation";
            this.radCentroid.UseVisualStyleBackColor = true;
            // 
            // cmdTriangulate
            // 
            this.cmdTriangulate.Location = new System.Drawing.Point(4, 51);
            this.cmdTriangulate.Name = "cmdTriangulate";
            this.cmdTriangulate.Size = new System.Drawing.Size(75, 23);
            this.cmdTriangulate.TabIndex = 2;
            this.cmdTriangulate.Text = "Triangulate";
            this.cmdTriangulate.UseVisualStyleBackColor = true;
            this.cmdTriangulate.Click += new System.EventHandler(this.cmdTriangulate_Click);
            // 
            // PluginDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.cmdTriangulate);
            this.Controls.Add(this.radCentroid);
            this.Controls.Add(this.radNormal);
            this.Name = "PluginDialog";
            this.Size = new System.Drawing.Size(240, 256);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        private System.Windows.Forms.RadioButton radNormal;
        private System.Windows.Forms.RadioButton radCentroid;
        private System.Windows.Forms.Button cmdTriangulate;
    }
}
