/*
 * Drives the DXSCleaner form end to end. A hand-built level file is dropped onto the file list,
 * every cleaning option is switched on, and the level is cleaned in place. The test then checks
 * both the summary message and the rewritten scene. Scene text comes from SceneObjectsTests.Scene,
 * and the result is reopened with SceneObjectsTests.Open.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DeleDCE.Core.SceneObjects;
using Xunit;

namespace Tools.Tests
{
	public class DXSCleanerTests
	{
		static string V(int id, int x, int z) => $"<vertex id=\"{id}\" x=\"{x}\" y=\"0\" z=\"{z}\" jointID=\"-1\"/>";

		/// <summary>
		/// Every corner is written with u1/v1 values, so HasUV1 is true on every vertex until the
		/// cleaner strips it.
		/// </summary>
		static string Poly(params int[] vids) =>
			"<poly mid=\"0\">" + string.Concat(vids.Select(v => $"<vertex vid=\"{v}\" u0=\"0\" v0=\"0\" u1=\"0.5\" v1=\"0.5\"/>")) + "</poly>\n";

		static string Prim(int id, string name, string inner) =>
			$"<primitive id=\"{id}\" name=\"{name}\" type=\"polygon\" visible=\"true\" snap=\"grid\" autoUV=\"false\">\n{inner}</primitive>\n";

		/// <summary>
		/// The used flag is what separates materials the cleaner keeps from those it removes.
		/// </summary>
		internal static string Mat(int id, string name, bool used) =>
			$"<material id=\"{id}\" name=\"{name}\" used=\"{used.ToString().ToLower()}\"><layer type=\"texture\" blend=\"replace\"><texture file=\"{name}.png\"/></layer></material>\n";

		[Fact]
		public void DroppedLevelIsCleanedInPlaceAndTheCountsAreShown()
		{
			string dir = Ui.TempDir(), level = Path.Combine(dir, "level.dxs");
			// Vertices 2, 5 and 6 sit on vertex 1; (3,0,1) repeats (0,1,3); (0,4) has too few corners.
			System.IO.File.WriteAllText(level, SceneObjectsTests.Scene(
				"<category name=\"Default\">" + Mat(0, "Stone", true) + Mat(1, "Unused", false) + "</category>\n" +
				"<category name=\"Empty\">" + Mat(2, "Orphan", false) + "</category>\n",
				Prim(0, "Floor", "<vertices>" + V(0, 0, 0) + V(1, 1, 0) + V(2, 1, 0) + V(3, 1, 1) + V(4, 0, 1) + V(5, 1, 0) + V(6, 1, 0) + "</vertices>\n<polygons>" +
					Poly(0, 1, 3) + Poly(3, 0, 1) + Poly(2, 3, 4) + Poly(0, 4) + "</polygons>\n") +
				Prim(1, "PolyObj", "<comments>polyobject</comments>\n<vertices>" + V(0, 0, 0) + "</vertices>\n<polygons>" + Poly(0, 0, 0) + "</polygons>\n")));

			using (var form = new DXSCleaner.Form1())
			{
				form.Show();
				ListBox list = Ui.Field<ListBox>(form, "lstDXSFiles");
				// notes.txt is dropped alongside the level, but the list accepts only the level.
				var drop = new DataObject(DataFormats.FileDrop, new[] { level, Path.Combine(dir, "notes.txt") });
				// OnDragDrop is protected, so it is called through reflection to simulate the drop
				// without a real drag.
				typeof(Control).GetMethod("OnDragDrop", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
					.Invoke(list, new object[] { new DragEventArgs(drop, 0, 0, 0, DragDropEffects.All, DragDropEffects.All) });
				Assert.Equal(new[] { level }, list.Items.Cast<string>());

				foreach (string box in new[] { "chkCleanMaterials", "chkRemoveObjects", "chkRemoveInvalidPolygons", "chkRemoveDupPolys", "chkMergeDupVerts" })
					Ui.Field<CheckBox>(form, box).Checked = true;
				Ui.Field<TextBox>(form, "txtRemoveUVs").Text = "Floor";
				// Every polygon that remains is given material 5, as the "5:" prefixes below
				// confirm.
				Ui.Field<TextBox>(form, "txtNewMaterialID").Text = "5";
				using (var d = new Dialogs(Dialogs.Ok))
				{
					Ui.Click(form, "cmdClean");
					// Unused and Orphan make the 2 materials. The primitive commented "polyobject"
					// is the one object. (0,4) is the invalid polygon, (3,0,1) the duplicate, and
					// vertices 2, 5 and 6 the 3 merged vertices.
					Assert.Equal("Done!\n2 Materials Removed\n1 Objects Removed\n1 Invalid Polygons Removed\n1 duplicate polygons removed\n3 duplicate vertices merged",
						d.Messages.Single());
				}
			}

			Scene scene = SceneObjectsTests.Open(level).Scenes[0];
			// Only the used Stone material survives, and the Empty category is gone along with
			// Orphan.
			Assert.Equal(new[] { "Default:Stone" }, scene.Materials.Categories.SelectMany(c => c.Materials.Select(m => c.Name + ":" + m.Name)));
			Primitive floor = scene.Primitives.Single();
			Assert.Equal(new[] { 0, 1, 3, 4 }, floor.VertexList.Keys.OrderBy(k => k));
			// Polygon (2,3,4) becomes (1,3,4) because vertex 2 was merged into vertex 1.
			Assert.Equal(new[] { "5:0,1,3", "5:1,3,4" }, floor.PolygonList.Select(p => p.MID + ":" + string.Join(",", p.Vertices.Select(v => v.VID))));
			// Naming "Floor" in txtRemoveUVs clears the second UV set from every polygon corner of
			// that primitive.
			Assert.DoesNotContain(floor.PolygonList.SelectMany(p => p.Vertices), v => v.HasUV1);
		}
	}
}
