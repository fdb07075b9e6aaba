/*
 * Lets the user drop DXS files onto a list and rewrites each one with a chosen set of clean-ups.
 * Clicking Clean zeroes five shared counters, calls CleanDXS once per listed file, then reports
 * the counter totals in one message box. CleanDXS opens a file, runs the checked passes on each
 * scene in a fixed order (duplicate polygons, duplicate vertices, lightmap UV removal, unused
 * materials, commented objects, polygons under three vertices) and calls Save once at the end. The
 * Delete key removes the selected file from the list.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.IO;
using System.Windows.Forms;

namespace DXSCleaner
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Running totals that CleanDXS adds to across all files of one click; cmdClean_Click
        /// zeroes them first, so the message shows only that click's work.
        /// </summary>
        private int numMaterialsRemoved;
        private int numObjectsRemoved;
        private int numPolysRemoved;
        /// <summary>
        /// numDeleted counts duplicate polygons removed and numMerged counts duplicate vertices
        /// merged.
        /// </summary>
        private int numDeleted;
        private int numMerged;

        public Form1()
        {
            InitializeComponent();
        }

        private void cmdClean_Click(object sender, EventArgs e)
        {
            numMaterialsRemoved = 0;
            numObjectsRemoved = 0;
            numPolysRemoved = 0;
            numDeleted = 0;
            numMerged = 0;

            for (int i = 0; i < lstDXSFiles.Items.Count; i++)
            {
                // Three options are passed as arguments, while the duplicate and UV options are
                // read from the controls inside CleanDXS.
                CleanDXS(lstDXSFiles.Items[i].ToString(), chkCleanMaterials.Checked, chkRemoveObjects.Checked, chkRemoveInvalidPolygons.Checked);
            }

            MessageBox.Show("Done!\n" + numMaterialsRemoved + " Materials Removed\n" + numObjectsRemoved + " Objects Removed\n" +
                numPolysRemoved + " Invalid Polygons Removed\n" +
                numDeleted + " duplicate polygons removed\n" +
                numMerged + " duplicate vertices merged");
        }

        /// <summary>
        /// Nothing is saved until dxs.Save runs after every scene, so an exception in any pass
        /// skips the save for this file and stops the files after it.
        /// </summary>
        private void CleanDXS(string filename, bool cleanMaterials, bool cleanObjects, bool cleanInvalidPolygons)
        {
            DeleDCE.Core.SceneObjects.DXSFile dxs;
            dxs = new DeleDCE.Core.SceneObjects.DXSFile();
            dxs.Open(filename);

            Cursor.Current = Cursors.WaitCursor;

            foreach (DeleDCE.Core.SceneObjects.Scene scene in dxs.Scenes)
            {
              if (chkRemoveDupPolys.Checked) 
              {
                foreach (DeleDCE.Core.SceneObjects.Primitive prim in scene.Primitives)
                {
                    for (int i = 0; i < prim.PolygonList.Count; i++)
                    {
                        DeleDCE.Core.SceneObjects.Polygon poly1 = prim.PolygonList[i];
                        foreach (DeleDCE.Core.SceneObjects.Polygon poly2 in prim.PolygonList)
                        {
                            // Only polygons with the same corner count can match; sorting both VID
                            // lists makes the test ignore corner order, e.g. VIDs 3,1,2 and 2,3,1
                            // both become 1,2,3 and match.
                            if (poly2 != poly1 && poly2.Vertices.Count == poly1.Vertices.Count)
                            {
                            	List<int> vertices1 = new List<int>();
                            	foreach (DeleDCE.Core.SceneObjects.PolyVertex v in poly1.Vertices) vertices1.Add(v.VID);
                            	List<int> vertices2 = new List<int>();
                            	foreach (DeleDCE.Core.SceneObjects.PolyVertex v in poly2.Vertices) vertices2.Add(v.VID);
                            	vertices1.Sort();
                            	vertices2.Sort();
                            	if (vertices1.SequenceEqual(vertices2))
                            	{
                            		// poly2 is removed and poly1 kept; the break leaves the inner
                            		// foreach at once, because it must not go on enumerating the
                            		// list it just changed.
                            		prim.PolygonList.Remove(poly2);
                            		numDeleted++;
                            		break;
                            	}
                            }
                        }
                    }
                }
              }

              if (chkMergeDupVerts.Checked) 
              {
                foreach (DeleDCE.Core.SceneObjects.Primitive prim in scene.Primitives)
                {
                    for (int i = 0; i < prim.VertexList.Count; i++)
                    {
                        // Values.ElementAt(i) walks the collection from its start on each call, so
                        // vertices are reached by position.
                        DeleDCE.Core.SceneObjects.Vertex vert1 = prim.VertexList.Values.ElementAt(i);
                        foreach (DeleDCE.Core.SceneObjects.Vertex vert2 in prim.VertexList.Values)
                        {
                            // Positions must be exactly equal in X, Y and Z; no tolerance is
                            // applied.
                            if (vert2 != vert1 && vert2.X == vert1.X && vert2.Y == vert1.Y && vert2.Z == vert1.Z)
                            {
                                // Every corner in this primitive that points at vert2 is
                                // redirected to vert1 before vert2 is removed, so no corner is
                                // left referring to the removed ID.
                                foreach (DeleDCE.Core.SceneObjects.Polygon poly in prim.PolygonList)
                                {
                                	foreach (DeleDCE.Core.SceneObjects.PolyVertex pv in poly.Vertices)
                                	{
                                		if (pv.VID == vert2.ID) pv.VID = vert1.ID;
                                	}
                                }
                                prim.VertexList.Remove(vert2.ID);
                                numMerged++;
                                // vert1 is looked at again for further copies.
                                i--;
                                break;
                            }
                        }
                    }
                }
              }
              
              // A blank or whitespace-only name turns this pass off.
              string uvObjectName = txtRemoveUVs.Text.Trim();
              if (uvObjectName.Length > 0)
              {            	
                foreach (DeleDCE.Core.SceneObjects.Primitive prim in scene.Primitives)
                {
                	if (prim.Name == uvObjectName)
                	{
                		foreach (DeleDCE.Core.SceneObjects.Polygon poly in prim.PolygonList)
                		{
                			// The material ID box must hold a whole number; int.Parse throws
                			// otherwise, and the file is then not saved.
                			poly.MID = int.Parse(txtNewMaterialID.Text);
                			foreach (DeleDCE.Core.SceneObjects.PolyVertex pv in poly.Vertices)
                			{
                				// Clears the second UV set on every corner of the named object.
                				pv.U1 = 0;
                				pv.V1 = 0;
                				pv.HasUV1 = false;
                			}
                		}
                	}
                }
              }
                if (cleanMaterials)
                {
                    foreach (DeleDCE.Core.SceneObjects.MaterialsCategory cat in scene.Materials.Categories)
                    {
                        for (int i = 0; i < cat.Materials.Count; i++)
                        {
                            // After RemoveAt, i-- makes the next step test the item that slid into
                            // slot i; e.g. with A used and B, C unused, removing B at 1 moves C to
                            // 1 and i returns to 1 to test it.
                            if (!cat.Materials[i].Used)
                            {
                                cat.Materials.RemoveAt(i);
                                numMaterialsRemoved++;
                                i--;
                            }
                        }
                    }

                    // Runs after material removal, so categories emptied by it are dropped as
                    // well.
                    for (int i = 0; i < scene.Materials.Categories.Count; i++)
                    {
                        if (scene.Materials.Categories[i].Materials.Count == 0)
                        {
                            scene.Materials.Categories.RemoveAt(i);
                            i--;
                        }
                    }
                }

                if (cleanObjects)
                {
                    for (int i = 0; i < scene.Primitives.Count; i++)
                    {
                        // A primitive is removed when its Comments is non-null and non-empty.
                        if (scene.Primitives[i].Comments != null && scene.Primitives[i].Comments.Length > 0)
                        {
                            scene.Primitives.RemoveAt(i);
                            numObjectsRemoved++;
                            i--;
                        }
                    }
                }

                // Runs after object removal, so primitives already removed are not scanned.
                if (cleanInvalidPolygons)
                {
                    foreach (DeleDCE.Core.SceneObjects.Primitive o in scene.Primitives)
                    {
                        for (int i = 0; i < o.PolygonList.Count; i++)
                        {
                            DeleDCE.Core.SceneObjects.Polygon poly = o.PolygonList[i];
                            // Polygons with zero, one or two corners are removed.
                            if (poly.Vertices.Count < 3)
                            {
                                o.PolygonList.Remove(poly);
                                numPolysRemoved++;
                                i--;
                            }
                        }
                    }
                }
            }

            dxs.Save();
            // The cursor returns to default only if Save completes.
            Cursor.Current = Cursors.Default;
        }

        private void lstDXSFiles_DragDrop(object sender, DragEventArgs e)
        {
            foreach (string fn in (string[])e.Data.GetData(DataFormats.FileDrop))
            {
                // Only files whose extension is .dxs in any letter case are added; other dropped
                // files are ignored.
                if (Path.GetExtension(fn).ToUpper() == ".DXS") lstDXSFiles.Items.Add(fn);
            }
        }

        private void lstDXSFiles_DragEnter(object sender, DragEventArgs e)
        {
            // Without file-drop data the effect keeps its default, so the list refuses the drop.
            if (e.Data.GetDataPresent(DataFormats.FileDrop, false) == true)
            {
                e.Effect = DragDropEffects.All;
            }
        }

        private void lstDXSFiles_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Delete && lstDXSFiles.SelectedIndex != -1)
            {
                int i = lstDXSFiles.SelectedIndex;
                lstDXSFiles.Items.RemoveAt(i);
                // Keeps the selection at the same position, or on the new last item when the last
                // one was deleted; an empty list gives -1, which clears the selection.
                lstDXSFiles.SelectedIndex = Math.Min(i, lstDXSFiles.Items.Count - 1);
            }
        }
    }
}
