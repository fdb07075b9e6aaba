/*
 * Converts a drag-and-drop list of image files in one batch, to PNG or to BUZ as chosen in a
 * drop-down. For PNG, BUZ files are decoded and written as PNG next to the source, and PNG files
 * are recompressed in place through pngcrush. For BUZ, one options dialog seeded with the first
 * listed image sets the options used for every file, and each output is written beside its source
 * with a .buz extension.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using System.Diagnostics;

using Image.BUZ;

namespace BUZMaker
{
    public class frmImgConvert : Form
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ListBox lstInput;
        private System.Windows.Forms.Button cmdConvert;
        private System.Windows.Forms.ComboBox cboConvertTo;
        private System.Windows.Forms.Label lblStatus;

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
            this.label1 = new System.Windows.Forms.Label();
            this.lstInput = new System.Windows.Forms.ListBox();
            this.cmdConvert = new System.Windows.Forms.Button();
            this.cboConvertTo = new System.Windows.Forms.ComboBox();
            this.lblStatus = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 5);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(147, 13);
            this.label1.TabIndex = 3;
            this.label1.Text = "Files to convert (drag n' drop):";
            // 
            // lstInput
            // 
            this.lstInput.AllowDrop = true;
            this.lstInput.FormattingEnabled = true;
            this.lstInput.Location = new System.Drawing.Point(12, 21);
            this.lstInput.Name = "lstInput";
            this.lstInput.Size = new System.Drawing.Size(606, 160);
            this.lstInput.TabIndex = 2;
            this.lstInput.DragDrop += new System.Windows.Forms.DragEventHandler(this.lstInput_DragDrop);
            this.lstInput.DragEnter += new System.Windows.Forms.DragEventHandler(this.lstInput_DragEnter);
            // 
            // cmdConvert
            // 
            this.cmdConvert.Location = new System.Drawing.Point(543, 187);
            this.cmdConvert.Name = "cmdConvert";
            this.cmdConvert.Size = new System.Drawing.Size(75, 23);
            this.cmdConvert.TabIndex = 4;
            this.cmdConvert.Text = "Convert";
            this.cmdConvert.UseVisualStyleBackColor = true;
            this.cmdConvert.Click += new System.EventHandler(this.cmdConvert_Click);
            // 
            // cboConvertTo
            // 
            this.cboConvertTo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboConvertTo.FormattingEnabled = true;
            this.cboConvertTo.Location = new System.Drawing.Point(416, 187);
            this.cboConvertTo.Name = "cboConvertTo";
            this.cboConvertTo.Size = new System.Drawing.Size(121, 21);
            this.cboConvertTo.TabIndex = 5;
            // 
            // lblStatus
            // 
            this.lblStatus.AutoSize = true;
            this.lblStatus.Location = new System.Drawing.Point(12, 187);
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.Size = new System.Drawing.Size(0, 13);
            this.lblStatus.TabIndex = 6;
            // 
            // frmImgConvert
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(636, 225);
            this.Controls.Add(this.lblStatus);
            this.Controls.Add(this.cboConvertTo);
            this.Controls.Add(this.cmdConvert);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.lstInput);
            this.MaximizeBox = false;
            this.Name = "frmImgConvert";
            this.Text = "frmImgConvert";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        public frmImgConvert()
        {
            InitializeComponent();

            cboConvertTo.Items.Add("PNG");
            cboConvertTo.Items.Add("BUZ");
        }

        /// <summary>
        /// Only file drops are accepted; for any other data the effect stays at its default, so the
        /// drop is refused.
        /// </summary>
        private void lstInput_DragEnter(object sender, DragEventArgs e)
        {
            if (e.Data.GetDataPresent(DataFormats.FileDrop, false))
            {
                e.Effect = DragDropEffects.All;
            }
        }

        /// <summary>
        /// Appends each dropped path as it is, without removing duplicates or checking the type;
        /// unsupported types are skipped later during conversion.
        /// </summary>
        private void lstInput_DragDrop(object sender, DragEventArgs e)
        {
            string[] files = (string[])e.Data.GetData(DataFormats.FileDrop);
            foreach (string f in files)
            {
                lstInput.Items.Add(f);
            }
        }

        private void ConvertToNETIMG(string destFormat)
        {
            Cursor.Current = Cursors.WaitCursor;

            string ext;
            BUZFile buz;
            ProcessStartInfo psi;
            Process p;
            foreach (string f in lstInput.Items)
            {
                // Update repaints the label at once, since the loop runs on the UI thread and
                // would otherwise block painting until it ends.
                lblStatus.Text = "Processing " + f + "...";
                lblStatus.Update();
                // Upper-casing makes the check case-insensitive, so a.Buz and a.BUZ both match;
                // any extension other than .BUZ or .PNG is skipped.
                ext = Path.GetExtension(f).ToUpper();
                if (ext == ".BUZ")  // BUZ
                {
                    buz = new BUZFile();
                    buz.LoadBUZ(f);
                    // The data is always written as PNG, and destFormat only picks the extension,
                    // so a.buz becomes a.png.
                    buz.Image.Save(Path.ChangeExtension(f, destFormat.ToLower()), System.Drawing.Imaging.ImageFormat.Png);
                }
                else if (ext == ".PNG") // ".png"
                {
                    // Crush PNG files cos it ain't good enough the way it is and all that
                    psi = new ProcessStartInfo("pngcrush.exe", "-rem gAMA -rem cHRM -rem iCCP -rem sRGB -rem text -rem alla \"" + f + "\" temp.png");
                    psi.CreateNoWindow = true;
                    psi.UseShellExecute = false;
                    psi.ErrorDialog = false;

                    // A temp.png left by an earlier run or save must not stand in for this file's output.
                    File.Delete("temp.png");
                    p = Process.Start(psi);
                    p.WaitForExit();
                    p.Dispose();
                    // The original is replaced only if pngcrush produced temp.png, which is
                    // resolved against the current working directory. Copy errors are swallowed
                    // so the batch continues, and leave the original as it was.
                    try
                    {
                        if (File.Exists("temp.png"))
                        {
                            File.Copy("temp.png", f, true);
                            File.Delete("temp.png");
                        }
                    }
                    catch (Exception) { }
                }
            }

            Cursor.Current = Cursors.Default;
            lblStatus.Text = "";
        }

        private void ConvertToBUZ()
        {
            if (lstInput.Items.Count == 0)
                return;
            // Get the first image in the list and show the options dialog
            BUZFile BUZ = new BUZFile();
            // This image only seeds the options dialog.
            BUZ.Image = new Bitmap(lstInput.Items[0].ToString());

            // The first path is also passed to the dialog, and cancelling the dialog aborts the
            // whole batch before any file is written.
            using (BUZOptionsDlg dlgOpt = new BUZOptionsDlg(BUZ, lstInput.Items[0].ToString()))
            {
                if (dlgOpt.ShowDialog() != DialogResult.OK)
                    return;

                BUZOptions opt = dlgOpt.Options;
                Cursor.Current = Cursors.WaitCursor;

                // And save the damn thing in all it's evil formatted glory
                foreach (string f in lstInput.Items)
                {
                    lblStatus.Text = "Processing " + f + "...";
                    lblStatus.Update();
                    
                    // Disposing the previous bitmap, which on the first pass is the seed image,
                    // releases it before the next one is loaded; the first file is therefore
                    // loaded twice.
                    BUZ.Image.Dispose();
                    BUZ.Image = new Bitmap(f);
                    // Fake dimensions follow each image, so a 512x256 file gets FakeWidth 512 and
                    // FakeHeight 256, while all other options come from the dialog.
                    opt.FakeWidth = (short)BUZ.Image.Width;
                    opt.FakeHeight = (short)BUZ.Image.Height;
                    // A file tex.png is saved as tex.buz in the same folder.
                    BUZ.Save(Path.ChangeExtension(f, "buz"), opt);
                }

                Cursor.Current = Cursors.Default;
                lblStatus.Text = "";
            }
        }

        private void cmdConvert_Click(object sender, EventArgs e)
        {
            // Any choice other than "BUZ" goes through ConvertToNETIMG; no choice converts nothing.
            if (cboConvertTo.SelectedItem == null)
                return;
            string DestFormat = cboConvertTo.SelectedItem.ToString();

            if (DestFormat != "BUZ")
                ConvertToNETIMG(DestFormat);
            else
                ConvertToBUZ();
            
        }
    }
}
