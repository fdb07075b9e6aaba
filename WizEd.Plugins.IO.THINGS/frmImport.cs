using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;

using WizEd.Core;

namespace WizEd.Plugins.IO.THINGS
{
    /// <summary>
    /// Window that imports a Doom THINGS lump into the current level's object spawns.
    /// </summary>
    public partial class frmImport : Form
    {
        public frmImport()
        {
            InitializeComponent();
        }

        private void cmdBrowse_Click(object sender, EventArgs e)
        {
            using (var ofd = new OpenFileDialog())
            {
                ofd.Filter = "THINGS lumps (*.lmp)|*.lmp|All files (*.*)|*.*";
                if (ofd.ShowDialog() == DialogResult.OK)
                {
                    txtThingsFile.Text = ofd.FileName;
                    cmdImport.Enabled = true;
                }
            }
        }

        private void cmdAdd_Click(object sender, EventArgs e)
        {
            int oldType, newType;
            if (!int.TryParse(txtOldType.Text, out oldType) || !int.TryParse(txtNewType.Text, out newType))
            {
                MessageBox.Show("Enter a THINGS type and the map number it becomes.", "Oops!", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            lstRemappings.Items.Add(new TypeRemapping(oldType, newType));
        }

        private void cmdRemove_Click(object sender, EventArgs e)
        {
            if (lstRemappings.SelectedItem != null)
            {
                lstRemappings.Items.Remove(lstRemappings.SelectedItem);
            }
        }

        /// <summary>
        /// Each 10-byte record holds x, y, angle (degrees, 0 = east, 90 = north), type and flags as
        /// little-endian int16s. A type listed in the remappings becomes that map number; any other
        /// keeps its own. The map's plane is X/Z here, Y being up, with the map's north along -Z so
        /// that the layout is not mirrored. The flags (skill levels, deaf, multiplayer) have no
        /// counterpart in a spawn.
        /// </summary>
        private void cmdImport_Click(object sender, EventArgs e)
        {
            var remap = new Dictionary<int, int>();
            foreach (TypeRemapping r in lstRemappings.Items)
            {
                remap[r.OldType] = r.NewType;
            }

            // One undo step for the whole import.
            Global.Instance.PushUndo();
            using (var br = new BinaryReader(new FileStream(txtThingsFile.Text, FileMode.Open, FileAccess.Read)))
            {
                for (long n = br.BaseStream.Length / 10; n > 0; n--)
                {
                    short x = br.ReadInt16();
                    short y = br.ReadInt16();
                    double angle = br.ReadInt16() * Math.PI / 180.0;
                    short type = br.ReadInt16();
                    br.ReadInt16();

                    var spawn = new ObjSpawnWrapper();
                    int mapNum;
                    spawn.MapNum = remap.TryGetValue(type, out mapNum) ? mapNum : type;
                    spawn.Position[0] = x;
                    spawn.Position[1] = 0;
                    spawn.Position[2] = -y;
                    spawn.Angle[0] = (float)Math.Cos(angle);
                    spawn.Angle[1] = 0;
                    spawn.Angle[2] = (float)-Math.Sin(angle);
                    Global.Instance.CurrentBOP.objSpawns.Add(spawn);
                }
            }
            Close();
        }
    }
}
