/*
 * Tests the WizEd edit and import/export plug-ins one by one, each on a small level built in code.
 * Load puts the primitives and a BOP file into Global.Instance and sets the selection mode. The
 * test then fills the static Selection lists, and Present or Browse shows the plug-in's panel or
 * form before a button is clicked. Results are checked on the scene objects themselves. redraws
 * counts OnUpdateRenderWindows events, and most edits must raise exactly one. Global.Instance and
 * Selection are shared static state, so each test loads the level and selection it relies on.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using DeleDCE.Core.SceneObjects;
using File.BOP;
using WizEd.Core;
using WizEd.Plugins;
using Xunit;

namespace Tools.Tests
{
	/// <summary>
	/// Each plug-in is made as PluginManager makes it (the type WizEd.Plugin of its assembly), on a small level loaded
	/// through Global.LoadScene; an edit plug-in's panel is shown in a window as the editor's side panel shows it.
	/// </summary>
	public class WizEdPluginsTests : IDisposable
	{
		/// <summary>
		/// Holds the panel under test and is disposed with the test class instance, which xUnit
		/// creates anew for each test.
		/// </summary>
		readonly Form host = new Form();
		/// <summary>
		/// Counts the redraw requests raised by the plug-in under test.
		/// </summary>
		int redraws;

		public void Dispose() => host.Dispose();

		/// <summary>
		/// Loads the plug-in assembly by name and creates its WizEd.Plugin type, as the editor
		/// does.
		/// </summary>
		static IPlugin Make(string assembly) => (IPlugin)Assembly.Load(assembly).CreateInstance("WizEd.Plugin");

		/// <summary>The panel of the plug-in, which must be offered in the current selection mode.</summary>
		Control Present(string assembly)
		{
			var plugin = (IEditPlugin)Make(assembly);
			// The mode set by Load must be one the plug-in offers; otherwise the test stops here.
			Assert.True(plugin.Supports(Selection.SelectMode));
			// Subscribed before the panel is made, so every redraw caused by the later click is
			// counted.
			plugin.OnUpdateRenderWindows += (s, e) => redraws++;
			Control panel = plugin.Present();
			host.Controls.Add(panel);
			host.Show();
			return panel;
		}

		/// <summary>A primitive whose vertex i stands at xyz[3i..3i+2] with ID i; polygons list vertex IDs.</summary>
		static Primitive Prim(int id, int[][] polys, params float[] xyz)
		{
			var p = new Primitive { ID = id, Name = "P" + id, Type = "polygon", Snap = "grid" };
			// Integer division makes one vertex per three values; one or two leftover values are
			// ignored.
			for (int i = 0; i < xyz.Length / 3; i++)
				p.VertexList.Add(i, new Vertex { ID = i, X = xyz[3 * i], Y = xyz[3 * i + 1], Z = xyz[3 * i + 2] });
			foreach (int[] poly in polys)
			{
				var pg = new Polygon();
				// Polygon corners refer to vertices by ID only and carry no UVs.
				foreach (int vid in poly)
					pg.Vertices.Add(new PolyVertex { VID = vid });
				p.PolygonList.Add(pg);
			}
			return p;
		}

		static int[][] Polys(params int[][] p) => p;

		/// <summary>The square (0,0,0)-(100,0,100) as one quad, or as the triangles 0,1,2 and 0,2,3.</summary>
		static Primitive Floor(int id, params int[][] polys) => Prim(id, polys.Length > 0 ? polys : Polys(new[] { 0, 1, 2, 3 }), 0, 0, 0, 100, 0, 0, 100, 0, 100, 0, 0, 100);

		static Scene Load(SelectionModeEnum mode, BOPFile bop, params Primitive[] prims)
		{
			var dxs = new DXSFile();
			dxs.Scenes.Add(new Scene());
			foreach (Primitive p in prims)
				dxs.Scenes[0].Primitives.Add(p);
			// A null bop becomes an empty BOPFile, so the editor is always given one.
			Global.Instance.LoadScene(dxs, bop ?? new BOPFile());
			Selection.SelectMode = mode;
			return dxs.Scenes[0];
		}

		/// <summary>Shows an import form and picks the file through its Browse button's file dialog.</summary>
		static Form Browse(Form form, string file)
		{
			form.Show();
			// The file dialog opened by the Browse click is answered with the given path.
			using (new Dialogs(Dialogs.File(file)))
				Ui.Click(form, "cmdBrowse");
			return form;
		}

		/// <summary>
		/// Gives the polygon's vertex IDs in winding order, for example "0,4,5,6,1,2,3".
		/// </summary>
		static string Vids(Polygon p) => string.Join(",", p.Vertices.Select(v => v.VID));

		static void Near(float[] expected, float[] actual)
		{
			for (int i = 0; i < 3; i++)
				Assert.Equal(expected[i], actual[i], 3);
		}

		[Fact]
		public void SplitPutsNewCornersOnTheEdgeAndSelectsTheSubEdges()
		{
			Primitive floor = Floor(0);
			Load(SelectionModeEnum.Edge, null, floor);
			Selection.EdgeList.Add(new Edge(floor, floor.VertexList[0], floor.VertexList[1]));
			Control panel = Present("WizEd.Plugins.Edit.Edge.Split");
			// Four splits cut edge 0-1 into four parts, which adds three corners.
			Ui.Field<TextBox>(panel, "txtNumSplits").Text = "4";
			Ui.Click(panel, "cmdSplit");

			// The new vertices take the next free IDs, 4, 5 and 6, and are inserted between 0 and
			// 1 in the quad's winding.
			Assert.Equal("0,4,5,6,1,2,3", Vids(floor.PolygonList[0]));
			// Edge 0-1 runs from x=0 to x=100, so the cuts fall at 25, 50 and 75.
			Assert.Equal(new[] { 25f, 50f, 75f }, new[] { 4, 5, 6 }.Select(i => floor.VertexList[i].X));
			// The selection is replaced by the four sub-edges.
			Assert.Equal(4, Selection.EdgeList.Count);
			Assert.Equal(1, redraws);
		}

		[Fact]
		public void FlattenBringsTheSelectedPolygonsIntoOnePlane()
		{
			Primitive p = Floor(0, new[] { 0, 1, 2 }, new[] { 0, 2, 3 });
			// Raising corner 3 by 40 tilts the second triangle out of the floor's plane.
			p.VertexList[3].Y = 40;
			Load(SelectionModeEnum.Polygon, null, p);
			Selection.PrimitiveList.Add(p);
			Selection.PolygonList.AddRange(p.PolygonList);
			Ui.Click(Present("WizEd.Plugins.Edit.Flatten"), "cmdFlatten");

			var n1 = GeometryHelper.GetPolygonNormal(p, p.PolygonList[0]);
			var n2 = GeometryHelper.GetPolygonNormal(p, p.PolygonList[1]);
			// The two normals must agree, their dot product being 1 to four decimals.
			Assert.Equal(1, OpenTK.Vector3.Dot(n1, n2), 4);
			Assert.Equal(1, redraws);
		}

		[Fact]
		public void MergeMovesTheOtherPrimitivesIntoTheFirst()
		{
			Primitive a = Floor(0), b = Floor(1);
			Scene scene = Load(SelectionModeEnum.Primitive, null, a, b);
			Selection.PrimitiveList.AddRange(new[] { a, b });
			Ui.Click(Present("WizEd.Plugins.Edit.Merge"), "cmdMerge");

			// b is removed from the scene, and a remains as the same object.
			Assert.Same(a, scene.Primitives.Single());
			// b's vertices are renumbered after a's, as 4 to 7.
			Assert.Equal(new[] { "0,1,2,3", "4,5,6,7" }, a.PolygonList.Select(Vids));
			Assert.Equal(8, a.VertexList.Count);
			Assert.Same(a, Selection.PrimitiveList.Single());
		}

		[Fact]
		public void MergeJoinsAdjacentPolygonsOverTheirSharedEdge()
		{
			// The fan 0,1,2 / 0,2,3 / 0,3,4 over the square and a fifth corner; the last one has another material.
			Primitive p = Prim(0, Polys(new[] { 0, 1, 2 }, new[] { 0, 2, 3 }, new[] { 0, 3, 4 }), 0, 0, 0, 100, 0, 0, 100, 0, 100, 0, 0, 100, -50, 0, 50);
			// Material 1 keeps the third triangle out of any join.
			p.PolygonList[2].MID = 1;
			Load(SelectionModeEnum.Polygon, null, p);
			Selection.PrimitiveList.Add(p);
			Selection.PolygonList.AddRange(p.PolygonList);
			Ui.Click(Present("WizEd.Plugins.Edit.Merge"), "cmdMerge");

			// The first two triangles share edge 0-2 and become the quad 0,1,2,3. The triangle
			// 0,3,4 stays separate because of its material.
			Assert.Equal(new[] { "0,1,2,3", "0,3,4" }, p.PolygonList.Select(Vids));
			Assert.Equal(p.PolygonList, Selection.PolygonList);
			Assert.Equal(1, redraws);
		}

		[Fact]
		public void ObjectManipulatorSetsUpAndTurnsAngleAcrossIt()
		{
			var bop = new BOPFile();
			bop.objSpawns.Add(new ObjSpawn { MapNum = 1 });
			Load(SelectionModeEnum.Object, bop);
			Selection.ObjectList.Add(bop.objSpawns[0]);
			Control panel = Present("WizEd.Plugins.Edit.ObjManipulator");
			Ui.Field<TextBox>(panel, "txtX").Text = "1";
			Ui.Field<TextBox>(panel, "txtY").Text = "0";
			Ui.Field<TextBox>(panel, "txtZ").Text = "0";
			// Up becomes (1,0,0), and Angle is turned with it to (0,0,1), staying across the new
			// up.
			Ui.Click(panel, "cmdSetUp");

			ObjSpawn spawn = bop.objSpawns[0];
			Near(new[] { 1f, 0, 0 }, spawn.Up);
			Near(new[] { 0f, 0, 1 }, spawn.Angle);
			Assert.Equal(1, redraws);

			// A zero vector has no direction: a message, and the object keeps its Up.
			Ui.Field<TextBox>(panel, "txtX").Text = "0";
			// The Ok answers the message about the zero vector.
			using (new Dialogs(Dialogs.Ok))
				Ui.Click(panel, "cmdSetUp");
			Near(new[] { 1f, 0, 0 }, spawn.Up);
		}

		[Fact]
		public void ObjectShooterDropsAnObjectOntoTheFloorBelow()
		{
			var bop = new BOPFile();
			// The barrel sits 40 above the floor at y=0. It should end at 10: the radius 8 plus
			// the typed offset 2.
			bop.objSpawns.Add(new ObjSpawn { MapNum = 1, Filename = "barrel.md3", Radius = 8, Position = new[] { 50f, 40, 50 } });
			Load(SelectionModeEnum.Object, bop, Floor(0));
			Selection.ObjectList.Add(bop.objSpawns[0]);
			Control panel = Present("WizEd.Plugins.Edit.ObjShooter");
			// Reverse up sends the shot downward, toward the floor under the barrel.
			Ui.Field<RadioButton>(panel, "radReverseUp").Checked = true;
			Ui.Field<TextBox>(panel, "txtOffset").Text = "2";
			Ui.Click(panel, "cmdGo");

			Near(new[] { 50f, 10, 50 }, bop.objSpawns[0].Position);
			Assert.Equal(1, redraws);
		}

		[Fact]
		public void ExtractCopiesTheSelectedPolygonsIntoANewPrimitiveOfTheScene()
		{
			Primitive p = Floor(0, new[] { 0, 1, 2 }, new[] { 0, 2, 3 });
			// The other floor has ID 4, so the extracted primitive gets 5, one above the highest
			// ID.
			Scene scene = Load(SelectionModeEnum.Polygon, null, p, Floor(4));
			Selection.PrimitiveList.Add(p);
			Selection.PolygonList.Add(p.PolygonList[1]);
			Control panel = Present("WizEd.Plugins.Edit.PolygonExtract");
			Ui.Field<CheckBox>(panel, "chkRemoveOriginals").Checked = true;
			Ui.Click(panel, "cmdExtract");

			Primitive copy = scene.Primitives.Last();
			Assert.Equal(new[] { 0, 4, 5 }, scene.Primitives.Select(x => x.ID));
			// The copy keeps the source's vertex IDs, 0, 2 and 3, instead of renumbering them.
			Assert.Equal("0,2,3", Vids(copy.PolygonList.Single()));
			Assert.Equal(new[] { 0, 2, 3 }, copy.VertexList.Keys.OrderBy(k => k));
			// With remove originals checked, p keeps only triangle 0,1,2. It also drops vertex 3,
			// which no remaining polygon uses.
			Assert.Equal("0,1,2", Vids(p.PolygonList.Single()));
			Assert.Equal(3, p.VertexList.Count);
			Assert.Same(copy, Selection.PrimitiveList.Single());
			Assert.Equal(1, redraws);
		}

		[Fact]
		public void ExtractFromTwoPrimitivesWithMergeGivesOnePrimitive()
		{
			Primitive p = Floor(0, new[] { 0, 1, 2 }, new[] { 0, 2, 3 }), q = Floor(4);
			q.PolygonList[0].MID = 2;
			Scene scene = Load(SelectionModeEnum.Polygon, null, p, q);
			Selection.PrimitiveList.AddRange(new[] { p, q });
			Selection.PolygonList.AddRange(new[] { p.PolygonList[1], q.PolygonList[0] });
			Control panel = Present("WizEd.Plugins.Edit.PolygonExtract");
			Ui.Field<CheckBox>(panel, "chkMerge").Checked = true;
			Ui.Click(panel, "cmdExtract");

			Primitive copy = scene.Primitives.Last();
			Assert.Equal(new[] { 0, 4, 5 }, scene.Primitives.Select(x => x.ID));
			// q's vertices are renumbered 4 to 7 after p's, so the merged copy holds 3 + 4 = 7
			// vertices.
			Assert.Equal(new[] { "0,2,3", "4,5,6,7" }, copy.PolygonList.Select(Vids));
			// Each polygon keeps its own material.
			Assert.Equal(new[] { 0, 2 }, copy.PolygonList.Select(x => x.MID));
			Assert.Equal(7, copy.VertexList.Count);
			Assert.Same(copy, Selection.PrimitiveList.Single());
			Assert.Equal(copy.PolygonList, Selection.PolygonList);
		}

		[Fact]
		public void RotateTurnsObjectsAboutTheOrigin()
		{
			var bop = new BOPFile();
			bop.objSpawns.Add(new ObjSpawn { MapNum = 1, Position = new[] { 10f, 0, 0 } });
			Load(SelectionModeEnum.Object, bop);
			Selection.ObjectList.Add(bop.objSpawns[0]);
			Control panel = Present("WizEd.Plugins.Edit.Rotate");
			// A quarter turn about the y axis takes (10,0,0) to (0,0,-10), and turns Angle and Up
			// with it.
			Ui.Field<TextBox>(panel, "txtDegrees").Text = "90";
			Ui.Click(panel, "cmdRotate");

			Near(new[] { 0f, 0, -10 }, bop.objSpawns[0].Position);
			Near(new[] { 1f, 0, 0 }, bop.objSpawns[0].Angle);
			Near(new[] { 0f, 1, 0 }, bop.objSpawns[0].Up);
			Assert.Equal(1, redraws);
		}

		[Fact]
		public void RotateTurnsEachPolygonAboutItsOwnCentroid()
		{
			Primitive p = Floor(0);
			Load(SelectionModeEnum.Polygon, null, p);
			Selection.PrimitiveList.Add(p);
			Selection.PolygonList.Add(p.PolygonList[0]);
			Control panel = Present("WizEd.Plugins.Edit.Rotate");
			Ui.Field<TextBox>(panel, "txtDegrees").Text = "90";
			// The polygon turns about its own centroid, (50,0,50), instead of the origin.
			Ui.Field<RadioButton>(panel, "radOriginIndivCentroid").Checked = true;
			Ui.Click(panel, "cmdRotate");

			// A quarter turn about (50,0,50) takes each corner of the square to the one before it.
			float[][] expected = { new[] { 0f, 0, 100 }, new[] { 0f, 0, 0 }, new[] { 100f, 0, 0 }, new[] { 100f, 0, 100 } };
			for (int i = 0; i < 4; i++)
				Near(expected[i], new[] { p.VertexList[i].X, p.VertexList[i].Y, p.VertexList[i].Z });
		}

		[Fact]
		public void TriangulateCutsTheSelectedPrimitivesIntoTriangles()
		{
			Primitive p = Floor(0);
			Load(SelectionModeEnum.Primitive, null, p);
			Selection.PrimitiveList.Add(p);
			Ui.Click(Present("WizEd.Plugins.Edit.Triangulate"), "cmdTriangulate");

			// The quad is cut into two triangles.
			Assert.Equal(2, p.PolygonList.Count);
			Assert.All(p.PolygonList, poly => Assert.Equal(3, poly.Vertices.Count));
			Assert.Equal(1, redraws);
		}

		[Fact]
		public void VertexFillMakesAPolygonFromTheSelectedVerticesOfEachPrimitive()
		{
			// The triangles 0,1,3 and 1,2,3 join 0 to 1 and 1 to 2, so the fill orders 0,1,2 along them;
			// in q, whose vertex IDs are p's too, the triangles 0,1,2 and 0,2,3 give 1,2,3.
			// In r vertex 3, selected first, is on no polygon: no chain grows from it and r is skipped.
			Primitive p = Floor(0, new[] { 0, 1, 3 }, new[] { 1, 2, 3 }), q = Floor(1, new[] { 0, 1, 2 }, new[] { 0, 2, 3 }), r = Floor(2, new[] { 0, 1, 2 });
			Load(SelectionModeEnum.Vertex, null, p, q, r);
			Selection.PrimitiveList.AddRange(new[] { p, q, r });
			Selection.VertexList.AddRange(new[] { p.VertexList[2], p.VertexList[0], p.VertexList[1], q.VertexList[1], q.VertexList[2], q.VertexList[3], r.VertexList[3], r.VertexList[0], r.VertexList[1] });
			Control panel = Present("WizEd.Plugins.Edit.Vertex.Fill");
			using (var d = new Dialogs(Dialogs.Ok, Dialogs.Ok))
			{
				Ui.Click(panel, "cmdFill");
				Assert.StartsWith("2 polygons created", d.Messages.Last());
			}

			// Sorted because only the set of corners is checked here, not their winding.
			Assert.Equal(new[] { 0, 1, 2 }, p.PolygonList[2].Vertices.Select(v => v.VID).OrderBy(v => v));
			Assert.Equal(new[] { 1, 2, 3 }, q.PolygonList[2].Vertices.Select(v => v.VID).OrderBy(v => v));
			// Afterwards only the new polygons are selected.
			Assert.Equal(new[] { p.PolygonList[2], q.PolygonList[2] }, Selection.PolygonList);
			// r keeps its one triangle.
			Assert.Single(r.PolygonList);
		}

		[Fact]
		public void WeldJoinsSelectedVerticesWithinTheThreshold()
		{
			// Vertex 1 sits next to vertex 0; the triangle 0,1,3 collapses once they are one.
			Primitive p = Prim(0, Polys(new[] { 0, 1, 2, 3 }, new[] { 0, 1, 3 }), 0, 0, 0, 2, 0, 0, 100, 0, 100, 0, 0, 100);
			Load(SelectionModeEnum.Vertex, null, p);
			Selection.PrimitiveList.Add(p);
			Selection.VertexList.AddRange(new[] { p.VertexList[0], p.VertexList[1], p.VertexList[2] });
			Control panel = Present("WizEd.Plugins.Edit.Weld");
			// A threshold of 5 covers the distance 2 between vertices 0 and 1, but not vertex 2
			// about 141 away.
			Ui.Field<TextBox>(panel, "txtThreshold").Text = "5";
			Ui.Click(panel, "cmdWeld");

			Assert.Equal(new[] { 0, 2, 3 }, p.VertexList.Keys.OrderBy(k => k));
			// The welded vertex moves to the midpoint, x=1, and keeps the lower ID 0.
			Assert.Equal(1, p.VertexList[0].X);
			Assert.Equal("0,2,3", Vids(p.PolygonList.Single()));
			// Vertex 1 leaves the selection along with the vertex list.
			Assert.Equal(new[] { p.VertexList[0], p.VertexList[2] }, Selection.VertexList);
			Assert.Equal(1, redraws);
		}

		[Fact]
		public void CfgImportAddsTheSpawnsOfTheChosenTypes()
		{
			// The last entry follows its neighbour's properties without a blank line; a first file is browsed before.
			string dir = Ui.TempDir(), cfg = Path.Combine(dir, "level.cfg"), first = Path.Combine(dir, "first.cfg");
			System.IO.File.WriteAllText(cfg, "object 12\nx = 128\nz = -64.5\nupy = 1\n\nobject 3\nx = 16\nobject 12\ny = 5\n");
			System.IO.File.WriteAllText(first, "object 7\nx = 1\n");
			var bop = new BOPFile();
			Load(SelectionModeEnum.Object, bop);
			CultureInfo culture = Thread.CurrentThread.CurrentCulture;
			Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE"); // a comma-decimal system
			try
			{
				// The first Browse picks first.cfg and the second replaces it with level.cfg, so
				// only level.cfg's objects are imported.
				using (Form form = Browse(Browse(((IImportExportPlugin)Make("WizEd.Plugins.IO.CFG")).Import(), first), cfg))
				{
					// Unselecting the list's second type, 3, leaves only the type 12 spawns.
					Ui.Field<ListBox>(form, "lstObjectTypes").SetSelected(1, false);
					Ui.Click(form, "cmdImport");
				}
			}
			finally
			{
				Thread.CurrentThread.CurrentCulture = culture;
			}

			Assert.Equal(new[] { 12, 12 }, bop.objSpawns.Select(s => s.MapNum));
			// -64.5 must be read with its dot even under de-DE, and axes not given stay 0.
			Near(new[] { 128f, 0, -64.5f }, bop.objSpawns[0].Position);
			// The last object 12, with no blank line before it, still gets its own y = 5 rather
			// than the x = 16 of the entry above.
			Near(new[] { 0f, 5, 0 }, bop.objSpawns[1].Position);
		}

		[Fact]
		public void DxsExportedPrimitivesImportIntoAnotherLevel()
		{
			string dir = Ui.TempDir(), file = Path.Combine(dir, "crate.dxs"), bad = Path.Combine(dir, "bad.dxs");
			// A file whose root is not a scene, browsed first to check that the import rejects it.
			System.IO.File.WriteAllText(bad, "<notascene/>");
			var io = (IImportExportPlugin)Make("WizEd.Plugins.IO.DXS");
			io.OnUpdateRenderWindows += (s, e) => redraws++;

			Primitive crate = Floor(3, new[] { 0, 1, 2 }, new[] { 0, 2, 3 }), other = Floor(4);
			// Both primitives use material 2, but only crate is selected and exported.
			crate.PolygonList[1].MID = other.PolygonList[0].MID = 2;
			Scene level = Load(SelectionModeEnum.Primitive, null, crate, other);
			// The first level holds Wood with ID 0 and Stone with ID 2.
			level.Materials.Categories.Add(Category("Default", "Wood", 0, "Stone", 2));
			Selection.PrimitiveList.Add(crate);
			using (Form form = io.Export())
			{
				form.Show();
				Ui.Field<TextBox>(form, "txtSavePath").Text = file;
				using (new Dialogs(Dialogs.Ok))
					Ui.Click(form, "cmdExport");
			}

			// The new IDs 2 and 3 start at the imported Stone's; this level's Stone has a layer more, so it is no match.
			level = Load(SelectionModeEnum.Primitive, null, Floor(0));
			level.Materials.Categories.Add(Category("Default", "Stone", 1));
			level.Materials.Categories[0].Materials[0].Layers.Add(new Layer { Type = "texture" });
			using (Form form = io.Import())
			{
				form.Show();
				// The bad file brings a message, answered by Ok, and the form stays open for the
				// next Browse.
				using (new Dialogs(Dialogs.File(bad), Dialogs.Ok))
					Ui.Click(form, "cmdBrowse");
				Browse(form, file);
				Ui.Click(form, "cmdImport");
			}

			Assert.Equal(new[] { 0, 3 }, level.Primitives.Select(p => p.ID));
			// The crate's Wood (0) and Stone (2) map to this level's new IDs 2 and 3.
			Assert.Equal(new[] { 2, 3 }, level.Primitives[1].PolygonList.Select(p => p.MID));
			// Wood is added as ID 2, and the imported Stone, which differs from this level's
			// Stone, is renamed Stone(1) with ID 3.
			Assert.Equal(new[] { "Stone:1", "Wood:2", "Stone(1):3" }, level.Materials.Categories.Single().Materials.Select(m => m.Name + ":" + m.ID));
			Assert.Equal(1, redraws);
		}

		static MaterialsCategory Category(string name, params object[] materials)
		{
			var c = new MaterialsCategory { Name = name };
			// Arguments come in name, ID pairs, read two at a time.
			for (int i = 0; i < materials.Length; i += 2)
				c.Materials.Add(new Material { Name = (string)materials[i], ID = (int)materials[i + 1] });
			return c;
		}

		[Fact]
		public void ThingsImportPlacesEachThingWithItsRemappedType()
		{
			string lump = Path.Combine(Ui.TempDir(), "THINGS.lmp");
			// (64, -32) facing 90 degrees, type 1; (128, 256) facing 0, type 2001.
			System.IO.File.WriteAllBytes(lump, new byte[] { 0x40, 0, 0xE0, 0xFF, 0x5A, 0, 1, 0, 7, 0, 0x80, 0, 0, 1, 0, 0, 0xD1, 7, 7, 0 });
			var bop = new BOPFile();
			Load(SelectionModeEnum.Object, bop);
			using (Form form = Browse(((IImportExportPlugin)Make("WizEd.Plugins.IO.THINGS")).Import(), lump))
			{
				// Type 1 is remapped to 4343; 2001 has no mapping and keeps its number.
				Ui.Field<TextBox>(form, "txtOldType").Text = "1";
				Ui.Field<TextBox>(form, "txtNewType").Text = "4343";
				Ui.Click(form, "cmdAdd");
				Ui.Click(form, "cmdImport");
			}

			Assert.Equal(new[] { 4343, 2001 }, bop.objSpawns.Select(s => s.MapNum));
			// A thing at (x, y) lands at (x, 0, -y), so (64, -32) becomes (64, 0, 32).
			Near(new[] { 64f, 0, 32 }, bop.objSpawns[0].Position);
			// Facing 90 degrees gives Angle (0,0,-1); facing 0 gives (1,0,0).
			Near(new[] { 0f, 0, -1 }, bop.objSpawns[0].Angle);
			Near(new[] { 128f, 0, -256 }, bop.objSpawns[1].Position);
			Near(new[] { 1f, 0, 0 }, bop.objSpawns[1].Angle);
		}
	}
}
