using System;
using System.IO;
using System.Windows.Forms;
using File.ZALRATOR;

namespace ObjInfoEditor
{
    public static class Program
    {
        /// <summary>
        /// The object definitions being edited; Save and Save As in every form write it.
        /// </summary>
        public static ZALRATORFile configFile;

        /// <summary>
        /// Edits the .zalrator named on the command line or chosen in a dialog, or a new one.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            string path = args.Length > 0 ? args[0] : null;
            if (path == null)
            {
                using (OpenFileDialog dialog = new OpenFileDialog())
                {
                    dialog.Filter = "Object definitions (*.zalrator)|*.zalrator|All files (*.*)|*.*";
                    if (dialog.ShowDialog() == DialogResult.OK)
                        path = dialog.FileName;
                }
            }
            Open(path);
            Application.Run(new frmObjInfoEdit(configFile.objInfos));
        }

        /// <summary>
        /// Loads the file, or starts an unsaved one for null, and adds the package folder that
        /// holds it to the loaded packages, so that its models and textures resolve.
        /// </summary>
        public static void Open(string path)
        {
            if (path == null)
            {
                configFile = new ZALRATORFile();
                return;
            }
            using (Stream stream = System.IO.File.OpenRead(path))
                configFile = new ZALRATORFile(stream);
            configFile.FileName = path;
            BPKManager.LoadedBPKs.Add(Path.GetDirectoryName(Path.GetFullPath(path)));
        }

        /// <summary>
        /// Save As: writes the file under the name chosen in a dialog, which it keeps.
        /// </summary>
        public static void SaveZALRATOR()
        {
            using (SaveFileDialog dialog = new SaveFileDialog())
            {
                dialog.Filter = "Object definitions (*.zalrator)|*.zalrator|All files (*.*)|*.*";
                dialog.FileName = configFile.FileName;
                if (dialog.ShowDialog() != DialogResult.OK)
                    return;
                configFile.FileName = dialog.FileName;
                configFile.Save();
            }
        }
    }
}
