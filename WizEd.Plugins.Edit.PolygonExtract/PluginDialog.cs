/*
 * Copies the selected polygons out of their primitives into new primitives in the first scene,
 * optionally merges the copies and removes the originals, then selects the result. The Extract
 * button handler does all the work in one pass. It pushes an undo step and deep-copies each
 * primitive that holds a selected polygon. It then strips unselected polygons and unused vertices
 * from each copy and applies the merge box before the removal box. Finally it replaces the
 * selection and redraws. State is shared through the global Selection lists and the current
 * scene's primitive list.
 */
using DeleDCE.Core.SceneObjects;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using WizEd.Core;

namespace WizEd.Plugins.Edit.PolygonExtract
{
    public class PluginDialog : UserControl
    {
        private Plugin myPlugin;

        private IContainer components;
        private CheckBox chkRemoveOriginals;
        private CheckBox chkMerge;
        private Button cmdExtract;

        public PluginDialog(Plugin plugin)
        {
            myPlugin = plugin;
            InitializeComponent();
        }

        private void cmdExtract_Click(object sender, EventArgs e)
        {
            // Both lists must be non-empty; otherwise nothing is changed and no undo step is
            // pushed.
            if (Selection.PrimitiveList.Count <= 0 || Selection.PolygonList.Count <= 0)
            {
                MessageBox.Show("Please select at least one polygon.", "Oops", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }


            // The undo step is pushed after the check and before any change to the scene.
            Global.Instance.PushUndo();

            List<Polygon> polygons = new List<Polygon>();
            List<Primitive> primitives = new List<Primitive>();

            // for each selected primitive
            foreach (Primitive pri in Selection.PrimitiveList)
            {
                // if one or more selected polygons are part of this primitive
                bool none = true;
                // none ends false once a selected polygon belongs to this primitive; only such
                // primitives are copied.
                foreach (Polygon pol in Selection.PolygonList)
                    if (pri.PolygonList.Contains(pol))
                    {
                        none = false;
                        break;
                    }

                if (!none)
                {
                    // create primitive copy
                    Primitive newPri = pri.DeepCopy();
                    primitives.Add(newPri);
                    // With a highest ID of 7, the first copy gets 8 and a second copy gets 9.
                    newPri.ID = Global.Instance.CurrentDXS.Scenes[0].Primitives.HighestID + 1;
                    // Added at once, so the next copy's ID counts this one.
                    Global.Instance.CurrentDXS.Scenes[0].Primitives.Add(newPri);

                    // delete all non-selected polygons in new primitive copy
                    List<Polygon> delete = new List<Polygon>();
                    foreach (Polygon pol in newPri.PolygonList)
                    {
                        bool selected = false;
                        // Polygons in the copy are matched to the selection with
                        // IdenticalVertices, not by reference, and each match is kept for the new
                        // selection.
                        foreach (Polygon pol2 in Selection.PolygonList)
                            if (pol.IdenticalVertices(pol2))
                            {
                                selected = true;
                                polygons.Add(pol);
                                break;
                            }

                        if (!selected)
                            delete.Add(pol);
                    }

                    // Deletions are gathered first and removed here, outside the loop that
                    // enumerates PolygonList.
                    foreach (Polygon pol in delete)
                        newPri.PolygonList.Remove(pol);


                    // now delete all vertices not used by remaining polygons
                    List<int> dels = new List<int>();
                    // A vertex is kept only if some remaining polygon refers to its ID through a
                    // PolyVertex, and VertexList is then cut by that ID.
                    foreach (Vertex v in newPri.VertexList.Values)
                    {
                        bool found = false;
                        foreach (Polygon pol in newPri.PolygonList)
                        {
                            foreach (PolyVertex pv in pol.Vertices)
                                if (pv.VID == v.ID)
                                {
                                    found = true;
                                    break;
                                }
                            if (found)
                                break;
                        }
                        if (!found)
                            dels.Add(v.ID);
                    }
                    foreach (int i in dels)
                        newPri.VertexList.Remove(i);
                }
            }

            // Ticked, the copies become one, as Merge joins primitives: the first takes the others'
            // vertices, renumbered above its own, and their polygons with UVs and materials.
            if (chkMerge.Checked && primitives.Count > 1)
            {
                // With three copies, copies 2 and 3 are merged into copy 1, then dropped from the
                // scene and from the list, which leaves one primitive.
                List<Primitive> merged = primitives.GetRange(1, primitives.Count - 1);
                Utility.MergePrimitives(primitives[0], merged);
                foreach (Primitive subprim in merged)
                {
                    Global.Instance.CurrentDXS.Scenes[0].Primitives.Remove(subprim);
                    primitives.Remove(subprim);
                }
            }

            // Originals lose the selected polygons by reference, and Cleanup runs on every
            // selected primitive.
            if (chkRemoveOriginals.Checked)
            {
                // for each primitive containing selected polygons
                foreach (Primitive pri in Selection.PrimitiveList)
                {
                    foreach (Polygon pol in Selection.PolygonList)
                        if (pri.PolygonList.Contains(pol))
                            pri.PolygonList.Remove(pol);

                    pri.Cleanup();
                }
            }

            // The selection is replaced by the copies and their kept polygons, so the originals
            // are no longer selected.
            Selection.PrimitiveList.Clear();
            Selection.PrimitiveList.AddRange(primitives);
            Selection.PolygonList.Clear();
            Selection.PolygonList.AddRange(polygons);
            myPlugin.UpdateRenderWindows();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The Click wiring here is what connects cmdExtract to the extraction handler.
        /// </summary>
        private void InitializeComponent()
        {
            this.chkRemoveOriginals = new CheckBox();
            this.chkMerge = new CheckBox();
            this.cmdExtract = new Button();
            this.SuspendLayout();
            // 
            // chkRemoveOriginals
            // 
            this.chkRemoveOriginals.AutoSize = true;
            this.chkRemoveOriginals.Location = new Point(4, 4);
            this.chkRemoveOriginals.Name = "chkRemoveOriginals";
            this.chkRemoveOriginals.Size = new Size(147, 17);
            this.chkRemoveOriginals.TabIndex = 0;
            this.chkRemoveOriginals.Text = "Remove original polygons";
            this.chkRemoveOriginals.UseVisualStyleBackColor = true;
            // 
            // chkMerge
            // 
            this.chkMerge.Location = new Point(4, 27);
            this.chkMerge.Name = "chkMerge";
            this.chkMerge.Size = new Size(197, 30);
            this.chkMerge.TabIndex = 1;
            this.chkMerge.Text = "If polygons are from more than one primitive, check this to merge them into a single primitive afterward";
            this.chkMerge.UseVisualStyleBackColor = true;
            // 
            // cmdExtract
            // 
            this.cmdExtract.Location = new Point(4, 64);
            this.cmdExtract.Name = "cmdExtract";
            this.cmdExtract.Size = new Size(75, 23);
            this.cmdExtract.TabIndex = 2;
            this.cmdExtract.Text = "Extract";
            this.cmdExtract.UseVisualStyleBackColor = true;
            this.cmdExtract.Click += new EventHandler(this.cmdExtract_Click);
            // 
            // PluginDialog
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.cmdExtract);
            this.Controls.Add(this.chkMerge);
            this.Controls.Add(this.chkRemoveOriginals);
            this.Name = "PluginDialog";
            this.Size = new Size(240, 256);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
