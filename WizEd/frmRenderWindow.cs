/*
 * Hosts an OpenTK GL control and draws an editor scene into it. The scene has a ground grid, the
 * primitives of the current DXS scene textured with material icons, and the current BOP's object
 * spawns drawn from cached MD3, MD2, MS3D or DXS models. Wireframe highlights are drawn over that
 * for selection and hover. Each mouse move picks one hovered vertex, polygon, edge or object
 * according to Selection.SelectMode, and a left button release toggles it in the matching
 * Selection list and shows it in the main form's property grid. Right drags move or turn the
 * camera, left and middle drags rotate selected objects in Object mode, and a left click can spawn
 * an object on a hit polygon. The camera fields become _cameraMatrix on each render, and picking
 * reads the GL matrices back, so it relies on a render having run since the camera last changed.
 */
using System;
using System.IO;
using System.Linq;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;

using OpenTK;
using OpenTK.Graphics;
using OpenTK.Graphics.OpenGL;
using OpenTK.Input;
using MouseEventArgs = System.Windows.Forms.MouseEventArgs;
using Color = System.Drawing.Color;
using System.Drawing.Imaging;

using Model.MS3D;
using Model.MD3;
using Model.MD2;
using File.BOP;
using File.ZALRATOR;
using Image.BUZ;
using WizEd.Core;
using DeleDCE.Core.SceneObjects;

namespace WizEd
{
	/// <summary>
	/// The docked GLControl fills the whole form, and every drawing and input path starts from one
	/// of its events, which InitializeComponent wires up.
	/// </summary>
	public class frmRenderWindow : Form
	{
		#region Variables
		/// <summary>
		/// Set by the control's Load handler; Paint and Resize do nothing until then, so no GL call
		/// runs before the context exists.
		/// </summary>
		private bool _isLoaded = false;
		private bool _isLeftMouseDown = false;
		private bool _isRightMouseDown = false;
		private bool _isMiddleMouseDown = false;
		/// <summary>
		/// Both modifier flags come only from glControl key events, so they hold the state seen at
		/// the last key event this control received.
		/// </summary>
		private bool _isShiftDown = false;
		private bool _isCtrlDown = false;
		/// <summary>
		/// Rebuilt from _location, _facing and _pitch at the start of every RenderScene; vertex
		/// picking in MouseMove reuses it directly.
		/// </summary>
		private Matrix4 _cameraMatrix;
		/// <summary>
		/// Eye position in world units; Load puts it at (0, 1, 3) and right drags move it.
		/// </summary>
		private Vector3 _location;
		private Vector3 _up = Vector3.UnitY;
		/// <summary>
		/// Camera tilt, changed by 0.01 per pixel of vertical right drag with no clamp; RenderScene
		/// halves it before taking the sine.
		/// </summary>
		private float _pitch = 0;
		/// <summary>
		/// Heading in radians around the Y axis; 0 looks along +X and PI/2 along +Z, because the
		/// look vector is (cos, ?, sin).
		/// </summary>
		private float _facing = 0;
		/// <summary>
		/// Despite the name, the drag handlers overwrite this after every processed move, so each
		/// delta is measured from the previous mouse event, not from the press.
		/// </summary>
		private Point _mouseDownPosition = new Point();
        /// <summary>
        /// Only UpdateCaption reads this; the projection loaded by SetupViewport is the perspective
        /// one whatever the mode.
        /// </summary>
        private int _viewMode = 0;

        /// <summary>
        /// Setting the mode immediately retitles the window through UpdateCaption.
        /// </summary>
        public int ViewMode
        {
            get { return _viewMode; }
            set 
            { 
                _viewMode = value;
                UpdateCaption();
            }
        }

        /// <summary>
        /// Values other than 1, 2 and 3 leave Text unchanged, so mode 0 keeps the designer caption
        /// "3D View".
        /// </summary>
        private void UpdateCaption()
        {
            switch (ViewMode)
            {
                case 1:
                    this.Text = "Top View"; //ortho
                    break;
                case 2:
                    this.Text = "Front View"; //ortho
                    break;
                case 3:
                    this.Text = "Side View"; //ortho
                    break;
                default:
                    break;
            }
        }

		//Other
        private frmMain MainForm;

		//Other Stuff
		private Vertex selectedVert = null; //the moused-over vertex
		/// <summary>
		/// The hover fields are cleared on every mouse move and refilled for the current selection
		/// mode; MouseUp turns whichever one is set into a selection.
		/// </summary>
		private Polygon selectedPoly = null;
		private Primitive selectedPrimitive = null;

        private ObjSpawn selectedObject = null;

        private Edge selectedEdge = null;

        /// <summary>
        /// Point where the mouse ray last hit a polygon in Edge mode; drawn as a green point by
        /// RenderWireframePrimitives.
        /// </summary>
        private Vector3 debugPoint = new Vector3();

        private bool placedObject = false;

        //Lookat
        private Vector3 lookatPoint = new Vector3(0, 0, 1);
        private Vector3 lookatDir = new Vector3(0, 0, 1);

		//Texture caching
		private Dictionary<int, int> textureCache = new Dictionary<int, int>();
		//Model caching
		private Dictionary<string, object> modelCache = new Dictionary<string, object>();
        /// <summary>
        /// Maps a resolved sprite path, already forced to a .buz extension, to its GL texture name,
        /// so several spawns or materials naming the same file share one upload.
        /// </summary>
        private Dictionary<string, int> spriteCache = new Dictionary<string, int>();
        /// <summary>
        /// Maps a model filename to a compiled display list; every spawn using that file replays
        /// the same list under its own matrix.
        /// </summary>
        private Dictionary<string, int> dispListCache = new Dictionary<string, int>();
        /// <summary>
        /// Both folders are relative and are prefixed to names before BPKManager looks them up.
        /// </summary>
        private string spritePath = @"textures\";
        private string modelPath = @"models\";
		#endregion

		/// <summary>
		/// World units moved per mouse-move event when Shift or Ctrl right-drags; drag length does
		/// not scale it.
		/// </summary>
		public float speedFactor = 20;

		#region Constructor
		/// <summary>
		/// The main form is kept for the placement checkbox and translate text box that MouseDown
		/// reads.
		/// </summary>
		public frmRenderWindow(frmMain main)
		{
			MainForm = main;
			InitializeComponent();
		}
		#endregion

		//Loading and Rendering
		#region Load
		private void glControl_Load(object sender, EventArgs e)
		{
			// The flag is raised first so later Paint and Resize events are handled; the camera
			// starts at (0, 1, 3) facing +X.
			_isLoaded = true;
			_cameraMatrix = Matrix4.Identity;
			_location = new Vector3(0, 1, 3);
			_mouseDownPosition = new Point();

			GL.ClearColor(Color.LightGray);
            // Viewport and projection depend on the control's size, so they are set here and again
            // on every resize.
            SetupViewport();
		}
        #endregion

		#region Viewport
		private void SetupViewport()
		{
			// GL calls act on the current context, so this view's context is made current before
			// its viewport is set.
			glControl.MakeCurrent();
			GL.Viewport(0, 0, glControl.Width, glControl.Height);
			SetPerspective();
		}

		private void SetPerspective()
		{
			// 45 degree vertical field of view, aspect from the control's pixel size, and depth
			// from 1 to 30000 units; e.g. an 800x600 control gives aspect 1.333.
			Matrix4 perspective = Matrix4.CreatePerspectiveFieldOfView(MathHelper.PiOver4, (float)glControl.Width / (float)glControl.Height, 1.0f, 30000.0f);
			GL.MatrixMode(MatrixMode.Projection);
			GL.LoadMatrix(ref perspective);
		}

		private void SetOrthographic()
		{
			GL.MatrixMode(MatrixMode.Projection);
			GL.LoadIdentity();
			// Maps one unit to one pixel with the origin at the bottom left, and depth 0 to 100.
			GL.Ortho(0, glControl.Width, 0, glControl.Height, 0, 100);
			GL.MatrixMode(MatrixMode.Modelview);
		}
		#endregion

		#region Paint
		private void glControl_Paint(object sender, PaintEventArgs e)
		{
			if (!_isLoaded) return;
			RenderScene();
		}
		#endregion

		#region Rendering
		/// <summary>
		/// Rebuilds the camera, clears colour and depth, draws every pass in a fixed order and
		/// presents the frame.
		/// </summary>
		private void RenderScene()
		{
			glControl.MakeCurrent();

			// The horizontal part of the look vector always has length 1 and the vertical part is
			// sin(pitch/2), so tilt is atan(sin(pitch/2)); e.g. pitch PI gives y = 1, a 45 degree
			// upward look, which is also the steepest possible.
			lookatPoint = new Vector3((float)Math.Cos(_facing), (float)Math.Sin(_pitch / 2.0f), (float)Math.Sin(_facing));
			lookatDir = lookatPoint;
			lookatDir.Normalize();
			// LookAt only needs the direction from eye to target, so the non-unit lookatPoint is
			// fine here.
			_cameraMatrix = Matrix4.LookAt(_location, _location + lookatPoint, _up);

			GL.MatrixMode(MatrixMode.Modelview);
			GL.Clear(ClearBufferMask.ColorBufferBit | ClearBufferMask.DepthBufferBit);
			// The camera matrix stays on the modelview stack after the passes pop their own
			// matrices, and UnProjectMouse reads it back from there.
			GL.LoadMatrix(ref _cameraMatrix);

			// Filled geometry is drawn first with depth testing. The overlays come after, and each
			// pass sets the state it needs, such as depth test, culling and polygon mode, so
			// changing the order changes what shows through what.
			GL.PushMatrix();
			RenderGrid();
			RenderTexturedPrimitives();
			RenderObjects();
			RenderWireframePrimitives();
			RenderWireframeObjects();
			GL.PopMatrix();

			// The control is double buffered, so nothing drawn appears until the buffers are
			// swapped.
			glControl.SwapBuffers();
		}

		/// <summary>
		/// Draws lines on the y = 0 plane every GridSize units out to 256 in both directions along
		/// X and Z. For example, GridSize 16 gives offsets 0, 16, ... 256, which is 17 passes of
		/// four lines each. Offset 0 draws the centre lines twice.
		/// </summary>
		private void RenderGrid()
		{
			float gridSize = Global.Instance.GridSize;
			double extent = 256.0;
			double offset = 0.0;

			// Colour is set once before the loop and carries through every Begin/End pair.
			GL.Color3(0.7f, 0.7f, 0.7f);
			while (offset <= extent)
			{
				GL.Begin(PrimitiveType.Lines);
				GL.Vertex3(offset, 0.0, -extent);
				GL.Vertex3(offset, 0.0, extent);
				GL.Vertex3(-offset, 0.0, -extent);
				GL.Vertex3(-offset, 0.0, extent);
				GL.Vertex3(-extent, 0.0, offset);
				GL.Vertex3(extent, 0.0, offset);
				GL.Vertex3(-extent, 0.0, -offset);
				GL.Vertex3(extent, 0.0, -offset);
				GL.End();
				offset += gridSize;
			}

			//Axes
			GL.Begin(PrimitiveType.Lines);
			// The Z axis is drawn bluish and the X axis reddish over the grid lines at offset 0.
			GL.Color3(0.4f, 0.4f, 0.7f);
			GL.Vertex3(0.0, 0.0, -extent);
			GL.Vertex3(0.0, 0.0, extent);
			GL.Color3(0.7f, 0.4f, 0.4f);
			GL.Vertex3(-extent, 0.0, 0.0);
			GL.Vertex3(extent, 0.0, 0.0);
			GL.End();
		}

		/// <summary>
		/// Deletes only the material icon textures; spriteCache entries stay, and the next
		/// RenderTexturedPrimitives rebuilds icons for every material it meets.
		/// </summary>
		public void ClearMaterials()
		{
			// Texture names belong to the context, so this view's context must be current for the
			// deletes to reach the right textures.
			glControl.MakeCurrent();
			GL.DeleteTextures(textureCache.Count, textureCache.Values.ToArray());
			textureCache.Clear();
		}

		/// <summary>
		/// Resolves a texture name to a GL texture: prefix the sprite folder, cut at the first NUL,
		/// force a .buz extension, then return the cached texture or load it through BPKManager,
		/// falling back to notex.buz. Returns 0 when even the fallback fails, which binds no
		/// texture.
		/// </summary>
		private int FetchImage(string texturename)
		{
			string path = spritePath;
			BUZFile buz = new BUZFile();
			path += texturename;

			try
			{
				// Names coming from fixed-size char arrays carry trailing NULs, e.g.
				// "wall.tga\0\0" becomes "wall.tga"; with no NUL, IndexOf gives -1, Substring
				// throws, and the catch keeps the path unchanged.
				path = path.Substring(0, path.IndexOf('\0'));
			}
			catch (Exception)
			{
			}
			path = Path.ChangeExtension(path, "buz");

			// The lookup uses the requested path, while a fallback result is stored under the
			// notex path, so a missing file is retried on every call.
			if (spriteCache.ContainsKey(path))
				return spriteCache[path];

			// At most two attempts: the requested file, then the placeholder; failing the
			// placeholder itself ends the loop with 0.
			while (true)
			{
				try
				{
					buz.LoadBUZ(BPKManager.GetFile(path));
				}
				catch (Exception)
				{
					//Fall back to the placeholder texture
					if (!path.EndsWith("notex.buz"))
					{
						path = spritePath + "notex.buz";
						continue;
					}
					return 0;
				}
				break;
			}

			// Format32bppArgb is stored as B, G, R, A bytes in memory on little-endian machines,
			// which is why the upload below says Bgra.
			BitmapData data = buz.Image.LockBits(new Rectangle(0, 0, buz.Image.Width, buz.Image.Height), ImageLockMode.ReadOnly, System.Drawing.Imaging.PixelFormat.Format32bppArgb);

			// The texture is left bound after upload, so callers that bind the returned name again
			// just rebind the same one.
			GL.Enable(EnableCap.Texture2D);
			int texture = GL.GenTexture();
			GL.BindTexture(TextureTarget.Texture2D, texture);
			GL.TexImage2D(TextureTarget.Texture2D, 0, PixelInternalFormat.Rgba, data.Width, data.Height, 0, OpenTK.Graphics.OpenGL.PixelFormat.Bgra, PixelType.UnsignedByte, data.Scan0);
			// Modulate multiplies the texture by the current colour, so the white set by the
			// render passes shows it unchanged and vertex colours tint it.
			GL.TexEnv(TextureEnvTarget.TextureEnv, TextureEnvParameter.TextureEnvMode, (float)TextureEnvMode.Modulate);
			GL.TexParameter(TextureTarget.Texture2D, TextureParameterName.TextureMinFilter, (int)TextureMinFilter.Linear);
			GL.TexParameter(TextureTarget.Texture2D, TextureParameterName.TextureMagFilter, (int)TextureMagFilter.Linear);
			buz.Image.UnlockBits(data);

			if (!spriteCache.ContainsKey(path))
				spriteCache.Add(path, texture);

			return texture;
		}

		/// <summary>
		/// Draws every object spawn of the current BOP as a model placed by its position, angle, up
		/// vector and radius; models and their display lists are built on first use and reused
		/// after that.
		/// </summary>
		private void RenderObjects()
		{
			GL.Color3(Color.White);
			GL.Enable(EnableCap.Texture2D);
			GL.Enable(EnableCap.DepthTest);
			GL.Enable(EnableCap.CullFace);
			GL.PolygonMode(MaterialFace.FrontAndBack, PolygonMode.Fill);
			GL.CullFace(CullFaceMode.Back);

			GL.PushMatrix();
			// Stack depth after the outer push, so the catch can pop exactly the matrices a failed
			// object left behind.
			int depth = GL.GetInteger(GetPName.ModelviewStackDepth);
			foreach (ObjSpawn obj in Global.Instance.CurrentBOP.objSpawns)
			{
				string filename = obj.Filename;
				float radius = obj.Radius;
				float scale = 1.0f;

				// Filename falls back first to the ObjInfo found by MapNum, which also supplies
				// the radius, and then to unknown.md3 with radius 16; an ObjInfo with an empty
				// filename still ends on unknown.md3, with radius reset to 16.
				if (filename == null || filename.Length <= 0)
				{
					ObjInfo info = Global.Instance.GetObjInfoByMapnum(obj.MapNum);
					if (info != null)
					{
						filename = info.FileName;
						radius = info.Radius;
					}
				}
				if (string.IsNullOrEmpty(filename))
				{
					filename = "unknown.md3";
					radius = 16.0f;
				}

				// Lowercased so ".MD3" and ".md3" take the same branch; any other extension draws
				// nothing for that spawn.
				string extension = Path.GetExtension(filename).ToLower();
				// Scale stays 1 for every spawn; size differences come only through the radius
				// passed in.
				Matrix4 objMatrix = Utility.CreateObjectMatrix(obj.Position[0], obj.Position[1], obj.Position[2],
					obj.Angle[0], obj.Angle[1], obj.Angle[2], obj.Up[0], obj.Up[1], obj.Up[2], radius, scale);

				// An exception while loading or drawing one object skips only that object; the
				// rest are still drawn. When the stream is null nothing is cached, so the file is
				// asked for again on every frame. A model that throws part-way leaves its Begin,
				// display list and pushed matrices open, and the catch closes them.
				try
				{
					if (extension == ".md3")
					{
						object model = null;
						// Parsed models are cached by filename, so each file is read and parsed
						// once for all spawns that use it.
						if (!modelCache.TryGetValue(filename, out model))
						{
							Stream stream = BPKManager.GetFile(modelPath + filename);
							// continue inside the try still advances the foreach; nothing was
							// pushed yet, so the stack stays balanced.
							if (stream == null)
								continue;
							model = new MD3File(stream);
							modelCache.Add(filename, model);
						}

						GL.PushMatrix();
						GL.MultMatrix(ref objMatrix);
						int list = 0;
						// CompileAndExecute records and draws in one pass, so the first spawn
						// using a file is visible on the frame its list is built. Every list holds
						// frame 0 only.
						if (!dispListCache.TryGetValue(filename, out list))
						{
							list = GL.GenLists(1);
							GL.NewList(list, ListMode.CompileAndExecute);
							DrawMD3((MD3File)model, 0, 0);
							GL.EndList();
							dispListCache.Add(filename, list);
						}
						else
						{
							GL.CallList(list);
						}
						GL.PopMatrix();
					}
					else if (extension == ".md2")
					{
						object model = null;
						if (!modelCache.TryGetValue(filename, out model))
						{
							Stream stream = BPKManager.GetFile(modelPath + filename);
							if (stream == null)
								continue;
							model = new MD2File(stream);
							modelCache.Add(filename, model);
						}

						GL.PushMatrix();
						GL.MultMatrix(ref objMatrix);
						int list = 0;
						if (!dispListCache.TryGetValue(filename, out list))
						{
							list = GL.GenLists(1);
							GL.NewList(list, ListMode.CompileAndExecute);
							// The MD2 skin name is the model filename with a .buz extension, which
							// FetchImage then looks up under the sprite folder, e.g. "orc.md2"
							// becomes "textures\orc.buz".
							string texFilename = Path.ChangeExtension(filename, "buz");
							DrawMD2((MD2File)model, 0, 0, texFilename);
							GL.EndList();
							dispListCache.Add(filename, list);
						}
						else
						{
							GL.CallList(list);
						}
						GL.PopMatrix();
					}
					else if (extension == ".ms3d")
					{
						object model = null;
						if (!modelCache.TryGetValue(filename, out model))
						{
							Stream stream = BPKManager.GetFile(modelPath + filename);
							if (stream == null)
								continue;
							model = new MS3DFile(stream);
							modelCache.Add(filename, model);
						}

						GL.PushMatrix();
						GL.MultMatrix(ref objMatrix);
						int list = 0;
						if (!dispListCache.TryGetValue(filename, out list))
						{
							list = GL.GenLists(1);
							GL.NewList(list, ListMode.CompileAndExecute);
							DrawMS3D((MS3DFile)model, 0, 0);
							GL.EndList();
							dispListCache.Add(filename, list);
						}
						else
						{
							GL.CallList(list);
						}
						GL.PopMatrix();
					}
					else if (extension == ".dxs")
					{
						object model = null;
						if (!modelCache.TryGetValue(filename, out model))
						{
							DXSFile dxs = new DXSFile();
							Stream stream = BPKManager.GetFile(modelPath + filename);
							if (stream == null)
								continue;
							dxs.Open(stream);

							//Reverse the winding order of every polygon
							foreach (Scene scene in dxs.Scenes)
							{
								foreach (Primitive primitive in scene.Primitives)
								{
									foreach (Polygon poly in primitive.PolygonList)
									{
										// Copying then inserting each vertex at index 0 reverses
										// the list in place, e.g. [a, b, c] becomes [c, b, a].
										// Because the result is cached, this runs once per file.
										PolyVertex[] vertices = new PolyVertex[poly.Vertices.Count];
										poly.Vertices.CopyTo(vertices, 0);
										poly.Vertices.Clear();
										foreach (PolyVertex pv in vertices)
										{
											poly.Vertices.Insert(0, pv);
										}
									}
								}
							}
							modelCache.Add(filename, dxs);
							model = dxs;
						}

						GL.PushMatrix();
						GL.MultMatrix(ref objMatrix);
						int list = 0;
						if (!dispListCache.TryGetValue(filename, out list))
						{
							list = GL.GenLists(1);
							GL.NewList(list, ListMode.CompileAndExecute);
							DrawDXS((DXSFile)model, 0, 0);
							GL.EndList();
							dispListCache.Add(filename, list);
						}
						else
						{
							GL.CallList(list);
						}
						GL.PopMatrix();
					}
				}
				catch (Exception)
				{
					GL.End();
					GL.EndList();
					// Pops until the depth recorded before the loop, however many pushes the
					// failed object had made.
					while (GL.GetInteger(GetPName.ModelviewStackDepth) > depth)
						GL.PopMatrix();
				}
			}
			GL.PopMatrix();
		}

		/// <summary>
		/// Draws every polygon of every scene as a triangle fan, binding the first texture of the
		/// polygon's material only when the material ID differs from the previous polygon's.
		/// </summary>
		private void DrawDXS(DXSFile dxs, int frame, int nextframe)
		{
			int currentMaterial = -1;
			foreach (Scene scene in dxs.Scenes)
			{
				foreach (Primitive primitive in scene.Primitives)
				{
					foreach (Polygon poly in primitive.PolygonList)
					{
						// currentMaterial starts at -1 so the first polygon always looks its
						// material up; a material with no layer or texture still updates it,
						// leaving the earlier texture bound.
						if (poly.MID != currentMaterial)
						{
							foreach (MaterialsCategory category in scene.Materials.Categories)
							{
								foreach (Material material in category.Materials)
								{
									if (material.ID == poly.MID)
									{
										if (material.Layers.Count >= 1 && material.Layers[0].Textures.Count >= 1)
										{
											GL.BindTexture(TextureTarget.Texture2D, FetchImage(material.Layers[0].Textures[0].File));
										}
										currentMaterial = poly.MID;
										break;
									}
								}
							}
						}

						// A fan from the first vertex is correct for convex polygons; a quad [a,
						// b, c, d] becomes triangles abc and acd.
						GL.Begin(PrimitiveType.TriangleFan);
						foreach (PolyVertex pv in poly.Vertices)
						{
							GL.TexCoord2(pv.U0, pv.V0);
							Vertex v = primitive.VertexList.GetVertexFromID(pv.VID);
							GL.Vertex3(v.X, v.Y, v.Z);
						}
						GL.End();
					}
				}
			}
		}

		/// <summary>
		/// Each group binds the texture of its material and draws its triangles; group.indices name
		/// triangles, and each triangle names three vertices and carries its own s and t per
		/// corner.
		/// </summary>
		private void DrawMS3D(MS3DFile ms3d, int frame, int nextframe)
		{
			foreach (MS3DGroup group in ms3d.groups)
			{
				GL.Enable(EnableCap.Texture2D);
				// The material texture is a char array; new string keeps any NUL padding, which
				// FetchImage cuts off.
				GL.BindTexture(TextureTarget.Texture2D, FetchImage(new string(ms3d.materials[(int)group.matIndex].texture)));
				GL.Begin(PrimitiveType.Triangles);
				foreach (short index in group.indices)
				{
					MS3DTriangle triangle = ms3d.triangles[index];
					for (int i = 0; i < 3; i++)
					{
						int vertexIndex = triangle.vertexIndices[i];
						GL.TexCoord2(new float[] { triangle.s[i], triangle.t[i] });
						GL.Vertex3(ms3d.vertices[vertexIndex].vertex);
					}
				}
				GL.End();
			}
		}

		/// <summary>
		/// Draws one MD3 frame; the call returns without drawing when either frame index is past
		/// the frame list, which includes a model with no frames.
		/// </summary>
		private void DrawMD3(MD3File md3, int frame, int nextframe)
		{
			if (frame >= md3.frames.Count)
				return;
			if (nextframe >= md3.frames.Count)
				return;

			GL.PushMatrix();
			// Turns the model a quarter turn about Y and shrinks it by 64 before drawing, inside
			// its own push/pop so the caller's matrix is untouched.
			GL.Rotate(-90.0f, 0.0f, 1.0f, 0.0f);
			GL.Scale(1.0f / 64.0f, 1.0f / 64.0f, 1.0f / 64.0f);
			GL.Enable(EnableCap.Texture2D);

			foreach (MD3Surface surface in md3.surfaces)
			{
				// Only the first shader of each surface supplies its texture.
				GL.BindTexture(TextureTarget.Texture2D, FetchImage(surface.shaders[0].Name));
				GL.Begin(PrimitiveType.Triangles);

				// The frame index wraps by the surface's own frame count, so surfaces with fewer
				// frames than the model still return a valid set.
				MD3FrameVertices currentFrame = surface.frameVertices[frame % surface.numFrames];
				MD3Vertex[] vertices = currentFrame.vertices;
				// Identity corner order; permuting it would flip the triangle winding and so which
				// side faces the cull test.
				int[] order = { 0, 1, 2 };

				foreach (MD3Triangle triangle in surface.triangles)
				{
					for (int i = 0; i < 3; i++)
					{
						int index = triangle.index[order[i]];
						GL.TexCoord2(surface.texcoords[index].st);
						MD3Vertex vertex = vertices[index];
						// Y and Z are swapped so a Z-up model stands upright in this Y-up view.
						GL.Vertex3(vertex.x, vertex.z, vertex.y);
					}
				}
				GL.End();
			}
			GL.PopMatrix();
		}

		/// <summary>
		/// Draws one MD2 frame with a single skin, decoding each vertex as scale times stored value
		/// plus translate for that frame.
		/// </summary>
		private void DrawMD2(MD2File md2, int frame, int nextframe, string texFilename)
		{
			if (frame >= md2.frames.Count)
				return;
			if (nextframe >= md2.frames.Count)
				return;

			GL.Enable(EnableCap.Texture2D);
			GL.BindTexture(TextureTarget.Texture2D, FetchImage(texFilename));
			GL.Begin(PrimitiveType.Triangles);

			MD2Frame currentFrame = md2.frames[frame];
			MD2Triangle[] triangles = md2.triangles;
			MD2TexCoord[] texcoords = md2.texcoords;
			int[] order = { 0, 1, 2 };

			try
			{
				foreach (MD2Triangle triangle in triangles)
				{
					for (int i = 0; i < 3; i++)
					{
						int vertexIndex = triangle.vertexIndex[order[i]];
						int texIndex = triangle.texCoordIndex[order[i]];

						MD2TexCoord texcoord = texcoords[texIndex];
						// Texture coordinates are stored in skin pixels, so dividing by skin size
						// gives 0 to 1; e.g. s = 128 on a 256-wide skin gives 0.5.
						GL.TexCoord2((float)texcoord.s / (float)md2.header.skinwidth, (float)texcoord.t / (float)md2.header.skinheight);

						MD2Vertex vertex = currentFrame.vertices[vertexIndex];
						// Y and Z are swapped here as in DrawMD3, so the model stands upright in
						// Y-up space.
						GL.Vertex3(new float[] {
							currentFrame.scale[0] * vertex.x + currentFrame.translate[0],
							currentFrame.scale[2] * vertex.z + currentFrame.translate[2],
							currentFrame.scale[1] * vertex.y + currentFrame.translate[1] });
					}
				}
			}
			catch (Exception)
			{
			}
			// The catch above lets a bad index end the triangle loop early while still reaching
			// this End, so Begin and End stay paired; triangles after the bad one are not drawn.
			GL.End();
		}

		/// <summary>
		/// Draws only the first scene of the current DXS as filled polygons, each textured with an
		/// icon made from its material and tinted by its vertex colours.
		/// </summary>
		private void RenderTexturedPrimitives()
		{
			if (Global.Instance.CurrentDXS == null)
				return;
			if (Global.Instance.CurrentDXS.Scenes.Count <= 0)
				return;

			Scene scene = Global.Instance.CurrentDXS.Scenes[0];

			GL.Color3(Color.White);
			GL.Enable(EnableCap.Texture2D);
			GL.Enable(EnableCap.DepthTest);
			GL.Enable(EnableCap.CullFace);
			// Offset pushes filled faces slightly deeper, so the later outline and point passes
			// win the depth test against the faces they lie on.
			GL.Enable(EnableCap.PolygonOffsetFill);
			GL.PolygonOffset(1.0f, 2.0f);
			GL.PolygonMode(MaterialFace.FrontAndBack, PolygonMode.Fill);
			// Front faces are culled in this pass while RenderObjects culls back faces, so the two
			// passes expect opposite winding.
			GL.CullFace(CullFaceMode.Front);

			foreach (Primitive primitive in scene.Primitives)
			{
				foreach (Polygon poly in primitive.PolygonList)
				{
					// The first polygon with a new material ID builds that icon texture;
					// GenTexture and BindTexture leave it bound, so this polygon is drawn with it.
					if (!textureCache.ContainsKey(poly.MID))
					{
						Bitmap icon = Utility.CreateIcon(scene.Materials.GetMaterialByID(poly.MID));
						BitmapData data = icon.LockBits(new Rectangle(0, 0, icon.Width, icon.Height), ImageLockMode.ReadOnly, System.Drawing.Imaging.PixelFormat.Format32bppArgb);

						int texture = GL.GenTexture();
						GL.BindTexture(TextureTarget.Texture2D, texture);
						GL.TexImage2D(TextureTarget.Texture2D, 0, PixelInternalFormat.Rgba, data.Width, data.Height, 0, OpenTK.Graphics.OpenGL.PixelFormat.Bgra, PixelType.UnsignedByte, data.Scan0);
						GL.TexEnv(TextureEnvTarget.TextureEnv, TextureEnvParameter.TextureEnvMode, (float)TextureEnvMode.Modulate);
						GL.TexParameter(TextureTarget.Texture2D, TextureParameterName.TextureMinFilter, (int)TextureMinFilter.Linear);
						GL.TexParameter(TextureTarget.Texture2D, TextureParameterName.TextureMagFilter, (int)TextureMagFilter.Linear);
						icon.UnlockBits(data);
						// The pixels were copied by TexImage2D, so the bitmap is no longer needed
						// once unlocked.
						icon.Dispose();

						textureCache.Add(poly.MID, texture);
					}
					else
					{
						GL.BindTexture(TextureTarget.Texture2D, textureCache[poly.MID]);
					}

					GL.Begin(PrimitiveType.Polygon);
					foreach (PolyVertex pv in poly.Vertices)
					{
						Vertex v = primitive.VertexList.GetVertexFromID(pv.VID);
						// Vertex IDs with no match are skipped, so such a polygon is drawn with
						// fewer corners rather than failing.
						if (v != null)
						{
							GL.Color3(v.Color.R, v.Color.G, v.Color.B);
							GL.TexCoord2(pv.U0, pv.V0);
							GL.Vertex3(v.X, v.Y, v.Z);
						}
					}
					GL.End();
				}
			}
			// Offset is turned off so the object and overlay passes draw at their true depth.
			GL.Disable(EnableCap.PolygonOffsetFill);
		}

		/// <summary>
		/// Draws box outlines for selected objects in blue and for the hovered object in red, with
		/// depth testing off so they show through any geometry.
		/// </summary>
		private void RenderWireframeObjects()
		{
			GL.Color3(Color.Blue);
			GL.Disable(EnableCap.Texture2D);
			GL.Disable(EnableCap.DepthTest);
			GL.PolygonMode(MaterialFace.FrontAndBack, PolygonMode.Line);
			GL.Disable(EnableCap.CullFace);

			//Selected objects
			foreach (ObjSpawn obj in Selection.ObjectList)
			{
				string filename = obj.Filename;
				float radius = obj.Radius;
				// Height equals the radius unless the spawn has no filename, in which case ObjInfo
				// supplies both or the defaults of 16 and 32 apply; RenderObjects uses radius 16
				// for the same case.
				float height = radius;
				float scale = 1.0f;

				if (filename == null || filename.Length <= 0)
				{
					ObjInfo info = Global.Instance.GetObjInfoByMapnum(obj.MapNum);
					if (info != null)
					{
						radius = info.Radius;
						height = info.Height;
					}
					else
					{
						radius = 16.0f;
						height = 32.0f;
					}
				}

				Matrix4 objMatrix = Utility.CreateObjectMatrix(obj.Position[0], obj.Position[1], obj.Position[2],
					obj.Angle[0], obj.Angle[1], obj.Angle[2], obj.Up[0], obj.Up[1], obj.Up[2], radius, scale);

				GL.PushMatrix();
				GL.MultMatrix(ref objMatrix);
				// Bottom, top and the two sides at z = +radius and z = -radius; drawn as lines,
				// their edges already cover all twelve edges of the box, so the x sides are not
				// needed.
				GL.Begin(PrimitiveType.Quads);
				GL.Vertex3(-radius, 0.0f, -radius);
				GL.Vertex3(radius, 0.0f, -radius);
				GL.Vertex3(radius, 0.0f, radius);
				GL.Vertex3(-radius, 0.0f, radius);

				GL.Vertex3(-radius, height, -radius);
				GL.Vertex3(-radius, height, radius);
				GL.Vertex3(radius, height, radius);
				GL.Vertex3(radius, height, -radius);

				GL.Vertex3(radius, 0.0f, radius);
				GL.Vertex3(radius, height, radius);
				GL.Vertex3(-radius, height, radius);
				GL.Vertex3(-radius, 0.0f, radius);

				GL.Vertex3(radius, 0.0f, -radius);
				GL.Vertex3(radius, height, -radius);
				GL.Vertex3(-radius, height, -radius);
				GL.Vertex3(-radius, 0.0f, -radius);
				GL.End();
				GL.PopMatrix();
			}

			//Moused-over object
			if (selectedObject != null)
			{
				// The hovered object is drawn after the selected ones, so a box in both places
				// ends up red.
				GL.Color3(Color.Red);

				ObjSpawn obj = selectedObject;
				string filename = obj.Filename;
				float radius = obj.Radius;
				float height = radius;
				float scale = 1.0f;

				if (filename == null || filename.Length <= 0)
				{
					ObjInfo info = Global.Instance.GetObjInfoByMapnum(obj.MapNum);
					if (info != null)
					{
						radius = info.Radius;
						height = info.Height;
					}
					else
					{
						radius = 16.0f;
						height = 32.0f;
					}
				}

				Matrix4 objMatrix = Utility.CreateObjectMatrix(obj.Position[0], obj.Position[1], obj.Position[2],
					obj.Angle[0], obj.Angle[1], obj.Angle[2], obj.Up[0], obj.Up[1], obj.Up[2], radius, scale);

				GL.PushMatrix();
				GL.MultMatrix(ref objMatrix);
				GL.Begin(PrimitiveType.Quads);
				GL.Vertex3(-radius, 0.0f, -radius);
				GL.Vertex3(radius, 0.0f, -radius);
				GL.Vertex3(radius, 0.0f, radius);
				GL.Vertex3(-radius, 0.0f, radius);

				GL.Vertex3(-radius, height, -radius);
				GL.Vertex3(-radius, height, radius);
				GL.Vertex3(radius, height, radius);
				GL.Vertex3(radius, height, -radius);

				GL.Vertex3(radius, 0.0f, radius);
				GL.Vertex3(radius, height, radius);
				GL.Vertex3(-radius, height, radius);
				GL.Vertex3(-radius, 0.0f, radius);

				GL.Vertex3(radius, 0.0f, -radius);
				GL.Vertex3(radius, height, -radius);
				GL.Vertex3(-radius, height, -radius);
				GL.Vertex3(-radius, 0.0f, -radius);
				GL.End();
				GL.PopMatrix();
			}
		}

		/// <summary>
		/// Draws outlines of the selected primitives' polygons, red highlights for selected or
		/// hovered polygons, thick edge lines, the edge hit point, and the primitives' vertices as
		/// points.
		/// </summary>
		private void RenderWireframePrimitives()
		{
			if (Global.Instance.CurrentDXS == null)
				return;
			if (Global.Instance.CurrentDXS.Scenes.Count <= 0)
				return;

			//Outlines of front-facing polygons
			GL.Disable(EnableCap.Texture2D);
			GL.Color3(Color.Black);
			GL.Enable(EnableCap.DepthTest);
			foreach (Primitive primitive in Selection.PrimitiveList)
			{
				foreach (Polygon poly in primitive.PolygonList)
				{
					// The test keeps polygons whose normal does not point along the look vector,
					// i.e. those facing the camera; a zero or NaN normal also passes, so
					// degenerate polygons are outlined too.
					if (!(Vector3.Dot(GeometryHelper.GetPolygonNormal(primitive, poly), lookatPoint) > 0f))
					{
						GL.Begin(PrimitiveType.LineLoop);
						foreach (PolyVertex pv in poly.Vertices)
						{
							Vertex v = primitive.VertexList.GetVertexFromID(pv.VID);
							if (v != null)
							{
								GL.Vertex3(v.X, v.Y, v.Z);
							}
						}
						GL.End();
					}
				}
			}

			//Selected and moused-over polygons
			GL.Disable(EnableCap.DepthTest);
			foreach (Primitive primitive in Selection.PrimitiveList)
			{
				foreach (Polygon poly in primitive.PolygonList)
				{
					// Only polygons of selected primitives are examined, so a selected polygon
					// whose primitive is not in PrimitiveList gets no highlight.
					if (poly == selectedPoly || Selection.PolygonList.Contains(poly))
					{
						GL.Color3(Color.Red);
						GL.Begin(PrimitiveType.LineLoop);
						foreach (PolyVertex pv in poly.Vertices)
						{
							Vertex v = primitive.VertexList.GetVertexFromID(pv.VID);
							if (v != null)
							{
								GL.Vertex3(v.X, v.Y, v.Z);
							}
						}
						GL.End();
					}
				}
			}

			//Edges
			GL.Color3(Color.Red);
			// Colour may change between vertices inside Begin/End; each line takes the colour
			// current at its vertices, so the hovered edge drawn last is blue.
			GL.LineWidth(3.0f);
			GL.Begin(PrimitiveType.Lines);
			foreach (Edge edge in Selection.EdgeList)
			{
				GL.Vertex3(edge.Vertex1.X, edge.Vertex1.Y, edge.Vertex1.Z);
				GL.Vertex3(edge.Vertex2.X, edge.Vertex2.Y, edge.Vertex2.Z);
			}
			if (selectedEdge != null)
			{
				GL.Color3(Color.Blue);
				GL.Vertex3(selectedEdge.Vertex1.X, selectedEdge.Vertex1.Y, selectedEdge.Vertex1.Z);
				GL.Vertex3(selectedEdge.Vertex2.X, selectedEdge.Vertex2.Y, selectedEdge.Vertex2.Z);
			}
			GL.End();
			GL.LineWidth(1.0f);

			//Edge hit point
			GL.Color3(Color.Green);
			// The point uses whatever size was last set; after the first frame that is the 6
			// pixels set for the vertex pass.
			GL.Begin(PrimitiveType.Points);
			GL.Vertex3(debugPoint);
			GL.End();

			//Vertices
			GL.Enable(EnableCap.DepthTest);
			// The object pass leaves back faces culled, which would drop the whole point polygon.
			GL.Disable(EnableCap.CullFace);
			GL.Color3(Color.Yellow);
			GL.PointSize(6.0f);
			// All vertices go into one polygon drawn in point mode, so GL draws only its corners
			// as points; a vertex shared by several polygons is drawn once per polygon.
			GL.PolygonMode(MaterialFace.FrontAndBack, PolygonMode.Point);
			GL.Enable(EnableCap.PolygonOffsetPoint);
			// A negative offset pulls the points toward the camera so they pass the depth test
			// against the faces they sit on.
			GL.PolygonOffset(-2.0f, -4.0f);
			GL.Begin(PrimitiveType.Polygon);
			foreach (Primitive primitive in Selection.PrimitiveList)
			{
				foreach (Polygon poly in primitive.PolygonList)
				{
					foreach (PolyVertex pv in poly.Vertices)
					{
						Vertex v = primitive.VertexList.GetVertexFromID(pv.VID);
						if (v != null)
						{
							if (v == selectedVert || Selection.VertexList.Contains(v))
								GL.Color3(Color.Red);
							else
								GL.Color3(Color.Yellow);
							GL.Vertex3(v.X, v.Y, v.Z);
						}
					}
				}
			}
			GL.End();
			// PointSize and PolygonMode are left as set here; the next frame's passes set their
			// own modes before drawing.
			GL.Disable(EnableCap.PolygonOffsetPoint);
		}
		#endregion

		#region
		/// <summary>
		/// Viewport and projection follow the new size, then a repaint is requested.
		/// </summary>
		private void glControl_Resize(object sender, EventArgs e)
		{
			if (!_isLoaded) return;
			SetupViewport();
			glControl.Invalidate();
		}
		#endregion

		#region Buttons clicked
		private void glControl_MouseDown(object sender, MouseEventArgs e)
		{
			// Every button records the press position, which the move handler uses as the start of
			// the first drag delta.
			if (e.Button == MouseButtons.Right)
			{
				_isRightMouseDown = true;
				_mouseDownPosition.X = e.X;
				_mouseDownPosition.Y = e.Y;
			}
			if (e.Button == MouseButtons.Left)
			{
				_isLeftMouseDown = true;

                _mouseDownPosition.X = e.X;
                _mouseDownPosition.Y = e.Y;

				// Placement runs only in Object mode with an object chosen to spawn and the
				// place-on-polygon box checked. The undo snapshot is pushed before the hit test,
				// so a click that hits nothing still adds an undo entry.
				if (Selection.SelectMode == SelectionModeEnum.Object && Selection.CurrentObjToSpawn != null
					&& MainForm.chkPlacePolyHit.Checked)
				{
					Global.Instance.PushUndo();

					Vector3[] ray = UnProjectMouse(e.X, e.Y);

					Polygon hitPolygon = null;
					Primitive hitPrimitive = null;
					float hitDistance = 0.0f;

					// Only polygons of primitives in the current selection take part in the hit
					// test.
					Dictionary<Primitive, List<Polygon>> primitivePolyLookup = new Dictionary<Primitive,List<Polygon>>();
					foreach (Primitive p in Selection.PrimitiveList)
					{
						primitivePolyLookup.Add(p, p.PolygonList.ToList());
					}

					Utility.GetClosestPolygonHit(ray, primitivePolyLookup, out hitPrimitive, out hitPolygon, out hitDistance);

					if (hitPolygon != null)
					{
						Vector3 hitPolygonNormal = GeometryHelper.GetPolygonNormal(hitPrimitive, hitPolygon);
						Vector3 hitPolygonPoint = new Vector3();

						Vertex v1 = hitPrimitive.VertexList.GetVertexFromID(hitPolygon.Vertices[0].VID);
						// The plane through the polygon's first vertex with the polygon's normal
						// gives the distance along the ray, and origin plus direction times
						// distance is the hit point.
						float distance = Utility.PlaneIntersection(new Vector3(v1.X, v1.Y, v1.Z), hitPolygonNormal, ray);
						Vector3 vray = ray[1] * distance;
						hitPolygonPoint = ray[0] + vray;

						float[] pos = { hitPolygonPoint.X, hitPolygonPoint.Y, hitPolygonPoint.Z };
						float[] face = { hitPolygonNormal.X, hitPolygonNormal.Y, hitPolygonNormal.Z };

						//Axis Rotation Calculation
						Vector3 zeAngle = new Vector3(0, 0, 1);
						// When the result is all zeros, CalcAngle is retried against (0, 1, 0) and
						// then (1, 0, 0).
						zeAngle = Utility.CalcAngle(hitPolygonNormal, zeAngle);
						if (zeAngle.X == 0 && zeAngle.Y == 0 && zeAngle.Z == 0)
						{
							zeAngle = new Vector3(0, 1, 0); //If it's up or down, we need another reference point
							zeAngle = Utility.CalcAngle(hitPolygonNormal, zeAngle);
							if (zeAngle.X == 0 && zeAngle.Y == 0 && zeAngle.Z == 0)
							{
								zeAngle = new Vector3(1, 0, 0); //If it's still right/left, we need another reference point
								zeAngle = Utility.CalcAngle(hitPolygonNormal, zeAngle);
							}
						}
						float[] adjustxzy = { zeAngle.X, zeAngle.Y, zeAngle.Z };

						float translate;

						// Text that does not parse in the current culture counts as 0. The spawn's
						// radius is then added, and the object is pushed that far along the
						// polygon normal; e.g. "4" with radius 16 places it 20 units off the face.
						if (!float.TryParse(MainForm.txtPlacePolyTranslate.Text, out translate))
							translate = 0.0f;

						translate += Selection.CurrentObjToSpawn.Radius;

						if (translate != 0)
						{
							Vector3 pos2 = new Vector3(pos[0], pos[1], pos[2]);
							Vector3 face2 = hitPolygonNormal * translate;
							pos2 += face2;
							pos[0] = pos2.X;
							pos[1] = pos2.Y;
							pos[2] = pos2.Z;
						}

						Utility.SpawnObject(Selection.CurrentObjToSpawn, pos, face, adjustxzy);
					}
				}
			}
			if (e.Button == MouseButtons.Middle)
			{
				_isMiddleMouseDown = true;
				_mouseDownPosition.X = e.X;
				_mouseDownPosition.Y = e.Y;
				// Each middle press pushes an undo snapshot before the drag that rotates up
				// vectors.
				Global.Instance.PushUndo();
			}
		}
		#endregion

		#region Moved Function
		/// <summary>
		/// Recomputes the hover target for the current selection mode, repaints, then applies
		/// object rotation or camera motion for any held button.
		/// </summary>
		private void glControl_MouseMove(object sender, MouseEventArgs e)
		{
			//Select element on move
			selectedVert = null;
			selectedPoly = null;
			selectedPrimitive = null;
            selectedObject = null;

            selectedEdge = null;

			// Hover picking needs a loaded DXS with at least one scene; without it nothing is
			// hovered, objects included.
			if (Global.Instance.CurrentDXS != null && Global.Instance.CurrentDXS.Scenes.Count > 0)
			{
					selectedVert = null;
					selectedPoly = null;
                    selectedObject = null;

						//First check vertices
						if (Selection.SelectMode == SelectionModeEnum.Vertex)
						{
							// The projection below is read from this view's GL state.
							glControl.MakeCurrent();
							foreach (Primitive p in Selection.PrimitiveList)
							{
								foreach (Vertex c in p.VertexList.Values)
								{
									// Each vertex is taken to clip space with the camera and
									// projection matrices, divided by W, and mapped from -1..1 to
									// pixels; e.g. width 800 and x = 0.5 gives 400 + 200 = 600.
									Matrix4 tempMatrix = _cameraMatrix;

									Matrix4 projection;
									GL.GetFloat(GetPName.ProjectionMatrix, out projection);

									Matrix4.Mult(projection, tempMatrix);


									Vector4 position = new Vector4();

									position.X = c.X;								   
									position.Y = c.Y;	
									position.Z = c.Z;								  
									position.W = 1.0f;

									position = Vector4.Transform(position, tempMatrix);
									position = Vector4.Transform(position, projection);

									position.Xy /= position.W;

									// Width / 2 is integer division, so an odd width such as 801
									// uses 400.
									float translatedX = position.X * (glControl.Width / 2);
									position.X = glControl.Width / 2 + translatedX;

									float translatedY = position.Y * (glControl.Height / 2);
									position.Y = glControl.Height / 2 + translatedY;


									// The mouse Y is flipped because GL pixel rows grow upward. A
									// vertex matches inside an open 3-pixel box with no depth
									// check, so hidden vertices can be picked, and the last match
									// found wins.
									if (position.X < e.X + 3 && position.X > e.X - 3
										&& position.Y < glControl.Height - e.Y + 3 && position.Y > glControl.Height - e.Y - 3)
									{
										selectedVert = c;
									}
								}
							}
						}
						//Then check the polygons...
						else if(Selection.SelectMode == SelectionModeEnum.Polygon)
						{
							Vector3[] ray = UnProjectMouse(e.X, e.Y);
							Polygon hitPoly = null;
							Primitive hitPrimitive = null;
							float distance = 0.0f;

							Dictionary<Primitive, List<Polygon>> primitivePolyLookup = new Dictionary<Primitive, List<Polygon>>();
							foreach (Primitive p in Selection.PrimitiveList)
							{
								primitivePolyLookup.Add(p, p.PolygonList.ToList());
							}

							// Closest polygon along the ray among the selected primitives, or null
							// when the ray misses them all.
							Utility.GetClosestPolygonHit(ray, primitivePolyLookup, out hitPrimitive, out hitPoly, out distance);

							selectedPoly = hitPoly;
						}
                        else if (Selection.SelectMode == SelectionModeEnum.Edge)
                        {
                            Vector3[] ray = UnProjectMouse(e.X, e.Y);
                            Polygon hitPoly = null;
                            Primitive hitPrimitive = null;
                            float distance = 0.0f;

                            Dictionary<Primitive, List<Polygon>> primitivePolyLookup = new Dictionary<Primitive, List<Polygon>>();
                            foreach (Primitive p in Selection.PrimitiveList)
                            {
                                primitivePolyLookup.Add(p, p.PolygonList.ToList());
                            }

                            Utility.GetClosestPolygonHit(ray, primitivePolyLookup, out hitPrimitive, out hitPoly, out distance);

                            if (hitPoly != null)
                            {
                                // Hit point on the polygon, kept in debugPoint so the green marker
                                // shows where the ray landed.
                                Vector3 rayPoint = ray[0] + ray[1] * distance;
                                debugPoint = rayPoint;
                                distance = 8.0f; //hit radius

                                // Each pair of consecutive vertices forms an edge, and the modulo
                                // joins the last to the first. An edge closer than 8 units wins
                                // only if BetweenPoints also accepts it. The threshold shrinks on
                                // every closer line even when BetweenPoints rejects it, so later
                                // edges must beat that distance too.
                                for (int i = 0; i < hitPoly.Vertices.Count; i++)
                                {
                                    Vertex vertex1 = hitPrimitive.VertexList.GetVertexFromID(hitPoly.Vertices[i].VID);
                                    Vertex vertex2 = hitPrimitive.VertexList.GetVertexFromID(hitPoly.Vertices[(i + 1) % hitPoly.Vertices.Count].VID);

                                    Vector3 first = new Vector3(vertex1.X, vertex1.Y, vertex1.Z);
                                    Vector3 second = new Vector3(vertex2.X, vertex2.Y, vertex2.Z);

                                    float dist = Utility.DistanceFromPointToLine(rayPoint, first, second);

                                    if (dist < distance)
                                    {
                                        distance = dist;
                                        if (Utility.BetweenPoints(rayPoint, first, second))
                                        {
                                            selectedEdge = new Edge(hitPrimitive, vertex1, vertex2);
                                        }
                                    }
                                }
                            }
                        }
                        else if (Selection.SelectMode == SelectionModeEnum.Object)
                        {
                            Vector3[] ray = UnProjectMouse(e.X, e.Y);
                            ObjSpawn hitObject = null;
                            float hitDistance = 0.0f;

                            List<ObjSpawn> objSpawnList = new List<ObjSpawn>();
                            // Object hover tests every spawn in the BOP, not only selected ones.
                            objSpawnList.AddRange(Global.Instance.CurrentBOP.objSpawns);

                            GetClosestObjSpawnHit(ray, objSpawnList, out hitObject, out hitDistance);

                            selectedObject = hitObject;
                        }
			}
			

			glControl.Invalidate();


			//Translation shortcuts
			if (_isLeftMouseDown || _isMiddleMouseDown)
			{
				// Pixel movement since the last event; one pixel turns the object one degree.
				Point deltaPos = new Point(e.X - _mouseDownPosition.X, e.Y - _mouseDownPosition.Y);

				//Rotation Mode
				if (Selection.SelectMode == SelectionModeEnum.Object)
				{
					foreach (ObjSpawn obj in Selection.ObjectList)
					{
						Vector3 angle = new Vector3(obj.Angle[0], obj.Angle[1], obj.Angle[2]);
						Vector3 up = new Vector3(obj.Up[0], obj.Up[1], obj.Up[2]);
						// Left drag turns the facing vector about the up vector for horizontal
						// motion. Vertical motion tilts both vectors about their cross product.
						// Each result is renormalised so the vectors stay unit length.
						if (_isLeftMouseDown) //Angle
						{
							if (deltaPos.X != 0)
							{
								//Left-Right
								Matrix4 rotMatrix = Matrix4.CreateFromAxisAngle(up, MathHelper.DegreesToRadians(deltaPos.X));
								angle = Vector3.TransformPosition(angle, rotMatrix);
								angle.Normalize();
								obj.Angle[0] = angle.X;
								obj.Angle[1] = angle.Y;
								obj.Angle[2] = angle.Z;
							}
							if (deltaPos.Y != 0)
							{
								//vup = cross (angle, vup)
								Vector3 vup = Vector3.Cross(angle, up);
								Matrix4 rotMatrix = Matrix4.CreateFromAxisAngle(vup, MathHelper.DegreesToRadians(-deltaPos.Y));
								up = Vector3.TransformPosition(up, rotMatrix);
								up.Normalize();
								angle = Vector3.TransformPosition(angle, rotMatrix);
								angle.Normalize();
								obj.Up[0] = up.X;
								obj.Up[1] = up.Y;
								obj.Up[2] = up.Z;
								obj.Angle[0] = angle.X;
								obj.Angle[1] = angle.Y;
								obj.Angle[2] = angle.Z;
							}
						}
						else //World Up
						{
							// Middle drag rolls the up vector about the facing vector by the
							// horizontal motion.
							if (deltaPos.X != 0)
							{
								Matrix4 rotMatrix = Matrix4.CreateFromAxisAngle(angle, MathHelper.DegreesToRadians(deltaPos.X));
								up = Vector3.TransformPosition(up, rotMatrix);
								up.Normalize();
								obj.Up[0] = up.X;
								obj.Up[1] = up.Y;
								obj.Up[2] = up.Z;
							}
						}
					}
				}
				
				glControl.Invalidate();
				_mouseDownPosition.X = e.X;
				_mouseDownPosition.Y = e.Y;
			}

			//Camera moved, no function
			if (_isRightMouseDown)
			{
				Point deltaPos = new Point(e.X - _mouseDownPosition.X, e.Y - _mouseDownPosition.Y);

                // Shift moves a fixed speedFactor step along the heading per event; dragging down
                // steps back and any other motion steps forward, including a pure sideways drag.
                if (_isShiftDown) // move forward
                {
                    if (deltaPos.Y > 0)
                    {
                        _location.X -= (float)Math.Cos(_facing) * speedFactor;
                        _location.Z -= (float)Math.Sin(_facing) * speedFactor;
                    }
                    else
                    {
                        _location.X += (float)Math.Cos(_facing) * speedFactor;
                        _location.Z += (float)Math.Sin(_facing) * speedFactor;
                    }
                }
                else if (_isCtrlDown) // move sideways
                {
                    // Ctrl moves the camera vertically by 5 units per pixel, with dragging down
                    // lowering it, and strafes speedFactor along the heading turned 90 degrees
                    // when there is horizontal motion.
                    _location.Y -= (float)deltaPos.Y * 5;
                    if (deltaPos.X < 0)
                    {
                        _location.X -= (float)Math.Cos(_facing + (Math.PI / 2.0)) * speedFactor;
                        _location.Z -= (float)Math.Sin(_facing + (Math.PI / 2.0)) * speedFactor;
                    }
                    else if (deltaPos.X > 0)
                    {
                        _location.X += (float)Math.Cos(_facing + (Math.PI / 2.0)) * speedFactor;
                        _location.Z += (float)Math.Sin(_facing + (Math.PI / 2.0)) * speedFactor;
                    }
                }
                else // just turn
                {
                    // Plain right drag turns 0.01 radians per pixel; 100 pixels to the right adds
                    // 1 radian, about 57 degrees, to the heading.
                    _facing += (float)deltaPos.X * 0.01f;
                    _pitch += (float)deltaPos.Y * -0.01f;
                }


				_mouseDownPosition.X = e.X;
				_mouseDownPosition.Y = e.Y;
				glControl.Invalidate();
			}
		}
        #endregion

        #region Utility Functions
        //Utility functions

        private static void GetClosestObjSpawnHit(Vector3[] ray, 
            List<ObjSpawn> objSpawns, 
            out ObjSpawn hitObjSpawn, out float hitDistance)
        {
            // Linear scan keeping the smallest intersection distance; ties keep the earlier spawn,
            // and no hit gives null with distance 0.
            float bestDistance = 0.0f;
            ObjSpawn bestObjSpawn = null;

            foreach (ObjSpawn o in objSpawns)
            {
                float intersectionDistance = 0.0f;
                if (Utility.RayIntersectsObject(o, ray, out intersectionDistance))
                {
                    if (bestObjSpawn == null || intersectionDistance < bestDistance)
                    {
                        bestObjSpawn = o;
                        bestDistance = intersectionDistance;
                    }
                }
            }

            hitObjSpawn = bestObjSpawn;
            hitDistance = bestDistance;
        }

		/// <summary>
		/// The matrices are read back from this view's GL state, so the ray uses the camera and
		/// projection loaded by its last render.
		/// </summary>
		private Vector3[] UnProjectMouse(int mouseX, int mouseY)
		{
			glControl.MakeCurrent();
			float[] projection = new float[16];
			float[] cam = new float[16];
			int[] viewport = new int[4];

			// The modelview read here is the camera matrix RenderScene left after its PopMatrix,
			// so the ray follows the last drawn frame.
			GL.GetFloat(GetPName.ProjectionMatrix, projection);
			GL.GetFloat(GetPName.ModelviewMatrix, cam);
			GL.GetInteger(GetPName.Viewport, viewport);

			float x = mouseX;
			float y = mouseY;



			// GL hands matrices back column-major, which matches OpenTK's row-vector Matrix4
			// layout element for element, so the values go in order.
			Matrix4 otkCamera = new Matrix4(
				cam[0], cam[1], cam[2], cam[3],
				cam[4], cam[5], cam[6], cam[7],
				cam[8], cam[9], cam[10], cam[11],
				cam[12], cam[13], cam[14], cam[15]
				);

			Matrix4 otkProjection = new Matrix4(
				projection[0], projection[1], projection[2], projection[3],
				projection[4], projection[5], projection[6], projection[7],
				projection[8], projection[9], projection[10], projection[11],
				projection[12], projection[13], projection[14], projection[15]
				);

			// Only the viewport size is passed; its origin is taken to be 0, 0 as SetupViewport
			// sets it.
			Size otkViewport = new Size(viewport[2], viewport[3]);

			// Depth 0 unprojects to the near plane and depth 1 to the far plane; the ray starts at
			// the near point and runs towards the far one as a unit vector.
			Vector3 screenNear = new Vector3(x, y, 0); //z is 0   NEAR!
			Vector3 loc = Utility.UnProject(ref otkProjection, otkCamera, otkViewport, screenNear).Xyz;

            screenNear.Z = 1;
            Vector3 dir = Utility.UnProject(ref otkProjection, otkCamera, otkViewport, screenNear).Xyz - loc;
			dir.Normalize();
			

			return new Vector3[] { loc, dir };
		}
		#endregion

		#region Mouse Up
		private void glControl_MouseUp(object sender, MouseEventArgs e)
		{
			// Button flags are cleared before any selection so a release always ends the drag.
			if (e.Button == MouseButtons.Left)
			{
				_isLeftMouseDown = false;
			}
			if (e.Button == MouseButtons.Right)
			{
				_isRightMouseDown = false;
			}
			if (e.Button == MouseButtons.Middle)
			{
				_isMiddleMouseDown = false;
			}


			if (e.Button == MouseButtons.Left && !placedObject)
			{
				// Shift-click in Primitive mode hit-tests every primitive in scene 0, not just
				// selected ones; Ctrl adds the hit to the selection, otherwise it replaces it.
				if (Selection.SelectMode == SelectionModeEnum.Primitive && _isShiftDown)
				{
					Vector3[] ray = UnProjectMouse(e.X, e.Y);

					Polygon hitPoly = null;
					Primitive hitPrimitive = null;
					float distance = 0.0f;

					Dictionary<Primitive, List<Polygon>> primitivePolyLookup = new Dictionary<Primitive, List<Polygon>>();
					foreach (Primitive p in Global.Instance.CurrentDXS.Scenes[0].Primitives)
					{
						primitivePolyLookup.Add(p, p.PolygonList.ToList());
					}

					Utility.GetClosestPolygonHit(ray, primitivePolyLookup, out hitPrimitive, out hitPoly, out distance);

					if (hitPrimitive != null)
					{
						if (!_isCtrlDown)
						{
							Selection.PrimitiveList.Clear();
						}
                        if (!Selection.PrimitiveList.Contains(hitPrimitive))
                        {
                            Selection.PrimitiveList.Add(hitPrimitive);
                        }
						
						((frmMain)MdiParent).pgObject.SelectedObject = hitPrimitive;
					}
				}

				//Select for all other modes
				if (selectedVert != null)
				{
					// Without Ctrl, the list for the current mode is emptied first, so the click
					// replaces the selection; with Ctrl, the click toggles within it.
					if (!_isCtrlDown)
					{
                        if (Selection.SelectMode == SelectionModeEnum.Vertex)
                            Selection.VertexList.Clear();
                        else if (Selection.SelectMode == SelectionModeEnum.Polygon)
                            Selection.PolygonList.Clear();
                        else if (Selection.SelectMode == SelectionModeEnum.Primitive)
                            Selection.PrimitiveList.Clear();
                        else if (Selection.SelectMode == SelectionModeEnum.Edge)
                            Selection.EdgeList.Clear();
                        else if (Selection.SelectMode == SelectionModeEnum.Object)
                            Selection.ObjectList.Clear();
					}
					// Clicking a selected vertex deselects it; only newly added items are shown in
					// the property grid.
					if (!Selection.VertexList.Contains(selectedVert))
					{
						Selection.VertexList.Add(selectedVert);

						((frmMain)MdiParent).pgObject.SelectedObject = selectedVert;
					}
					else
					{
						
						Selection.VertexList.Remove(selectedVert);
					}

					glControl.Invalidate();
				}
				else if (selectedPoly != null)
				{
					if (!_isCtrlDown)
                    {
                        if (Selection.SelectMode == SelectionModeEnum.Vertex)
                            Selection.VertexList.Clear();
                        else if (Selection.SelectMode == SelectionModeEnum.Polygon)
                            Selection.PolygonList.Clear();
                        else if (Selection.SelectMode == SelectionModeEnum.Primitive)
                            Selection.PrimitiveList.Clear();
                        else if (Selection.SelectMode == SelectionModeEnum.Edge)
                            Selection.EdgeList.Clear();
                        else if (Selection.SelectMode == SelectionModeEnum.Object)
                            Selection.ObjectList.Clear();
					}
					if (Selection.PolygonList.Contains(selectedPoly))
					{
						Selection.PolygonList.Remove(selectedPoly);
					}
					else
					{
						Selection.PolygonList.Add(selectedPoly);
						((frmMain)MdiParent).pgObject.SelectedObject = selectedPoly;
					}
				}
                else if (selectedEdge != null)
                {
                    if (!_isCtrlDown)
                    {
                        if (Selection.SelectMode == SelectionModeEnum.Vertex)
                            Selection.VertexList.Clear();
                        else if (Selection.SelectMode == SelectionModeEnum.Polygon)
                            Selection.PolygonList.Clear();
                        else if (Selection.SelectMode == SelectionModeEnum.Primitive)
                            Selection.PrimitiveList.Clear();
                        else if (Selection.SelectMode == SelectionModeEnum.Edge)
                            Selection.EdgeList.Clear();
                        else if (Selection.SelectMode == SelectionModeEnum.Object)
                            Selection.ObjectList.Clear();
                    }

                    // selectedEdge is a new Edge built on every move, so membership uses Equals;
                    // the break stops enumeration right after Remove changes the list.
                    bool found = false;
                    foreach (Edge edge in Selection.EdgeList)
                    {
                        if (edge.Equals(selectedEdge))
                        {
                            found = true;
                            Selection.EdgeList.Remove(edge);
                            break;
                        }
                    }
                    if (!found)
                    {
                        Selection.EdgeList.Add(selectedEdge);
                        ((frmMain)MdiParent).pgObject.SelectedObject = selectedEdge;
                    }
                }
                else if (selectedObject != null)
                {
                    if (!_isCtrlDown)
                    {
                        if (Selection.SelectMode == SelectionModeEnum.Vertex)
                            Selection.VertexList.Clear();
                        else if (Selection.SelectMode == SelectionModeEnum.Polygon)
                            Selection.PolygonList.Clear();
                        else if (Selection.SelectMode == SelectionModeEnum.Primitive)
                            Selection.PrimitiveList.Clear();
                        else if (Selection.SelectMode == SelectionModeEnum.Edge)
                            Selection.EdgeList.Clear();
                        else if (Selection.SelectMode == SelectionModeEnum.Object)
                            Selection.ObjectList.Clear();
                    }

                    if (Selection.ObjectList.Contains(selectedObject))
                    {
                        Selection.ObjectList.Remove(selectedObject);
                    }
                    else
                    {
                        Selection.ObjectList.Add(selectedObject);
                        ((frmMain)MdiParent).pgObject.SelectedObject = selectedObject;
                    }
                }
			}
        }
        #endregion

        #region KeyPress Functions
        //Pressed
		private void glControl_KeyDown(object sender, KeyEventArgs e)
		{
			// The event carries the full modifier state, so both key handlers set the flags the
			// same way and a release reports false.
			_isShiftDown = e.Shift;
			_isCtrlDown = e.Control;
		}

		//UnPressed
		private void glControl_KeyUp(object sender, KeyEventArgs e)
		{
			_isShiftDown = e.Shift;
			_isCtrlDown = e.Control;
		}
        #endregion

		#region Other Functions
		/// <summary>
		/// A form repaint is passed on to the GL control, which then runs RenderScene.
		/// </summary>
		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			glControl.Invalidate(); //Force Repaint!
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}
        #endregion

		#region Designer
		/// <summary>
		/// Designer container; it stays null because InitializeComponent adds nothing to it.
		/// </summary>
		private IContainer components = null;
		private GLControl glControl;

		/// <summary>
		/// The graphics mode asks for 32-bit colour and a 24-bit depth buffer, which the
		/// depth-tested passes need. VSync ties buffer swaps to the display refresh, and every
		/// input and paint event is routed to this form's handlers.
		/// </summary>
		private void InitializeComponent()
		{
			this.glControl = new GLControl(new GraphicsMode(32, 24));
			this.SuspendLayout();
			// 
			// glControl
			// 
			this.glControl.BackColor = Color.Black;
			this.glControl.Dock = DockStyle.Fill;
			this.glControl.Location = new Point(0, 0);
			this.glControl.Name = "glControl";
			this.glControl.Size = new Size(292, 266);
			this.glControl.TabIndex = 0;
			this.glControl.VSync = true;
			this.glControl.Load += new EventHandler(this.glControl_Load);
			this.glControl.Paint += new PaintEventHandler(this.glControl_Paint);
			this.glControl.KeyDown += new KeyEventHandler(this.glControl_KeyDown);
			this.glControl.KeyUp += new KeyEventHandler(this.glControl_KeyUp);
			this.glControl.MouseDown += new MouseEventHandler(this.glControl_MouseDown);
			this.glControl.MouseMove += new MouseEventHandler(this.glControl_MouseMove);
			this.glControl.MouseUp += new MouseEventHandler(this.glControl_MouseUp);
			this.glControl.Resize += new EventHandler(this.glControl_Resize);
			// 
			// frmRenderWindow
			// 
			this.AutoScaleDimensions = new SizeF(6F, 13F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.ClientSize = new Size(292, 266);
			this.Controls.Add(this.glControl);
			this.Name = "frmRenderWindow";
			this.Text = "3D View";
			this.ResumeLayout(false);
		}
		#endregion
    }
}
