using System;
using System.IO;
using System.Linq;
using System.Text;
using DeleDCE.Core.SceneObjects;
using File.BOP;
using File.ZALRATOR;
using OpenTK;
using WizEd.Core;
using Xunit;

namespace Tools.Tests
{
	public class WizEdCoreTests : IDisposable
	{
		public WizEdCoreTests() => BPKManager.LoadedBPKs.Clear();

		public void Dispose() => BPKManager.LoadedBPKs.Clear();

		/// <summary>A level of two 64x64 quads, "Floor" at y=0 and "Roof" at y=32.</summary>
		static DXSFile Level()
		{
			string quad(int id, string name, int y) =>
				$"<primitive id=\"{id}\" name=\"{name}\" type=\"polygon\" visible=\"true\" snap=\"grid\" autoUV=\"false\" groupID=\"-1\" skeletonID=\"-1\"><vertices>" +
				$"<vertex id=\"0\" x=\"0\" y=\"{y}\" z=\"0\"/><vertex id=\"1\" x=\"64\" y=\"{y}\" z=\"0\"/><vertex id=\"2\" x=\"64\" y=\"{y}\" z=\"64\"/><vertex id=\"3\" x=\"0\" y=\"{y}\" z=\"64\"/>" +
				"</vertices><polygons><poly mid=\"0\"><vertex vid=\"0\"/><vertex vid=\"1\"/><vertex vid=\"2\"/><vertex vid=\"3\"/></poly></polygons></primitive>";
			var dxs = new DXSFile();
			dxs.Open(new MemoryStream(Encoding.UTF8.GetBytes(SceneObjectsTests.Scene("", quad(1, "Floor", 0) + quad(2, "Roof", 32)))));
			return dxs;
		}

		// Placing an object as the view does (PushUndo, then SpawnObject), with a scene edit, then undo and redo.
		[Fact]
		public void PlacedObjectAndSceneEditAreUndoneAndRedoneKeepingTheFileNames()
		{
			Global g = Global.Instance;
			DXSFile dxs = Level();
			dxs.Path = "level.dxs";
			g.LoadScene(dxs, new BOPFile { FileName = "level.bop" });

			g.PushUndo();
			ObjSpawn spawn = Utility.SpawnObject(new ObjInfo { MapNum = 5 }, new[] { 1f, 2f, 3f }, new[] { 0f, 1f, 0f }, new[] { 1f, 0f, 0f });
			g.CurrentDXS.Scenes[0].Primitives.RemoveAt(0);
			Assert.IsType<ObjSpawnWrapper>(Assert.Single(g.CurrentBOP.objSpawns));
			Assert.Equal(5, spawn.MapNum);

			g.PopUndo();
			Assert.Empty(g.CurrentBOP.objSpawns);
			Assert.Equal(new[] { "Floor", "Roof" }, g.CurrentDXS.Scenes[0].Primitives.Select(p => p.Name));
			Assert.Equal("level.dxs", g.CurrentDXS.Path);
			Assert.Equal("level.bop", g.CurrentBOP.FileName);
			Assert.True(g.HasRedo);

			g.PopRedo();
			ObjSpawn back = Assert.Single(g.CurrentBOP.objSpawns);
			Assert.Equal(5, back.MapNum);
			Assert.Equal(new[] { 1f, 2f, 3f }, back.Position);
			Assert.Equal("Roof", Assert.Single(g.CurrentDXS.Scenes[0].Primitives).Name);
			Assert.Equal("level.dxs", g.CurrentDXS.Path);
			Assert.Equal("level.bop", g.CurrentBOP.FileName);
			Assert.False(g.HasRedo);

			// A new edit after an undo drops the redo history.
			g.PopUndo();
			g.PushUndo();
			Assert.False(g.HasRedo);
		}

		static string Package(string dir, string objInfos)
		{
			Directory.CreateDirectory(dir);
			System.IO.File.WriteAllText(Path.Combine(dir, "main.zalrator"), "<zalrator>" + objInfos + "</zalrator>");
			return dir;
		}

		// Each package's main.zalrator: later packages override a MapNum, MapNum <= 0 is skipped,
		// and packages added or removed after Initialize are followed.
		[Fact]
		public void InitializeReadsMainZalratorFromEachPackage()
		{
			string dir = Ui.TempDir();
			BPKManager.LoadedBPKs.Add(Package(Path.Combine(dir, "base"),
				"<objinfo name=\"Barrel\" mapnum=\"5\"/><objinfo name=\"Crate\" mapnum=\"7\"/><objinfo name=\"Marker\" mapnum=\"0\"/>"));
			BPKManager.LoadedBPKs.Add(Path.Combine(dir, "empty"));
			var g = new Global();
			g.Initialize();
			Assert.Equal(new[] { "Barrel", "Crate" }, g.ObjInfos.Select(i => i.Name));

			string mod = Package(Path.Combine(dir, "mod"), "<objinfo name=\"BigBarrel\" mapnum=\"5\"/><objinfo name=\"Lamp\" mapnum=\"9\"/>");
			BPKManager.LoadedBPKs.Add(mod);
			Assert.Equal(new[] { "BigBarrel", "Crate", "Lamp" }, g.ObjInfos.Select(i => i.Name));
			Assert.Equal("Lamp", g.GetObjInfoByMapnum(9).Name);

			BPKManager.LoadedBPKs.Remove(mod);
			Assert.Equal(new[] { "Barrel", "Crate" }, g.ObjInfos.Select(i => i.Name));
		}

		// Ear clipping a concave polygon whose vertex 1 lies inside a candidate ear further on: the triangles
		// cover its area once. An edge named from either end is one key, as Equals has it.
		[Fact]
		public void ConcavePolygonTrianglesCoverItsAreaOnceAndAnEdgeIsOneKeyFromEitherEnd()
		{
			var prim = new Primitive();
			var poly = new Polygon();
			int[] xy = { 5, 0, 6, 4, 4, 5, 0, 8, 0, 9, 3, 6, 7, 6, 8, 2 };
			for (int i = 0; i < 8; i++)
			{
				prim.VertexList.Add(i, new Vertex { ID = i, X = xy[2 * i], Y = xy[2 * i + 1] });
				poly.Vertices.Add(new PolyVertex { VID = i });
			}
			Vector3 at(Vertex v) => Utility.Vertex2Vector(v);
			Assert.Equal(14.5f, GeometryHelper.TriangulatePolygon(prim, poly).Sum(t => Vector3.Cross(at(t[1]) - at(t[0]), at(t[2]) - at(t[0])).Length / 2), 3);

			Vertex a = prim.VertexList[0], b = prim.VertexList[1];
			Assert.Single(new[] { new Edge(prim, a, b), new Edge(prim, b, a) }.Distinct());
		}

		static Vector3[] Ray(float x, float y, float z, float dx, float dy, float dz) => new[] { new Vector3(x, y, z), new Vector3(dx, dy, dz) };

		// Picking a polygon, as the view does: the nearest face turned towards the ray, ahead of its origin.
		[Fact]
		public void PolygonPickTakesTheNearestFaceAheadOfTheRay()
		{
			var lookup = Level().Scenes[0].Primitives.ToDictionary(p => p, p => p.PolygonList.ToList());

			Utility.GetClosestPolygonHit(Ray(10, 100, 10, 0, -1, 0), lookup, out Primitive prim, out Polygon poly, out float distance);
			Assert.Equal("Roof", prim.Name);
			Assert.Same(prim.PolygonList[0], poly);
			Assert.Equal(68f, distance, 3);

			Utility.GetClosestPolygonHit(Ray(10, 16, 10, 0, -1, 0), lookup, out prim, out poly, out distance);
			Assert.Equal("Floor", prim.Name);
			Utility.GetClosestPolygonHit(Ray(10, -100, 10, 0, 1, 0), lookup, out prim, out poly, out distance);
			Assert.Null(poly);
			Utility.GetClosestPolygonHit(Ray(80, 100, 10, 0, -1, 0), lookup, out prim, out poly, out distance);
			Assert.Null(poly);
		}

		// Picking an object: a box at its Position, hit from any side at the face it enters; its own
		// Radius when it names a model, else 16 wide and 32 high for an unknown MapNum.
		[Fact]
		public void ObjectPickHitsTheBoxFromEverySide()
		{
			var model = new ObjSpawn { MapNum = 5, Filename = "barrel.md3", Radius = 8 };
			model.Position = new[] { 100f, 0f, 0f };
			foreach (var ray in new[] { Ray(100, -4, -100, 0, 0, 1), Ray(100, -4, 100, 0, 0, -1), Ray(0, -4, 0, 1, 0, 0), Ray(200, -4, 0, -1, 0, 0), Ray(100, 92, 0, 0, -1, 0), Ray(100, -100, 0, 0, 1, 0) })
			{
				Assert.True(Utility.RayIntersectsObject(model, ray, out float distance));
				Assert.Equal(92f, distance, 3);
			}
			Assert.False(Utility.RayIntersectsObject(model, Ray(100, -4, -100, 0, 0, -1), out _));
			Assert.False(Utility.RayIntersectsObject(model, Ray(112, -4, -100, 0, 0, 1), out _));

			var unknown = new ObjSpawn { MapNum = 999 };
			unknown.Position = new[] { 100f, 0f, 0f };
			Assert.True(Utility.RayIntersectsObject(unknown, Ray(112, -4, -100, 0, 0, 1), out _));
		}
	}
}
