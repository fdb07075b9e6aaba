using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

using Image.BUZ;

namespace BUZMaker
{
    /// <summary>
    /// The main window: shows one image or .buz, saves it as .buz through the options dialog and
    /// opens the batch converter, the PVR check and the PVR tool.
    /// </summary>
    public partial class Form1 : Form
    {
        private BUZFile buz;
        private string path;

        /// <summary>
        /// path is the first command-line argument, or null to start empty.
        /// </summary>
        public Form1(string path)
        {
            InitializeComponent();

            if (path != null)
                OpenFile(path);
        }

        /// <summary>
        /// A .buz is decoded; any other file is read as an image, with its size as the fake size
        /// the options dialog starts from.
        /// </summary>
        private void OpenFile(string path)
        {
            BUZFile file = new BUZFile();
            if (Path.GetExtension(path).ToUpper() == ".BUZ")
            {
                file.LoadBUZ(path);
            }
            else
            {
                file.Image = new Bitmap(path);
                file.FakeWidth = (short)file.Image.Width;
                file.FakeHeight = (short)file.Image.Height;
            }

            buz = file;
            this.path = path;
            // A copy is shown: libgdiplus ignores RotateFlip on a drawn 32bpp ARGB bitmap, and
            // BUZFile.Save flips buz.Image before it encodes PNG and JPG chunks.
            picImage.Image = (Bitmap)buz.Image.Clone();
            cmdSave.Enabled = true;
            Text = "BUZMaker - " + Path.GetFileName(path);
        }

        private void cmdOpen_Click(object sender, EventArgs e)
        {
            using (OpenFileDialog dlg = new OpenFileDialog())
            {
                dlg.Filter = "Images and BUZ files (*.buz;*.png;*.jpg;*.bmp;*.gif)|*.buz;*.png;*.jpg;*.jpeg;*.bmp;*.gif|All files (*.*)|*.*";
                if (dlg.ShowDialog() == DialogResult.OK)
                    OpenFile(dlg.FileName);
            }
        }

        /// <summary>
        /// BUZFile.Save(string) shows the options dialog and writes nothing when it is cancelled.
        /// </summary>
        private void cmdSave_Click(object sender, EventArgs e)
        {
            using (SaveFileDialog dlg = new SaveFileDialog())
            {
                dlg.Filter = "BUZ files (*.buz)|*.buz";
                dlg.DefaultExt = "buz";
                dlg.FileName = Path.GetFileName(Path.ChangeExtension(path, "buz"));
                if (dlg.ShowDialog() == DialogResult.OK)
                    buz.Save(dlg.FileName);
            }
        }

        private void cmdImgConvert_Click(object sender, EventArgs e)
        {
            new frmImgConvert().Show();
        }

        private void cmdCheckPVR_Click(object sender, EventArgs e)
        {
            new frmCheckPVR().Show();
        }

        private void cmdPVRTool_Click(object sender, EventArgs e)
        {
            new frmPVRTool().Show();
        }
    }
}
