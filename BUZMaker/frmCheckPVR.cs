/*
 * Offers three batch tools over folder trees chosen with a folder dialog, and all three share one
 * result list. One lists BUZ files that hold no PVR chunk. One re-saves each BUZ file that does
 * hold a PVR chunk, using options built from the file itself. One collects the texture files named
 * by used materials in DXS scenes. Each walk goes through the lazy breadth-first Search, so files
 * are loaded one at a time as they are found, and selected result lines can be handed to the PVR
 * tool form.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Collections;

using Image.BUZ;
using DeleDCE.Core.SceneObjects;

namespace BUZMaker
{
    public class frmCheckPVR : Form
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.ListBox lstNoPVR;
        private System.Windows.Forms.Button cmdCheck;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button cmdPVRTool;
        private System.Windows.Forms.Button cmdStripRaw;
        private System.Windows.Forms.Button cmdListInUse;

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
            this.lstNoPVR = new System.Windows.Forms.ListBox();
            this.cmdCheck = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.cmdPVRTool = new System.Windows.Forms.Button();
            this.cmdStripRaw = new System.Windows.Forms.Button();
            this.cmdListInUse = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lstNoPVR
            // 
            this.lstNoPVR.FormattingEnabled = true;
            this.lstNoPVR.Location = new System.Drawing.Point(12, 36);
            this.lstNoPVR.Name = "lstNoPVR";
            this.lstNoPVR.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this.lstNoPVR.Size = new System.Drawing.Size(709, 277);
            this.lstNoPVR.TabIndex = 0;
            // 
            // cmdCheck
            // 
            this.cmdCheck.Location = new System.Drawing.Point(527, 7);
            this.cmdCheck.Name = "cmdCheck";
            this.cmdCheck.Size = new System.Drawing.Size(194, 23);
            this.cmdCheck.TabIndex = 1;
            this.cmdCheck.Text = "&Check for BUZ files without PVR...";
            this.cmdCheck.UseVisualStyleBackColor = true;
            this.cmdCheck.Click += new System.EventHandler(this.cmdCheck_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(13, 17);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(45, 13);
            this.label1.TabIndex = 2;
            this.label1.Text = "Results:";
            // 
            // cmdPVRTool
            // 
            this.cmdPVRTool.Location = new System.Drawing.Point(506, 319);
            this.cmdPVRTool.Name = "cmdPVRTool";
            this.cmdPVRTool.Size = new System.Drawing.Size(215, 23);
            this.cmdPVRTool.TabIndex = 3;
            this.cmdPVRTool.Text = "Open PVR Tool w/ Selected Items...";
            this.cmdPVRTool.UseVisualStyleBackColor = true;
            this.cmdPVRTool.Click += new System.EventHandler(this.cmdPVRTool_Click);
            // 
            // cmdStripRaw
            // 
            this.cmdStripRaw.Location = new System.Drawing.Point(13, 319);
            this.cmdStripRaw.Name = "cmdStripRaw";
            this.cmdStripRaw.Size = new System.Drawing.Size(214, 23);
            this.cmdStripRaw.TabIndex = 4;
            this.cmdStripRaw.Text = "Strip all but PVR data from BUZ...";
            this.cmdStripRaw.UseVisualStyleBackColor = true;
            this.cmdStripRaw.Click += new System.EventHandler(this.cmdStripRaw_Click);
            // 
            // cmdListInUse
            // 
            this.cmdListInUse.Location = new System.Drawing.Point(327, 7);
            this.cmdListInUse.Name = "cmdListInUse";
            this.cmdListInUse.Size = new System.Drawing.Size(194, 23);
            this.cmdListInUse.TabIndex = 5;
            this.cmdListInUse.Text = "&List textures in use by DXSes...";
            this.cmdListInUse.UseVisualStyleBackColor = true;
            this.cmdListInUse.Click += new System.EventHandler(this.cmdListInUse_Click);
            // 
            // frmCheckPVR
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(733, 354);
            this.Controls.Add(this.cmdListInUse);
            this.Controls.Add(this.cmdStripRaw);
            this.Controls.Add(this.cmdPVRTool);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.cmdCheck);
            this.Controls.Add(this.lstNoPVR);
            this.Name = "frmCheckPVR";
            this.Text = "frmCheckPVR";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        public frmCheckPVR()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Walks the tree breadth-first from root, yielding the matching files of each directory
        /// before queueing its subdirectories, so root's own files come out first. A directory
        /// whose files or subfolders can't be read is skipped silently instead of ending the walk.
        /// Being an iterator, it does no disk work until the caller enumerates it.
        /// </summary>
        static IEnumerable<string> Search(string root, string searchPattern)
        {
            Queue<string> tocheck = new Queue<string>();
            tocheck.Enqueue(root);

            while (tocheck.Count > 0)
            {
                string[] files;
                string dir = tocheck.Dequeue();

                files = null;
                try
                {
                    files = Directory.GetFiles(dir, searchPattern);
                }
                catch
                {
                }
                if (files != null && files.Length > 0)
                {
                    foreach (string f in files)
                        yield return f;
                }

                files = null;
                try
                {
                    files = Directory.GetDirectories(dir);
                }
                catch
                {
                }
                if (files != null && files.Length > 0)
                {
                    foreach (string f in files)
                        tocheck.Enqueue(f);
                }
            }
        }

        /// <summary>
        /// Refills the result list with the path of every BUZ file under the chosen folder whose
        /// chunks include no PVR chunk. Sorting is turned off so paths appear in search order,
        /// because the texture listing leaves it on.
        /// </summary>
        private void cmdCheck_Click(object sender, EventArgs e)
        {
            Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
            lstNoPVR.Items.Clear();
            lstNoPVR.Sorted = false;

            using (FolderBrowserDialog FBD = new FolderBrowserDialog())
            {
                if (FBD.ShowDialog() != DialogResult.OK)
                    return;
                var files = Search(FBD.SelectedPath, "*.buz");


                BUZFile BUZ;
                bool hasPVR;
                foreach (var f in files)
                {
                    BUZ = new BUZFile();
                    BUZ.LoadBUZ(f);

                    hasPVR = false;
                    foreach (FormatChunk C in BUZ.Chunks)
                    {
                        if (C.Type == BUZFile.FormatType.PVR)
                            hasPVR = true;
                    }

                    if (!hasPVR)
                        lstNoPVR.Items.Add(f);

                }
            }

            Cursor.Current = System.Windows.Forms.Cursors.Default;
        }

        private void cmdPVRTool_Click(object sender, EventArgs e)
        {
            // Copies the selected lines into a string array, and with nothing selected the tool
            // gets an empty array. The lines are whatever the last action listed, either BUZ paths
            // or texture names.
            string[] items = new string[lstNoPVR.SelectedItems.Count];
            lstNoPVR.SelectedItems.CopyTo(items, 0);

            frmPVRTool PVR = new frmPVRTool(items);
            PVR.Show();
        }

        private void cmdStripRaw_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show("Only do this for release files! Process cannot be reversed! Continue?", "Warning", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.No)
                return;

            Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;

            using (FolderBrowserDialog FBD = new FolderBrowserDialog())
            {
                if (FBD.ShowDialog() != DialogResult.OK)
                    return;
                var files = Search(FBD.SelectedPath, "*.buz");


                BUZOptions opts = new BUZOptions();
                BUZFile BUZ;
                foreach (var f in files)
                {
                    BUZ = new BUZFile();
                    BUZ.LoadBUZ(f);

                    // One options object serves every file, so each field is set afresh per file;
                    // PVREmbed in particular is reset to false so that one file's PVR chunk can't
                    // carry over to the next.
                    opts.Bpp = BUZ.Bpp;
                    opts.FakeWidth = BUZ.FakeWidth;
                    opts.FakeHeight = BUZ.FakeHeight;

                    opts.PVRUseExisting = true;
                    opts.PVREmbed = false;
                    foreach (FormatChunk C in BUZ.Chunks)
                    {
                        if (C.Type == BUZFile.FormatType.PVR)
                            opts.PVREmbed = true;
                    }

                    // A file without a PVR chunk is left untouched. For example, a file holding
                    // just a JPEG chunk is skipped, while one holding JPEG plus PVR is saved.
                    if (opts.PVREmbed)
                        BUZ.Save(f, opts);
                }
            }

            Cursor.Current = System.Windows.Forms.Cursors.Default;
        }

        /// <summary>
        /// Lists the texture file names used by materials marked as used in the first scene of
        /// every DXS file under the chosen folder, sorted and without duplicates. Names are
        /// compared as exact strings, so the same file spelled with different case appears twice.
        /// </summary>
        private void cmdListInUse_Click(object sender, EventArgs e)
        {
            List<string>textures = new List<string>();

            Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;

            using (FolderBrowserDialog FBD = new FolderBrowserDialog())
            {
                if (FBD.ShowDialog() == DialogResult.OK)
                {
                    var files = Search(FBD.SelectedPath, "*.dxs");


                    DXSFile dxs;
                    foreach (var f in files)
                    {
                        dxs = new DXSFile();
                        dxs.Open(f);

                        foreach (MaterialsCategory MC in dxs.Scenes[0].Materials.Categories)
                        {
                            foreach (Material M in MC.Materials)
                            {
                                if (!M.Used)
                                    continue;

                                foreach (Layer L in M.Layers)
                                {
                                    foreach (Texture tex in L.Textures)
                                    {
                                        if (!textures.Contains(tex.File))
                                            textures.Add(tex.File);
                                    }
                                }
                            }
                        }
                    }
                }
            }

            // Runs even when the dialog is cancelled, which leaves the list empty.
            lstNoPVR.Items.Clear();
            lstNoPVR.Items.AddRange(textures.ToArray());
            lstNoPVR.Sorted = true;

            Cursor.Current = System.Windows.Forms.Cursors.Default;
        }
    }
}
