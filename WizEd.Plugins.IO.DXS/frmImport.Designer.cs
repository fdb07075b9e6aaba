namespace WizEd.Plugins.IO.DXS
{
    partial class frmImport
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
            this.cmdImport = new System.Windows.Forms.Button();
            this.cmdBrowse = new System.Windows.Forms.Button();
            this.txtOpenPath = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.lstPrimitives = new System.Windows.Forms.ListBox();
            this.SuspendLayout();
            //
            // cmdImport
            //
            this.cmdImport.Location = new System.Drawing.Point(438, 171);
            this.cmdImport.Name = "cmdImport";
            this.cmdImport.Size = new System.Drawing.Size(75, 23);
            this.cmdImport.TabIndex = 7;
            this.cmdImport.Text = "&Import";
            this.cmdImport.UseVisualStyleBackColor = true;
            this.cmdImport.Click += new System.EventHandler(this.cmdImport_Click);
            //
            // cmdBrowse
            //
            this.cmdBrowse.Location = new System.Drawing.Point(438, 27);
            this.cmdBrowse.Name = "cmdBrowse";
            this.cmdBrowse.Size = new System.Drawing.Size(75, 23);
            this.cmdBrowse.TabIndex = 6;
            this.cmdBrowse.Text = "Bro&wse...";
            this.cmdBrowse.UseVisualStyleBackColor = true;
            this.cmdBrowse.Click += new System.EventHandler(this.cmdBrowse_Click);
            //
            // txtOpenPath
            //
            this.txtOpenPath.Location = new System.Drawing.Point(11, 29);
            this.txtOpenPath.Name = "txtOpenPath";
            this.txtOpenPath.Size = new System.Drawing.Size(421, 20);
            this.txtOpenPath.TabIndex = 5;
            this.txtOpenPath.TextChanged += new System.EventHandler(this.txtOpenPath_TextChanged);
            //
            // label1
            //
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(11, 12);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(118, 13);
            this.label1.TabIndex = 4;
            this.label1.Text = "Filename to import from:";
            //
            // label2
            //
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(8, 57);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(153, 13);
            this.label2.TabIndex = 8;
            this.label2.Text = "Select parts of scene to import:";
            //
            // lstPrimitives
            //
            this.lstPrimitives.FormattingEnabled = true;
            this.lstPrimitives.Location = new System.Drawing.Point(11, 73);
            this.lstPrimitives.Name = "lstPrimitives";
            this.lstPrimitives.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this.lstPrimitives.Size = new System.Drawing.Size(421, 121);
            this.lstPrimitives.TabIndex = 9;
            //
            // frmImport
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(525, 201);
            this.Controls.Add(this.lstPrimitives);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.cmdImport);
            this.Controls.Add(this.cmdBrowse);
            this.Controls.Add(this.txtOpenPath);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmImport";
            this.Text = "Import from DXS";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button cmdImport;
        private System.Windows.Forms.Button cmdBrowse;
        private System.Windows.Forms.TextBox txtOpenPath;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ListBox lstPrimitives;


    }
}
