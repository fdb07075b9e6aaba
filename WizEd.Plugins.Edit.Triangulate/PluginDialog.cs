/*
 * Replaces polygons that have more than three vertices with triangles, using either
 * GeometryHelper's triangulation or a fan around a new vertex placed at the polygon's centroid.
 * The click handler first checks that something is selected and pushes a single undo step. It then
 * walks each selected primitive, triangulating all of its polygons in primitive mode, or only the
 * previously selected polygons it owns in polygon mode. Both triangulation methods copy UVs from
 * the original polygon by vertex ID, add the new triangles, remove the original, and keep the
 * shared Selection polygon list in step.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DeleDCE.Core.SceneObjects;
using WizEd.Core;

namespace WizEd.Plugins.Edit.Triangulate
{
    public partial class PluginDialog : UserControl
    {
        /// <summary>
        /// Owning plugin, used here only to refresh the render windows after triangulating.
        /// </summary>
        Plugin myPlugin;

        public PluginDialog(Plugin plugin)
        {
            myPlugin = plugin;

            InitializeComponent();
        }

        private void NormalTriangulation(Primitive primitive, Polygon polygon)
        {
            // Each triangle becomes a new polygon with the original's MID; a triangle vertex not
            // found in the original polygon keeps PolyVertex defaults for its UVs.
            foreach (Vertex[] triangle in GeometryHelper.TriangulatePolygon(primitive, polygon))
            {
                Polygon newpoly = new Polygon();
                newpoly.MID = polygon.MID;

                foreach (Vertex v in triangle)
                {
                    PolyVertex pv = new PolyVertex();
                    pv.VID = v.ID;

                    // The scan does not stop at the first match, so if a VID appeared twice the
                    // UVs of its last occurrence would be used.
                    foreach (PolyVertex ov in polygon.Vertices)
                    {
                        if (ov.VID == v.ID)
                        {
                            pv.HasUV0 = ov.HasUV0;
                            pv.U0 = ov.U0;
                            pv.V0 = ov.V0;
                            pv.HasUV1 = ov.HasUV1;
                            pv.U1 = ov.U1;
                            pv.V1 = ov.V1;
                        }
                    }

                    newpoly.Vertices.Add(pv);
                }

                primitive.PolygonList.Add(newpoly);
                // Removal sits inside the per-triangle loop, so it is repeated once for every
                // triangle that is added.
                primitive.PolygonList.Remove(polygon);

                // In polygon mode the new triangles are selected in place of the original, so the
                // result stays selected.
                if (Selection.SelectMode == SelectionModeEnum.Polygon)
                {
                    Selection.PolygonList.Add(newpoly);
                }

                if (Selection.PolygonList.Contains(polygon))
                {
                    Selection.PolygonList.Remove(polygon);
                }
            }
        }

        /// <summary>
        /// Fans an n-vertex polygon into n triangles around a new centroid vertex; for example,
        /// quad ABCD with centroid X gives XAB, XBC, XCD and XDA.
        /// </summary>
        private void CentroidTriangulation(Primitive primitive, Polygon polygon)
        {
            List<Vertex[]> triangles = new List<Vertex[]>();
         
            float[] centroid = polygon.GetCentroid(primitive);
            float[] centroidUV0 = polygon.GetCentroidUV0();
            float[] centroidUV1 = polygon.GetCentroidUV1();

            Vertex v = new Vertex();
            // The new vertex takes one past HighestID as its ID and is added to the primitive
            // before the triangles reference it.
            v.ID = primitive.VertexList.HighestID + 1;
            v.X = centroid[0];
            v.Y = centroid[1];
            v.Z = centroid[2];
            primitive.VertexList.Add(v.ID, v);

            // This covers the edges 0-1 through (n-2)-(n-1); the closing edge from the last vertex
            // back to the first is added below.
            for (int i = 0; i < polygon.Vertices.Count - 1; i++)
            {
                Vertex[] triangle = new Vertex[3];
                triangle[0] = v;
                triangle[1] = primitive.VertexList.GetVertexFromID(polygon.Vertices[i].VID);
                triangle[2] = primitive.VertexList.GetVertexFromID(polygon.Vertices[i + 1].VID);
                triangles.Add(triangle);
            }
            Vertex[] lastTriangle = new Vertex[3];
            lastTriangle[0] = v;
            lastTriangle[1] = primitive.VertexList.GetVertexFromID(polygon.Vertices[polygon.Vertices.Count - 1].VID);
            lastTriangle[2] = primitive.VertexList.GetVertexFromID(polygon.Vertices[0].VID);
            triangles.Add(lastTriangle);

            foreach (Vertex[] triangle in triangles)
            {
                Polygon newpoly = new Polygon();
                newpoly.MID = polygon.MID;

                foreach (Vertex vertex in triangle)
                {
                    PolyVertex pv = new PolyVertex();
                    pv.VID = vertex.ID;

                    // hasUV0 and hasUV1 become true if any original vertex carries that channel,
                    // which decides the channel flags of the centroid vertex.
                    bool isOriginal = false;
                    bool hasUV0 = false;
                    bool hasUV1 = false;

                    foreach (PolyVertex ov in polygon.Vertices)
                    {
                        if (ov.HasUV0) hasUV0 = true;
                        if (ov.HasUV1) hasUV1 = true;

                        if (ov.VID == vertex.ID)
                        {
                            pv.HasUV0 = ov.HasUV0;
                            pv.U0 = ov.U0;
                            pv.V0 = ov.V0;
                            pv.HasUV1 = ov.HasUV1;
                            pv.U1 = ov.U1;
                            pv.V1 = ov.V1;
                            isOriginal = true;
                        }
                    }

                    // Only the centroid vertex has no match in the original polygon, so it takes
                    // the centroid UVs computed from that polygon.
                    if (!isOriginal)
                    {
                        pv.U0 = centroidUV0[0];
                        pv.V0 = centroidUV0[1];
                        pv.U1 = centroidUV1[0];
                        pv.V1 = centroidUV1[1];
                        pv.HasUV0 = hasUV0;
                        pv.HasUV1 = hasUV1;
                    }

                    newpoly.Vertices.Add(pv);
                }

                primitive.PolygonList.Add(newpoly);
                primitive.PolygonList.Remove(polygon);

                if (Selection.SelectMode == SelectionModeEnum.Polygon)
                {
                    Selection.PolygonList.Add(newpoly);
                }

                if (Selection.PolygonList.Contains(polygon))
                {
                    Selection.PolygonList.Remove(polygon);
                }
            }
        }

        private void cmdTriangulate_Click(object sender, EventArgs e)
        {
            // If no primitive is selected, warn in the wording for the current mode and stop
            // before any undo is pushed.
            if (Selection.PrimitiveList.Count <= 0)
            {
                if (Selection.SelectMode == SelectionModeEnum.Primitive)
                {
                    MessageBox.Show("Please select at least one primitive.", "Oops!", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
                if (Selection.SelectMode == SelectionModeEnum.Polygon)
                {
                    MessageBox.Show("Pleast select at least one polygon.", "Oops!", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
                
                return;
            }

            // In polygon mode, primitives can be selected while no polygons are; this case also
            // stops here.
            if (Selection.SelectMode == SelectionModeEnum.Polygon && Selection.PolygonList.Count <= 0)
            {
                MessageBox.Show("Pleast select at least one polygon.", "Oops!", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);

                return;
            }

            // The undo snapshot is taken once, before any geometry changes.
            Global.Instance.PushUndo();

            // The selected polygons are copied and the selection cleared because the triangulation
            // methods edit Selection.PolygonList; the copy keeps iteration stable and leaves only
            // the new triangles selected.
            List<Polygon> selectedPolygons = new List<Polygon>();
            if (Selection.SelectMode == SelectionModeEnum.Polygon)
            {
                selectedPolygons.AddRange(Selection.PolygonList);
                Selection.PolygonList.Clear();
            }

            foreach (Primitive p in Selection.PrimitiveList)
            {
                if (Selection.SelectMode == SelectionModeEnum.Primitive)
                {
                    // Iterate over a copy, because triangulating adds to and removes from
                    // p.PolygonList.
                    List<Polygon> polygons = new List<Polygon>();
                    polygons.AddRange(p.PolygonList);

                    foreach (Polygon polygon in polygons)
                    {
                        // Triangles, and polygons with fewer vertices, are left unchanged.
                        if (polygon.Vertices.Count > 3)
                        {
                            if (radNormal.Checked)
                            {
                                NormalTriangulation(p, polygon);
                            } else if (radCentroid.Checked)
                            {
                                CentroidTriangulation(p, polygon);
                            }                            
                        }
                    }
                } else if (Selection.SelectMode == SelectionModeEnum.Polygon)
                {
                    List<Polygon> polygons = new List<Polygon>();
                    polygons.AddRange(selectedPolygons);

                    foreach (Polygon polygon in polygons)
                    {
                        // The copied selection spans all primitives, so Contains limits the work
                        // to the polygons this primitive owns.
                        if (polygon.Vertices.Count > 3 && p.PolygonList.Contains(polygon))
                        {
                            if (radNormal.Checked)
                            {
                                NormalTriangulation(p, polygon);
                            }
                            else if (radCentroid.Checked)
                            {
                                CentroidTriangulation(p, polygon);
                            }
                        }
                    }
                }
            }

            // Redraw once, after every selected primitive has been processed.
            myPlugin.UpdateRenderWindows();
        }
    }
}
