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
                // New IDs start above the container's highest, so moved vertices never collide
                // with its own. If the highest is 7 and the next primitive has 3 vertices, they
                // become 8, 9 and 10, and the following primitive starts at 11.
                int newid = prim.VertexList.HighestID + 1;
                Dictionary<int, int> newvid = new Dictionary<int, int>();

                for (int prismno = 1; prismno < Selection.PrimitiveList.Count; prismno++)
                {
                    Primitive subprim = Selection.PrimitiveList[prismno];
                    // Cleared per primitive because different primitives can reuse the same vertex
                    // IDs.
                    newvid.Clear();

                    // re-id sub-list vertices
                    foreach (Vertex v in subprim.VertexList.Values)
                    {
                        newvid.Add(v.ID, newid);
                        v.ID = newid;
                        newid++;

                        // move the vertices in
                        prim.VertexList.Add(v.ID, v);
                    }

                    foreach (Polygon poly in subprim.PolygonList)
                    {
                        // move polygons in
                        prim.PolygonList.Add(poly);

                        // re-assign vertices
                        foreach (PolyVertex pv in poly.Vertices)
                        {
                            // Every polygon vertex must refer to a vertex of its own primitive, or
                            // this lookup throws.
                            pv.VID = newvid[pv.VID];
                        }
                    }
                }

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

                            GeometryHelper.GetSharedEdges(prim, poly1, poly2);
                        }
                    }
                }
            }
        }

        #endregion
    }
}
