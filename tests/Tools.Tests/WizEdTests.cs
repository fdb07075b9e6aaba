/*
 * Runs the WizEd main window on a real level, package list and OpenGL view, and checks drawing by
 * reading screen pixels. The constructor writes files into the test's directory and makes it the
 * working directory, which the editor reads at start. The files are a package with one object,
 * packages.txt, the level .dxs and its .bop. Dispose restores the old directory. Run opens frmMain
 * for one job and Open loads the level through the File menu. At maps world points to view pixels
 * for the untouched camera. Mouse and Click call the GL control's protected handlers, so clicks
 * select, place and rotate as a user's would.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DeleDCE.Core.SceneObjects;
using File.BOP;
using File.ZALRATOR;
using OpenTK;
using WizEd;
using WizEd.Core;
using WizEd.Plugins;
using Xunit;

namespace Tools.Tests
{
	public class WizEdTests : IDisposable
	{
		readonly string dir = Ui.TempDir();
		readonly string cwd = Environment.CurrentDirectory;
		string Level => Path.Combine(dir, "level.dxs");

		// A package with one object, "Crate" (a two-sided 16x16 quad model), listed in packages.txt in the
		// working directory; a level of one 40x40 wall facing the camera at x=50 and one crate beside it.
		public WizEdTests()
		{
			string pkg = Path.Combine(dir, "pkg");
			Directory.CreateDirectory(Path.Combine(pkg, "models"));
			System.IO.File.WriteAllText(Path.Combine(pkg, "main.zalrator"), "<zalrator><objinfo name=\"Crate\" mapnum=\"7\" filename=\"crate.dxs\" radius=\"8\" height=\"16\"/></zalrator>");
			// The polygons 0123 and 3210 wind both ways, so the crate shows from either side.
			System.IO.File.WriteAllText(Path.Combine(pkg, "models", "crate.dxs"), Scene(new float[,] { { 0, 0, -8 }, { 0, 16, -8 }, { 0, 16, 8 }, { 0, 0, 8 } }, "0123", "3210"));
			System.IO.File.WriteAllText(Path.Combine(dir, "packages.txt"), pkg + "\n");
			// The wall lies in the plane x=50 and spans y 1 to 41 and z 3 to 43.
			System.IO.File.WriteAllText(Level, Scene(new float[,] { { 50, 41, 3 }, { 50, 41, 43 }, { 50, 1, 43 }, { 50, 1, 3 } }, "0123"));
			// The crate spawn of mapnum 7 stands at (40,9,-5), to the left of the wall in view.
			System.IO.File.WriteAllText(Path.Combine(dir, "level.bop"), "<bop><objspawn mapnum=\"7\" x=\"40\" y=\"9\" z=\"-5\"/></bop>");
			// The package and object lists are static, so they are emptied before the editor
			// starts.
			BPKManager.LoadedBPKs.Clear();
			Global.Instance.ObjInfos.Clear();
			Selection.SelectMode = SelectionModeEnum.Primitive;
			Environment.CurrentDirectory = dir;
		}

		public void Dispose()
		{
			Environment.CurrentDirectory = cwd;
			BPKManager.LoadedBPKs.Clear();
		}

		static string Scene(float[,] corners, params string[] polygons)
		{
			string s = "<primitive id=\"1\" name=\"Wall\" type=\"polygon\" visible=\"true\" snap=\"grid\" autoUV=\"false\" groupID=\"-1\" skeletonID=\"-1\"><vertices>";
			for (int i = 0; i < 4; i++)
				s += $"<vertex id=\"{i}\" x=\"{corners[i, 0]}\" y=\"{corners[i, 1]}\" z=\"{corners[i, 2]}\"/>";
			s += "</vertices><polygons>";
			foreach (string p in polygons)
				s += "<poly mid=\"0\">" + string.Concat(p.Select(c => $"<vertex vid=\"{c}\"/>")) + "</poly>";
			return SceneObjectsTests.Scene("", s + "</polygons></primitive>");
		}

		/// <summary>Starts the editor as Main does (without plug-ins or its message loop) and closes it after the job.</summary>
		static void Run(Action<frmMain> job)
		{
			// A fixed location and size keep the view, and so the pixels At computes, the same on
			// every run.
			var main = new frmMain { StartPosition = FormStartPosition.Manual, Location = Point.Empty, Size = new Size(1000, 700) };
			main.Show();
			try { job(main); }
			finally { main.Close(); }
		}

		static object Shown(frmMain main) => Ui.Field<PropertyGrid>(main, "pgObject").SelectedObject;

		static void Menu(frmMain main, string item) => Ui.Field<ToolStripMenuItem>(main, item).PerformClick();

		/// <summary>Opens the level through File > Open; the first level opens a 3D view. Returns the view's GL control.</summary>
		static Control Open(frmMain main, string path)
		{
			using (new Dialogs(Dialogs.File(path)))
				Menu(main, "mnuOpen");
			Control gl = main.MdiChildren.OfType<frmRenderWindow>().Single().Controls[0];
			// Resized, then pumped with DoEvents so the new size takes effect before the next
			// frame is drawn.
			gl.Parent.Size = new Size(600, 500);
			Application.DoEvents();
			gl.Refresh();
			return gl;
		}

		/// <summary>Where the untouched camera (at 0,1,3 looking along +X, 45 degrees high) shows a point.</summary>
		static Point At(Control gl, float x, float y, float z)
		{
			// f is the focal length in pixels for a 45 degree vertical view: half the height over
			// tan 22.5 degrees. For a 500-pixel height that is about 603.6.
			double f = gl.Height / 2 / Math.Tan(Math.PI / 8);
			// Depth is x, screen right is +z and up is +y. With f 603.6, the point (50,11,13)
			// lands 0.2 * 603.6 ≈ 121 pixels right of and above the center.
			return new Point((int)Math.Round(gl.Width / 2 + f * (z - 3) / x), (int)Math.Round(gl.Height / 2 - f * (y - 1) / x));
		}

		static void Mouse(Control gl, string handler, MouseButtons button, Point p) =>
			typeof(Control).GetMethod(handler, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(gl, new object[] { new MouseEventArgs(button, 1, p.X, p.Y, 0) });

		static void Click(Control gl, Point p, bool shift = false)
		{
			if (shift)
				Ui.Key(gl, Keys.ShiftKey | Keys.Shift);
			Mouse(gl, "OnMouseMove", MouseButtons.None, p);
			Mouse(gl, "OnMouseDown", MouseButtons.Left, p);
			Mouse(gl, "OnMouseUp", MouseButtons.Left, p);
			Ui.Key(gl, Keys.ShiftKey, "OnKeyUp");
			// Redrawn so the click's result is on screen before any pixel is read.
			gl.Refresh();
		}

		static int Pixel(Control gl, Point p)
		{
			// Redrawn and then copied from the screen, so the window must be visible and
			// uncovered.
			gl.Refresh();
			using (var bmp = new Bitmap(1, 1))
			{
				using (var g = Graphics.FromImage(bmp))
					g.CopyFromScreen(gl.PointToScreen(p), Point.Empty, new Size(1, 1));
				return bmp.GetPixel(0, 0).ToArgb();
			}
		}

		[Fact]
		public void StartWithThePackageListAndEditIt()
		{
			Run(main =>
			{
				var list = Ui.Field<ListBox>(main, "lstObjects");
				// The package's object is listed and becomes the object to spawn.
				Assert.Equal("7:Crate", list.Items.Cast<ObjInfo>().Single().ToString());
				Assert.Same(list.Items[0], Selection.CurrentObjToSpawn);

				// The packages dialog: Delete drops the package and its objects, and the list is saved.
				using (new Dialogs(f =>
				{
					var packages = Ui.Field<ListBox>(f, "lstBPKs");
					packages.SelectedIndex = 0;
					Ui.Key(packages, Keys.Delete);
					f.Close();
				}))
					Menu(main, "mnuPackages");
				Assert.Empty(list.Items);
				// Dropping the only package leaves packages.txt empty.
				Assert.Equal("", System.IO.File.ReadAllText("packages.txt"));
			});
		}

		// Before the crate, a model that fails as it is drawn (its surface has no frames); after it, a spawn with no
		// file name and an unknown MapNum, drawn as unknown.md3: a white triangle facing the camera at x=3.
		[Fact]
		public void OpenLevelDrawsWallAndObjectAndRightDragTurnsTheCamera()
		{
			string models = Path.Combine(dir, "pkg", "models");
			byte[] broken = ModelTests.MD3("b", 1, "t", 0);
			broken[348] = 0;
			System.IO.File.WriteAllBytes(Path.Combine(models, "broken.md3"), broken);
			System.IO.File.WriteAllBytes(Path.Combine(models, "unknown.md3"), ModelTests.MD3("u", 1, "t", 0));
			System.IO.File.WriteAllText(Path.Combine(dir, "level.bop"), "<bop><objspawn mapnum=\"8\" filename=\"broken.md3\" x=\"20\" y=\"20\" z=\"20\"/>" +
				"<objspawn mapnum=\"7\" x=\"40\" y=\"9\" z=\"-5\"/><objspawn mapnum=\"99\" filename=\"\" x=\"19\" y=\"1\" z=\"3\" upx=\"1\" upy=\"0\"/></bop>");
			Run(main =>
			{
				Control gl = Open(main, Level);
				// All three spawns load, even the one whose model fails to draw.
				Assert.Equal(3, Global.Instance.CurrentBOP.objSpawns.Count);
				int background = System.Drawing.Color.LightGray.ToArgb();
				Point wall = At(gl, 50, 11, 13), crate = At(gl, 40, 9, -5);
				// A point far to the left of the wall, at z=-20, shows only background.
				Assert.Equal(background, Pixel(gl, At(gl, 50, 15, -20)));
				Assert.NotEqual(background, Pixel(gl, wall));
				Assert.NotEqual(background, Pixel(gl, crate));
				// The unknown spawn's triangle, close to the camera at x=3, is drawn white.
				Assert.Equal(System.Drawing.Color.White.ToArgb(), Pixel(gl, At(gl, 3, 1.25f, 3.25f)));

				Mouse(gl, "OnMouseDown", MouseButtons.Right, wall);
				Mouse(gl, "OnMouseMove", MouseButtons.Right, new Point(wall.X + 100, wall.Y));
				Mouse(gl, "OnMouseUp", MouseButtons.Right, new Point(wall.X + 100, wall.Y));
				// A 100-pixel right drag turns the camera so the wall leaves that pixel.
				Assert.Equal(background, Pixel(gl, wall));
			});
		}

		[Fact]
		public void SelectPrimitiveThenPolygonEdgeAndVertex()
		{
			Run(main =>
			{
				Control gl = Open(main, Level);
				Primitive wall = Global.Instance.CurrentDXS.Scenes[0].Primitives[0];
				// A plain click leaves the selection empty; with shift held, the wall is selected.
				Click(gl, At(gl, 50, 11, 13));
				Assert.Empty(Selection.PrimitiveList);
				Click(gl, At(gl, 50, 11, 13), shift: true);
				Assert.Same(wall, Assert.Single(Selection.PrimitiveList));
				Assert.Same(wall, Shown(main));
				// The dot of the selected wall's corner in view shows just below that corner.
				Point corner = At(gl, 50, 1, 3);
				Assert.Equal(System.Drawing.Color.Yellow.ToArgb(), Pixel(gl, new Point(corner.X, corner.Y + 2)));

				Menu(main, "mnuModePolygon");
				Click(gl, At(gl, 50, 11, 13));
				Assert.Same(wall.PolygonList[0], Assert.Single(Selection.PolygonList));
				Assert.Same(wall.PolygonList[0], Shown(main));

				Menu(main, "mnuModeEdge");
				// (50,21,4) lies beside the wall's edge at z=3, between corners 0 and 3, so that
				// edge is hit.
				Click(gl, At(gl, 50, 21, 4));
				Edge edge = Assert.Single(Selection.EdgeList);
				Assert.Equal(new[] { 0, 3 }, new[] { edge.Vertex1.ID, edge.Vertex2.ID }.OrderBy(i => i));
				Assert.Same(edge, Shown(main));

				Menu(main, "mnuModeVertex");
				// Corner 3 is at (50,1,3).
				Click(gl, At(gl, 50, 1, 3));
				Assert.Same(wall.VertexList.GetVertexFromID(3), Assert.Single(Selection.VertexList));
				Assert.Same(Selection.VertexList[0], Shown(main));
			});
		}

		/// <summary>Object mode with Crate chosen and "place on polygon" ticked: a click on the selected wall places one.</summary>
		static ObjSpawn Place(frmMain main, Control gl)
		{
			// The shift-click selects the wall first, since placing needs a selected polygon.
			Click(gl, At(gl, 50, 11, 13), shift: true);
			Menu(main, "mnuModeObject");
			Ui.Field<ListBox>(main, "lstObjects").SelectedIndex = 0;
			Ui.Field<CheckBox>(main, "chkPlacePolyHit").Checked = true;
			// The crate is pushed 4 out from the wall, on top of its radius 8.
			Ui.Field<TextBox>(main, "txtPlacePolyTranslate").Text = "4";
			Mouse(gl, "OnMouseDown", MouseButtons.Left, At(gl, 50, 11, 13));
			Mouse(gl, "OnMouseUp", MouseButtons.Left, At(gl, 50, 11, 13));
			Ui.Field<CheckBox>(main, "chkPlacePolyHit").Checked = false;
			return Global.Instance.CurrentBOP.objSpawns.Last();
		}

		[Fact]
		public void PlaceAnObjectOnTheWallAndRotateItByDragging()
		{
			Run(main =>
			{
				Control gl = Open(main, Level);
				ObjSpawn crate = Place(main, gl);
				Assert.Equal(2, Global.Instance.CurrentBOP.objSpawns.Count);
				Assert.Equal(7, crate.MapNum);
				// On the wall's plane, moved out along its normal by the typed 4 plus the radius 8.
				Assert.Equal(new[] { 12f, 11f, 13f }, new[] { Math.Abs(crate.Position[0] - 50), crate.Position[1], crate.Position[2] }.Select(v => (float)Math.Round(v)));
				// Up follows the wall's normal along plus or minus x.
				Assert.Equal(1f, Math.Abs(crate.Up[0]), 3);

				Point p = At(gl, crate.Position[0], crate.Position[1], crate.Position[2]);
				Click(gl, p);
				Assert.Same(crate, Assert.Single(Selection.ObjectList));
				Assert.Same(crate, Shown(main));
				var angle = new Vector3(crate.Angle[0], crate.Angle[1], crate.Angle[2]);
				Mouse(gl, "OnMouseDown", MouseButtons.Left, p);
				Mouse(gl, "OnMouseMove", MouseButtons.Left, new Point(p.X + 10, p.Y));
				Mouse(gl, "OnMouseUp", MouseButtons.Left, new Point(p.X + 10, p.Y));
				// Turned 10 degrees about its up vector.
				Assert.Equal(Math.Cos(MathHelper.DegreesToRadians(10)), Vector3.Dot(angle, new Vector3(crate.Angle[0], crate.Angle[1], crate.Angle[2])), 3);
				// Angle stays in the plane across the up axis, x.
				Assert.Equal(0f, crate.Angle[0], 3);
			});
		}

		[Fact]
		public void UndoAndRedoAPlacementThenSaveAndReopen()
		{
			Run(main =>
			{
				Control gl = Open(main, Level);
				Place(main, gl);
				Menu(main, "mnuUndo");
				// Undo removes the placed crate and leaves the original spawn.
				Assert.Single(Global.Instance.CurrentBOP.objSpawns);
				Assert.True(Ui.Field<ToolStripMenuItem>(main, "mnuRedo").Enabled);
				Menu(main, "mnuRedo");
				Assert.Equal(2, Global.Instance.CurrentBOP.objSpawns.Count);
				Assert.True(Ui.Field<ToolStripMenuItem>(main, "mnuUndo").Enabled);
				Assert.False(Ui.Field<ToolStripMenuItem>(main, "mnuRedo").Enabled);

				Menu(main, "mnuSave");
				// Reopening reads both saved files back from disk.
				Open(main, Level);
				Assert.Equal(new[] { 7, 7 }, Global.Instance.CurrentBOP.objSpawns.Select(s => s.MapNum));
				Assert.Equal("Wall", Global.Instance.CurrentDXS.Scenes[0].Primitives.Single().Name);
				Assert.Equal(Path.Combine(dir, "level.bop"), Global.Instance.CurrentBOP.FileName);
				// The opened level starts its own history.
				Assert.False(Global.Instance.HasUndo);
				Assert.False(Ui.Field<ToolStripMenuItem>(main, "mnuUndo").Enabled);
			});
		}

		[Fact]
		public void OpeningAFileThatIsNotALevelShowsWhyAndKeepsTheOpenLevel()
		{
			Run(main =>
			{
				Open(main, Level);
				DXSFile level = Global.Instance.CurrentDXS;
				string bad = Path.Combine(dir, "notalevel.dxs");
				System.IO.File.WriteAllText(bad, "not a level");
				using (var d = new Dialogs(Dialogs.File(bad), Dialogs.Ok))
				{
					Menu(main, "mnuOpen");
					// Exactly one message gives the reason.
					Assert.NotEmpty(d.Messages.Single());
				}
				// The failed open leaves the loaded DXSFile in place.
				Assert.Same(level, Global.Instance.CurrentDXS);
			});
		}

		[Fact]
		public void AClickInTheViewTakesTheKeyboardFocus()
		{
			Run(main =>
			{
				Control gl = Open(main, Level);
				Ui.Field<ListBox>(main, "lstObjects").Focus();
				Click(gl, At(gl, 50, 15, -20));
				// A click on empty background still moves the focus from the list to the view.
				Assert.True(gl.Focused);
			});
		}

		/// <summary>
		/// A plug-in that offers a panel only in vertex mode, and an import form but no export
		/// form.
		/// </summary>
		class FakePlugin : PluginBase, IEditPlugin, IImportExportPlugin
		{
			public override void Setup() => Caption = "Fake";
			public bool Supports(SelectionModeEnum mode) => mode == SelectionModeEnum.Vertex;
			public Control Present() => new Label();
			public bool SupportsImport => true;
			public bool SupportsExport => true;
			public Form Import() => new Form { Text = "import" };
			public Form Export() => null;
		}

		// The side panel holds a fresh Present() of each edit plug-in that supports the mode; Import's form is shown
		// modally and an Export without a form is passed over.
		[Fact]
		public void PluginPanelFollowsTheModeAndImportShowsItsForm()
		{
			var plugin = new FakePlugin();
			// Added to the static list before the window starts, and removed in the finally so
			// other tests never see it.
			PluginManager.Plugins.Add(plugin);
			try
			{
				Run(main =>
				{
					var panel = Ui.Field<FlowLayoutPanel>(main, "pnlPlugins");
					Assert.Empty(panel.Controls);
					Menu(main, "mnuModeVertex");
					Control shown = panel.Controls.Cast<Control>().Single();
					Menu(main, "mnuModeVertex");
					// Choosing the same mode again builds a new panel rather than reusing the old
					// one.
					Assert.NotSame(shown, panel.Controls.Cast<Control>().Single());
					Menu(main, "mnuModePolygon");
					Assert.Empty(panel.Controls);

					string title = null;
					// The import form is closed from inside its handler once its title has been
					// read.
					using (new Dialogs(f => { title = f.Text; f.Close(); }))
						Ui.Field<ToolStripMenuItem>(main, "mnuImport").DropDownItems[0].PerformClick();
					Assert.Equal("import", title);
					// Export returns null, and the click must pass over it without error.
					Ui.Field<ToolStripMenuItem>(main, "mnuExport").DropDownItems[0].PerformClick();
				});
			}
			finally { PluginManager.Plugins.Remove(plugin); }
		}
	}
}
