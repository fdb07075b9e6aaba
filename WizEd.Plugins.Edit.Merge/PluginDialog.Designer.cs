using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace WizEd.Plugins.Edit.Merge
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
            this.cmdMerge = new System.Windows.Forms.Button();
            this.chkNoNormalCheck = new System.Windows.Forms.CheckBox();
            this.chkNoMaterialCheck = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            // 
            // cmdMerge
            // 
            this.cmdMerge.Location = new System.Drawing.Point(0, 49);
            this.cmdMerge.Name = "cmdMerge";
            this.cmdMerge.Size = new System.Drawing.Size(75, 23);
            this.cmdMerge.TabIndex = 2;
            this.cmdMerge.Text = "Merge";
            this.cmdMerge.UseVisualStyleBackColor = true;
            this.cmdMerge.Click += new System.EventHandler(this.cmdMerge_Click);
            // 
            // chkNoNormalCheck
            // 
            this.chkNoNormalCheck.AutoSize = true;
            this.chkNoNormalCheck.Location = new System.Drawing.Point(4, 4);
            this.chkNoNormalCheck.Name = "chkNoNormalCheck";
            this.chkNoNormalCheck.Size = new System.Drawing.Size(221, 17);
            this.chkNoNormalCheck.TabIndex = 0;
            this.chkNoNormalCheck.Text = "Don\'t check polygon normals (Advanced)";
            this.chkNoNormalCheck.UseVisualStyleBackColor = true;
            // 
            // chkNoMaterialCheck
            // 
            this.chkNoMaterialCheck.AutoSize = true;
            this.chkNoMaterialCheck.Location = new System.Drawing.Point(4, 27);
            this.chkNoMaterialCheck.Name = "chkNoMaterialCheck";
            this.chkNoMaterialCheck.Size = new System.Drawing.Size(186, 17);
            this.chkNoMaterialCheck.TabIndex = 1;
            this.chkNoMaterialCheck.Text = "Don\'t check materials (Advanced)";
            this.chkNoMaterialCheck.UseVisualStyleBackColor = true;
            // 
            // PluginDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.chkNoMaterialCheck);
            this.Controls.Add(this.chkNoNormalCheck);
            this.Controls.Add(this.cmdMerge);
            this.Name = "PluginDialog";
            this.Size = new System.Drawing.Size(240, 256);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private Button cmdMerge;
        private CheckBox chkNoNormalCheck;
        private CheckBox chkNoMaterialCheck;
    }
}
