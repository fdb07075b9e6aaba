using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DeleDCE.Core.SceneObjects;
using OpenTK;
using WizEd.Core;

namespace WizEd.Plugins.Edit.Weld
{
    public partial class PluginDialog : UserControl
    {
        /// <summary>
        /// Plugin that created this panel; assigned once in the constructor and never replaced.
        /// </summary>
        private WizEd.Plugin myPlugin;

        public PluginDialog(WizEd.Plugin plugin)
        {
            myPlugin = plugin;

            InitializeComponent();
        }

        /// <summary>
        /// In each selected primitive, the first selected vertex not yet welded gathers the other
        /// selected vertices within the threshold of it, and the group becomes that vertex: at the
        /// group's average, or where it stands with chkWeldToFirst. Polygons are repointed to it,
        /// a corner that now repeats the one before it is dropped, and a polygon left with fewer
        /// than 3 corners is removed.
        /// </summary>
        private void cmdWeld_Click(object sender, EventArgs e)
        {
            float threshold;
            if (!float.TryParse(txtThreshold.Text, out threshold) || threshold < 0)
            {
                MessageBox.Show("Please enter a weld distance threshold of 0 or more.", "Oops!", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            // Groups are found before anything changes, so a click that welds nothing pushes no
            // undo step.
            var groups = new List<KeyValuePair<Primitive, List<Vertex>>>();
            foreach (Primitive prim in Selection.PrimitiveList)
            {
                List<Vertex> left = Selection.VertexList.FindAll(v => prim.VertexList.ContainsValue(v));
                while (left.Count > 0)
                {
                    Vector3 first = Utility.Vertex2Vector(left[0]);
                    List<Vertex> group = left.FindAll(v => Utility.Distance(first, Utility.Vertex2Vector(v)) <= threshold);
                    left.RemoveAll(group.Contains);
                    if (group.Count > 1)
                        groups.Add(new KeyValuePair<Primitive, List<Vertex>>(prim, group));
                }
            }
            if (groups.Count == 0)
            {
                MessageBox.Show("No two selected vertices of a primitive lie within the threshold.", "Oops!", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            Global.Instance.PushUndo();

            foreach (var group in groups)
            {
                Primitive prim = group.Key;
                Vertex kept = group.Value[0];
                if (!chkWeldToFirst.Checked)
                {
                    Vector3 sum = Vector3.Zero;
                    foreach (Vertex v in group.Value)
                        sum += Utility.Vertex2Vector(v);
                    sum /= group.Value.Count;
                    kept.X = sum.X;
                    kept.Y = sum.Y;
                    kept.Z = sum.Z;
                }

                foreach (Vertex v in group.Value)
                {
                    if (v == kept) continue;
                    foreach (Polygon poly in GeometryHelper.GetPolygonsUsingVertex(prim, v))
                        foreach (PolyVertex pv in poly.Vertices)
                            if (pv.VID == v.ID) pv.VID = kept.ID;
                    prim.VertexList.Remove(v.ID);
                    Selection.VertexList.Remove(v);
                }

                for (int p = prim.PolygonList.Count - 1; p >= 0; p--)
                {
                    Polygon poly = prim.PolygonList[p];
                    // The last corner is compared with the first, since the outline closes there.
                    for (int c = poly.Vertices.Count - 1; c >= 0; c--)
                        if (poly.Vertices[c].VID == poly.Vertices[(c + 1) % poly.Vertices.Count].VID)
                            poly.Vertices.RemoveAt(c);
                    if (poly.Vertices.Count < 3)
                    {
                        prim.PolygonList.RemoveAt(p);
                        Selection.PolygonList.Remove(poly);
                    }
                }
            }

            myPlugin.UpdateRenderWindows();
        }
    }
}
