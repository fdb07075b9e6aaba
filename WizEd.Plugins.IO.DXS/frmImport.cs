/*
 * Loads a DXS file, lists its primitives and merges the chosen ones into the first scene of the
 * open document. A file is loaded when the path text changes and again when Browse picks a file,
 * and each load replaces the held file. On import, every material in the loaded file is first
 * given an ID above the open document's highest one, and its polygons are updated to match. Each
 * material used by a selected primitive is then matched by name inside a category of the same
 * name. It is either reused through an ID remap or added, with a "(n)" suffix when the same-named
 * material differs. An undo point is pushed first and the render windows are refreshed at the end.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DeleDCE.Core.SceneObjects;
using WizEd.Core;

namespace WizEd.Plugins.IO.DXS
{
    public partial class frmImport : Form
    {
        #region Private Members
        /// <summary>
        /// Used after an import to refresh the render windows.
        /// </summary>
        private Plugin myPlugin;

        /// <summary>
        /// The loaded file. Browse sets it back to null when opening fails, and Import refuses to
        /// run while it is null.
        /// </summary>
        DXSFile dxs = null;
        #endregion
        
        public frmImport(Plugin plugin)
        {
            myPlugin = plugin;
            InitializeComponent();
        }

        /// <summary>
        /// Setting the text fires TextChanged, which already loads the file and fills the list.
        /// This handler then opens the file once more and binds the list to the primitives of the
        /// first scene.
        /// </summary>
        private void cmdBrowse_Click(object sender, EventArgs e)
        {
            using (OpenFileDialog ofd = new OpenFileDialog())
            {
                ofd.Filter = "DeleD XML Scenes (*.dxs)|*.dxs";
                if (ofd.ShowDialog() == DialogResult.OK)
                {
                    txtOpenPath.Text = ofd.FileName;
                    try
                    {
                        dxs = new DXSFile();
                        dxs.Open(txtOpenPath.Text);
                    }
                    catch (Exception ex)
                    {
                        // Clearing the held file makes the Import button refuse to run until a
                        // file loads.
                        dxs = null;
                        MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }
                    lstPrimitives.DataSource = dxs.Scenes[0].Primitives;
                    // Every primitive starts out selected, so pressing Import right away brings in
                    // the whole first scene.
                    for (int i=0; i<lstPrimitives.Items.Count; i++)
                    {
                        lstPrimitives.SetSelected(i, true);
                    }
                }
            }
        }

        private void cmdImport_Click(object sender, EventArgs e)
        {
            if (dxs == null)
            {
                MessageBox.Show("Pick a file first!", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            // An empty selection is refused before anything changes, including the undo push.
            if (lstPrimitives.SelectedItems.Count == 0)
            {
                MessageBox.Show("Choose the items you want to import (Ctrl+Click multiselects).", "Error",
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            // The undo point is pushed before any change so the whole merge can be undone. It is
            // pushed even if the merge later throws.
            Global.Instance.PushUndo();
            Dictionary<int, int> matidremap = new Dictionary<int,int>();
            try
            {
                // New IDs start just past the open document's highest ID. For example, a highest
                // ID of 12 gives 13, 14 and so on, in category order and then material order, so
                // imported IDs can't collide with existing ones.
                int nextmatid = Global.Instance.CurrentDXS.Scenes[0].Materials.HighestID + 1;
                // A polygon renumbered once is not matched again by a later material whose old ID
                // equals the new one.
                HashSet<Polygon> renumbered = new HashSet<Polygon>();
                foreach (MaterialsCategory mc in dxs.Scenes[0].Materials.Categories)
                {
                    foreach (Material m in mc.Materials)
                    {
                        foreach (Primitive p in dxs.Scenes[0].Primitives)
                        {
                            foreach (Polygon poly in p.PolygonList)
                            {
                                // HashSet.Add returns false for a polygon already in the set, so
                                // this one condition both tests and records it. Example: materials
                                // with old IDs 1 and 13, and next ID 13. Polygons of 1 become 13
                                // and are recorded, then the pass for material 13 skips them and
                                // moves only its own polygons to 14. Polygons of every primitive
                                // are renumbered here, not only the selected ones.
                                if (poly.MID == m.ID && renumbered.Add(poly))
                                {
                                    poly.MID = nextmatid;
                                }
                            }
                        }
                        // The material is renumbered even when no polygon uses it, so every
                        // material in the loaded file ends up with its own new ID.
                        m.ID = nextmatid;
                        nextmatid++;
                    }
                }

                // Categories are matched by exact name. A missing category is created in the open
                // document before its materials are checked, so it is added even if none of them
                // turn out to be used.
                foreach (MaterialsCategory mc in dxs.Scenes[0].Materials.Categories)
                {
                    MaterialsCategory matcategory = null;
                    foreach (MaterialsCategory cat in Global.Instance.CurrentDXS.Scenes[0].Materials.Categories)
                    {
                        if (cat.Name == mc.Name) { matcategory = cat; break; }
                    }
                    if (matcategory == null)
                    {
                        matcategory = new MaterialsCategory();
                        matcategory.Name = mc.Name;
                        Global.Instance.CurrentDXS.Scenes[0].Materials.Categories.Add(matcategory);
                    }
                    foreach (Material m in mc.Materials)
                    {
                        bool inuse = false;
                        // A material counts as used only when some polygon of a selected primitive
                        // carries its renumbered ID.
                        for (int i = 0; i < lstPrimitives.SelectedItems.Count; i++)
                        {
                            foreach (Polygon poly in ((Primitive)lstPrimitives.SelectedItems[i]).PolygonList)
                            {
                                if (poly.MID == m.ID) { inuse = true; }
                            }
                        }
                        if (inuse)
                        {
                            // existingid holds the ID of a same-named existing material to remap
                            // to, and -1 means none. addcopy starts true, so when no same-named
                            // material is found, the loaded material is added under its own name.
                            bool addsuccess = false;
                            int existingid = -1;
                            bool addcopy = true;

                            // Only the first same-named material is compared. addcopy
                            // ends true when layer counts or a texture file differ. It
                            // ends false when every compared layer matches or the material has no
                            // layers.
                            foreach (Material m2 in matcategory.Materials)
                            {
                                if (m2.Name == m.Name)
                                {
                                    addsuccess = true;
                                    existingid = m2.ID;
                                    addcopy = true;
                                    // When the layer counts differ, addcopy stays true and the
                                    // material is added as a renamed copy.
                                    if (m2.Layers.Count != m.Layers.Count) { break; }
                                    if (m.Layers.Count > 0)
                                    {
                                        bool texdiff = false;
                                        for (int i = 0; i < m.Layers.Count && !texdiff; i++)
                                        {
                                            Layer l = m.Layers[i];
                                            Layer l2 = m2.Layers[i];
                                            // Example: two layers with the same types, one texture
                                            // each, and identical first files but different second
                                            // files. The first layer sets addcopy false, then the
                                            // second sets it back to true and ends the loop.
                                            if (l.Type == l2.Type)
                                            {
                                                if (l.Textures.Count > 0)
                                                {
                                                    if (l.Textures.Count == l2.Textures.Count)
                                                    {
                                                        addcopy = false;
                                                        for (int x = 0; x < l.Textures.Count; x++)
                                                        {
                                                            Texture t = l.Textures[x];
                                                            Texture t2 = l2.Textures[x];
                                                            if (t.File != t2.File)
                                                            {
                                                                addcopy = true;
                                                                texdiff = true;
                                                                break;
                                                            }
                                                        }
                                                    }
                                                }
                                                else { addcopy = false; } // Lightmap
                                            }
                                        }
                                    }
                                    else { addcopy = false; } // Flat
                                    break;
                                }
                            }

                            if (addcopy)
                            {
                                // Add it even if it already exists. This solves problems, surprisingly.
                                // The copy's own ID stays on its polygons.
                                existingid = -1;
                                // Finds the lowest free suffix. If "Stone" and "Stone(1)" both
                                // exist, count goes 0, 1, 2, and the material is added as
                                // "Stone(2)". Each pass scans the whole category again from the
                                // start.
                                int count = 0;
                                bool countsuccess;
                                do
                                {
                                    countsuccess = true;
                                    foreach (Material m2 in matcategory.Materials)
                                    {
                                        if ((count == 0 && m2.Name == m.Name) || (count > 0 && m2.Name == m.Name + "(" + count + ")"))
                                        {
                                            count++;
                                            countsuccess = false;
                                            break;
                                        }
                                    }
                                } while (!countsuccess);
                                if (count > 0) { m.Name += "(" + count + ")"; }
                                // The loaded material object itself is added, keeping its
                                // renumbered ID.
                                matcategory.Materials.Add(m);

                                addsuccess = true;
                            }
                            if (!addsuccess) { matcategory.Materials.Add(m); }
                            // Each imported material got its own ID during renumbering, so each
                            // key is added once. It maps the imported ID to the matching existing
                            // same-named material's ID.
                            if (existingid != -1) { matidremap.Add(m.ID, existingid); }
                        }
                    }
                }

                // The selected primitives are added to the open scene. Their polygons then have
                // any remapped ID swapped for the reused one, for example 14 becomes 5 when
                // imported material 14 matched existing material 5.
                for (int i = 0; i < lstPrimitives.SelectedItems.Count; i++)
                {
                    Primitive p = (Primitive)lstPrimitives.SelectedItems[i];
                    Global.Instance.CurrentDXS.Scenes[0].Primitives.Add(p);
                    foreach (Polygon poly in p.PolygonList)
                    {
                        if (matidremap.ContainsKey(poly.MID))
                        {
                            poly.MID = matidremap[poly.MID];
                        }
                    }
                }
            }
            catch (Exception ex) // Just to be safe.
            {
                // The full exception text is shown. Changes made before the error stay in place,
                // and the refresh and close below still run.
                MessageBox.Show(ex.ToString());
            }
            myPlugin.UpdateRenderWindows();
            Close();
        }

        /// <summary>
        /// Runs on every edit, so each keystroke tries to open the path, and partial paths leave
        /// the list empty. When a file opens, the list shows the primitives of every scene in it,
        /// by name.
        /// </summary>
        private void txtOpenPath_TextChanged(object sender, EventArgs e)
        {
            // DataSource has to be cleared first, because WinForms won't allow direct edits to
            // Items while a list is data-bound.
            lstPrimitives.DataSource = null;
            lstPrimitives.Items.Clear();
            try
            {
                dxs = new DXSFile();
                dxs.Open(txtOpenPath.Text.Trim());
                lstPrimitives.DisplayMember = "Name";
                foreach (Scene s in dxs.Scenes)
                {
                    foreach (Primitive p in s.Primitives)
                    {
                        lstPrimitives.Items.Add(p);
                    }
                }
            }
            catch (Exception) { }
        }

    }
}
