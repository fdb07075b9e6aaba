/*
 * Builds a new DXS file from the currently selected primitives and saves it to the path in the
 * text box. The file holds one scene. Each primitive is copied by writing it to XML in memory and
 * reading that XML back into the new scene. Materials come from the first scene of the open
 * document, and only those used by the selected polygons are copied, field by field, without their
 * lightmap layers. The scene version, settings and ambient color are copied from that same open
 * scene.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using DeleDCE.Core.SceneObjects;
using WizEd.Core;
using System.Xml;
using System.IO;

namespace WizEd.Plugins.IO.DXS
{
    public partial class frmExport : Form
    {
        public frmExport()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Only fills in the text box. Nothing is written until Export is pressed, and a path can
        /// also be typed in directly.
        /// </summary>
        private void cmdBrowse_Click(object sender, EventArgs e)
        {
            using (SaveFileDialog sfd = new SaveFileDialog())
            {
                sfd.Filter = "DeleD XML Scenes (*.dxs)|*.dxs";
                if (sfd.ShowDialog() == DialogResult.OK)
                {
                    txtSavePath.Text = sfd.FileName;
                }
            }
        }

        private void cmdExport_Click(object sender, EventArgs e)
        {
            // A blank or whitespace-only path is refused. Any other text is passed to Save exactly
            // as typed.
            if (txtSavePath.Text.Trim() == "")
            {
                MessageBox.Show("Pick a file first!", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            // Now into DeleD-land!
            DXSFile ex = new DXSFile();
            // The exported file holds just this one scene, and the rest of the handler fills it
            // in.
            Scene scene = new Scene();
            ex.Scenes.Add(scene);

            /* This took forever to figure out in the worst way conceivable. Two serializers. Two different
             serializers. */
            foreach (Primitive p in Selection.PrimitiveList)
            {
                // Each primitive gets its own stream, so the reader only ever sees one primitive's
                // XML.
                using (MemoryStream ms = new MemoryStream())
                {
                    // This serializer works how you'd expect...
                    XmlTextWriter tw = new XmlTextWriter(ms, Encoding.ASCII);
                    // Flush pushes the writer's buffered output into the stream so the reader can
                    // find it after the rewind.
                    p.WriteXMLData(tw);
                    tw.Flush();
                    ms.Position = 0; // ...but you have to go back.
                    // This one is better than the one you'd expect...
                    using (XmlTextReader tr = new XmlTextReader(ms))
                    {
                        // Parses the bytes just written and adds the result to the new scene's
                        // primitive collection.
                        scene.Primitives.ReadXMLData(tr);
                    }
                    tw.Close();
                }
            }

            // So, the problem with this rather all-or-nothing exporter is that all of the texture IDs and such in the DXS
            // file are off, and the file size would get awefully large if we included the whole thing, so the below code excerpt
            // was needed to 'trim the fat' to only what was needed. :)
            List<int> matid = new List<int>();
            // Collects each distinct material ID used by any polygon in the selection. For
            // example, polygons with IDs 3, 5, 3 give the list [3, 5].
            foreach (Primitive p in Selection.PrimitiveList)
            {
                foreach (Polygon poly in p.PolygonList)
                {
                    if (!matid.Contains(poly.MID))
                    {
                        matid.Add(poly.MID);
                    }
                }
            }

            // A category is copied only if at least one of its materials is in the list, so the
            // export has no empty categories.
            foreach (MaterialsCategory mc in Global.Instance.CurrentDXS.Scenes[0].Materials.Categories)
            {
                bool foundone = false;
                foreach (Material m in mc.Materials)
                {
                    if (matid.Contains(m.ID))
                    {
                        foundone = true;
                        break;
                    }
                }
                if (foundone)
                {
                    // The copy keeps the category name but holds only the used materials. For
                    // example, a category with IDs 1, 3 and 7, with [3, 5] in use, yields a copy
                    // holding only material 3.
                    MaterialsCategory curcategory = new MaterialsCategory();
                    curcategory.Name = mc.Name;
                    foreach (Material m in mc.Materials)
                    {
                        if (matid.Contains(m.ID))
                        {
                            Material newmat = new Material();
                            newmat.CastShadows = m.CastShadows;
                            // IDs are kept so the polygon IDs in the copied primitives still point
                            // at these materials.
                            newmat.ID = m.ID;
                            // Lightmap is turned off, matching the lightmap layers that are left
                            // out below.
                            newmat.Lightmap = false;
                            newmat.Name = m.Name;
                            newmat.ReceiveShadows = m.ReceiveShadows;
                            newmat.Used = m.Used;
                            foreach (Layer l in m.Layers)
                            {
                                // The type is lowercased first, so "Lightmap" or "LIGHTMAP" is
                                // skipped too. Every other layer is rebuilt with its blend, type,
                                // colors and texture file names.
                                if (l.Type.ToLower() == "lightmap")
                                {
                                    // DO NOT EVEN BOTHER
                                }
                                else
                                {
                                    Layer newl = new Layer();
                                    newl.Blend = l.Blend;
                                    newl.Type = l.Type;
                                    foreach (Color c in l.Colors)
                                    {
                                        // Colors are rebuilt component by component, so the
                                        // exported layer holds no Color object from the open
                                        // document.
                                        Color newc = new Color();
                                        newc.A = c.A;
                                        newc.B = c.B;
                                        newc.G = c.G;
                                        newc.R = c.R;
                                        newl.Colors.Add(newc);
                                    }
                                    foreach (Texture t in l.Textures)
                                    {
                                        // Only the file name is carried over to each new texture.
                                        Texture newt = new Texture();
                                        newt.File = t.File;
                                        newl.Textures.Add(newt);
                                    }
                                    newmat.Layers.Add(newl);
                                }
                            }
                            curcategory.Materials.Add(newmat);
                        }
                    }
                    scene.Materials.Categories.Add(curcategory);
                }
            }

            // The exported scene takes its version and settings from the first open scene. The
            // ambient color is built fresh, so the two scenes don't share one Color object.
            scene.Version = Global.Instance.CurrentDXS.Scenes[0].Version;
            scene.Settings.Name = Global.Instance.CurrentDXS.Scenes[0].Settings.Name;
            scene.Settings.Author = Global.Instance.CurrentDXS.Scenes[0].Settings.Author;
            scene.Settings.Comments = Global.Instance.CurrentDXS.Scenes[0].Settings.Comments;
            scene.Settings.Ambient = new Color();
            scene.Settings.Ambient.A = Global.Instance.CurrentDXS.Scenes[0].Settings.Ambient.A;
            scene.Settings.Ambient.B = Global.Instance.CurrentDXS.Scenes[0].Settings.Ambient.B;
            scene.Settings.Ambient.G = Global.Instance.CurrentDXS.Scenes[0].Settings.Ambient.G;
            scene.Settings.Ambient.R = Global.Instance.CurrentDXS.Scenes[0].Settings.Ambient.R;

            // The success message and the closing of the form come only after Save returns without
            // throwing.
            ex.Save(txtSavePath.Text);
            MessageBox.Show("Export complete.");
            Close();
        }
    }
}
