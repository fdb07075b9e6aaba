/*
 * Collects .buz paths, either dropped onto the list or passed in by another form, and rewrites
 * each file in place with PVR data embedded. The two checkboxes set the PVR bits per pixel and
 * mipmap generation for the whole batch. Each file's own header supplies its Bpp and fake size.
 * The chunks the file already holds decide which other formats are kept. Files are loaded and
 * saved one at a time on the UI thread, in list order.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.IO;

using Image.BUZ;

namespace BUZMaker
{
    public class frmPVRTool : Form
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.ListBox lstInput;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button cmdEmbed;
        private System.Windows.Forms.TextBox txtLog;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.CheckBox chkNoMipMaps;
        private System.Windows.Forms.CheckBox chk2bpp;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.lstInput = new System.Windows.Forms.ListBox();
            this.label1 = new System.Windows.Forms.Label();
            this.cmdEmbed = new System.Windows.Forms.Button();
            this.txtLog = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.chkNoMipMaps = new System.Windows.Forms.CheckBox();
            this.chk2bpp = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            // 
            // lstInput
            // 
            this.lstInput.AllowDrop = true;
            this.lstInput.FormattingEnabled = true;
            this.lstInput.Location = new System.Drawing.Point(12, 25);
            this.lstInput.Name = "lstInput";
            this.lstInput.Size = new System.Drawing.Size(606, 160);
            this.lstInput.TabIndex = 0;
            this.lstInput.DragDrop += new System.Windows.Forms.DragEventHandler(this.lstInput_DragDrop);
            this.lstInput.DragEnter += new System.Windows.Forms.DragEventHandler(this.lstInput_DragEnter);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 9);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(202, 13);
            this.label1.TabIndex = 1;
            this.label1.Text = "Files to generate a PVR for (drag n' drop):";
            // 
            // cmdEmbed
            // 
            this.cmdEmbed.Location = new System.Drawing.Point(624, 250);
            this.cmdEmbed.Name = "cmdEmbed";
            this.cmdEmbed.Size = new System.Drawing.Size(115, 76);
            this.cmdEmbed.TabIndex = 2;
            this.cmdEmbed.Text = "Generate and Embed 4bpp PVRTC";
            this.cmdEmbed.UseVisualStyleBackColor = true;
            this.cmdEmbed.Click += new System.EventHandler(this.cmdEmbed_Click);
            // 
            // txtLog
            // 
            this.txtLog.Location = new System.Drawing.Point(12, 204);
            this.txtLog.Multiline = true;
            this.txtLog.Name = "txtLog";
            this.txtLog.Size = new System.Drawing.Size(606, 122);
            this.txtLog.TabIndex = 3;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(12, 188);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(49, 13);
            this.label2.TabIndex = 4;
            this.label2.Text = "Error log:";
            // 
            // chkNoMipMaps
            // 
            this.chkNoMipMaps.AutoSize = true;
            this.chkNoMipMaps.Location = new System.Drawing.Point(625, 204);
            this.chkNoMipMaps.Name = "chkNoMipMaps";
            this.chkNoMipMaps.Size = new System.Drawing.Size(124, 17);
            this.chkNoMipMaps.TabIndex = 5;
            this.chkNoMipMaps.Text = "Don't make mipmaps";
            this.chkNoMipMaps.UseVisualStyleBackColor = true;
            // 
            // chk2bpp
            // 
            this.chk2bpp.AutoSize = true;
            this.chk2bpp.Location = new System.Drawing.Point(625, 227);
            this.chk2bpp.Name = "chk2bpp";
            this.chk2bpp.Size = new System.Drawing.Size(87, 17);
            this.chk2bpp.TabIndex = 6;
            this.chk2bpp.Text = "2bpp instead";
            this.chk2bpp.UseVisualStyleBackColor = true;
            // 
            // frmPVRTool
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(751, 339);
            this.Controls.Add(this.chk2bpp);
            this.Controls.Add(this.chkNoMipMaps);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.txtLog);
            this.Controls.Add(this.cmdEmbed);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.lstInput);
            this.MaximizeBox = false;
            this.Name = "frmPVRTool";
            this.Text = "PVR Tool";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        public frmPVRTool()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Preloads the list with the given paths, such as the selection passed from frmCheckPVR.
        /// </summary>
        public frmPVRTool(string[] items)
        {
            InitializeComponent();

            // Unlike a drop, these paths are added without the .BUZ extension check, so the caller
            // decides what is listed.
            lstInput.Items.AddRange(items);
        }

        private void lstInput_DragEnter(object sender, DragEventArgs e)
        {
            if (e.Data.GetDataPresent(DataFormats.FileDrop, false))
            {
                // Leaving Effect unset for any other data kind means the list refuses the drop.
                e.Effect = DragDropEffects.All;
            }
        }

        private void lstInput_DragDrop(object sender, DragEventArgs e)
        {
            string[] files = (string[])e.Data.GetData(DataFormats.FileDrop);
            foreach (string f in files)
            {
                // The extension is compared upper-cased, so "x.buz" and "X.BUZ" both pass, while a
                // dropped folder is skipped. A path already in the list is not checked for, so
                // dropping it again processes it twice.
                if (Path.GetExtension(f).ToUpper() != ".BUZ")    // only care about BUZ files
                    continue;
                lstInput.Items.Add(f);
            }
        }

        /// <summary>
        /// Regenerates PVR data for each listed file and saves over the original. JPEG and PNG
        /// chunks already present are reused, and a RAW chunk is embedded again with RAWFlip set.
        /// </summary>
        private void cmdEmbed_Click(object sender, EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;

            BUZFile buz = new BUZFile();
            BUZOptions opts = new BUZOptions();

            opts.JPGSpecificFile = null;
            opts.PNGSpecificFile = null;
            opts.PVRSpecificFile = null;
            opts.PVREmbed = true;

            // The button label says 4bpp, but checking this box switches the whole batch to 2bpp.
            if (chk2bpp.Checked)
                opts.PVRBpp = 2;
            else
                opts.PVRBpp = 4;

            // A checked box turns mipmap generation off for every file in this run.
            if (chkNoMipMaps.Checked)
                opts.PVRGenerateMipmaps = false;
            else
                opts.PVRGenerateMipmaps = true;

            foreach (string f in lstInput.Items)
            {
                buz = new BUZFile();
                buz.LoadBUZ(f);

                // Bpp and fake size come from the loaded file so the saved copy keeps its recorded
                // values.
                opts.Bpp = buz.Bpp;
                opts.FakeWidth = buz.FakeWidth;
                opts.FakeHeight = buz.FakeHeight;

                // These flags are reset for every file so one file's formats do not carry into the
                // next. The PVR settings stay the same for the whole batch.
                opts.JPGEmbed = false;
                opts.JPGUseExisting = false;
                opts.PNGEmbed = false;
                opts.PNGUseExisting = false;
                opts.RAWEmbed = false;
                // Only JPG, PNG and RAW chunks are looked at here. For example, a file holding JPG
                // and RAW chunks is saved with the JPG reused, the RAW embedded again flipped, and
                // PVR embedded. A file with none of the three gets only the PVR chunk.
                foreach (FormatChunk C in buz.Chunks)
                {
                    if (C.Type == BUZFile.FormatType.JPG)
                    {
                        opts.JPGEmbed = true;
                        opts.JPGUseExisting = true;
                    }
                    else if (C.Type == BUZFile.FormatType.PNG)
                    {
                        opts.PNGEmbed = true;
                        opts.PNGUseExisting = true;
                    }
                    else if (C.Type == BUZFile.FormatType.RAW)
                    {
                        opts.RAWEmbed = true;
                        opts.RAWFlip = true;
                    }
                }

                // Each file is saved before the next one loads. An exception from LoadBUZ or Save
                // ends the loop there, and files earlier in the list stay rewritten.
                buz.Save(f, opts);
            }

            Cursor.Current = Cursors.Default;
        }
    }
}
