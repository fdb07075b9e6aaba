using System.IO;
using System.Linq;
using DeleDCE.Core.SceneObjects;
using Xunit;

namespace Tools.Tests
{
	public class LightmapMergerTests
	{
		/// <summary>A level with material 0 and one quad "Floor" whose corners carry the given u0/v0.</summary>
		static string Level(string x0, params string[] uv) => SceneObjectsTests.Scene(
			"<category name=\"Default\"><material id=\"0\" name=\"Stone\" used=\"true\" castShadows=\"true\"><layer type=\"texture\" blend=\"replace\"><texture file=\"stone.png\"/></layer></material></category>",
			"<primitive id=\"0\" name=\"Floor\" type=\"polygon\" visible=\"true\" snap=\"grid\">\n<vertices>" +
			$"<vertex id=\"0\" x=\"{x0}\" y=\"0\" z=\"0\"/><vertex id=\"1\" x=\"1\" y=\"0\" z=\"0\"/><vertex id=\"2\" x=\"1\" y=\"0\" z=\"1\"/><vertex id=\"3\" x=\"0\" y=\"0\" z=\"1\"/>" +
			"</vertices>\n<polygons><poly mid=\"0\">" + string.Concat(uv.Select((t, i) => $"<vertex vid=\"{i}\" {t}/>")) + "</poly></polygons>\n</primitive>");

		[Fact]
		public void GoCopiesLightmapUVsIntoUV1AndGivesTheMatchingPolygonsALightmappedMaterial()
		{
			string dir = Ui.TempDir(), dest = Path.Combine(dir, "dest.dxs"), lightmap = Path.Combine(dir, "lightmap.dxs");
			File.WriteAllText(dest, Level("0", "u0=\"0\" v0=\"0\"", "u0=\"4\" v0=\"0\"", "u0=\"4\" v0=\"4\"", "u0=\"0\" v0=\"4\""));
			// Positions are matched after rounding to three decimals.
			File.WriteAllText(lightmap, Level("0.0004", "u0=\"0.0625\" v0=\"0.0625\"", "u0=\"0.4375\" v0=\"0.0625\"", "u0=\"0.4375\" v0=\"0.4375\"", "u0=\"0.0625\" v0=\"0.4375\""));
			string lightmapBefore = File.ReadAllText(lightmap);

			using (var form = new LightmapMerger.Form1())
			{
				form.Show();
				Ui.Field<System.Windows.Forms.TextBox>(form, "txtLightmapFile").Text = lightmap;
				Ui.Field<System.Windows.Forms.TextBox>(form, "txtDestinationFile").Text = dest;
				using (var d = new Dialogs(Dialogs.Ok))
				{
					Ui.Click(form, "cmdGo");
					Assert.Equal("Done!", d.Messages.Single());
				}
			}

			Assert.Equal(lightmapBefore, File.ReadAllText(lightmap));
			Scene scene = SceneObjectsTests.Open(dest).Scenes[0];
			Material copy = scene.Materials.GetMaterialByID(1);
			Assert.Equal(new[] { "Stone", "Stone" }, scene.Materials.Categories.Single().Materials.Select(m => m.Name));
			Assert.True(copy.Used && copy.CastShadows);
			Assert.Equal(new[] { "texture replace stone.png", "lightmap modulate LightMaps\\mylightmap.tga" },
				copy.Layers.Select(l => l.Type + " " + l.Blend + " " + l.Textures.Single().File));
			Polygon quad = scene.Primitives[0].PolygonList.Single();
			Assert.Equal(1, quad.MID);
			Assert.Equal(new[] { "0 0 0.0625 0.0625", "4 0 0.4375 0.0625", "4 4 0.4375 0.4375", "0 4 0.0625 0.4375" },
				quad.Vertices.Select(v => $"{v.U0} {v.V0} {v.U1} {v.V1}"));
		}
	}
}
