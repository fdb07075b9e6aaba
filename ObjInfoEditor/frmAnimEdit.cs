/*
 * Edits the animation list of one ObjInfo, where each animation holds ordered states that name a
 * model or sprite frame, a duration in tics and a link to a next animation and state by index, and
 * previews them in an OpenGL control. The list boxes and state editors are data-bound, so
 * selecting an animation rebinds every state field through the shared BindingSource. Every add,
 * delete or move rewrites the index links in all states so they keep pointing at the same targets.
 * Paint resolves playingAnim and playingState to a frame and to the frame of the linked state,
 * then draws a sprite texture or the one loaded model. Playback follows the links on a timer whose
 * interval comes from each state's tics, while a second timer advances the blend between the two
 * frames when the state asks for it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using OpenTK;
using OpenTK.Graphics;
using OpenTK.Graphics.OpenGL;

using File.ZALRATOR;
using Model.MD3;
using Model.MD2;
using Model.MS3D;
using Image.BUZ;

using SceneObjects = DeleDCE.Core.SceneObjects;

namespace ObjInfoEditor
{
    public partial class frmAnimEdit : Form
    {
        /// <summary>
        /// The object being edited; the form reads its file name, its sprite flag and its animation
        /// list.
        /// </summary>
        private ObjInfo info;
        /// <summary>
        /// Same list as info.animations, so every edit here changes the ObjInfo itself and raises
        /// the binding list's change events that refresh the bound controls.
        /// </summary>
        private BindingList<ObjAnimation> animations;
        /// <summary>
        /// At most one of these four is set, chosen by the file extension in the constructor;
        /// RenderModel draws whichever is not null.
        /// </summary>
        private MD3File md3;
        private MD2File md2;
        private MS3DFile ms3d;
        private SceneObjects.DXSFile dxs;

        /// <summary>
        /// Pan offsets in pixels and rotation angles in degrees, accumulated from mouse drags in
        /// glPreview_MouseMove and zeroed by cmdResetTransformations_Click.
        /// </summary>
        private float transx;
        private float transy;
        private float rotatex;
        private float rotatey;

        /// <summary>
        /// Indexes of the animation and state being shown; Paint and the playback tick both read
        /// them, and an index that no longer exists leaves the preview blank or stops playback
        /// through their catch blocks.
        /// </summary>
        private int playingAnim;
        private int playingState;
        /// <summary>
        /// While lerping is set, DrawMD2 and DrawMD3 blend toward the next frame by msPassed
        /// divided by the playback interval.
        /// </summary>
        private bool lerping;
        private int msPassed;

        /// <summary>
        /// Prefixes for archive paths passed to BPKManager.GetFile: sprite frames and model
        /// textures come from spritePath, model files from modelPath.
        /// </summary>
        private string spritePath = "textures\\";
        private string modelPath = "models\\";

        /// <summary>
        /// Its DataSource switches to the selected animation's states, but the object itself, and
        /// so cboNextState's one binding to it, stays the same for the form's life.
        /// </summary>
        private BindingSource binds = new BindingSource();

        /// <summary>
        /// Binds the editors, loads the model named by info.FileName and prepares the two timers.
        /// </summary>
        public frmAnimEdit(ObjInfo info)
        {
            InitializeComponent();
            // MouseWheel is attached in code; it steps the scale track bar.
            glPreview.MouseWheel += new MouseEventHandler(glPreview_MouseWheel);

            this.info = info;
            animations = info.animations;
            // Bound once: Mono keeps a removed binding live, and adding one while binds pushes a
            // new state ends the editor.
            cboNextState.DataBindings.Add("SelectedIndex", this.binds, "NextState", true, DataSourceUpdateMode.OnPropertyChanged);
            // Its items are the animations list itself, so a combo index equals an animation
            // index, which is what the NextAnimation binding stores.
            cboNextAnimation.DataSource = animations;
            cboNextAnimation.DisplayMember = "Name";

            // The animation list gets its own BindingSource, separate from the field one that
            // follows states, so the two lists keep independent current items.
            BindingSource binds = new BindingSource();
            binds.DataSource = animations;

            lstAnimations.DataSource = binds;
            lstAnimations.DisplayMember = "Name";
            txtAnimationName.DataBindings.Add("Text", binds, "Name", true, DataSourceUpdateMode.OnPropertyChanged);

            try
            {
                // The extension is matched after ToUpper, so model.md3 and MODEL.MD3 load alike;
                // an unknown extension leaves all four model fields null and RenderModel draws
                // nothing.
                if (info.FileName.ToUpper().EndsWith("MD3"))
                    md3 = new MD3File(BPKManager.GetFile(modelPath + info.FileName));
                else if (info.FileName.ToUpper().EndsWith("MD2"))
                    md2 = new MD2File(BPKManager.GetFile(modelPath + info.FileName));
                else if (info.FileName.ToUpper().EndsWith("MS3D"))
                    ms3d = new MS3DFile(BPKManager.GetFile(modelPath + info.FileName));
                else if (info.FileName.ToUpper().EndsWith("DXS"))
                {
                    dxs = new SceneObjects.DXSFile();
                    dxs.Open(BPKManager.GetFile(modelPath + info.FileName));

                    // Reverse the vertex order of every polygon
                    foreach (SceneObjects.Scene scene in dxs.Scenes)
                        foreach (SceneObjects.Primitive prim in scene.Primitives)
                            foreach (SceneObjects.Polygon poly in prim.PolygonList)
                            {
                                // Copying first lets the list be cleared and rebuilt; inserting
                                // each vertex at 0 reverses them, which flips the winding that
                                // back-face culling in RenderModel tests.
                                SceneObjects.PolyVertex[] verts = poly.Vertices.ToArray();
                                poly.Vertices.Clear();
                                foreach (SceneObjects.PolyVertex v in verts)
                                    poly.Vertices.Insert(0, v);
                            }
                }
            }
            catch (Exception ex)
            {
                // A failed load is only reported; the editor still opens, and model previews show
                // just the background.
                MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            // The 1 ms interval asks for a repaint as often as the timer allows; NextFrame turns
            // this timer on and off per state.
            tmrLerp.Enabled = false;
            tmrLerp.Tick += new EventHandler(tmrLerp_Tick);
            tmrLerp.Interval = 1;

            // This timer's interval is set per state in NextFrame.
            tmrPlayback.Enabled = false;
            tmrPlayback.Tick += new EventHandler(tmrPlayback_Tick);

            // With no animations there is nothing for the name box to edit; cmdAnimationAdd_Click
            // enables it again.
            if (info.animations.Count <= 0)
                txtAnimationName.Enabled = false;
        }

        /// <summary>
        /// Rebinds the state list and all state editors to the selected animation's states; a null
        /// selection detaches the state list and leaves the editors' bindings as they were.
        /// </summary>
        private void lstAnimations_SelectedIndexChanged(object sender, EventArgs e)
        {
            ObjAnimation anim = lstAnimations.SelectedItem as ObjAnimation;
            if (anim == null)
            {
                lstStates.DataSource = null;
                return;
            }

            // The field BindingSource is reused, so every state editor below follows lstStates'
            // current item. The position goes back to the first state first: Mono keeps it when the
            // list changes and reads that item before it clamps, so a position past the end of the
            // new animation's states ended the editor.
            binds.Position = 0;
            binds.DataSource = anim.states;

            lstStates.DataSource = binds;
            lstStates.DisplayMember = "Name";

            // Clearing before adding keeps one binding per control property, since Windows Forms
            // refuses a second binding to a property that is already bound.
            txtStateName.DataBindings.Clear();
            txtStateName.DataBindings.Add("Text", binds, "Name", true, DataSourceUpdateMode.OnPropertyChanged);

            txtFrameNum.DataBindings.Clear();
            txtFrameNum.DataBindings.Add("Text", binds, "Frame", true, DataSourceUpdateMode.OnPropertyChanged);

            txtDuration.DataBindings.Clear();
            txtDuration.DataBindings.Add("Text", binds, "Tics", true, DataSourceUpdateMode.OnPropertyChanged);

            chkLerpToNext.DataBindings.Clear();
            chkLerpToNext.DataBindings.Add("Checked", binds, "LerpToNext", true, DataSourceUpdateMode.OnPropertyChanged);

            cboNextAnimation.DataBindings.Clear();
            // NextAnimation is stored as an index and matches cboNextAnimation's items, which are
            // the animations list.
            cboNextAnimation.DataBindings.Add("SelectedIndex", binds, "NextAnimation", true, DataSourceUpdateMode.OnPropertyChanged);

            txtLuaScript.DataBindings.Clear();
            txtLuaScript.DataBindings.Add("Text", binds, "LuaScript", true, DataSourceUpdateMode.OnPropertyChanged);

            chkLuaConstant.DataBindings.Clear();
            chkLuaConstant.DataBindings.Add("Checked", binds, "LuaConstant", true, DataSourceUpdateMode.OnPropertyChanged);
        }

        /// <summary>
        /// Fills the next-state combo with the states of the animation picked as next, so
        /// cboNextState's index is a state index inside that animation.
        /// </summary>
        private void cboNextAnimation_SelectedIndexChanged(object sender, EventArgs e)
        {
            ObjAnimation anim = cboNextAnimation.SelectedItem as ObjAnimation;
            if (anim == null)
                return;

            // The binding stops writing while DataSource changes and reads NextState afterwards.
            // Otherwise the index reset caused by repopulating the list would be written into
            // NextState.
            cboNextState.DataBindings[0].DataSourceUpdateMode = DataSourceUpdateMode.Never;

            cboNextState.DataSource = anim.states;
            cboNextState.DisplayMember = "Name";

            cboNextState.DataBindings[0].DataSourceUpdateMode = DataSourceUpdateMode.OnPropertyChanged;
            cboNextState.DataBindings[0].ReadValue();
        }

        /// <summary>
        /// The loop tries New Animation1, New Animation2 and so on until no existing name matches;
        /// with New Animation1 and New Animation2 taken, i ends at 3.
        /// </summary>
        private void cmdAnimationAdd_Click(object sender, EventArgs e)
        {
            string name = "New Animation";
            bool proceed = true;
            int i = 0;
            while (proceed)
            {
                i++;
                proceed = false;
                foreach (ObjAnimation anim in animations)
                    if (anim.Name == name + i.ToString())
                        proceed = true;
            }

            ObjAnimation newAnim = new ObjAnimation();
            newAnim.Name = name + i;
            animations.Add(newAnim);

            // Selecting the new last item and running the selection handler binds the state
            // editors to its empty list before its first state is added.
            txtAnimationName.Enabled = true;
            lstAnimations.SelectedIndex = animations.Count - 1;
            lstAnimations_SelectedIndexChanged(lstAnimations, e);

            // Every new animation starts with one state, linked back to its own animation.
            cmdStateAdd_Click(cmdStateAdd, e);
        }

        /// <summary>
        /// After removal every link is renumbered: links past the removed index drop by one, and
        /// links to the removed animation fall back to animation 0, state 0. Deleting index 2 of
        /// four turns a link to 3 into 2 and a link to 2 into 0, 0.
        /// </summary>
        private void cmdAnimationDelete_Click(object sender, EventArgs e)
        {
            ObjAnimation anim = lstAnimations.SelectedItem as ObjAnimation;
            if (anim == null)
                return;

            if (MessageBox.Show("Delete " + anim.Name + "?", "Confirm", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.No)
                return;

            // Clearing the selection runs the selection handler with no item, which detaches the
            // state list from the animation about to go.
            lstAnimations.SelectedItem = null;
            int index = animations.IndexOf(anim);
            animations.Remove(anim);
            foreach (ObjAnimation anim2 in animations)
            {
                foreach (ObjState state in anim2.states)
                    if (state.NextAnimation > index)
                        state.NextAnimation -= 1;
                    else if (state.NextAnimation == index)
                    {
                        state.NextAnimation = 0;
                        state.NextState = 0;
                    }
            }

            // Selects the animation that moved into the removed slot, or the new last one; when
            // the list is now empty, index - 1 is -1, which leaves nothing selected.
            if (lstAnimations.Items.Count > index)
                lstAnimations.SelectedIndex = index;
            else
                lstAnimations.SelectedIndex = index - 1;

            glPreview.Invalidate();
        }

        /// <summary>
        /// Swaps the selected animation with the one above it; the first animation stays put.
        /// </summary>
        private void cmdAnimationMoveUp_Click(object sender, EventArgs e)
        {
            ObjAnimation anim = lstAnimations.SelectedItem as ObjAnimation;
            if (anim == null)
                return;

            int index = animations.IndexOf(anim);
            if (index <= 0)
                return;

            // Deselecting here and reselecting after the move lets the selection handler rebind
            // the states to the moved animation at its new place.
            lstAnimations.SelectedItem = null;
            // Suspended, the next-link combos write nothing into the current state as the list changes.
            binds.SuspendBinding();
            animations.RemoveAt(index);
            animations.Insert(index - 1, anim);
            // The animation displaced from index-1 now sits at index, so links to it follow, and
            // links to the moved one follow it to index-1.
            foreach (ObjAnimation anim2 in animations)
                foreach (ObjState state in anim2.states)
                    if (state.NextAnimation == index - 1)
                        state.NextAnimation += 1;
                    else if (state.NextAnimation == index)
                        state.NextAnimation -= 1;

            binds.ResumeBinding();
            lstAnimations.SelectedItem = anim;
        }

        /// <summary>
        /// Swaps the selected animation with the one below it; the last animation stays put.
        /// </summary>
        private void cmdAnimationMoveDown_Click(object sender, EventArgs e)
        {
            ObjAnimation anim = lstAnimations.SelectedItem as ObjAnimation;
            if (anim == null)
                return;

            int index = animations.IndexOf(anim);
            if (index >= animations.Count - 1)
                return;

            lstAnimations.SelectedItem = null;
            // Suspended, the next-link combos write nothing into the current state as the list changes.
            binds.SuspendBinding();
            animations.RemoveAt(index);
            animations.Insert(index + 1, anim);
            // The animation displaced from index+1 now sits at index, so links to it move down by
            // one, and links to the moved one follow it to index+1.
            foreach (ObjAnimation anim2 in animations)
                foreach (ObjState state in anim2.states)
                    if (state.NextAnimation == index + 1)
                        state.NextAnimation -= 1;
                    else if (state.NextAnimation == index)
                        state.NextAnimation += 1;

            binds.ResumeBinding();
            lstAnimations.SelectedItem = anim;
        }

        /// <summary>
        /// New states are named as in cmdAnimationAdd_Click, link to their own animation and blend
        /// into the next state over 8 tics by default.
        /// </summary>
        private void cmdStateAdd_Click(object sender, EventArgs e)
        {
            ObjAnimation anim = lstAnimations.SelectedItem as ObjAnimation;
            if (anim == null)
                return;

            string name = "New State";
            bool proceed = true;
            int i = 0;
            while (proceed)
            {
                i++;
                proceed = false;
                foreach (ObjState state in anim.states)
                    if (state.Name == name + i.ToString())
                        proceed = true;
            }

            ObjState newState = new ObjState();
            newState.Name = name + i;
            // The selected animation's index, so a new state's link stays within its own
            // animation.
            newState.NextAnimation = lstAnimations.SelectedIndex;
            newState.LerpToNext = true;
            newState.Tics = 8;
            anim.states.Add(newState);

            // If the previous last state still linked to state 0, it is redirected to the new
            // state, which takes its tics: with states 0 and 1 where state 1 links to 0, adding
            // state 2 makes state 1 link to 2 and copies state 1's tics to state 2.
            if (anim.states.Count > 1 && anim.states[anim.states.Count - 2].NextState == 0)
            {
                anim.states[anim.states.Count - 2].NextState = anim.states.Count - 1;
                newState.Tics = anim.states[anim.states.Count - 2].Tics;
            }

            // Selecting it moves the shared binding, so the editors show the new state.
            lstStates.SelectedItem = newState;
        }

        /// <summary>
        /// Links are renumbered only in states whose NextAnimation is this animation: those past
        /// the removed index drop by one and those to it go to state 0. Removing state 1 of three
        /// turns a link to 2 into 1 and a link to 1 into 0.
        /// </summary>
        private void cmdStateDelete_Click(object sender, EventArgs e)
        {
            ObjAnimation anim = lstAnimations.SelectedItem as ObjAnimation;
            ObjState state = lstStates.SelectedItem as ObjState;
            if (state == null)
                return;

            if (MessageBox.Show("Delete " + state.Name + "?", "Confirm", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.No)
                return;

            // Selection moves to state 0 first, taking the bound editors off the state being
            // removed.
            lstStates.SelectedIndex = 0;
            int index = anim.states.IndexOf(state);
            anim.states.Remove(state);
            foreach (ObjAnimation anim2 in animations)
                foreach (ObjState state2 in anim2.states)
                    if (state2.NextAnimation == animations.IndexOf(anim))
                        if (state2.NextState > index)
                            state2.NextState -= 1;
                        else if (state2.NextState == index)
                            state2.NextState = 0;

            // Selects the state now at the removed index, or the new last one when the removed
            // state was last.
            if (lstStates.Items.Count > index)
                lstStates.SelectedIndex = index;
            else
                lstStates.SelectedIndex = index - 1;

            glPreview.Invalidate();
        }

        /// <summary>
        /// Only the selected animation's states move, and only links into that animation are
        /// renumbered; the first state stays put.
        /// </summary>
        private void cmdStateMoveUp_Click(object sender, EventArgs e)
        {
            ObjState state = lstStates.SelectedItem as ObjState;
            ObjAnimation anim = lstAnimations.SelectedItem as ObjAnimation;
            if (anim == null || state == null)
                return;

            int index = anim.states.IndexOf(state);
            if (index <= 0)
                return;

            // Deselecting here and reselecting the moved state afterwards puts the shared binding
            // back on the same state object at its new index.
            lstStates.SelectedItem = null;
            // Suspended, the next-link combos write nothing into the current state as the list changes.
            binds.SuspendBinding();
            anim.states.RemoveAt(index);
            anim.states.Insert(index - 1, state);

            // The state displaced from index-1 now sits at index, and the moved one at index-1.
            int animIndex = animations.IndexOf(anim);
            foreach (ObjAnimation anim2 in animations)
                foreach (ObjState state2 in anim2.states)
                    if (state2.NextAnimation == animIndex && state2.NextState == index - 1)
                        state2.NextState += 1;
                    else if (state2.NextAnimation == animIndex && state2.NextState == index)
                        state2.NextState -= 1;

            binds.ResumeBinding();
            lstStates.SelectedItem = state;
        }

        /// <summary>
        /// Mirror of cmdStateMoveUp_Click toward the end of the list; the last state stays put.
        /// </summary>
        private void cmdStateMoveDown_Click(object sender, EventArgs e)
        {
            ObjState state = lstStates.SelectedItem as ObjState;
            ObjAnimation anim = lstAnimations.SelectedItem as ObjAnimation;
            if (anim == null || state == null)
                return;

            int index = anim.states.IndexOf(state);
            if (index >= anim.states.Count - 1)
                return;

            lstStates.SelectedItem = null;
            // Suspended, the next-link combos write nothing into the current state as the list changes.
            binds.SuspendBinding();
            anim.states.RemoveAt(index);
            anim.states.Insert(index + 1, state);

            // The state displaced from index+1 now sits at index, and the moved one at index+1.
            int animIndex = animations.IndexOf(anim);
            foreach (ObjAnimation anim2 in animations)
                foreach (ObjState state2 in anim2.states)
                    if (state2.NextAnimation == animIndex && state2.NextState == index + 1)
                        state2.NextState -= 1;
                    else if (state2.NextAnimation == animIndex && state2.NextState == index)
                        state2.NextState += 1;

            binds.ResumeBinding();
            lstStates.SelectedItem = state;
        }

        /// <summary>
        /// Points the preview at the selected state so Paint draws its frame; a null selection
        /// changes nothing.
        /// </summary>
        private void lstStates_SelectedIndexChanged(object sender, EventArgs e)
        {
            ObjState state = lstStates.SelectedItem as ObjState;
            if (state == null)
                return;

            playingAnim = lstAnimations.SelectedIndex;
            playingState = lstStates.SelectedIndex;
            glPreview.Invalidate();
        }

        #region Rendering

        /// <summary>
        /// Sets a pixel-sized orthographic projection, x from 0 at the left to the width and y from
        /// 0 at the bottom to the height, keeping geometry whose depth lies between -1000 and 1000.
        /// </summary>
        private void SetupViewport(bool sprite)
        {
            int w = glPreview.Width;
            int h = glPreview.Height;

            GL.MatrixMode(MatrixMode.Projection);
            GL.LoadIdentity();

            GL.Ortho(0, w, 0, h, -1000, 1000);
            GL.Viewport(0, 0, w, h);
        }

        /// <summary>
        /// Returns an OpenGL texture id for a texture name, loading BUZ images from spritePath and
        /// caching by the path asked for. The name is cut at its first NUL and given a .buz
        /// extension, so skin.tga becomes textures\skin.buz.
        /// </summary>
        private int FetchImage(string texturename)
        {
            string path = spritePath;
            BUZFile file = new BUZFile();

            path += texturename;

            try
            {
                // Names read from fixed-size buffers can carry NUL padding; when there is no NUL,
                // IndexOf gives -1, Substring throws, and the path is kept whole.
                path = path.Substring(0, path.IndexOf("\0"));
            }
            catch (Exception)
            {
            }

            path = System.IO.Path.ChangeExtension(path, "buz");

            if (spriteCache.ContainsKey(path))
            {
                return spriteCache[path];
            }
            string requested = path;

            // The first failure swaps in notex.buz and retries; if that fails too, 0 is returned,
            // which binds the default texture, and nothing is cached, so the load is tried again
            // on the next paint.
            while (true)
            {
                try
                {
                    file.LoadBUZ(BPKManager.GetFile(path));
                }
                catch (Exception)
                {
                    if (!path.EndsWith("notex.buz"))
                    {
                        path = spritePath + "notex.buz";
                    }
                    else
                    {
                        return 0;
                    }
                    continue;
                }
                break;
            }

            // Locking as 32bpp ARGB lays each pixel out in memory as B, G, R, A bytes, which is
            // why the upload names Bgra.
            System.Drawing.Imaging.BitmapData bmpData = file.Image.LockBits(new Rectangle(0, 0, file.Image.Width, file.Image.Height), System.Drawing.Imaging.ImageLockMode.ReadOnly, System.Drawing.Imaging.PixelFormat.Format32bppArgb);
			GL.Enable(EnableCap.Texture2D);
			int textureId = GL.GenTexture();
			GL.BindTexture(TextureTarget.Texture2D, textureId);
			GL.TexImage2D(TextureTarget.Texture2D, 0, PixelInternalFormat.Rgba, bmpData.Width, bmpData.Height, 0, PixelFormat.Bgra, PixelType.UnsignedByte, bmpData.Scan0);
			// Modulate multiplies the texture by the current color, set to white before drawing,
			// so the image shows unchanged.
			GL.TexEnv(TextureEnvTarget.TextureEnv, TextureEnvParameter.TextureEnvMode, (float)All.Modulate);
			GL.TexParameter(TextureTarget.Texture2D, TextureParameterName.TextureMagFilter, (int)All.Linear);
			GL.TexParameter(TextureTarget.Texture2D, TextureParameterName.TextureMinFilter, (int)All.Linear);
			file.Image.UnlockBits(bmpData);

            // The key is the path asked for, so a missing texture's notex.buz stand-in is loaded once.
            spriteCache.Add(requested, textureId);

            return textureId;
        }

        /// <summary>
        /// Draws the frame's sprite image on a square from -1 to 1. info.FileName may hold a
        /// C-style frame placeholder: with sprite%03d.buz and frame 7 the name becomes
        /// sprite007.buz.
        /// </summary>
        private void RenderSprite(int frame)
        {
            string path = spritePath;
            string name = info.FileName.Replace("%d", "{0}");
            name = name.Replace("%02d", "{0:00}");
            name = name.Replace("%03d", "{0:000}");
            name = name.Replace("%04d", "{0:0000}");
            name = string.Format(name, frame);

            path += name;

            // Sprites share spriteCache with FetchImage but are keyed by the full formatted path;
            // a null stream skips the draw for this frame.
            if (!spriteCache.ContainsKey(path))
            {
                System.IO.Stream s = BPKManager.GetFile(path);
                if (s == null)
                    return;

                BUZFile file = new BUZFile();
                file.LoadBUZ(s);

                System.Drawing.Imaging.BitmapData bmpData = file.Image.LockBits(new Rectangle(0, 0, file.Image.Width, file.Image.Height), System.Drawing.Imaging.ImageLockMode.ReadOnly, System.Drawing.Imaging.PixelFormat.Format32bppArgb);
                GL.Enable(EnableCap.Texture2D);
                int textureId = GL.GenTexture();
                GL.BindTexture(TextureTarget.Texture2D, textureId);
                GL.TexImage2D(TextureTarget.Texture2D, 0, PixelInternalFormat.Rgba, bmpData.Width, bmpData.Height, 0, PixelFormat.Bgra, PixelType.UnsignedByte, bmpData.Scan0);
                GL.TexEnv(TextureEnvTarget.TextureEnv, TextureEnvParameter.TextureEnvMode, (float)All.Modulate);
                GL.TexParameter(TextureTarget.Texture2D, TextureParameterName.TextureMagFilter, (int)All.Linear);
                GL.TexParameter(TextureTarget.Texture2D, TextureParameterName.TextureMinFilter, (int)All.Linear);
                file.Image.UnlockBits(bmpData);
                spriteCache.Add(path, textureId);
            }

            int texture = spriteCache[path];

            GL.BindTexture(TextureTarget.Texture2D, texture);
            GL.Color3(Color.White);
            GL.Begin(PrimitiveType.TriangleFan);
            // Texture t runs from 1 at the bottom to 0 at the top, so the image's first row is
            // drawn at the top of the square.
            GL.TexCoord2(0, 1); GL.Vertex2(-1, -1);
            GL.TexCoord2(1, 1); GL.Vertex2(1, -1);
            GL.TexCoord2(1, 0); GL.Vertex2(1, 1);
            GL.TexCoord2(0, 0); GL.Vertex2(-1, 1);
            GL.End();
        }

        /// <summary>
        /// Each vertex gets these transforms in reverse of their listed order: the model-specific
        /// scaling first, then the two rotations, the user scale, the user pan and finally the move
        /// to the horizontal centre of the bottom edge.
        /// </summary>
        private void RenderModel(int frame, int nextFrame)
        {
            SetupViewport(false);

            // Track bar values 1 to 100 map to a scale of 0.1 to 10.
            scalez = trackScale.Value / 10f;

            GL.Color3(Color.White);
            GL.Enable(EnableCap.DepthTest);
            GL.DepthFunc(DepthFunction.Lequal);
            GL.MatrixMode(MatrixMode.Modelview);
            GL.LoadIdentity();

            GL.Translate(glPreview.Width / 2, 0.0f, 0.0f);

            // transy is negated because mouse Y grows downward while this projection's y grows
            // upward.
            GL.Translate(transx, -transy, 0.0f);
            GL.Scale(scalez, scalez, scalez);
            // A horizontal drag (rotatex) turns the model about the vertical axis and a vertical
            // drag (rotatey) about the horizontal one.
            GL.Rotate(rotatex, 0, 1, 0);
            GL.Rotate(rotatey, 1, 0, 0);

            if (md3 != null)
            {
                // MD3 models get a quarter turn and a 1/64 scale, so together with the 8 below
                // they end at 1/8 of their stored size, against 8 times for the other formats.
                GL.Rotate(-90, 0, 1, 0);
                GL.Scale(1 / 64f, 1 / 64f, 1 / 64f);
            }
            GL.Scale(8, 8, 8);

            // With back faces culled, polygon winding decides what is visible, so the reversal of
            // DXS polygons in the constructor changes which of their faces show.
            GL.CullFace(CullFaceMode.Back);
            GL.Enable(EnableCap.CullFace);
            GL.Hint(HintTarget.PerspectiveCorrectionHint, HintMode.Nicest);

            if (md3 != null)
                DrawMD3(frame, nextFrame);
            else if (md2 != null)
                DrawMD2(frame, nextFrame);
            else if (ms3d != null)
                DrawMS3D(frame, nextFrame);
            else if (dxs != null)
                DrawDXS(frame, nextFrame);
        }

        /// <summary>
        /// Draws every polygon of every scene as a triangle fan, regardless of the frame numbers.
        /// The texture is looked up only when a polygon's material ID differs from the previous
        /// polygon's, so runs of one material bind once; a material without a textured first layer
        /// leaves the previous texture bound.
        /// </summary>
        private void DrawDXS(int frame, int nextframe)
        {
            int lastMaterial = -1;
            foreach (SceneObjects.Scene scene in dxs.Scenes)
            {
                foreach (SceneObjects.Primitive prim in scene.Primitives)
                {
                    foreach (SceneObjects.Polygon poly in prim.PolygonList)
                    {
                        if (poly.MID != lastMaterial)
                        {
                            foreach (SceneObjects.MaterialsCategory category in scene.Materials.Categories)
                            {
                                foreach (SceneObjects.Material material in category.Materials)
                                {
                                    if (material.ID == poly.MID)
                                    {
                                        if (material.Layers.Count >= 1 && material.Layers[0].Textures.Count >= 1)
                                            GL.BindTexture(TextureTarget.Texture2D, FetchImage(material.Layers[0].Textures[0].File));
                                        lastMaterial = poly.MID;
                                        break;
                                    }
                                }
                            }
                        }

                        GL.Begin(PrimitiveType.TriangleFan);
                        foreach (SceneObjects.PolyVertex pv in poly.Vertices)
                        {
                            GL.TexCoord2(pv.U0, pv.V0);
                            // Polygon vertices carry their own UVs and refer by VID to positions
                            // in the primitive's shared vertex list.
                            SceneObjects.Vertex v = prim.VertexList.GetVertexFromID(pv.VID);
                            GL.Vertex3(v.X, v.Y, v.Z);
                        }
                        GL.End();
                    }
                }
            }
        }

        /// <summary>
        /// Draws each group with its material's texture as a static mesh, regardless of the frame
        /// arguments. The texture name is a char array, turned into a string whose NUL padding
        /// FetchImage cuts off.
        /// </summary>
        private void DrawMS3D(int frame, int nextframe)
        {
            foreach (MS3DGroup group in ms3d.groups)
            {
                GL.Enable(EnableCap.Texture2D);
                GL.BindTexture(TextureTarget.Texture2D, FetchImage(new string(ms3d.materials[group.matIndex].texture)));

                GL.Begin(PrimitiveType.Triangles);

                foreach (short triIndex in group.indices)
                {
                    MS3DTriangle tri = ms3d.triangles[triIndex];
                    for (int n = 0; n < 3; n++)
                    {
                        int index = tri.vertexIndices[n];
                        GL.TexCoord2(new float[] { tri.s[n], tri.t[n] });

                        MS3DVertex v = ms3d.vertices[index];
                        GL.Vertex3(v.vertex);
                    }
                }

                GL.End();
            }
        }

        /// <summary>
        /// Draws nothing when either frame is past the model's frame count. Each surface binds its
        /// first shader's texture and picks its frame modulo its own frame count, so a surface with
        /// 1 frame shows that frame for every state.
        /// </summary>
        private void DrawMD3(int frame, int nextframe)
        {
            if (frame >= md3.frames.Count)
                return;
            if (nextframe >= md3.frames.Count)
                return;

            GL.Enable(EnableCap.Texture2D);

            foreach (MD3Surface group in md3.surfaces)
            {
                GL.BindTexture(TextureTarget.Texture2D, FetchImage(group.shaders[0].Name));

                GL.Begin(PrimitiveType.Triangles);

                MD3FrameVertices vert = group.frameVertices[frame % group.numFrames];
                MD3FrameVertices nextVert = group.frameVertices[nextframe % group.numFrames];
                MD3Vertex[] verts = vert.vertices;
                MD3Vertex[] nextVerts = nextVert.vertices;

                // The identity mapping keeps each triangle's corners in stored order.
                int[] mapping = { 0, 1, 2 };
                foreach (MD3Triangle tri in group.triangles)
                {
                    for (int n = 0; n < 3; n++)
                    {
                        int index = tri.index[mapping[n]];
                        MD3TexCoord texc = group.texcoords[index];

                        GL.TexCoord2(texc.st);

                        MD3Vertex v = verts[index];
                        if (lerping)
                        {
                            MD3Vertex v2 = nextVerts[index];
                            // t grows from 0 as msPassed counts up from the state's start: with 8
                            // tics the interval is 133 ms, so 66 ms in gives t of about 0.5,
                            // halfway to the next frame.
                            float t = (float)msPassed / tmrPlayback.Interval;
                            // Stored y and z are swapped when drawn, so the model's stored z axis
                            // points up in the preview.
                            GL.Vertex3(v.x + t * (v2.x - v.x), v.z + t * (v2.z - v.z), v.y + t * (v2.y - v.y));
                        }
                        else
                            GL.Vertex3(v.x, v.z, v.y);
                    }
                }

                GL.End();
            }
        }

        /// <summary>
        /// Uses one skin named after the model file with a .buz extension, which FetchImage loads
        /// from spritePath.
        /// </summary>
        private void DrawMD2(int frame, int nextframe)
        {
            if (frame >= md2.frames.Count)
                return;
            if (nextframe >= md2.frames.Count)
                return;

            GL.Enable(EnableCap.Texture2D);
            GL.BindTexture(TextureTarget.Texture2D, FetchImage(System.IO.Path.ChangeExtension(info.FileName, "buz")));

            GL.Begin(PrimitiveType.Triangles);

            MD2Frame curFrame = md2.frames[frame];
            MD2Frame nextFrame = md2.frames[nextframe];
            MD2Triangle[] triangles = md2.triangles;
            MD2TexCoord[] texcoords = md2.texcoords;

            int[] mapping = { 0, 1, 2 };
            try
            {
                foreach (MD2Triangle tri in triangles)
                {
                    for (int n = 0; n < 3; n++)
                    {
                        int index = tri.vertexIndex[mapping[n]];
                        MD2TexCoord texc = texcoords[tri.texCoordIndex[mapping[n]]];

                        // Skin coordinates are in texels and are divided by the skin size: s of
                        // 128 on a 256-wide skin gives 0.5.
                        GL.TexCoord2((float)texc.s / md2.header.skinwidth, (float)texc.t / md2.header.skinheight);

                        MD2Vertex v = curFrame.vertices[index];
                        // Each packed vertex is decoded per axis as scale times stored value plus
                        // translate, with y and z swapped as in DrawMD3.
                        float[] pos = {
                            curFrame.scale[0] * v.x + curFrame.translate[0],
                            curFrame.scale[2] * v.z + curFrame.translate[2],
                            curFrame.scale[1] * v.y + curFrame.translate[1] };

                        if (lerping)
                        {
                            MD2Vertex v2 = nextFrame.vertices[index];
                            float[] pos2 = {
                                nextFrame.scale[0] * v2.x + nextFrame.translate[0],
                                nextFrame.scale[2] * v2.z + nextFrame.translate[2],
                                nextFrame.scale[1] * v2.y + nextFrame.translate[1] };

                            float t = (float)msPassed / tmrPlayback.Interval;
                            GL.Vertex3(pos[0] + t * (pos2[0] - pos[0]), pos[1] + t * (pos2[1] - pos[1]), pos[2] + t * (pos2[2] - pos[2]));
                        }
                        else
                            GL.Vertex3(pos);
                    }
                }
            }
            catch (Exception)
            {
            }

            // End sits after the catch, so the Begin above is closed even when a vertex or texture
            // coordinate lookup throws.
            GL.End();
        }

        /// <summary>
        /// Resolves the shown state's frame and the frame of the state it links to; any lookup
        /// failure, such as no animations or a broken link, shows just the cleared background.
        /// </summary>
        private void glPreview_Paint(object sender, PaintEventArgs e)
        {
            GL.ClearColor(glPreview.BackColor);
            GL.Clear(ClearBufferMask.ColorBufferBit | ClearBufferMask.DepthBufferBit);

            int frame = 0;
            int nextFrame = 0;
            try
            {
                ObjAnimation anim = animations[playingAnim];
                ObjState state = anim.states[playingState];
                frame = state.Frame;
                nextFrame = animations[state.NextAnimation].states[state.NextState].Frame;
            }
            catch (Exception)
            {
                glPreview.SwapBuffers();
                return;
            }

            // The sprite path uses only the current frame and never blends.
            if (info.Sprite)
                RenderSprite(frame);
            else
                RenderModel(frame, nextFrame);

            glPreview.SwapBuffers();
        }

        #endregion

        #region Preview animation

        /// <summary>
        /// tmrPlayback steps to the linked state when a state's time is up, tmrLerp only repaints,
        /// and lastTime marks when the current state started.
        /// </summary>
        private Timer tmrPlayback = new Timer();
        private Timer tmrLerp = new Timer();
        private DateTime lastTime = DateTime.Now;

        /// <summary>
        /// Starts from the selected state; later steps follow each state's NextAnimation and
        /// NextState.
        /// </summary>
        private void cmdPreviewPlay_Click(object sender, EventArgs e)
        {
            ObjState state = lstStates.SelectedItem as ObjState;
            if (state == null)
                return;

            cmdPreviewPlay.Enabled = false;
            cmdPreviewStop.Enabled = true;
            tmrPlayback.Enabled = true;

            NextFrame(lstAnimations.SelectedIndex, lstStates.SelectedIndex);
        }

        /// <summary>
        /// Also the way out of playback for negative tics and broken links; with no state selected
        /// it stops without repainting.
        /// </summary>
        private void cmdPreviewStop_Click(object sender, EventArgs e)
        {
            tmrLerp.Enabled = false;
            tmrPlayback.Enabled = false;
            cmdPreviewPlay.Enabled = true;
            cmdPreviewStop.Enabled = false;
            lerping = false;

            ObjState state = lstStates.SelectedItem as ObjState;
            if (state == null)
                return;

            glPreview.Invalidate();
        }

        /// <summary>
        /// An index failure while following the links stops playback rather than throwing from the
        /// timer.
        /// </summary>
        private void tmrPlayback_Tick(object sender, EventArgs e)
        {
            try
            {
                ObjAnimation anim = animations[playingAnim];
                ObjState state = anim.states[playingState];

                NextFrame(state.NextAnimation, state.NextState);
            }
            catch (Exception)
            {
                cmdPreviewStop_Click(sender, e);
                return;
            }
        }

        private void tmrLerp_Tick(object sender, EventArgs e)
        {
            // Elapsed time since NextFrame started the current state, which the draw methods
            // divide by the playback interval.
            msPassed = (int)(DateTime.Now - lastTime).TotalMilliseconds;
            glPreview.Invalidate();
        }

        /// <summary>
        /// Makes the given state current: its tics, read as sixtieths of a second, set the playback
        /// interval, and its LerpToNext turns blending on. 8 tics gives 8000 / 60 = 133 ms.
        /// </summary>
        private void NextFrame(int nextAnimation, int nextState)
        {
            try
            {
                ObjAnimation anim = animations[nextAnimation];
                ObjState state = anim.states[nextState];
                int interval = state.Tics * 1000 / 60;
                // The timer's Interval refuses values below 1, so 0 or negative tics are raised to
                // 1 ms; -1 tics would give -16.
                if (interval < 1)
                    interval = 1;
                tmrPlayback.Interval = interval;
                lerping = state.LerpToNext;
                tmrLerp.Enabled = lerping;

                msPassed = 0;
                lastTime = DateTime.Now;

                // A negative tic count shows the state and then stops playback, holding it on
                // screen.
                if (state.Tics < 0)
                    cmdPreviewStop_Click(cmdPreviewStop, new EventArgs());

                playingAnim = nextAnimation;
                playingState = nextState;
                glPreview.Invalidate();
            }
            catch (Exception)
            {
                // A broken link stops playback.
                cmdPreviewStop_Click(cmdPreviewStop, new EventArgs());
            }
        }

        #endregion

        #region Textures

        /// <summary>
        /// Maps a path to its OpenGL texture id for both model textures and sprite frames; entries
        /// are never removed here.
        /// </summary>
        private Dictionary<string, int> spriteCache = new Dictionary<string, int>();

        #endregion

        #region Transformation
        private float scalez = 1.0f;

        /// <summary>
        /// -1 means no drag point yet, so the first move of a drag only records a position.
        /// </summary>
        private float oldX = -1f;
        private float oldY = -1f;
		private void glPreview_MouseMove (object sender, MouseEventArgs e)
		{
            if (e.Button == MouseButtons.Left)
            {
                // Each move adds the pixel distance since the last one, so a 10-pixel rightward
                // drag adds 10 degrees to rotatex, or 10 pixels to transx with the right button.
                if (oldX != -1 && oldY != -1)
                {
                    rotatex += (e.X - oldX);
                    rotatey += (e.Y - oldY);
                    glPreview.Invalidate();
                }

                oldX = e.X;
                oldY = e.Y;
            }
            else if (e.Button == MouseButtons.Right)
            {
                if (oldX != -1 && oldY != -1)
                {
                    transx += (e.X - oldX);
                    transy += (e.Y - oldY);
                    glPreview.Invalidate();
                }

                oldX = e.X;
                oldY = e.Y;
            }
        }
        
        private void glPreview_MouseWheel (object sender, MouseEventArgs e)
		{
            // A standard wheel notch has a Delta of 120, which integer division turns into a step
            // of 1, or 0.1 in scale; the result is clamped to the track bar's range.
            int v = trackScale.Value + e.Delta / 100;
            if (v < trackScale.Minimum) v = trackScale.Minimum;
            if (v > trackScale.Maximum) v = trackScale.Maximum;
			trackScale.Value = v;
            glPreview.Invalidate();
        }

        /// <summary>
        /// Forgetting the last point keeps the next drag from jumping by the distance moved between
        /// drags.
        /// </summary>
        private void glPreview_MouseUp(object sender, MouseEventArgs e)
        {
            oldX = oldY = -1;
        }

        private void cmdBackColor_Click (object sender, EventArgs e)
		{
			// The dialog starts at the current color; the button face is kept in step with
			// glPreview's background, which Paint clears to.
			using (ColorDialog d = new ColorDialog ())
			{
                d.Color = cmdBackColor.BackColor;
			    if (d.ShowDialog () == DialogResult.OK)
                {
                    glPreview.BackColor = d.Color;
                    cmdBackColor.BackColor = d.Color;
                    glPreview.Invalidate();
                }
			}
        }
        
        private void cmdResetTransformations_Click (object sender, EventArgs e)
		{
            // The drag point is cleared too, so a drag in progress restarts from the next move.
            oldX = oldY = -1;

            rotatex = rotatey = 0;
            transx = transy = 0;

            // RenderModel takes the scale from the track bar, whose 10 gives 1.0.
            trackScale.Value = 10;

            glPreview.Invalidate();
        }

        #endregion

        /// <summary>
        /// Only repaints; RenderModel reads the scale from the track bar itself.
        /// </summary>
        private void trackScale_Scroll(object sender, EventArgs e)
        {
            glPreview.Invalidate();
        }

        #region Quake 3 import

        /// <summary>
        /// Appends one animation per config line with at least six space-separated fields, read as
        /// first frame, frame count, loop frame count and frames per second, with the name taken
        /// from the sixth field or the next usable one. Lines with zero frames are skipped, and a
        /// line that fails to parse, for example with 0 fps, is dropped by the inner catch while
        /// later lines still load.
        /// </summary>
        private void ParseQ3Animation(string filename)
        {
            using (System.IO.TextReader reader = new System.IO.StreamReader(filename))
            {
                try
                {
                    string line;
                    while ((line = reader.ReadLine()) != null)
                    {
                        // Tabs become spaces but runs of spaces stay, giving empty fields; the
                        // name loop below steps over them, while an empty field among the first
                        // four fails the parse and drops the line.
                        string[] parts = line.Trim().Replace("\t", " ").Split(' ');
                        if (parts.Length < 6)
                            continue;

                        try
                        {
                            int firstFrame = int.Parse(parts[0]);
                            int numFrames = int.Parse(parts[1]);
                            int loopFrames = int.Parse(parts[2]);
                            int fps = int.Parse(parts[3]);
                            if (numFrames == 0)
                                continue;

                            string name = parts[5];
                            int i = 6;
                            // If the fields run out, parts[i++] throws and the line is dropped.
                            while (name.Trim().Length <= 0 || name.Trim() == "//")
                                name = parts[i++];

                            ObjAnimation anim = new ObjAnimation();
                            anim.Name = name;
                            // The animation is added before its states so animations.Count - 1 is
                            // its own index for their links.
                            animations.Add(anim);

                            for (int k = 0; k < numFrames; k++)
                            {
                                ObjState state = new ObjState();
                                state.Name = "State" + k;
                                state.NextAnimation = animations.Count - 1;
                                state.LerpToNext = true;
                                state.Frame = firstFrame + k;
                                // Integer tics at 60 per second: 20 fps gives 3 tics, 15 fps gives
                                // 4, and any rate above 60 gives 0.
                                state.Tics = 60 / fps;
                                // The last state jumps to state index loopFrames (state 0 when all
                                // frames loop), and every other state goes to the next one.
                                if (k == numFrames - 1)
                                    state.NextState = loopFrames % numFrames;
                                else
                                    state.NextState = k + 1;
                                anim.states.Add(state);
                            }
                        }
                        catch (Exception)
                        {
                        }
                    }
                }
                catch (Exception)
                {
                }
            }
        }

        /// <summary>
        /// Imported animations are appended after the existing ones, so existing links keep their
        /// indexes.
        /// </summary>
        private void cmdImportQ3_Click(object sender, EventArgs e)
        {
            using (OpenFileDialog d = new OpenFileDialog())
            {
                d.Filter = "Quake 3 CFG Files (*.CFG)|*.cfg";
                if (d.ShowDialog() == DialogResult.OK)
                    ParseQ3Animation(d.FileName);
            }
        }

        #endregion

        /// <summary>
        /// Shows the full text of the item under the cursor as a tooltip, setting it only when the
        /// text differs; away from any item the tooltip is cleared.
        /// </summary>
        private void ListBox_MouseMove(object sender, MouseEventArgs e)
        {
            ListBox list = sender as ListBox;
            int index = list.IndexFromPoint(e.Location);
            if (index != ListBox.NoMatches && index < list.Items.Count)
            {
                if (toolTip1.GetToolTip(list) != list.Items[index].ToString())
                    toolTip1.SetToolTip(list, list.Items[index].ToString());
            }
            else
                toolTip1.SetToolTip(list, string.Empty);
        }

        private void saveToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Saves in place when the config already has a file name, otherwise goes through
            // SaveZALRATOR.
            if (Program.configFile.FileName != null)
                Program.configFile.Save();
            else
                Program.SaveZALRATOR();
        }

        /// <summary>
        /// Always goes through SaveZALRATOR, even when the config already has a file name.
        /// </summary>
        private void saveAsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Program.SaveZALRATOR();
        }
    }
}
