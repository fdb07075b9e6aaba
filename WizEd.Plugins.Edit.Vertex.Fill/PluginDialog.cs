using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using WizEd.Core;
using DeleDCE.Core.SceneObjects;
using OpenTK;

namespace WizEd.Plugins.Edit.Vertex.Fill
{
    using Vertex = DeleDCE.Core.SceneObjects.Vertex;

    public partial class PluginDialog : UserControl
    {
        private Plugin myPlugin;
        public PluginDialog(Plugin plugin)
        {
            myPlugin = plugin;
            InitializeComponent();
        }

        private void cmdFill_Click(object sender, EventArgs e)
        {
            int polys = 0;
            bool undoPending = true;
            foreach (Primitive prim in Selection.PrimitiveList)
            {
                //check all the selected verts belong to this primitive, update the relevant selection object, and get count before we do anything
                List<Vertex> toFillVertices = new List<Vertex>();
                // Selected vertices that belong to other primitives are ignored here.
                foreach (Vertex v in Selection.VertexList)
                {
                    if (prim.VertexList.ContainsValue(v)) toFillVertices.Add(v);
                }
                // Only this primitive is skipped; the others are still processed.
                if (toFillVertices.Count<3)
                {
                    MessageBox.Show("You must select at least 3 vertices per selected primitive on which you wish to form polygons.", 
                        "Oops!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    continue;
                }

                if (chkUseSelectionOrder.Checked == false) {
                    // this simple algorithm attempts to recreate the polygon based on the order of attached edges
                    // this could struggle if there are some very weird edge cases in scenery
                    List<Vertex> newVertexList = new List<Vertex>();
                    int vertsCount = toFillVertices.Count;
                    // Ordering starts from the first selected vertex and greedily takes the first
                    // unused connected neighbour at each step.
                    Vertex curVertex = toFillVertices[0];
                    newVertexList.Add(curVertex);
                    toFillVertices.Remove(curVertex);
                    while (newVertexList.Count < vertsCount)
                    {
                        //get connected vertices and for each one in the list of toFillVertices, check if it's not yet in the newVertexList - if yes=take it, if no=move on
                        // if none of the connected vertices are in the toFillVertices list, break - we've done what we can
                        List<Vertex> connectedVertices = GeometryHelper.GetConnectedVertices(prim, curVertex);
                        bool foundVertex = false;
                        foreach (Vertex cV in connectedVertices)
                        {
                            if (newVertexList.Contains(cV) == false && toFillVertices.Contains(cV))
                            {
                                newVertexList.Add(cV);
                                toFillVertices.Remove(cV);
                                foundVertex = true;
                                curVertex = cV;
                                break;
                            }
                        }
                        // If the chain stops early, only the vertices reached so far are kept and
                        // the rest are dropped.
                        if (foundVertex == false) break;
                    }
                    toFillVertices.Clear();
                    toFillVertices.AddRange(newVertexList);
                    // A chain of fewer than 3 makes no polygon, so this primitive is skipped.
                    if (toFillVertices.Count < 3)
                    {
                        MessageBox.Show("The selected vertices could not be ordered along edges. Tick \"Build using vertex selection order\" to use the order you selected them in.",
                            "Oops!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        continue;
                    }
                }

                //check if exists, and then warn
                if (GeometryHelper.ExistsPolygonWithVertices(prim, toFillVertices))
                {
                    MessageBox.Show("A polygon like this one already exists. Maybe you just need to flip it?",
                        "Oops", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    continue;
                }

                // One undo snapshot covers every polygon made in this click, and none is pushed if
                // every primitive is skipped.
                if (undoPending) Global.Instance.PushUndo();
                undoPending = false;

                //create a new polygon
                Polygon p = new Polygon();
                foreach (Vertex v in toFillVertices)
                {
                    PolyVertex pV = new PolyVertex();
                    pV.VID = v.ID;
                    p.Vertices.Add(pV);
                }

                if (chkSkipNormalChecking.Checked == false)
                {
                    //check its normal
                    Vector3 pNormal = GeometryHelper.GetPolygonNormal(prim, p);

                    //get polys that use verts of this, get their normals, and get the average, and if the normal is rubbish, flip the poly.
                    List<Polygon> affectedPolys = new List<Polygon>();
                    // The new polygon is added to the primitive only after this check, so it never
                    // counts toward its own average.
                    foreach (Vertex v in toFillVertices)
                    {
                        foreach (Polygon op in GeometryHelper.GetPolygonsUsingVertex(prim, v))
                        {
                            if (affectedPolys.Contains(op) == false) affectedPolys.Add(op);
                        }
                    }

                    List<Vector3> oNormals = new List<Vector3>();
                    foreach (Polygon op in affectedPolys)
                    {
                        oNormals.Add(GeometryHelper.GetPolygonNormal(prim, op));
                    }
                    // Summing then normalizing gives the mean direction, e.g. (0,0,1)+(1,0,0)
                    // becomes about (0.707,0,0.707).
                    Vector3d sum = Vector3d.Zero;
                    foreach (Vector3 n in oNormals) sum += new Vector3d(n.X, n.Y, n.Z);
                    // With no neighbouring polygons the sum is zero, so normalizing yields NaN,
                    // the dot test below is false, and the polygon keeps its built winding.
                    sum.Normalize();
                    Vector3 finalNormal = new Vector3((float)sum.X, (float)sum.Y, (float)sum.Z);

                    // A negative dot means the new face points away from its neighbours, e.g.
                    // (0,0,-1)·(0,0,1) = -1, so it is flipped.
                    if (Vector3.Dot(finalNormal, pNormal) < 0) GeometryHelper.FlipPolygon(p);
                }

                //now add it to the object with the verts in the vertex list order and add it to selection
                prim.PolygonList.Add(p);
                Selection.PolygonList.Add(p);

                polys++;
            }
            // The vertex selection is cleared even when no polygon was created.
            Selection.VertexList.Clear();

            myPlugin.UpdateRenderWindows();
            MessageBox.Show(polys.ToString() + " polygons created. If you don't see them, they might be backfacing and you'll have to flip them.", 
                "Done");
        }
    }
}
