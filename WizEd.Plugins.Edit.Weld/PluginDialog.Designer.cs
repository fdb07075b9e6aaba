namespace WizEd.Plugins.Edit.Weld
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
            this.txtThreshold = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.chkWeldToFirst = new System.Windows.Forms.CheckBox();
            this.cmdWeld = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // txtThreshold
            // 
            this.txtThreshold.Location = new System.Drawing.Point(133, 3);
            this.txtThreshold.Name = "txtThreshold";
            this.txtThreshold.Size = new System.Drawing.Size(67, 20);
            this.txtThreshold.TabIndex = 0;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(3, 6);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(124, 13);
            this.label1.TabIndex = 1;
            this.label1.Text = "Weld distance threshold:";
            // 
            // chkWeldToFirst
            // 
            this.chkWeldToFirst.Location = new System.Drawing.Point(4, 33);
            this.chkWeldToFirst.Name = "chkWeldToFirst";
            this.chkWeldToFirst.Size = new System.Drawing.Size(196, 38);
            this.chkWeldToFirst.TabIndex = 2;
            this.chkWeldToFirst.Text = "Weld to first selected vertex instead of averaging";
            this.chkWeldToFirst.UseVisualStyleBackColor = true;
            // 
            // cmdWeld
            // 
            this.cmdWeld.Location = new System.Drawing.Point(6, 78);
            this.cmdWeld.Name = "cmdWeld";
            this.cmdWeld.Size = new System.Drawing.Size(75, 23);
            this.cmdWeld.TabIndex = 3;
            this.cmdWeld.Text = "Weld";
            this.cmdWeld.UseVisualStyleBackColor = true;
            this.cmdWeld.Click += new System.EventHandler(this.cmdWeld_Click);
            // 
            // PluginDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.cmdWeld);
            this.Controls.Add(this.chkWeldToFirst);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.txtThreshold);
            this.Name = "PluginDialog";
            this.Size = new System.Drawing.Size(240, 256);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.TextBox txtThreshold;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.CheckBox chkWeldToFirst;
        private System.Windows.Forms.Button cmdWeld;
    }
}
