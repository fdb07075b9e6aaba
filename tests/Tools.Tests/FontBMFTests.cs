using System.IO;
using Font.BMF;
using Xunit;

namespace Tools.Tests
{
	public class FontBMFTests
	{
		/// <summary>A text .fnt: A advances 8 but is 10 wide, B advances 7, kerning A then B is -1; a euro sign and an emoji.</summary>
		static BMFont Font()
		{
			string path = Path.Combine(Ui.TempDir(), "f.fnt");
			System.IO.File.WriteAllLines(path, new[] {
				"info face=\"Arial\" size=32",
				"common lineHeight=20 base=16 scaleW=256 scaleH=256 pages=1",
				"page id=0 file=\"f_0.png\"",
				"chars count=4",
				"char id=65 x=0 y=10 width=10 height=8 xoffset=0 yoffset=3 xadvance=8 page=0",
				"char id=8364 x=20 y=0 width=9 height=8 xoffset=0 yoffset=0 xadvance=9 page=0",
				"char id=128512 x=30 y=0 width=16 height=16 xoffset=0 yoffset=0 xadvance=16 page=0",
				"char id=66 x=8 y=0 width=6 height=8 xoffset=0 yoffset=0 xadvance=7 page=0",
				"kernings count=1",
				"kerning first=65 second=66 amount=-1" });
			return new BMFont(path);
		}

		[Fact]
		public void LineHeightAndStringWidthWithKerning()
		{
			BMFont font = Font();
			Assert.Equal(20, font.LineHeight);
			Assert.Equal(14, font.StringWidth(1, "AB"));
			Assert.Equal(28, font.StringWidth(2, "AB"));
			// Glyphs above code 255 load and are measured (the euro sign advances 9).
			Assert.Equal(17, font.StringWidth(1, "A\u20ac"));
		}

		[Fact]
		public void WidthTakesTheWidestLineAndCoversAWideLastGlyph()
		{
			BMFont font = Font();
			// "BA": 7 + 8, plus the 2 by which the last A is wider than its advance; "AB" on the first line is 14.
			Assert.Equal(17, font.StringWidth(1, "AB\r\nBA"));
			Assert.Equal(10, font.WordWidth("A B", 0));
			Assert.Equal(2 * 22, font.StringHeight(1, "AB\n", 2));
			Assert.Equal(256 - 10, font.chars['A'].y);
			Assert.Equal("f_0.png", font.Pages[0]);
		}
	}
}
