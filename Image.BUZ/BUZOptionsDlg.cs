/*
 * Collects the settings for writing a BUZ file: a global bit depth and fake size, plus per-format
 * choices for RAW, PNG, PVR and JPG such as embed, reuse an existing chunk, flip, quality or a
 * specific file. The constructor seeds the controls from a BUZFile and its chunks. The
 * CheckedChanged handlers then keep each format's detail controls enabled only while Embed is
 * ticked and Use Existing is not. cmdSave_Click copies every control into Options, sets
 * DialogResult to OK and closes, so Options reflects the user's choices only after an OK result.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.IO;

namespace Image.BUZ
{
    public partial class BUZOptionsDlg : Form
    {
        /// <summary>
        /// Written only by cmdSave_Click; until Save succeeds it holds whatever a new BUZOptions
        /// starts with.
        /// </summary>
        public BUZOptions Options = new BUZOptions();
        /// <summary>
        /// Source path, read only to suggest default names in the three Browse dialogs.
        /// </summary>
        private string filename;
        public BUZOptionsDlg(BUZFile file, string filename)
        {
            InitializeComponent();
            // Item order matters: the constructor selects by position (0 GL_RGBA to 3
            // GL_LUMINANCE) while cmdSave_Click maps back by text, so both mappings must stay
            // aligned with this list.
            this.cboBitDepth.Items.Add("GL_RGBA");
            this.cboBitDepth.Items.Add("GL_RGB");
            this.cboBitDepth.Items.Add("GL_LUMINANCE_ALPHA");
            this.cboBitDepth.Items.Add("GL_LUMINANCE");
            // Bpp 4, 3, 2 or 1 picks the matching entry; any other value, for example 0, falls
            // back to the image's pixel format, where 32bpp ARGB gives GL_RGBA and anything else
            // gives GL_RGB.
            if (file.Bpp == 4)
                this.cboBitDepth.SelectedIndex = 0;
            else if (file.Bpp == 3)
                this.cboBitDepth.SelectedIndex = 1;
            else if (file.Bpp == 2)
                this.cboBitDepth.SelectedIndex = 2;
            else if (file.Bpp == 1)
                this.cboBitDepth.SelectedIndex = 3;
            else if (file.Image.PixelFormat == System.Drawing.Imaging.PixelFormat.Format32bppArgb)
                this.cboBitDepth.SelectedIndex = 0;
            else
                this.cboBitDepth.SelectedIndex = 1; // RGB
            this.txtFakeWidth.Text = file.FakeWidth.ToString();
            this.txtFakeHeight.Text = file.FakeHeight.ToString();
            // These start disabled and are enabled only for a format that already has a chunk, so
            // Use Existing cannot be ticked when there is nothing to reuse.
            this.chkPVRUseExisting.Enabled = false;
            this.chkJpegUseExisting.Enabled = false;
            this.chkPNGUseExisting.Enabled = false;
            if (file.Chunks != null)
            {
                foreach (FormatChunk chunk in file.Chunks)
                {
                    if (chunk.Type == BUZFile.FormatType.PVR)
                    {
                        // Use Existing is ticked before Embed, so when Embed's handler fires it
                        // already sees reuse on and leaves the quality, mipmap and flip controls
                        // disabled; a repeated chunk type just repeats the same assignments.
                        this.chkPVRUseExisting.Checked = true;
                        this.chkPVRUseExisting.Enabled = true;
                        this.chkEmbedPVR.Checked = true;
                    }
                    if (chunk.Type == BUZFile.FormatType.JPG)
                    {
                        this.chkJpegUseExisting.Checked = true;
                        this.chkJpegUseExisting.Enabled = true;
                        this.chkEmbedJPG.Checked = true;
                    }
                    if (chunk.Type == BUZFile.FormatType.PNG)
                    {
                        this.chkPNGUseExisting.Checked = true;
                        this.chkPNGUseExisting.Enabled = true;
                        this.chkEmbedPNG.Checked = true;
                    }
                    // RAW has no Use Existing option; an existing RAW chunk only ticks Embed,
                    // whose handler keeps the RAW flip box enabled.
                    if (chunk.Type == BUZFile.FormatType.RAW)
                        this.chkEmbedRAW.Checked = true;
                }
            }
            this.filename = filename;
        }

        private void cmdSave_Click(object sender, EventArgs e)
        {
            // Returning here leaves the dialog open with Options untouched.
            if (cboBitDepth.SelectedIndex == -1)
            {
                MessageBox.Show("Choose a BitDepth first.");
                return;
            }
            string selected = cboBitDepth.SelectedItem.ToString();
            // The mapping is by item text; text that matches none of the four leaves Options.Bpp
            // as it was.
            if (selected == "GL_RGBA")
                Options.Bpp = 4;
            else if (selected == "GL_RGB")
                Options.Bpp = 3;
            else if (selected == "GL_LUMINANCE_ALPHA")
                Options.Bpp = 2;
            else if (selected == "GL_LUMINANCE")
                Options.Bpp = 1;

            // The five-character boxes still take empty or non-numeric text and values such as
            // 99999, outside -32768..32767; the dialog then stays open.
            short fakeWidth, fakeHeight;
            // Options.Bpp has already been written when this check fails, but neither fake size is
            // assigned unless both values parse.
            if (!short.TryParse(this.txtFakeWidth.Text, out fakeWidth) || !short.TryParse(this.txtFakeHeight.Text, out fakeHeight))
            {
                MessageBox.Show("Fake width and height must be whole numbers from -32768 to 32767.");
                return;
            }
            Options.FakeWidth = fakeWidth;
            Options.FakeHeight = fakeHeight;

            // Values are copied whatever each control's Enabled state is, so a disabled flip box
            // still records its checked value.
            Options.RAWEmbed = this.chkEmbedRAW.Checked;
            Options.RAWFlip = this.chkRAWFlip.Checked;

            Options.PNGEmbed = this.chkEmbedPNG.Checked;
            Options.PNGUseExisting = this.chkPNGUseExisting.Checked;
            Options.PNGCrush = this.chkPNGCrush.Checked;
            // Trimming turns a path made only of spaces into an empty string.
            Options.PNGSpecificFile = this.txtPNGSpecificFile.Text.Trim();
            Options.PNGFlip = this.chkPNGFlip.Checked;

            Options.PVREmbed = this.chkEmbedPVR.Checked;
            Options.PVRUseExisting = this.chkPVRUseExisting.Checked;
            Options.PVRGenerateMipmaps = this.chkGenerateMipmaps.Checked;
            Options.PVRFlip = this.chkPVRFlip.Checked;
            // The track bar runs from 2 to 4 in steps of 2, matching the "4 bpp" and "2 bpp" label
            // text.
            Options.PVRBpp = this.trkPVRQuality.Value;
            Options.PVRSpecificFile = this.txtPVRSpecificFile.Text.Trim();

            Options.JPGEmbed = this.chkEmbedJPG.Checked;
            Options.JPGUseExisting = this.chkJpegUseExisting.Checked;
            // The track bar range of 1 to 100 fits in a byte, so this cast never truncates.
            Options.JPGQuality = (byte)this.trkJpegQuality.Value;
            Options.JPGSpecificFile = this.txtJPGSpecificFile.Text.Trim();
            Options.JPGFlip = this.chkJPGFlip.Checked;

            // Only this path reports OK; closing the window any other way leaves Options as it was
            // before.
            DialogResult = DialogResult.OK;
            this.Close();
        }

        /// <summary>
        /// The designer's initial label text "80" matches the initial track bar value, because this
        /// handler runs only on a change.
        /// </summary>
        private void trkJpegQuality_ValueChanged(object sender, EventArgs e)
        {
            this.lblJpegQuality.Text = this.trkJpegQuality.Value.ToString();
        }

        /// <summary>
        /// Must stay in step with chkEmbedJPG_CheckedChanged: the quality and flip controls are
        /// live only when embedding a newly encoded JPG rather than reusing one.
        /// </summary>
        private void chkJpegUseExisting_CheckedChanged(object sender, EventArgs e)
        {
            if (!this.chkJpegUseExisting.Checked && this.chkEmbedJPG.Checked)
            {
                this.lblJpegQuality.Enabled = true;
                this.lblJpgQual.Enabled = true;
                this.trkJpegQuality.Enabled = true;
                this.chkJPGFlip.Enabled = true;
            }
            else
            {
                this.lblJpegQuality.Enabled = false;
                this.lblJpgQual.Enabled = false;
                this.trkJpegQuality.Enabled = false;
                this.chkJPGFlip.Enabled = false;
            }
        }

        private void chkEmbedJPG_CheckedChanged(object sender, EventArgs e)
        {
            if (this.chkEmbedJPG.Checked && !this.chkJpegUseExisting.Checked)
            {
                this.lblJpegQuality.Enabled = true;
                this.lblJpgQual.Enabled = true;
                this.trkJpegQuality.Enabled = true;
                this.chkJPGFlip.Enabled = true;
            }
            else
            {
                this.lblJpegQuality.Enabled = false;
                this.lblJpgQual.Enabled = false;
                this.trkJpegQuality.Enabled = false;
                this.chkJPGFlip.Enabled = false;
            }
            // Clearing Use Existing here fires its handler, which sees Embed off and again leaves
            // the detail controls disabled.
            if (!this.chkEmbedJPG.Checked)
                this.chkJpegUseExisting.Checked = false;
        }

        private void trkPVRQuality_ValueChanged(object sender, EventArgs e)
        {
            // With the bar at 2, the label reads "2 bpp".
            this.lblPVRQuality.Text = this.trkPVRQuality.Value.ToString() + " bpp";
        }

        private void chkEmbedPVR_CheckedChanged(object sender, EventArgs e)
        {
            // Same rule as the JPG pair: PVR quality, mipmap and flip controls are live only for a
            // freshly built PVR.
            if (this.chkEmbedPVR.Checked && !this.chkPVRUseExisting.Checked)
            {
                this.lblPVRQuality.Enabled = true;
                this.lblPVRQual.Enabled = true;
                this.trkPVRQuality.Enabled = true;
                this.chkGenerateMipmaps.Enabled = true;
                this.chkPVRFlip.Enabled = true;
            }
            else
            {
                this.lblPVRQuality.Enabled = false;
                this.lblPVRQual.Enabled = false;
                this.trkPVRQuality.Enabled = false;
                this.chkGenerateMipmaps.Enabled = false;
                this.chkPVRFlip.Enabled = false;
            }
            // Unticking Embed also drops reuse, so re-ticking Embed later starts with the detail
            // controls enabled.
            if (!this.chkEmbedPVR.Checked)
                this.chkPVRUseExisting.Checked = false;
        }

        private void chkPVRUseExisting_CheckedChanged(object sender, EventArgs e)
        {
            if (!this.chkPVRUseExisting.Checked && this.chkEmbedPVR.Checked)
            {
                this.lblPVRQuality.Enabled = true;
                this.lblPVRQual.Enabled = true;
                this.trkPVRQuality.Enabled = true;
                this.chkGenerateMipmaps.Enabled = true;
                this.chkPVRFlip.Enabled = true;
            }
            else
            {
                this.lblPVRQuality.Enabled = false;
                this.lblPVRQual.Enabled = false;
                this.trkPVRQuality.Enabled = false;
                this.chkGenerateMipmaps.Enabled = false;
                this.chkPVRFlip.Enabled = false;
            }
        }

        /// <summary>
        /// For PNG only Crush and Flip depend on the Embed and Use Existing pair.
        /// </summary>
        private void chkEmbedPNG_CheckedChanged(object sender, EventArgs e)
        {
            if (this.chkEmbedPNG.Checked && !this.chkPNGUseExisting.Checked)
            {
                this.chkPNGCrush.Enabled = true;
                this.chkPNGFlip.Enabled = true;
            }
            else
            {
                this.chkPNGCrush.Enabled = false;
                this.chkPNGFlip.Enabled = false;
            }
            if (!this.chkEmbedPNG.Checked)
                this.chkPNGUseExisting.Checked = false;
        }

        private void chkPNGUseExisting_CheckedChanged(object sender, EventArgs e)
        {
            if (!this.chkPNGUseExisting.Checked && this.chkEmbedPNG.Checked)
            {
                this.chkPNGCrush.Enabled = true;
                this.chkPNGFlip.Enabled = true;
            }
            else
            {
                this.chkPNGCrush.Enabled = false;
                this.chkPNGFlip.Enabled = false;
            }
        }

        /// <summary>
        /// With filename "art\logo.buz", the dialog suggests "logo.pvr". On OK, Use Existing is
        /// cleared before Embed is ticked; the handlers therefore end with the PVR detail controls
        /// enabled, even though the specific-file label says the options are ignored.
        /// </summary>
        private void cmdPVRBrowse_Click(object sender, EventArgs e)
        {
            using (OpenFileDialog dlg = new OpenFileDialog())
            {
                dlg.Filter = "PVR Files (*.pvr)|*.pvr";
                dlg.DefaultExt = "pvr";
                dlg.FileName = Path.GetFileName(Path.ChangeExtension(filename, ".pvr"));
                if (dlg.ShowDialog() == DialogResult.OK)
                {
                    this.txtPVRSpecificFile.Text = dlg.FileName;
                    this.chkPVRUseSpecificFile.Checked = true;
                    this.chkPVRUseExisting.Checked = false;
                    this.chkEmbedPVR.Checked = true;
                }
            }
        }

        /// <summary>
        /// Follows the PVR Browse steps; the filter accepts both .jpg and .jpeg while the suggested
        /// name always uses .jpg.
        /// </summary>
        private void cmdJPGBrowse_Click(object sender, EventArgs e)
        {
            using (OpenFileDialog dlg = new OpenFileDialog())
            {
                dlg.Filter = "JPG Files (*.jpg,*.jpeg)|*.jpg;*.jpeg";
                dlg.DefaultExt = "jpg";
                dlg.FileName = Path.GetFileName(Path.ChangeExtension(filename, ".jpg"));
                if (dlg.ShowDialog() == DialogResult.OK)
                {
                    this.txtJPGSpecificFile.Text = dlg.FileName;
                    this.chkJPGUseSpecificFile.Checked = true;
                    this.chkJpegUseExisting.Checked = false;
                    this.chkEmbedJPG.Checked = true;
                }
            }
        }

        /// <summary>
        /// Follows the PVR Browse steps for PNG, so Crush and Flip end up enabled after a file is
        /// chosen.
        /// </summary>
        private void cmdPNGBrowse_Click(object sender, EventArgs e)
        {
            using (OpenFileDialog dlg = new OpenFileDialog())
            {
                dlg.Filter = "PNG Files (*.png)|*.png";
                dlg.DefaultExt = "png";
                dlg.FileName = Path.GetFileName(Path.ChangeExtension(filename, ".png"));
                if (dlg.ShowDialog() == DialogResult.OK)
                {
                    this.txtPNGSpecificFile.Text = dlg.FileName;
                    this.chkPNGUseSpecificFile.Checked = true;
                    this.chkPNGUseExisting.Checked = false;
                    this.chkEmbedPNG.Checked = true;
                }
            }
        }

        /// <summary>
        /// RAW has only one dependent control, so its flip box simply follows Embed.
        /// </summary>
        private void chkEmbedRAW_CheckedChanged(object sender, EventArgs e)
        {
            if (this.chkEmbedRAW.Checked)
                this.chkRAWFlip.Enabled = true;
            else
                this.chkRAWFlip.Enabled = false;
        }
    }
}
