/*
 * Lists the tags it is given and, when the button is pressed, stores the selected tag in pickedTag
 * and closes with OK; the caller reads pickedTag once ShowDialog returns OK.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using Model.MD3;

namespace MD3Editor
{
    public class frmPickTag : Form
    {
        private IContainer components;
        private ListBox lstTags;
        private Button cmdOK;
        public MD3Tag pickedTag;
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            lstTags = new System.Windows.Forms.ListBox();
            cmdOK = new System.Windows.Forms.Button();
            SuspendLayout();
            //
            // lstTags
            //
            lstTags.FormattingEnabled = true;
            lstTags.Location = new System.Drawing.Point(0, 0);
            lstTags.Name = "lstTags";
            lstTags.Size = new System.Drawing.Size(292, 225);
            lstTags.TabIndex = 0;
            //
            // cmdOK
            //
            cmdOK.Location = new System.Drawing.Point(160, 238);
            cmdOK.Name = "cmdOK";
            cmdOK.Size = new System.Drawing.Size(120, 23);
            cmdOK.TabIndex = 1;
            cmdOK.Text = "Use This Tag";
            cmdOK.UseVisualStyleBackColor = true;
            cmdOK.Click += new System.EventHandler(cmdOK_Click);
            //
            // frmPickTag
            //
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(292, 273);
            Controls.Add(cmdOK);
            Controls.Add(lstTags);
            MaximizeBox = false;
            Name = "frmPickTag";
            Text = "Pick Tag to tie model to";
            ResumeLayout(false);
        }

        public frmPickTag(List<MD3Tag> list)
        {
            InitializeComponent();
            // Binds the caller's own list, so the picked item is one of those tag objects.
            lstTags.DataSource = list;
            lstTags.DisplayMember = "name";
        }

        private void cmdOK_Click(object sender, EventArgs e)
        {
            this.pickedTag = lstTags.SelectedItem as MD3Tag;
            this.DialogResult = DialogResult.OK;
        }
    }
}
