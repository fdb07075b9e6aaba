/*
 * A Windows Forms control that reads a split count and, on button click, cuts each selected edge
 * into that many equal segments. For every edge it creates evenly spaced vertices in the edge's
 * primitive and chains new edges through them. It also splices matching polygon vertices with
 * interpolated UVs into each polygon of that primitive holding both endpoints. Afterwards the
 * selection is replaced with the new segments and the plugin refreshes its render windows.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DeleDCE.Core.SceneObjects;
using OpenTK;
using WizEd.Core;

namespace WizEd.Plugins.Edit.Edge.Split
{
    public partial class PluginDialog : UserControl
    {
        private Plugin myPlugin;

        public PluginDialog(Plugin plugin)
        {
            myPlugin = plugin;
            InitializeComponent();
        }

        private void cmdSplit_Click(object sender, EventArgs e)
        {
            int numSplits = 0;
            // A failed parse leaves numSplits at 0, so empty or non-numeric text falls into the
            // message below.
            Int32.TryParse(txtNumSplits.Text, out numSplits);
            // A count of 1 would add no vertex, hence the minimum of 2.
            if (numSplits < 2)
            {
                MessageBox.Show("Number of splits must be 2 or more.", "Oops!", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            // Called after validation, so a rejected count records nothing, and before any vertex,
            // edge or polygon is changed.
            Global.Instance.PushUndo();

            var addedEdges = new List<WizEd.Core.Edge>();
            foreach (var edge in Selection.EdgeList)
            {
                var v1 = edge.Vertex1;
                var v2 = edge.Vertex2;
                var vVec1 = new Vector3(v1.X, v1.Y, v1.Z);
                var vVec2 = new Vector3(v2.X, v2.Y, v2.Z);

                // With 4 splits, step is 0.25 and the new vertices sit at 0.25, 0.5 and 0.75 of
                // the way from Vertex1 to Vertex2.
                var step = 1.0f / (float)numSplits;

                var splitVerts = new List<Vertex>();
                // New IDs are numbered consecutively from one above the primitive's current
                // highest vertex ID.
                int nextID = edge.ParentPrimitive.VertexList.HighestID + 1;
                // Produces numSplits - 1 vertices, ordered from Vertex1 toward Vertex2.
                for (int i = 1; i < numSplits; i++)
                {
                    var v = new Vertex();
                    v.ID = nextID++;
                    var nvVec = Vector3.Lerp(vVec1, vVec2, step * i);
                    v.X = nvVec.X;
                    v.Y = nvVec.Y;
                    v.Z = nvVec.Z;
                    splitVerts.Add(v);
                }

                // The chain runs Vertex1, each split vertex, then Vertex2, giving numSplits new
                // edges.
                var prev = edge.Vertex1;

                foreach (var v in splitVerts)
                {
                    edge.ParentPrimitive.VertexList.Add(v.ID, v);
                    addedEdges.Add(new WizEd.Core.Edge(edge.ParentPrimitive, prev, v));
                    prev = v;
                }
                addedEdges.Add(new WizEd.Core.Edge(edge.ParentPrimitive, prev, edge.Vertex2));

                // Any polygon of the primitive whose vertex list contains both endpoint IDs is
                // treated as using this edge.
                foreach (var poly in edge.ParentPrimitive.PolygonList)
                {
                    PolyVertex uv1 = null;
                    PolyVertex uv2 = null;
                    foreach (var uv in poly.Vertices)
                    {
                        // If an ID appears more than once, the last match wins.
                        if (uv.VID == edge.Vertex1.ID) uv1 = uv;
                        if (uv.VID == edge.Vertex2.ID) uv2 = uv;
                    }

                    if (uv1 != null && uv2 != null)
                    {
                        int i1 = poly.Vertices.IndexOf(uv1);
                        int i2 = poly.Vertices.IndexOf(uv2);
                        // uv1 is last and uv2 first, so the edge crosses the wrap of the loop and
                        // appending keeps the order uv1, s1…, uv2.
                        if (i1 == (poly.Vertices.Count - 1) && i2 == 0)
                        {
                            for (int i = 0; i < splitVerts.Count; i++)
                            {
                                var newUV = new PolyVertex();
                                newUV.VID = splitVerts[i].ID;

                                // The same fraction as the matching split vertex, so UVs follow
                                // the positions; the HasUV flags are copied from uv1.
                                var nvUV0 = Vector2.Lerp(new Vector2(uv1.U0, uv1.V0), new Vector2(uv2.U0, uv2.V0), step * (i + 1));
                                var nvUV1 = Vector2.Lerp(new Vector2(uv1.U1, uv1.V1), new Vector2(uv2.U1, uv2.V1), step * (i + 1));

                                newUV.HasUV0 = uv1.HasUV0;
                                newUV.U0 = nvUV0.X;
                                newUV.V0 = nvUV0.Y;
                                newUV.HasUV1 = uv1.HasUV1;
                                newUV.U1 = nvUV1.X;
                                newUV.V1 = nvUV1.Y;

                                poly.Vertices.Add(newUV);
                            }
                        }
                        else if (i2 == (poly.Vertices.Count - 1) && i1 == 0)
                        {
                            // uv2 is last and uv1 first; inserting each at 0 pushes earlier ones
                            // right, so the list reads s_last…s1, uv1 and wraps back to uv2.
                            for (int i = 0; i < splitVerts.Count; i++)
                            {
                                var newUV = new PolyVertex();
                                newUV.VID = splitVerts[i].ID;

                                var nvUV0 = Vector2.Lerp(new Vector2(uv1.U0, uv1.V0), new Vector2(uv2.U0, uv2.V0), step * (i + 1));
                                var nvUV1 = Vector2.Lerp(new Vector2(uv1.U1, uv1.V1), new Vector2(uv2.U1, uv2.V1), step * (i + 1));

                                newUV.HasUV0 = uv1.HasUV0;
                                newUV.U0 = nvUV0.X;
                                newUV.V0 = nvUV0.Y;
                                newUV.HasUV1 = uv1.HasUV1;
                                newUV.U1 = nvUV1.X;
                                newUV.V1 = nvUV1.Y;

                                poly.Vertices.Insert(0, newUV);
                            }
                        }
                        else if (i1 > i2)
                        {
                            // uv2 precedes uv1; with [uv2, uv1] and i1 = 1, s1 gives [uv2, s1,
                            // uv1], then s2 gives [uv2, s2, s1, uv1].
                            for (int i = 0; i < splitVerts.Count; i++)
                            {
                                var newUV = new PolyVertex();
                                newUV.VID = splitVerts[i].ID;

                                var nvUV0 = Vector2.Lerp(new Vector2(uv1.U0, uv1.V0), new Vector2(uv2.U0, uv2.V0), step * (i + 1));
                                var nvUV1 = Vector2.Lerp(new Vector2(uv1.U1, uv1.V1), new Vector2(uv2.U1, uv2.V1), step * (i + 1));

                                newUV.HasUV0 = uv1.HasUV0;
                                newUV.U0 = nvUV0.X;
                                newUV.V0 = nvUV0.Y;
                                newUV.HasUV1 = uv1.HasUV1;
                                newUV.U1 = nvUV1.X;
                                newUV.V1 = nvUV1.Y;

                                poly.Vertices.Insert(i1, newUV);
                            }
                        }
                        else
                        {
                            // uv1 precedes uv2; starting from [uv1, uv2] with i1 = 0, s1 goes to
                            // index 1 and s2 to index 2.
                            for (int i = 0; i < splitVerts.Count; i++)
                            {
                                var newUV = new PolyVertex();
                                newUV.VID = splitVerts[i].ID;

                                var nvUV0 = Vector2.Lerp(new Vector2(uv1.U0, uv1.V0), new Vector2(uv2.U0, uv2.V0), step * (i + 1));
                                var nvUV1 = Vector2.Lerp(new Vector2(uv1.U1, uv1.V1), new Vector2(uv2.U1, uv2.V1), step * (i + 1));

                                newUV.HasUV0 = uv1.HasUV0;
                                newUV.U0 = nvUV0.X;
                                newUV.V0 = nvUV0.Y;
                                newUV.HasUV1 = uv1.HasUV1;
                                newUV.U1 = nvUV1.X;
                                newUV.V1 = nvUV1.Y;

                                // Pre-increment places each new vertex right after the previous
                                // one.
                                poly.Vertices.Insert(++i1, newUV);
                            }
                        }
                    }
                }
            }
            // Only the new segments remain selected.
            Selection.EdgeList.Clear();
            Selection.EdgeList.AddRange(addedEdges);
            myPlugin.UpdateRenderWindows();
        }
    }
}
