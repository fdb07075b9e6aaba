/*
 * Tests DXSFile's reader and writer on in-memory streams and temporary files. Level is a complete
 * scene in the writer's own layout, so opening it and writing it out must give the same text back.
 * The same round trip is also run under a comma-decimal culture and then Turkish. Scene and Open
 * are shared with the tool tests: those tests build small levels from material and primitive XML
 * and reread what the tools save.
 */
using System.Globalization;
using System.IO;
using System.Text;
using System.Threading;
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
      <position x=""1.5"" y=""2"" z=""3"" />
      <direction x=""0"" y=""-1"" z=""0"" />
    </light>
  </lights>
</scene>";

		/// <summary>A scene of the given materials and primitives (XML), as the tools' tests feed them.</summary>
		public static string Scene(string materials, string primitives) =>
			"<scene version=\"1.2\">\n<settings name=\"t\"><ambient r=\"0\" g=\"0\" b=\"0\" a=\"255\"/></settings>\n<materials>" + materials +
			"</materials>\n<primitives>" + primitives + "</primitives>\n<skeletons/>\n<lights/>\n</scene>";

		/// <summary>
		/// Opens from a path, the way the tools load their levels. Exceptions from Open reach the
		/// caller, which the last test relies on.
		/// </summary>
		public static DXSFile Open(string path)
		{
			var dxs = new DXSFile();
			dxs.Open(path);
			return dxs;
		}

		[Fact]
		public void OpenedAndWrittenLevelReadsBackTheSame()
		{
			var ms = new MemoryStream();
			Read(Level).Write(ms);
			// Text strips the byte order mark and CRLF line ends, so the output is compared with
			// the verbatim Level as it stands.
			Assert.Equal(Level, Text(ms));

			// Write leaves the stream open for the undo snapshot to be read back.
			ms.Position = 0;
			var again = new DXSFile();
			again.Open(ms);
			Assert.Equal("Box", again.Scenes[0].Primitives[0].Name);
		}

		static DXSFile Read(string xml)
		{
			var dxs = new DXSFile();
			// GetBytes emits no byte order mark, so the reader sees the XML exactly as the string
			// holds it.
			dxs.Open(new MemoryStream(Encoding.UTF8.GetBytes(xml)));
			return dxs;
		}

		/// <summary>
		/// Removes a leading U+FEFF and turns CRLF into LF, so the writer's output can match a
		/// verbatim string with LF lines.
		/// </summary>
		static string Text(MemoryStream ms) => Encoding.UTF8.GetString(ms.ToArray()).TrimStart('\uFEFF').Replace("\r\n", "\n");

		[Fact]
		public void UnindentedOrSelfClosingElementsLeaveTheRestOfTheLevelWhole()
		{
			// Unknown children (<x/>), an ambient with only r, and primitives, skeletons and
			// lights written as empty elements must not throw or swallow the elements that follow.
			var s = Read("<scene version=\"1.2\"><settings name=\"t\"><x/><ambient r=\"7\"/></settings><primitives><primitive id=\"1\"/>" +
				"<primitive id=\"2\" snap=\"grid\"/></primitives><skeletons><skeleton/></skeletons><lights><light id=\"1\"><x/></light><light id=\"2\"/></lights></scene>").Scenes[0];
			// Only the given attribute is set, so 7 reaches R.
			Assert.Equal(7, s.Settings.Ambient.R);
			Assert.Equal(2, s.Primitives.Count);
			Assert.Equal(2, s.Lights.Count);
			// A primitive read without a snap attribute copies (and saves) as well.
			Assert.Equal(1, s.Primitives[0].DeepCopy().ID);
			// A level with no materials, skeletons or lights still yields its single primitive.
			Assert.Single(Read("<scene version=\"1.2\"><settings name=\"t\"/><primitives><primitive id=\"1\" snap=\"grid\"/></primitives></scene>").Scenes[0].Primitives);
		}

		[Fact]
		public void LevelSavedUnderACommaDecimalCultureReadsBackUnderTurkish()
		{
			var culture = Thread.CurrentThread.CurrentCulture;
			try
			{
				// Each pass reads the text the previous culture wrote, so a culture-dependent
				// number or name in either pass shows up as a difference from Level.
				string xml = Level;
				// A name read wrongly is an unknown scene element, which pops a message box.
				using (new Dialogs())
				foreach (string name in new[] { "de-DE", "tr-TR" })
				{
					Thread.CurrentThread.CurrentCulture = new CultureInfo(name);
					var ms = new MemoryStream();
					Read(xml).Write(ms);
					xml = Text(ms);
				}
				// Values such as 1.5, 0.125 and 0.25 must come back with dots after both passes.
				Assert.Equal(Level, xml);
			}
			finally
			{
				Thread.CurrentThread.CurrentCulture = culture;
			}
		}

		[Fact]
		public void OpeningAFileThatIsNoSceneThrowsSoNothingIsSavedOverIt()
		{
			string path = Path.Combine(Ui.TempDir(), "x.dxs");
			System.IO.File.WriteAllText(path, "<materials/>");
			// The root is not a scene, so Open throws before any DXSFile is returned that a caller
			// could save over the file.
			Assert.Throws<XmlException>(() => Open(path));
		}
	}
}
