using System.IO;
using System.Text;
using System.Xml;
using DeleDCE.Core.SceneObjects;
using Xunit;

namespace Tools.Tests
{
	public class SceneObjectsTests
	{
		/// <summary>A .dxs level in the layout DXSFile writes, with every element the library knows.</summary>
		const string Level = @"<?xml version=""1.0"" encoding=""utf-8""?>
<scene version=""1.2"">
  <settings name=""Level"" author=""me"" comments=""c"" shadowOpacity=""128"">
    <ambient r=""64"" g=""64"" b=""64"" a=""255"" />
  </settings>
  <materials>
    <category name=""Default"">
      <material id=""3"" name=""Stone"" used=""true"" lightmap=""false"" castShadows=""true"" receiveShadows=""false"">
        <raytracing ambientReflection=""0.2"" diffuseReflection=""0.8"">
          <specularColor r=""255"" g=""255"" b=""255"" a=""255"" />
          <reflectiveColor r=""1"" g=""2"" b=""3"" a=""4"" />
        </raytracing>
        <layer type=""texture"" blend=""replace"">
          <texture file=""stone.png"" />
        </layer>
        <layer type=""color"" blend=""modulate"">
          <color r=""10"" g=""20"" b=""30"" a=""40"" />
        </layer>
      </material>
    </category>
  </materials>
  <primitives highestID=""7"">
    <primitive id=""7"" name=""Box"" type=""polygon"" visible=""true"" snap=""grid"" autoUV=""false"" groupID=""-1"" skeletonID=""-1"">
      <comments>a note</comments>
      <tag>door</tag>
      <vertices>
        <vertex id=""0"" x=""0"" y=""0"" z=""0"" jointID=""-1"" />
        <vertex id=""1"" x=""1.5"" y=""0"" z=""0"" jointID=""-1"">
          <color r=""255"" g=""0"" b=""0"" a=""255"" />
        </vertex>
        <vertex id=""2"" x=""1.5"" y=""2"" z=""0.25"" jointID=""-1"" />
      </vertices>
      <polygons>
        <poly mid=""3"">
          <vertex vid=""0"" u0=""0"" v0=""0"" u1=""0.125"" v1=""0.5"" />
          <vertex vid=""1"" u0=""1"" v0=""0"" />
          <vertex vid=""2"" />
        </poly>
      </polygons>
    </primitive>
  </primitives>
  <skeletons />
  <lights>
    <light id=""1"" type=""point"" name=""Sun"" visible=""true"" range=""100"" active=""true"" castShadows=""false"" snap=""true"" intensity=""80"">
      <diffuse r=""255"" g=""255"" b=""200"" a=""255"" />
      <specular r=""0"" g=""0"" b=""0"" a=""255"" />
      <position x=""1"" y=""2"" z=""3"" />
      <direction x=""0"" y=""-1"" z=""0"" />
    </light>
  </lights>
</scene>";

		/// <summary>A scene of the given materials and primitives (XML), as the tools' tests feed them.</summary>
		public static string Scene(string materials, string primitives) =>
			"<scene version=\"1.2\">\n<settings name=\"t\"><ambient r=\"0\" g=\"0\" b=\"0\" a=\"255\"/></settings>\n<materials>" + materials +
			"</materials>\n<primitives>" + primitives + "</primitives>\n<skeletons/>\n<lights/>\n</scene>";

		public static DXSFile Open(string path)
		{
			var dxs = new DXSFile();
			dxs.Open(path);
			return dxs;
		}

		[Fact]
		public void OpenedAndWrittenLevelReadsBackTheSame()
		{
			var dxs = new DXSFile();
			dxs.Open(new MemoryStream(Encoding.UTF8.GetBytes(Level)));
			var ms = new MemoryStream();
			dxs.Write(ms);
			Assert.Equal(Level, Encoding.UTF8.GetString(ms.ToArray()).TrimStart('\uFEFF').Replace("\r\n", "\n"));

			// Write leaves the stream open for the undo snapshot to be read back.
			ms.Position = 0;
			var again = new DXSFile();
			again.Open(ms);
			Assert.Equal("Box", again.Scenes[0].Primitives[0].Name);
		}

		[Fact]
		public void OpeningAFileThatIsNoSceneThrowsSoNothingIsSavedOverIt()
		{
			string path = Path.Combine(Ui.TempDir(), "x.dxs");
			File.WriteAllText(path, "<materials/>");
			Assert.Throws<XmlException>(() => Open(path));
		}
	}
}
