/*
 * Lets the user build a direction vector in three text boxes and apply it to the selected objects.
 * The Use buttons fill the boxes from one of four sources: the first selected object's Up or
 * Angle, the first selected polygon's normal, or the direction between the first two selected
 * vertices. Normalize rescales the typed vector in place. The Set buttons parse and normalize the
 * boxes and push one undo step when objects are selected. They then write the vector to each
 * selected object's Up or Angle, derive the other field from it, and ask the plugin to refresh the
 * render windows.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using WizEd.Core;
using DeleDCE.Core.SceneObjects;
using OpenTK;

namespace WizEd.Plugins.Edit.ObjManipulator
{
    public partial class PluginDialog : UserControl
    {
        /// <summary>
        /// Used only to call UpdateRenderWindows after a Set button changes objects.
        /// </summary>
        private WizEd.Plugin myPlugin;
        

        public PluginDialog(WizEd.Plugin plugin)
        {
            myPlugin = plugin;

            InitializeComponent();
        }


        /// <summary>
        /// Copies the first selected object's Up into the boxes. The loop returns after one pass,
        /// so an empty selection leaves the boxes unchanged. The foreach casts each entry to
        /// ObjSpawn.
        /// </summary>
        private void cmdUseUp_Click(object sender, EventArgs e)
        {
            foreach (File.BOP.ObjSpawn obj in Selection.ObjectList)
            {
                txtX.Text = obj.Up[0].ToString();
                txtY.Text = obj.Up[1].ToString();
                txtZ.Text = obj.Up[2].ToString();
                return;
            }
        }

        /// <summary>
        /// Same as cmdUseUp_Click above, but copies the first selected object's Angle.
        /// </summary>
        private void cmdUseAngle_Click(object sender, EventArgs e)
        {
            foreach (File.BOP.ObjSpawn obj in Selection.ObjectList)
            {
                txtX.Text = obj.Angle[0].ToString();
                txtY.Text = obj.Angle[1].ToString();
                txtZ.Text = obj.Angle[2].ToString();
                return;
            }
        }

        /// <summary>
        /// Parses all three boxes, stopping with a warning at the first that fails, then writes the
        /// unit-length vector back. For example, 3, 0, 4 becomes 0.6, 0, 0.8. Parsing and ToString
        /// both use the current culture's number format.
        /// </summary>
        private void cmdNormalize_Click(object sender, EventArgs e)
        {
            float v0 = 0;
            float v1 = 0;
            float v2 = 0;
            if (!float.TryParse(txtX.Text, out v0))
            {
                MessageBox.Show("Error parsing X coordinate.", "Oops!", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            if (!float.TryParse(txtY.Text, out v1))
            {
                MessageBox.Show("Error parsing Y coordinate.", "Oops!", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            if (!float.TryParse(txtZ.Text, out v2))
            {
                MessageBox.Show("Error parsing Z coordinate.", "Oops!", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            Vector3 vec = new Vector3(v0, v1, v2);
            vec.Normalize();
            txtX.Text = vec.X.ToString();
            txtY.Text = vec.Y.ToString();
            txtZ.Text = vec.Z.ToString();
        }

        /// <summary>
        /// Sets every selected object's Up to the normalized vector and recomputes its Angle
        /// against it, so the two stay consistent. A parse failure or a zero vector returns before
        /// the undo push, so nothing is changed.
        /// </summary>
        private void cmdSetUp_Click(object sender, EventArgs e)
        {
            float v0 = 0;
            float v1 = 0;
            float v2 = 0;
            if (!float.TryParse(txtX.Text, out v0))
            {
                MessageBox.Show("Error parsing X coordinate.", "Oops!", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            if (!float.TryParse(txtY.Text, out v1))
            {
                MessageBox.Show("Error parsing Y coordinate.", "Oops!", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            if (!float.TryParse(txtZ.Text, out v2))
            {
                MessageBox.Show("Error parsing Z coordinate.", "Oops!", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            Vector3 vec = new Vector3(v0, v1, v2);
            if (vec == Vector3.Zero)
            {
                MessageBox.Show("The vector must not be zero.", "Oops!", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            vec.Normalize();

            // The undo snapshot is taken once, before any object changes, so a single undo reverts
            // the whole batch. With nothing selected, no snapshot is pushed.
            if (Selection.ObjectList.Count > 0)
            {
                Global.Instance.PushUndo();
            }
            
            foreach (File.BOP.ObjSpawn obj in Selection.ObjectList)
            {
                //Important: this has to set the up vector first
                obj.Up[0] = vec.X;
                obj.Up[1] = vec.Y;
                obj.Up[2] = vec.Z;
                // The object's previous Angle is the reference that CalcAngle adjusts against the
                // new Up.
                Vector3 ang = new Vector3(obj.Angle[0], obj.Angle[1], obj.Angle[2]);
                ang = Utility.CalcAngle(vec, ang);
                //If calculating the angle returns a 0 vector, the up vector and current angle are parallel.
                //In that case, try a different angle that is not parallel.
                if (ang.X == 0 && ang.Y == 0 && ang.Z == 0)
                {
                    // Fallback references are tried in the order Z axis, Y axis, X axis. The
                    // X-axis result is stored even if it is also zero.
                    ang = new Vector3(0, 0, 1);
                    ang = Utility.CalcAngle(vec, ang);
                    if (ang.X == 0 && ang.Y == 0 && ang.Z == 0)
                    {
                        ang = new Vector3(0, 1, 0);
                        ang = Utility.CalcAngle(vec, ang);
                        if (ang.X == 0 && ang.Y == 0 && ang.Z == 0)
                        {
                            ang = new Vector3(1, 0, 0);
                            ang = Utility.CalcAngle(vec, ang);
                        }
                    }
                }
                obj.Angle[0] = ang.X;
                obj.Angle[1] = ang.Y;
                obj.Angle[2] = ang.Z;
            }
            // Redraws once after every selected object has been updated.
            myPlugin.UpdateRenderWindows();
        }

        /// <summary>
        /// Mirrors cmdSetUp_Click with the roles swapped: the new vector goes to Angle, and CalcUp
        /// derives Up from it and the old Up. The parse rules, zero-vector rule and single-undo
        /// rule are the same.
        /// </summary>
        private void cmdSetAngle_Click(object sender, EventArgs e)
        {
            float v0 = 0;
            float v1 = 0;
            float v2 = 0;
            if (!float.TryParse(txtX.Text, out v0))
            {
                MessageBox.Show("Error parsing X coordinate.", "Oops!", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            if (!float.TryParse(txtY.Text, out v1))
            {
                MessageBox.Show("Error parsing Y coordinate.", "Oops!", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            if (!float.TryParse(txtZ.Text, out v2))
            {
                MessageBox.Show("Error parsing Z coordinate.", "Oops!", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            Vector3 vec = new Vector3(v0, v1, v2);
            if (vec == Vector3.Zero)
            {
                MessageBox.Show("The vector must not be zero.", "Oops!", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            vec.Normalize();

            if (Selection.ObjectList.Count > 0)
            {
                Global.Instance.PushUndo();
            }

            foreach (File.BOP.ObjSpawn obj in Selection.ObjectList)
            {
                //Important: this has to set the angle first.
                obj.Angle[0] = vec.X;
                obj.Angle[1] = vec.Y;
                obj.Angle[2] = vec.Z;
                Vector3 up = new Vector3(obj.Up[0], obj.Up[1], obj.Up[2]);
                up = Utility.CalcUp(vec, up);
                //If calculating the up returns a 0 vector, the angle and current up vector are parallel.
                //In that case, try a different up that is not parallel.
                if (up.X == 0 && up.Y == 0 && up.Z == 0)
                {
                    // Fallbacks here go Y axis, then X axis, then Z axis, an order different from
                    // cmdSetUp_Click. The last result is kept even if it is zero.
                    up = new Vector3(0, 1, 0);
                    up = Utility.CalcUp(vec, up);
                    if (up.X == 0 && up.Y == 0 && up.Z == 0)
                    {
                        up = new Vector3(1, 0, 0);
                        up = Utility.CalcUp(vec, up);
                        if (up.X == 0 && up.Y == 0 && up.Z == 0)
                        {
                            up = new Vector3(0, 0, 1);
                            up = Utility.CalcUp(vec, up);
                        }
                    }
                }
                obj.Up[0] = up.X;
                obj.Up[1] = up.Y;
                obj.Up[2] = up.Z;
            }
            myPlugin.UpdateRenderWindows();
        }

        /// <summary>
        /// Takes the first selected polygon, then looks through the selected primitives for one
        /// whose PolygonList contains it. GetPolygonNormal takes both the owning primitive and the
        /// polygon.
        /// </summary>
        private void cmdUsePolyNormal_Click(object sender, EventArgs e)
        {
            if (Selection.PolygonList.Count < 1)
            {
                MessageBox.Show("You need to select at least one polygon first.", "Oops", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            Polygon poly = Selection.PolygonList[0];
            Primitive prim = null;

            foreach (Primitive p in Selection.PrimitiveList)
            {
                if (p.PolygonList.Contains(poly))
                {
                    prim = p;
                    break;
                }
            }
            // If no selected primitive contains the polygon, an error is shown and the boxes keep
            // their old values.
            if (prim == null)
            {
                MessageBox.Show("For some reason, the selected polygon is not contained within the list of selected primitives. Clear your selections and try again.\r\n(You should never see this message.)", "Oops", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            Vector3 normal = GeometryHelper.GetPolygonNormal(prim, poly);

            txtX.Text = normal.X.ToString();
            txtY.Text = normal.Y.ToString();
            txtZ.Text = normal.Z.ToString();
        }

        /// <summary>
        /// Builds the direction from the first selected vertex to the second (second minus first),
        /// then normalizes it. For example, (1,1,1) to (1,1,3) gives 0, 0, 2, which is shown as 0,
        /// 0, 1. Any vertices selected after the first two are ignored.
        /// </summary>
        private void cmdUseTwoVertices_Click(object sender, EventArgs e)
        {
            if (Selection.VertexList.Count < 2)
            {
                MessageBox.Show("You need to select at least two vertices first.", "Oops", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            Vertex v0 = Selection.VertexList[0];
            Vertex v1 = Selection.VertexList[1];

            Vector3 start = new Vector3(v0.X, v0.Y, v0.Z);
            Vector3 vec = new Vector3(v1.X, v1.Y, v1.Z) - start;
            vec.Normalize();

            txtX.Text = vec.X.ToString();
            txtY.Text = vec.Y.ToString();
            txtZ.Text = vec.Z.ToString();
        }
    }
}
