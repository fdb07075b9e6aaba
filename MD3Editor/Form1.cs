/*
 * Provides a Windows Forms editor for MD3 models: the loaded MD3File is held in OpenMD3, whose
 * setter rebuilds the tree view, and selecting a tree node shows the object stored in its Tag in
 * the property grid for editing. The buttons all act on that shared model, saving it, removing
 * frames not listed in a text file, merging another model attached to a chosen tag, and
 * recomputing vertex normals, while the Delete key removes a selected frame. Frame removals
 * rebuild the tree afterwards; merging and normal recalculation do not. Nothing reaches disk until
 * Save is used.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Model.MD3;
using System.IO;
using OpenTK;


namespace MD3Editor
{
    public class Form1 : Form
    {
        /// <summary>
        /// Not assigned in InitializeComponent, so Dispose only disposes it when it has been set
        /// elsewhere.
        /// </summary>
        private IContainer components;
        private SplitContainer splitContainer1;
        private Button cmdLoadMD3;
        private SplitContainer splitContainer2;
        private Button cmdSaveMD3;
        private TreeView tvModel;
        private PropertyGrid pgModel;
        private Button cmdReduceFrames;
        private Button cmdTranslate;
        private Button cmdMerge;
        private Button cmdRecalcNormals;

        /// <summary>
        /// Disposes the optional components container before letting the base form dispose its
        /// child controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout: splitContainer1 holds a nested splitter (tree on the left, property
        /// grid on the right) in Panel1 and the command buttons in Panel2. Layout is suspended
        /// while controls are added and resumed at the end, and every event handler is wired here.
        /// </summary>
        private void InitializeComponent()
        {
            splitContainer1 = new System.Windows.Forms.SplitContainer();
            splitContainer2 = new System.Windows.Forms.SplitContainer();
            tvModel = new System.Windows.Forms.TreeView();
            pgModel = new System.Windows.Forms.PropertyGrid();
            cmdMerge = new System.Windows.Forms.Button();
            cmdTranslate = new System.Windows.Forms.Button();
            cmdReduceFrames = new System.Windows.Forms.Button();
            cmdSaveMD3 = new System.Windows.Forms.Button();
            cmdLoadMD3 = new System.Windows.Forms.Button();
            cmdRecalcNormals = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)splitContainer1).BeginInit();
            splitContainer1.Panel1.SuspendLayout();
            splitContainer1.Panel2.SuspendLayout();
            splitContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)splitContainer2).BeginInit();
            splitContainer2.Panel1.SuspendLayout();
            splitContainer2.Panel2.SuspendLayout();
            splitContainer2.SuspendLayout();
            SuspendLayout();
            //
            // splitContainer1
            //
            splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            splitContainer1.Location = new System.Drawing.Point(0, 0);
            splitContainer1.Name = "splitContainer1";
            //
            // splitContainer1.Panel1
            //
            splitContainer1.Panel1.Controls.Add(splitContainer2);
            //
            // splitContainer1.Panel2
            //
            splitContainer1.Panel2.Controls.Add(cmdRecalcNormals);
            splitContainer1.Panel2.Controls.Add(cmdMerge);
            splitContainer1.Panel2.Controls.Add(cmdTranslate);
            splitContainer1.Panel2.Controls.Add(cmdReduceFrames);
            splitContainer1.Panel2.Controls.Add(cmdSaveMD3);
            splitContainer1.Panel2.Controls.Add(cmdLoadMD3);
            splitContainer1.Size = new System.Drawing.Size(630, 306);
            splitContainer1.SplitterDistance = 488;
            splitContainer1.TabIndex = 0;
            //
            // splitContainer2
            //
            splitContainer2.Dock = System.Windows.Forms.DockStyle.Fill;
            splitContainer2.Location = new System.Drawing.Point(0, 0);
            splitContainer2.Name = "splitContainer2";
            //
            // splitContainer2.Panel1
            //
            splitContainer2.Panel1.Controls.Add(tvModel);
            //
            // splitContainer2.Panel2
            //
            splitContainer2.Panel2.Controls.Add(pgModel);
            splitContainer2.Size = new System.Drawing.Size(488, 306);
            splitContainer2.SplitterDistance = 261;
            splitContainer2.TabIndex = 0;
            //
            // tvModel
            //
            tvModel.Dock = System.Windows.Forms.DockStyle.Fill;
            tvModel.Location = new System.Drawing.Point(0, 0);
            tvModel.Name = "tvModel";
            tvModel.Size = new System.Drawing.Size(261, 306);
            tvModel.TabIndex = 0;
            tvModel.AfterSelect += new TreeViewEventHandler(tvModel_AfterSelect);
            tvModel.KeyDown += new KeyEventHandler(tvModel_KeyDown);
            //
            // pgModel
            //
            pgModel.Dock = System.Windows.Forms.DockStyle.Fill;
            pgModel.Location = new System.Drawing.Point(0, 0);
            pgModel.Name = "pgModel";
            pgModel.Size = new System.Drawing.Size(223, 306);
            pgModel.TabIndex = 1;
            //
            // cmdMerge
            //
            cmdMerge.Location = new System.Drawing.Point(4, 166);
            cmdMerge.Name = "cmdMerge";
            cmdMerge.Size = new System.Drawing.Size(75, 43);
            cmdMerge.TabIndex = 6;
            cmdMerge.Text = "Merge into this MD3...";
            cmdMerge.UseVisualStyleBackColor = true;
            cmdMerge.Click += new EventHandler(cmdMerge_Click);
            //
            // cmdTranslate
            //
            cmdTranslate.Location = new System.Drawing.Point(4, 271);
            cmdTranslate.Name = "cmdTranslate";
            cmdTranslate.Size = new System.Drawing.Size(75, 23);
            cmdTranslate.TabIndex = 5;
            cmdTranslate.Text = "Translate";
            cmdTranslate.UseVisualStyleBackColor = true;
            cmdTranslate.Click += new EventHandler(cmdTranslate_Click);
            //
            // cmdReduceFrames
            //
            cmdReduceFrames.Location = new System.Drawing.Point(3, 79);
            cmdReduceFrames.Name = "cmdReduceFrames";
            cmdReduceFrames.Size = new System.Drawing.Size(75, 47);
            cmdReduceFrames.TabIndex = 4;
            cmdReduceFrames.Text = "Reduce Frames...";
            cmdReduceFrames.UseVisualStyleBackColor = true;
            cmdReduceFrames.Click += new EventHandler(cmdReduceFrames_Click);
            //
            // cmdSaveMD3
            //
            cmdSaveMD3.Location = new System.Drawing.Point(2, 32);
            cmdSaveMD3.Name = "cmdSaveMD3";
            cmdSaveMD3.Size = new System.Drawing.Size(75, 23);
            cmdSaveMD3.TabIndex = 3;
            cmdSaveMD3.Text = "Save MD3...";
            cmdSaveMD3.UseVisualStyleBackColor = true;
            cmdSaveMD3.Click += new EventHandler(cmdSaveMD3_Click);
            //
            // cmdLoadMD3
            //
            cmdLoadMD3.Location = new System.Drawing.Point(3, 3);
            cmdLoadMD3.Name = "cmdLoadMD3";
            cmdLoadMD3.Size = new System.Drawing.Size(75, 23);
            cmdLoadMD3.TabIndex = 2;
            cmdLoadMD3.Text = "Load MD3...";
            cmdLoadMD3.UseVisualStyleBackColor = true;
            cmdLoadMD3.Click += new EventHandler(cmdLoadMD3_Click);
            //
            // cmdRecalcNormals
            //
            cmdRecalcNormals.Location = new System.Drawing.Point(4, 215);
            cmdRecalcNormals.Name = "cmdRecalcNormals";
            cmdRecalcNormals.Size = new System.Drawing.Size(75, 50);
            cmdRecalcNormals.TabIndex = 7;
            cmdRecalcNormals.Text = "Recalculate Normals";
            cmdRecalcNormals.UseVisualStyleBackColor = true;
            cmdRecalcNormals.Click += new EventHandler(cmdRecalcNormals_Click);
            //
            // Form1
            //
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(630, 306);
            Controls.Add(splitContainer1);
            Name = "Form1";
            Text = "MD3 Editor";
            splitContainer1.Panel1.ResumeLayout(false);
            splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)splitContainer1).EndInit();
            splitContainer1.ResumeLayout(false);
            splitContainer2.Panel1.ResumeLayout(false);
            splitContainer2.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)splitContainer2).EndInit();
            splitContainer2.ResumeLayout(false);
            ResumeLayout(false);

        }

        /// <summary>
        /// Backing field for OpenMD3; writing it directly skips the tree rebuild.
        /// </summary>
        private MD3File _openmd3;
        /// <summary>
        /// Assigning a model rebuilds the tree at once, so a new model should be set through this
        /// property rather than the field.
        /// </summary>
        public MD3File OpenMD3
        {
            get { return _openmd3; }
            set
            {
                _openmd3 = value;
                LoadTreeView();
            }
        }

        /// <summary>
        /// Rebuilds the tree from OpenMD3 in four top-level groups: header, frames, tag frames with
        /// their tags, and surfaces with shaders, triangles, tex coords and frame vertices beneath
        /// each surface. Each data node keeps its model object in Tag so selection can hand it to
        /// the property grid; the Shaders, Triangles, Tex Coords and Frame Vertices group nodes
        /// have no Tag.
        /// </summary>
        private void LoadTreeView()
        {
            // With no model loaded the existing nodes are left as they are.
            if (OpenMD3 == null)
                return;

            // Clearing first keeps a rebuild after an edit from adding a second copy of every
            // group.
            tvModel.Nodes.Clear();
            TreeNode head = new TreeNode(OpenMD3.header.ToString());
            head.Tag = OpenMD3.header;
            tvModel.Nodes.Add(head);

            head = new TreeNode(OpenMD3.frames.ToString());
            head.Tag = OpenMD3.frames;
            foreach (MD3Frame f in OpenMD3.frames)
            {
                TreeNode node = new TreeNode(f.ToString());
                node.Tag = f;
                head.Nodes.Add(node);
            }
            tvModel.Nodes.Add(head);

            head = new TreeNode(OpenMD3.tagFrames.ToString());
            head.Tag = OpenMD3.tagFrames;
            foreach (MD3TagFrame tagframe in OpenMD3.tagFrames)
            {
                TreeNode node = new TreeNode(tagframe.ToString());
                node.Tag = tagframe;
                foreach (MD3Tag tag in tagframe.tags)
                {
                    TreeNode tagnode = new TreeNode(tag.ToString());
                    tagnode.Tag = tag;
                    node.Nodes.Add(tagnode);
                }
                head.Nodes.Add(node);
            }
            tvModel.Nodes.Add(head);

            head = new TreeNode(OpenMD3.surfaces.ToString());
            head.Tag = OpenMD3.surfaces;
            foreach (MD3Surface surf in OpenMD3.surfaces)
            {

                TreeNode surfHead = new TreeNode(surf.ToString());
                surfHead.Tag = surf;
                TreeNode node = new TreeNode("Shaders");
                foreach (MD3Shader shader in surf.shaders)
                {
                    TreeNode shadernode = new TreeNode(shader.ToString());
                    shadernode.Tag = shader;
                    node.Nodes.Add(shadernode);
                }
                surfHead.Nodes.Add(node);

                node = new TreeNode("Triangles");
                foreach (MD3Triangle tri in surf.triangles)
                {
                    TreeNode trinode = new TreeNode(tri.ToString());
                    trinode.Tag = tri;
                    node.Nodes.Add(trinode);
                }
                surfHead.Nodes.Add(node);

                node = new TreeNode("Tex Coords");
                foreach (MD3TexCoord tex in surf.texcoords)
                {
                    TreeNode texnode = new TreeNode(tex.ToString());
                    texnode.Tag = tex;
                    node.Nodes.Add(texnode);
                }
                surfHead.Nodes.Add(node);

                node = new TreeNode("Frame Vertices");
                foreach (MD3FrameVertices fv in surf.frameVertices)
                {
                    TreeNode fvnode = new TreeNode(fv.ToString());
                    fvnode.Tag = fv;
                    node.Nodes.Add(fvnode);
                }
                surfHead.Nodes.Add(node);

                head.Nodes.Add(surfHead);
            }
            tvModel.Nodes.Add(head);

        }
        public Form1()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Parses the chosen file into a new MD3File and assigns it through OpenMD3, which
        /// refreshes the tree, then shows the file name in the title. Cancelling the dialog leaves
        /// the current model unchanged.
        /// </summary>
        private void cmdLoadMD3_Click(object sender, EventArgs e)
        {
            using (OpenFileDialog ofd = new OpenFileDialog())
            {
                ofd.Filter = "MD3 Files (*.MD3)|*.md3";
                if (ofd.ShowDialog() == DialogResult.OK)
                {
                    MD3File md3 = new MD3File(ofd.FileName);
                    this.OpenMD3 = md3;
                    this.Text = "MD3 Editor - " + Path.GetFileName(ofd.FileName);
                }
            }
        }

        /// <summary>
        /// The property grid edits the selected object itself, so changes made there alter the
        /// loaded model; group nodes without a Tag clear the grid.
        /// </summary>
        private void tvModel_AfterSelect(object sender, TreeViewEventArgs e)
        {
            this.pgModel.SelectedObject = e.Node.Tag;
        }

        /// <summary>
        /// Writes the in-memory model, including unsaved merges and normal changes, to the chosen
        /// path; does nothing when no model is loaded.
        /// </summary>
        private void cmdSaveMD3_Click(object sender, EventArgs e)
        {
            if (OpenMD3 == null)
                return;
            using (SaveFileDialog sfd = new SaveFileDialog())
            {
                sfd.Filter = "MD3 Files (*.MD3)|*.md3";
                sfd.DefaultExt = "md3";
                sfd.AddExtension = true;
                if (sfd.ShowDialog() == DialogResult.OK)
                {
                    OpenMD3.Save(sfd.FileName);
                }
            }

        }

        /// <summary>
        /// Only Delete on a frame node acts; other nodes and keys are ignored. The tree is rebuilt
        /// after removal so the frame disappears from it.
        /// </summary>
        private void tvModel_KeyDown(object sender, KeyEventArgs e)
        {
            if (tvModel.SelectedNode == null)
                return;

            if (e.KeyCode == Keys.Delete)
            {
                MD3Frame frame = tvModel.SelectedNode.Tag as MD3Frame;
                if (frame != null)
                {
                    OpenMD3.RemoveFrame(frame);
                    LoadTreeView();
                }
            }
        }

        /// <summary>
        /// Keeps only the frames whose zero-based indices are listed one per line in a chosen text
        /// file and removes the rest. Reading stops at the first line that does not parse as an
        /// integer, including the end of file where ReadLine returns null, and the exception only
        /// ends the loop. For example, with 5 frames and a file containing 0 and 2, frames 1, 3 and
        /// 4 are removed; duplicate lines change nothing.
        /// </summary>
        private void CleanUpRoly()
        {
            if (OpenMD3 == null)
                return;

            string fileName = null;

            using (OpenFileDialog ofd = new OpenFileDialog())
            {
                ofd.Filter = "TXT Files (*.TXT)|*.txt";
                if (ofd.ShowDialog() == DialogResult.OK)
                {
                    fileName = ofd.FileName;
                }
            }
            if (fileName == null)
                return;


            List<int> frames = new List<int>();
            using (TextReader tr = new StreamReader(fileName))
            {
                try
                {
                    while (true)
                    {
                        frames.Add(int.Parse(tr.ReadLine()));
                    }
                }
                catch (Exception)
                {
                }

            }

            // Frames to drop are gathered first so the indices tested against the list still match
            // the original frame order throughout the loop.
            List<MD3Frame> remove = new List<MD3Frame>();
            for (int i = 0; i < OpenMD3.frames.Count; i++)
            {
                if (!frames.Contains(i))
                    remove.Add(OpenMD3.frames[i]);
            }
            foreach (MD3Frame f in remove)
            {
                OpenMD3.RemoveFrame(f);
            }
            LoadTreeView();
        }

        private void cmdReduceFrames_Click(object sender, EventArgs e)
        {
            CleanUpRoly();
        }

        /// <summary>
        /// Only shows a message; the model is not changed.
        /// </summary>
        private void cmdTranslate_Click(object sender, EventArgs e)
        {
            MessageBox.Show("This really doesn't do anything.");
        }

        /// <summary>
        /// Copies each surface of a second MD3 into the loaded model, moved into the space of a tag
        /// picked from the loaded model's first tag frame, and also copies the second model's tags
        /// into each host frame. If the loaded model has no tag frames or no tag is picked, nothing
        /// is merged.
        /// </summary>
        private void cmdMerge_Click(object sender, EventArgs e)
        {
            if (OpenMD3 == null)
            {
                MessageBox.Show("An MD3 has to be loaded before you can merge something into it!");
                return;
            }
            MessageBox.Show("This feature allows you to merge an MD3 model of same or lesser # of frames into the currently loaded MD3. You can also tie the merge to a tag.");

            using (OpenFileDialog ofd = new OpenFileDialog())
            {
                ofd.Filter = "MD3 Files (*.MD3)|*.md3";
                if (ofd.ShowDialog() == DialogResult.OK)
                {
                    MD3File mergeMD3 = new MD3File(ofd.FileName);
                    string tagName = null;

                    if (OpenMD3.tagFrames.Count > 0)
                    {
                        using (frmPickTag pickTag = new frmPickTag(OpenMD3.tagFrames[0].tags))
                        {
                            if (pickTag.ShowDialog() == DialogResult.OK)
                            {
                                tagName = pickTag.pickedTag.Name;
                            }
                        }
                    }

                    if (tagName != null)
                    {
                        foreach (MD3Surface surf in mergeMD3.surfaces)
                        {
                            // The new surface takes its frame count from the loaded model's first
                            // surface, while shaders, tex coords and triangles are copied element
                            // by element from the source surface.
                            MD3Surface newsurface = new MD3Surface();
                            newsurface.flags = surf.flags;
                            newsurface.ident = surf.ident;
                            newsurface.Name = surf.Name;
                            newsurface.numFrames = OpenMD3.surfaces[0].frameVertices.Count;
                            newsurface.numShaders = surf.numShaders;
                            newsurface.numTriangles = surf.numTriangles;
                            newsurface.numVerts = surf.numVerts;
                            newsurface.shaders = new MD3Shader[newsurface.numShaders];
                            newsurface.texcoords = new MD3TexCoord[newsurface.numVerts];
                            newsurface.triangles = new MD3Triangle[newsurface.numTriangles];
                            for (int i = 0; i < newsurface.numShaders; i++)
                            {
                                newsurface.shaders[i] = new MD3Shader();
                                newsurface.shaders[i].Name = surf.shaders[i].Name;
                                newsurface.shaders[i].shaderIndex = surf.shaders[i].shaderIndex;
                            }

                            for (int i = 0; i < newsurface.numVerts; i++)
                            {
                                newsurface.texcoords[i] = new MD3TexCoord();
                                newsurface.texcoords[i].st[0] = surf.texcoords[i].st[0];
                                newsurface.texcoords[i].st[1] = surf.texcoords[i].st[1];
                            }

                            for (int i = 0; i < newsurface.numTriangles; i++)
                            {
                                newsurface.triangles[i] = new MD3Triangle();
                                newsurface.triangles[i].index[0] = surf.triangles[i].index[0];
                                newsurface.triangles[i].index[1] = surf.triangles[i].index[1];
                                newsurface.triangles[i].index[2] = surf.triangles[i].index[2];
                            }

                            // Host frame i uses source frame i modulo the source frame count, so a
                            // shorter animation repeats: with 10 host frames and 4 source frames,
                            // host frames 0 to 9 take source frames 0, 1, 2, 3, 0, 1, 2, 3, 0, 1.
                            for (int i = 0; i < OpenMD3.surfaces[0].frameVertices.Count; i++)
                            {
                                MD3FrameVertices fverts = surf.frameVertices[(i % surf.frameVertices.Count)];
                                // orgTag is the picked tag in host frame i; its nine axis values
                                // become the rotation rows and its origin, times 64, the
                                // translation, matching MD3 vertex coordinates stored as shorts in
                                // units of 1/64.
                                MD3Tag orgTag = OpenMD3.tagFrames[i].GetTagByName(tagName);
                                Matrix4 org4 = new Matrix4(
                                    orgTag.axis[0],
                                    orgTag.axis[1],
                                    orgTag.axis[2],
                                    0.0f,
                                    orgTag.axis[3],
                                    orgTag.axis[4],
                                    orgTag.axis[5],
                                    0.0f,
                                    orgTag.axis[6],
                                    orgTag.axis[7],
                                    orgTag.axis[8],
                                    0.0f,
                                    orgTag.origin[0] * 64.0f,
                                    orgTag.origin[1] * 64.0f,
                                    orgTag.origin[2] * 64.0f,
                                    1.0f);
                                MD3FrameVertices newfv = new MD3FrameVertices();
                                newfv.vertices = new MD3Vertex[fverts.vertices.Length];
                                for (int v = 0; v < fverts.vertices.Length; v++)
                                {
                                    MD3Vertex vert = fverts.vertices[v];
                                    Vector3 v3 = new Vector3(vert.x, vert.y, vert.z);
                                    // TransformPosition applies both rotation and translation; the
                                    // cast to short drops any fractional part.
                                    Vector3 r3 = Vector3.TransformPosition(v3, org4);

                                    newfv.vertices[v] = new MD3Vertex();
                                    newfv.vertices[v].x = (short)r3.X;
                                    newfv.vertices[v].y = (short)r3.Y;
                                    newfv.vertices[v].z = (short)r3.Z;
                                }

                                newsurface.frameVertices.Add(newfv);
                                // Each host frame gets its own transformed copy of the merged
                                // model's tags, added only where that frame has no tag of the
                                // same name.
                                MD3TagFrame tagframe = mergeMD3.tagFrames[i % surf.frameVertices.Count];
                                foreach (MD3Tag mergeTag in tagframe.tags)
                                {
                                    MD3Tag t = new MD3Tag { Name = mergeTag.Name, origin = (float[])mergeTag.origin.Clone(), axis = (float[])mergeTag.axis.Clone() };
                                    Vector3 v3 = new Vector3(t.origin[0], t.origin[1], t.origin[2]);
                                    // TransformVector applies only the rotation, so the tag
                                    // origin, in unscaled units, is rotated and then offset by the
                                    // host tag's unscaled origin: with identity axes, a merged
                                    // origin of (1,0,0) and a host origin of (2,0,0) give (3,0,0).
                                    Vector3 r3 = Vector3.TransformVector(v3, org4);

                                    t.origin[0] = r3.X + orgTag.origin[0];
                                    t.origin[1] = r3.Y + orgTag.origin[1];
                                    t.origin[2] = r3.Z + orgTag.origin[2];


                                    // Each of the three axis rows is rotated the same way, without
                                    // translation.
                                    v3 = new Vector3(t.axis[0], t.axis[1], t.axis[2]);
                                    r3 = Vector3.TransformVector(v3, org4);
                                    t.axis[0] = r3.X;
                                    t.axis[1] = r3.Y;
                                    t.axis[2] = r3.Z;

                                    v3 = new Vector3(t.axis[3], t.axis[4], t.axis[5]);
                                    r3 = Vector3.TransformVector(v3, org4);
                                    t.axis[3] = r3.X;
                                    t.axis[4] = r3.Y;
                                    t.axis[5] = r3.Z;

                                    v3 = new Vector3(t.axis[6], t.axis[7], t.axis[8]);
                                    r3 = Vector3.TransformVector(v3, org4);
                                    t.axis[6] = r3.X;
                                    t.axis[7] = r3.Y;
                                    t.axis[8] = r3.Z;

                                    // A host frame that already has a tag of this name keeps its
                                    // own.
                                    if (OpenMD3.tagFrames[i].GetTagByName(t.Name) == null)
                                    {
                                        OpenMD3.tagFrames[i].tags.Add(t);
                                    }
                                }
                            }

                            // Added once all its frames are built; the tree is not refreshed here,
                            // so the new surface shows only after a reload.
                            OpenMD3.surfaces.Add(newsurface);
                        }
                    }
                }
            }
            // This message appears whether or not anything was merged, including after a cancelled
            // file dialog.
            MessageBox.Show("Merge complete, but it is up to you to save it.");
        }

        /// <summary>
        /// For every frame of every surface, recomputes each vertex normal from the triangles that
        /// use it and stores it in the packed form returned by MD3Util.NormalToLatLng. Triangles
        /// are searched again for each vertex, so the work per frame grows with vertices times
        /// triangles.
        /// </summary>
        private void cmdRecalcNormals_Click(object sender, EventArgs e)
        {
            if (OpenMD3 == null)
            {
                MessageBox.Show("An MD3 has to be loaded before you can do something with it!");
                return;
            }


            foreach (MD3Surface surf in OpenMD3.surfaces)
            {
                foreach (MD3FrameVertices fv in surf.frameVertices)
                {
                    for (int i = 0; i < fv.vertices.Length; i++)
                    {
                        List<MD3Triangle> containingTri = new List<MD3Triangle>();
                        foreach (MD3Triangle tri in surf.triangles)
                        {
                            if (tri.index[0] == i || tri.index[1] == i || tri.index[2] == i)
                                containingTri.Add(tri);
                        }

                        Vector3d summedNormal = new Vector3d(0.0, 0.0, 0.0);
                        foreach (MD3Triangle tri in containingTri)
                        {
                            MD3Vertex v0 = fv.vertices[tri.index[0]];
                            MD3Vertex v1 = fv.vertices[tri.index[1]];
                            MD3Vertex v2 = fv.vertices[tri.index[2]];
                            Vector3d vec0 = new Vector3d(v0.x, v0.y, v0.z);
                            Vector3d vec1 = new Vector3d(v1.x, v1.y, v1.z);
                            Vector3d vec2 = new Vector3d(v2.x, v2.y, v2.z);
                            // Edges are normalized before the cross product and the result is
                            // normalized again, so each face adds a unit vector whatever its size:
                            // edges (1,0,0) and (0,1,0) give (0,0,1), which the negation below
                            // turns into (0,0,-1).
                            Vector3d edge1 = vec1 - vec0;
                            Vector3d edge2 = vec2 - vec0;
                            edge1.Normalize();
                            edge2.Normalize();
                            Vector3d normalVector = Vector3d.Cross(edge1, edge2);
                            // A collapsed triangle has no direction (a zero or NaN length) and adds nothing.
                            if (!(normalVector.Length > 0)) continue;
                            normalVector.Normalize();
                            normalVector = -normalVector; //flip it to face the right way.
                            summedNormal = Vector3d.Add(summedNormal, normalVector);
                        }
                        // A vertex in no triangle, or whose normals cancel out, keeps its normal.
                        if (!(summedNormal.Length > 0)) continue;
                        summedNormal.Normalize(); //average it out...
                        float[] normalFloats = { (float)summedNormal.X, (float)summedNormal.Y, (float)summedNormal.Z };
                        // Only the normal field is replaced; the vertex position is left as it
                        // was.
                        fv.vertices[i].n = MD3Util.NormalToLatLng(normalFloats);
                    }
                }
            }
            MessageBox.Show("Done.");
        }







    }
}
