using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Windows.Forms;

using File.BOP;

using WizEd.Core;

namespace WizEd.Plugins.IO.CFG
{
    /// <summary>
    /// Window that shows a form for loading a CFG file.
    /// </summary>
    public partial class frmImport : Form
    {
        private readonly List<ObjSpawnWrapper> loadedList = new List<ObjSpawnWrapper>();
        private readonly List<ObjSpawnWrapper> uniqueList = new List<ObjSpawnWrapper>();

        /// <summary>
        /// Initializes a new instance of the <see cref="frmImport"/> class.
        /// </summary>
        public frmImport()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Adds a spawn object to the list.
        /// </summary>
        private void AddToList(ObjSpawnWrapper spawn)
        {
            // loadedList keeps every spawn. uniqueList keeps only the first spawn seen for each
            // MapNum and feeds the type list box.
            loadedList.Add(spawn);

            bool foundIt = false;
            foreach (var s in uniqueList)
            {
                if (s.MapNum == spawn.MapNum)
                {
                    foundIt = true;
                    break;
                }
            }

            if (!foundIt)
            {
                uniqueList.Add(spawn);
            }
        }

        /// <summary>
        /// Scans the stream to the next object entry or the end of the file.
        /// </summary>
        /// <returns>The map number.</returns>
        public int ScanForNextObject(TextReader tr)
        {
            try
            {
                while (true)
                {
                    var line = tr.ReadLine();

                    if (line == null)
                    {
                        break;
                    }

                    try
                    {
                        // Splits on single spaces, so "object" must be followed by exactly one
                        // space before the number. A line whose number fails to parse is skipped
                        // and scanning continues.
                        var tokens = line.Split(new[] { ' ' });
                        if (tokens[0].ToLower() == "object")
                        {
                            return int.Parse(tokens[1]); // Found an object
                        }
                    }
                    catch (Exception) {} // No valid map number maybe, just ignore.
                }
            }
            catch (Exception) {} // EOF?

            // -1 marks the end of the file, so an entry numbered -1 also stops the scan.
            return -1;
        }

        private void ReadObjectSpawnLine(ObjSpawnWrapper spawn, string[] tokens)
        {
            string value = tokens[1];

            switch (tokens[0])
            {
                case "X":
                    // Numbers are written with a dot whatever the system's culture.
                    spawn.Position[0] = float.Parse(value, CultureInfo.InvariantCulture);
                    break;
                case "Y":
                    spawn.Position[1] = float.Parse(value, CultureInfo.InvariantCulture);
                    break;
                case "Z":
                    spawn.Position[2] = float.Parse(value, CultureInfo.InvariantCulture);
                    break;

                case "UPX":
                    spawn.Up[0] = float.Parse(value, CultureInfo.InvariantCulture);
                    break;
                case "UPY":
                    spawn.Up[1] = float.Parse(value, CultureInfo.InvariantCulture);
                    break;
                case "UPZ":
                    spawn.Up[2] = float.Parse(value, CultureInfo.InvariantCulture);
                    break;

                case "ANGLEX":
                    spawn.Angle[0] = float.Parse(value, CultureInfo.InvariantCulture);
                    break;
                case "ANGLEY":
                    spawn.Angle[1] = float.Parse(value, CultureInfo.InvariantCulture);
                    break;
                case "ANGLEZ":
                    spawn.Angle[2] = float.Parse(value, CultureInfo.InvariantCulture);
                    break;

                case "VAR1":
                    spawn.Vars.Add(new ObjSpawnVar("VAR1", value));
                    break;
                case "VAR2":
                    spawn.Vars.Add(new ObjSpawnVar("VAR2", value));
                    break;

                case "ALPHA":
                    // The file stores alpha as 0–255, so it is scaled to 0–1; 128 gives about
                    // 0.502.
                    spawn.Alpha = float.Parse(value, CultureInfo.InvariantCulture) / 255.0f;
                    break;

                case "RADIUS":
                    spawn.Radius = float.Parse(value, CultureInfo.InvariantCulture);
                    break;

                case "FILENAME":
                    spawn.Filename = value;
                    break;

                case "ADDFLAGS":
                    spawn.AddFlags = int.Parse(value);
                    break;

                case "SCRIPT":
                    spawn.Vars.Add(new ObjSpawnVar("SCRIPT", value));
                    break;

                case "TAG":
                    spawn.Tags.Add(int.Parse(value));
                    break;

                default:
                    // Shows one warning per unknown key; the entry keeps reading after it.
                    MessageBox.Show("Unknown object property " + tokens[0], "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    break;
            }
        }

        /// <summary>
        /// Reads an ObjSpawn entry from the file.
        /// </summary>
        private void ReadObjectSpawn(ObjSpawnWrapper spawn, TextReader tr)
        {
            try
            {
                while (true)
                {
                    // No key starts with 'O': such a line is the next object's header, left for
                    // ScanForNextObject.
                    if (char.ToUpper((char)tr.Peek()) == 'O')
                    {
                        return;
                    }

                    // The whole line is upper-cased, so keys match in any case and values such as
                    // FILENAME and SCRIPT are stored upper-case.
                    var line = tr.ReadLine().ToUpper();

                    if (line == null)
                    {
                        return; // EOF
                    }

                    // A line with no '=' (such as a blank line) and the end of the reader end this
                    // entry through the exception. The line that caused it has already been consumed.
                    var tokens = line.Split('=');
                    tokens[0] = tokens[0].Trim();
                    tokens[1] = tokens[1].Trim();

                    try
                    {
                        ReadObjectSpawnLine(spawn, tokens);
                    }
                    catch (Exception)
                    {
                        MessageBox.Show("Bad value for object property " + tokens[0], "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                }
            }
            catch (Exception) { } // EOF
        }

        private void cmdBrowse_Click(object sender, EventArgs e)
        {
            using (var ofd = new OpenFileDialog())
            {
                ofd.Filter = "Wizard Level Config Files (*.cfg)|*.cfg";
                if(ofd.ShowDialog() == DialogResult.OK)
                {
                    txtCFGFile.Text = ofd.FileName;
                    cmdImport.Enabled = true;
                    loadedList.Clear();
                    uniqueList.Clear();
                    using (TextReader tr = new StreamReader(ofd.FileName))
                    {
                        while (true)
                        {
                            var mapNum = ScanForNextObject(tr);
                            if (mapNum == -1)
                            {
                                break;
                            }

                            var spawn = new ObjSpawnWrapper();
                            spawn.MapNum = mapNum;
                            ReadObjectSpawn(spawn, tr);
                            AddToList(spawn);
                        }
                    }

                    // Set data sources and select all
                    // Reset first: binding the same list again would not show a new file's types.
                    lstObjectTypes.DataSource = null;
                    lstObjectTypes.DataSource = uniqueList;
                    // Every type starts selected, so importing without changes brings in all
                    // loaded spawns.
                    for (int i = 0; i < lstObjectTypes.Items.Count; i++)
                    {
                        lstObjectTypes.SetSelected(i, true);
                    }
                }
            }
        }

        private void cmdImport_Click(object sender, EventArgs e)
        {
            // Make a list of the selected map numbers first
            var typesList = new List<int>();
            // Selected items are the uniqueList representatives. Only their MapNum is used, so
            // every loaded spawn of that type is imported.
            for (int i = 0; i < lstObjectTypes.SelectedItems.Count; i++)
            {
                var spawn = lstObjectTypes.SelectedItems[i] as ObjSpawn;
                typesList.Add(spawn.MapNum);
            }

            // Undo state is pushed once, before the first spawn is added, so the whole import is a
            // single undo step.
            Global.Instance.PushUndo();
            foreach (var s in loadedList)
            {
                // Only add allowed types
                if (typesList.Contains(s.MapNum))
                {
                    Global.Instance.CurrentBOP.objSpawns.Add(s);
                }
            }
            Close();
        }
    }
}
