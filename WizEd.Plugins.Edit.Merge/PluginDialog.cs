#region Using Directives

using System;
using System.Collections.Generic;
using System.Windows.Forms;

using OpenTK;

using WizEd.Core;
using WizEd.Plugins;
using WizEd.Plugins.Edit.Merge;

using DeleDCE.Core.SceneObjects;

#endregion

namespace WizEd.Plugins.Edit.Merge
{
    public partial class PluginDialog : UserControl
    {
        #region Declarations

        private Plugin myPlugin;

        #endregion

        #region Constructor/destructor

        /// <summary>
        /// The normal check only matters when merging polygons, so its checkbox is hidden in every
        /// other mode; the material checkbox stays visible.
        /// </summary>
        public PluginDialog(Plugin plugin)
        {
            myPlugin = plugin;

            InitializeComponent();

            if (Selection.SelectMode != SelectionModeEnum.Polygon)
            {
                // if in primitive mode, hide the normal checkbox
                chkNoNormalCheck.Visible = false;
            }
        }

        #endregion

        #region Private methods

        private void cmdMerge_Click(object sender, EventArgs e)
        {
            if (Selection.SelectMode == SelectionModeEnum.Primitive)
            {
                // Validated before PushUndo, so a refused merge leaves the undo stack unchanged.
                if (Selection.PrimitiveList.Count < 2)
                {
                    MessageBox.Show("Please select at least two primitives to merge together.", "Oops",
                        MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                // Snapshot before any vertex or polygon is moved, so the whole merge undoes as one
                // step.
                Global.Instance.PushUndo();

                // use the first primitive as the container
                Primitive prim = Selection.PrimitiveList[0];
                Utility.MergePrimitives(prim, Selection.PrimitiveList.GetRange(1, Selection.PrimitiveList.Count - 1));

                // remove all sub-prims by purging
                // we have to do it this way since it's possible to have
                // a single scene with multiple primitives selected
                Selection.PrimitiveList.Remove(prim);

                // With the container removed, the selection now holds only the primitives to
                // delete.
                foreach (Scene scene in Global.Instance.CurrentDXS.Scenes)
                {
                    int i = 0;
                    // Removal shifts the next primitive into slot i, so i advances only when
                    // nothing was removed.
                    while (i < scene.Primitives.Count)
                    {
                        if (Selection.PrimitiveList.Contains(scene.Primitives[i]))
                        {
                            scene.Primitives.Remove(scene.Primitives[i]);
                        }
                        else
                        {
                            i++;
                        }
                    }
                }

                Selection.PrimitiveList.Clear();
                Selection.PrimitiveList.Add(prim);

                myPlugin.UpdateRenderWindows();
            }
            else if (Selection.SelectMode == SelectionModeEnum.Polygon)
            {
                if (Selection.PolygonList.Count < 2)
                {
                    MessageBox.Show("Please select at least two polygons to merge together.", "Oops",
                        MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                Global.Instance.PushUndo();

                // Selected polygons are grouped by owning primitive, since normals and adjacency
                // are computed from that primitive's vertices.
                foreach (Primitive prim in Selection.PrimitiveList)
                {
                    List<Polygon> polylist = new List<Polygon>();
                    for (int polyno = 0; polyno < Selection.PolygonList.Count; polyno++)
                    {
                        Polygon p = Selection.PolygonList[polyno];
                        if (prim.PolygonList.Contains(p))
                        {
                            polylist.Add(p);
                        }
                    }

                    for (int polyno1 = 0; polyno1 < polylist.Count; polyno1++)
                    {
                        Polygon poly1 = polylist[polyno1];

                        Vector3 normal1 = GeometryHelper.GetPolygonNormal(prim, poly1);

                        // Every ordered pair is visited, so each pair is tested twice.
                        for (int polyno2 = 0; polyno2 < polylist.Count; polyno2++)
                        {
                            Polygon poly2 = polylist[polyno2];

                            if (poly1 == poly2) continue;

                            // check normals
                            if (!(chkNoNormalCheck.Checked))
                            {
                                Vector3 normal2 = GeometryHelper.GetPolygonNormal(prim, poly2);

                                // Exact component equality, with no tolerance.
                                if (normal2 != normal1) continue;
                            }

                            // check materials
                            if (!(chkNoMaterialCheck.Checked))
                            {
                                if (poly1.MID != poly2.MID) continue;
                            }

                            // check adjacency
                            if (!(GeometryHelper.IsPolygonAdjacent(prim, poly1, poly2)))
                            {
                                continue;
                            }

                            // poly1 takes poly2's corners over the shared edge; poly2 goes, and
                            // the pairs of the grown poly1 are tried again from the start.
                            List<Edge> shared = GeometryHelper.GetSharedEdges(prim, poly1, poly2);
                            JoinPolygons(poly1, poly2, shared[0]);
                            prim.PolygonList.Remove(poly2);
                            Selection.PolygonList.Remove(poly2);
                            if (polylist.IndexOf(poly2) < polyno1) polyno1--;
                            polylist.Remove(poly2);
                            polyno2 = -1;
                        }
                    }
                }

                myPlugin.UpdateRenderWindows();
            }
        }

        /// <summary>
        /// Gives poly1 the outline of both polygons. The shared edge runs from edge.Vertex1 to
        /// edge.Vertex2 in poly1, so poly1's corners are kept from Vertex2 round to Vertex1, then
        /// poly2's corners follow from Vertex1 round to just before Vertex2, walking backwards when
        /// poly2 runs the same way as poly1. For example, triangles A,B,C and B,A,D give B,C,A,D.
        /// Each corner keeps its own UVs.
        /// </summary>
        private static void JoinPolygons(Polygon poly1, Polygon poly2, Edge edge)
        {
            int n1 = poly1.Vertices.Count;
            int n2 = poly2.Vertices.Count;
            int b1 = GeometryHelper.PolygonContainsVertex(poly1, edge.Vertex2);
            int a2 = GeometryHelper.PolygonContainsVertex(poly2, edge.Vertex1);
            int step = poly2.Vertices[(a2 + 1) % n2].VID == edge.Vertex2.ID ? n2 - 1 : 1;

            List<PolyVertex> corners = new List<PolyVertex>();
            for (int i = 0; i < n1; i++)
                corners.Add(poly1.Vertices[(b1 + i) % n1]);
            for (int i = 1; i < n2 - 1; i++)
                corners.Add(poly2.Vertices[(a2 + i * step) % n2]);

            poly1.Vertices.Clear();
            poly1.Vertices.AddRange(corners);
        }

        #endregion
    }
}
