namespace WizEd.Plugins.Edit.Edge.Split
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
        protected override void Dispose(bool disposing)
        {
            // Managed components are disposed only on an explicit Dispose. They are skipped on the
            // finalizer path.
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
            this.label1 = new System.Windows.Forms.Label();
            this.txtNumSplits = new System.Windows.Forms.TextBox();
            this.cmdSplit = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(4, 4);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(85, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Number of splits:";
            // 
            // txtNumSplits
            // 
            this.txtNumSplits.Location = new System.Drawing.Point(7, 21);
            this.txtNumSplits.Name = "txtNumSplits";
            this.txtNumSplits.Size = new System.Drawing.Size(100, 20);
            this.txtNumSplits.TabIndex = 1;
            // 
            // cmdSplit
            // 
            this.cmdSplit.Location = new System.Drawing.Point(32, 47);
            this.cmdSplit.Name = "cmdSplit";
            this.cmdSplit.Size = new System.Drawing.Size(75, 23);
            this.cmdSplit.TabIndex = 2;
            this.cmdSplit.Text = "Split!";
            this.cmdSplit.UseVisualStyleBackColor = true;
            this.cmdSplit.Click += new System.EventHandler(this.cmdSplit_Click);
            // 
            // PluginDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.cmdSplit);
            this.Controls.Add(this.txtNumSplits);
            this.Controls.Add(this.label1);
            this.Name = "PluginDialog";
            this.Size = new System.Drawing.Size(240, 256);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        /// <summary>
        /// These are assigned in InitializeComponent, which the constructor runs before any click
        /// can reach the handler.
        /// </summary>
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txtNumSplits;
        private System.Windows.Forms.Button cmdSplit;
    }
}
