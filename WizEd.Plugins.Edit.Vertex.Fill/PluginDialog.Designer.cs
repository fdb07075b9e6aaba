namespace WizEd.Plugins.Edit.Vertex.Fill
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
            this.cmdFill = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.chkSkipNormalChecking = new System.Windows.Forms.CheckBox();
            this.chkUseSelectionOrder = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            // 
            // cmdFill
            // 
            this.cmdFill.Location = new System.Drawing.Point(7, 52);
            this.cmdFill.Name = "cmdFill";
            this.cmdFill.Size = new System.Drawing.Size(204, 23);
            this.cmdFill.TabIndex = 1;
            this.cmdFill.Text = "Fill Polygon From Selected Vertices";
            this.cmdFill.UseVisualStyleBackColor = true;
            this.cmdFill.Click += new System.EventHandler(this.cmdFill_Click);
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(7, 78);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(225, 68);
            this.label1.TabIndex = 2;
            this.label1.Text = "Note: This may create polygons with extreme prejudice. You could create overlapping polygons using vertices belonging to existing polygons, for example. Be careful!";
            // 
            // chkSkipNormalChecking
            // 
            this.chkSkipNormalChecking.AutoSize = true;
            this.chkSkipNormalChecking.Location = new System.Drawing.Point(6, 7);
            this.chkSkipNormalChecking.Name = "chkSkipNormalChecking";
            this.chkSkipNormalChecking.Size = new System.Drawing.Size(226, 17);
            this.chkSkipNormalChecking.TabIndex = 2;
            this.chkSkipNormalChecking.Text = "Skip polygon normal checking (Advanced)";
            this.chkSkipNormalChecking.UseVisualStyleBackColor = true;
            // 
            // chkUseSelectionOrder
            // 
            this.chkUseSelectionOrder.AutoSize = true;
            this.chkUseSelectionOrder.Location = new System.Drawing.Point(6, 29);
            this.chkUseSelectionOrder.Name = "chkUseSelectionOrder";
            this.chkUseSelectionOrder.Size = new System.Drawing.Size(239, 17);
            this.chkUseSelectionOrder.TabIndex = 3;
            this.chkUseSelectionOrder.Text = "Build using vertex selection order (Advanced)";
            this.chkUseSelectionOrder.UseVisualStyleBackColor = true;
            // 
            // PluginDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.chkUseSelectionOrder);
            this.Controls.Add(this.chkSkipNormalChecking);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.cmdFill);
            this.Name = "PluginDialog";
            this.Size = new System.Drawing.Size(240, 256);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Button cmdFill;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.CheckBox chkSkipNormalChecking;
        private System.Windows.Forms.CheckBox chkUseSelectionOrder;
    }
}
