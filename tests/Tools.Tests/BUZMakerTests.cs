using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using BUZMaker;
using Image.BUZ;
using Xunit;
using static Image.BUZ.BUZFile.FormatType;

namespace Tools.Tests
{
	/// <summary>
	/// BUZMaker's jobs, each tool window reached from Form1 as a user would. The outside programs are the stubs/bin
	/// stand-ins, which test.sh puts on PATH.
	/// </summary>
	public class BUZMakerTests : IDisposable
	{
		readonly string dir = Ui.TempDir(), cwd = Environment.CurrentDirectory;
		readonly Form[] before = Application.OpenForms.Cast<Form>().ToArray();

		// The outside programs read and write temp.* in the working directory.
		public BUZMakerTests() => Environment.CurrentDirectory = dir;

		public void Dispose()
		{
			Environment.CurrentDirectory = cwd;
			foreach (Form f in Application.OpenForms.Cast<Form>().Except(before).ToArray())
				f.Close();
		}

		string Png(string name, int w, int h)
		{
			var b = new Bitmap(w, h, PixelFormat.Format32bppArgb);
			for (int y = 0; y < h; y++)
				for (int x = 0; x < w; x++)
					b.SetPixel(x, y, Color.FromArgb(16 * x, 32 * y, 200));
			string path = Path.Combine(dir, name);
			b.Save(path, ImageFormat.Png);
			return path;
		}

		string Buz(string name, BUZOptions options, string png = "src.png")
		{
			string path = Path.Combine(dir, name);
			new BUZFile { Image = new Bitmap(Png(png, 8, 8)) }.Save(path, options);
			return path;
		}

		static BUZFile Load(string path)
		{
			var buz = new BUZFile();
			buz.LoadBUZ(path);
			return buz;
		}

		static BUZFile.FormatType[] Types(string path) => Load(path).Chunks.Select(c => c.Type).ToArray();

		static byte[] Chunk(string path, BUZFile.FormatType type) => Load(path).Chunks.Single(c => c.Type == type).Data;

		static T Open<T>(string button) where T : Form
		{
			var main = new Form1(null);
			main.Show();
			Ui.Click(main, button);
			return Application.OpenForms.OfType<T>().Last();
		}

		/// <summary>Answers BUZOptionsDlg: the bit depth (0 RGBA .. 3 luminance), then the boxes to toggle.</summary>
		static Action<Form> Options(int depth, params string[] toggle) => f =>
		{
			Ui.Field<ComboBox>(f, "cboBitDepth").SelectedIndex = depth;
			foreach (string box in toggle)
				Ui.Field<CheckBox>(f, box).Checked ^= true;
			Ui.Click(f, "cmdSave");
		};

		[Fact]
		public void Form1OpensAPngSavesItAsBuzWithChosenChunksAndOpensTheBuz()
		{
			string png = Png("img.png", 16, 8), buz = Path.Combine(dir, "img.buz");
			using (var form = new Form1(png))
			{
				form.Show();
				Assert.Equal("BUZMaker - img.png", form.Text);
				using (new Dialogs(Dialogs.File(buz), Options(1, "chkEmbedRAW", "chkEmbedPNG", "chkEmbedJPG", "chkEmbedPVR", "chkGenerateMipmaps")))
					Ui.Click(form, "cmdSave");
				// The fake size starts from the image's size; PNG is crushed, JPG and PVR come from the outside programs.
				BUZFile saved = Load(buz);
				Assert.Equal(new[] { PVR, RAW, PNG, JPG }, saved.Chunks.Select(c => c.Type).ToArray());
				Assert.Equal(new[] { 16, 8, 3 }, new int[] { saved.FakeWidth, saved.FakeHeight, saved.Bpp });

				using (new Dialogs(Dialogs.File(buz)))
					Ui.Click(form, "cmdOpen");
				Assert.Equal("BUZMaker - img.buz", form.Text);
				Assert.Equal(ImageBUZTests.Pixels(new Bitmap(png)), ImageBUZTests.Pixels((Bitmap)Ui.Field<PictureBox>(form, "picImage").Image));
			}
		}

		[Theory]
		[InlineData("chkEmbedPNG", PNG)]
		[InlineData("chkEmbedJPG", JPG)]
		public void Form1SavesAnAlphaPictureAsAPngOrJpgChunkAloneThatOpensTheRightWayUp(string box, BUZFile.FormatType type)
		{
			// Red on top, blue below, the right half half-transparent.
			var image = new Bitmap(64, 32, PixelFormat.Format32bppArgb);
			for (int y = 0; y < 32; y++)
				for (int x = 0; x < 64; x++)
					image.SetPixel(x, y, Color.FromArgb(x < 32 ? 255 : 100, y < 16 ? Color.Red : Color.Blue));
			string png = Path.Combine(dir, "alpha.png"), buz = Path.Combine(dir, "alpha.buz");
			image.Save(png, ImageFormat.Png);
			using (var form = new Form1(png))
			{
				form.Show();
				using (new Dialogs(Dialogs.File(buz), Options(0, box)))
					Ui.Click(form, "cmdSave");
			}

			BUZFile saved = Load(buz);
			Assert.Equal(type, saved.Chunks.Single().Type);
			// The middle of each quarter; the JPG's colours come back only roughly.
			foreach (Point p in new[] { new Point(16, 8), new Point(48, 8), new Point(16, 24), new Point(48, 24) })
			{
				Color want = image.GetPixel(p.X, p.Y), got = saved.Image.GetPixel(p.X, p.Y);
				Assert.True(new[] { want.A - got.A, want.R - got.R, want.G - got.G, want.B - got.B }.All(d => Math.Abs(d) < 16), p + ": " + got);
			}
		}

		[Fact]
		public void Form1RefusesAGivenJpegForAnAlphaPictureAndStaysOpen()
		{
			string png = Png("img.png", 16, 8), jpg = Path.Combine(dir, "given.jpg"), buz = Path.Combine(dir, "img.buz");
			new Bitmap(png).Save(jpg, ImageFormat.Jpeg);
			using (var form = new Form1(png))
			{
				form.Show();
				var refused = new Dialogs(Dialogs.File(buz), f =>
				{
					Ui.Field<TextBox>(f, "txtJPGSpecificFile").Text = jpg;
					Options(0, "chkEmbedJPG")(f);
				}, Dialogs.Ok);
				using (refused)
					Ui.Click(form, "cmdSave");
				Assert.StartsWith("Bpp of 2 or 4 not supported", refused.Messages.Single());
				Assert.True(form.Visible);

				// The refused save wrote nothing; the picture is then saved under another name.
				string again = Path.Combine(dir, "again.buz");
				using (new Dialogs(Dialogs.File(again), Options(0, "chkEmbedJPG")))
					Ui.Click(form, "cmdSave");
				Assert.Equal(new[] { JPG }, Types(again));
			}
		}

		[Fact]
		public void BatchConvertsPngsToBuzWithOneSetOfOptions()
		{
			string a = Png("a.png", 16, 8), b = Png("b.png", 8, 8);
			var convert = Open<frmImgConvert>("cmdImgConvert");
			Ui.Field<ComboBox>(convert, "cboConvertTo").SelectedItem = "BUZ";
			// With no file listed yet, Convert does nothing.
			using (new Dialogs())
				Ui.Click(convert, "cmdConvert");
			Ui.Drop(Ui.Field<ListBox>(convert, "lstInput"), a, b);
			using (new Dialogs(Options(0, "chkEmbedRAW", "chkEmbedPNG", "chkPNGCrush")))
				Ui.Click(convert, "cmdConvert");

			// The options of the first file apply to all; each keeps its own size as the fake size.
			foreach (string png in new[] { a, b })
			{
				BUZFile buz = Load(Path.ChangeExtension(png, "buz"));
				Assert.Equal(new[] { RAW, PNG }, buz.Chunks.Select(c => c.Type).ToArray());
				Assert.Equal(new Bitmap(png).Size, new Size(buz.FakeWidth, buz.FakeHeight));
				Assert.Equal(ImageBUZTests.Pixels(new Bitmap(png)), ImageBUZTests.Pixels(buz.Image));
			}
		}

		[Fact]
		public void BatchConvertsBuzToPngAndCrushesPngInPlace()
		{
			string buz = Buz("a.buz", new BUZOptions { Bpp = 4, PNGEmbed = true }, "a-source.png"), png = Png("b.png", 8, 8);
			int[] pixels = ImageBUZTests.Pixels(new Bitmap(png));
			string jpg = Buz("j.buz", new BUZOptions { Bpp = 3, JPGEmbed = true, JPGQuality = 90 }, "j-source.png");
			// pngcrush cannot read c.png, and an earlier run has left a temp.png behind.
			string broken = Path.Combine(dir, "c.png");
			System.IO.File.WriteAllText(broken, "not a png");
			Png("temp.png", 4, 4);
			var convert = Open<frmImgConvert>("cmdImgConvert");
			Ui.Drop(Ui.Field<ListBox>(convert, "lstInput"), buz, jpg, broken, png);
			// With no target chosen yet, Convert does nothing.
			using (new Dialogs())
				Ui.Click(convert, "cmdConvert");
			Ui.Field<ComboBox>(convert, "cboConvertTo").SelectedItem = "PNG";
			using (new Dialogs())
				Ui.Click(convert, "cmdConvert");
			Assert.Equal("not a png", System.IO.File.ReadAllText(broken));

			Assert.Equal(ImageBUZTests.Pixels(Load(buz).Image), ImageBUZTests.Pixels(new Bitmap(Path.Combine(dir, "a.png"))));
			// A picture from a JPG chunk is written as a PNG too.
			Assert.Equal(ImageFormat.Png, System.Drawing.Image.FromFile(Path.Combine(dir, "j.png")).RawFormat);
			// Crushed in place: the colour-space chunks that System.Drawing writes are gone, the pixels stay.
			string crushed = Encoding.ASCII.GetString(System.IO.File.ReadAllBytes(png));
			Assert.DoesNotContain("gAMA", crushed);
			Assert.Contains("IDAT", crushed);
			Assert.Equal(pixels, ImageBUZTests.Pixels(new Bitmap(png)));
		}

		[Fact]
		public void ChecksAFolderForBuzWithoutPvrAndOpensThemInThePvrTool()
		{
			Directory.CreateDirectory(Path.Combine(dir, "sub"));
			string bare = Buz(Path.Combine("sub", "bare.buz"), new BUZOptions { Bpp = 3, RAWEmbed = true });
			Buz("done.buz", new BUZOptions { Bpp = 3, RAWEmbed = true, PVREmbed = true, PVRBpp = 4 });
			var check = Open<frmCheckPVR>("cmdCheckPVR");
			using (new Dialogs(Dialogs.Folder(dir)))
				Ui.Click(check, "cmdCheck");
			ListBox list = Ui.Field<ListBox>(check, "lstNoPVR");
			Assert.Equal(new[] { bare }, list.Items.Cast<string>().ToArray());

			list.SelectedIndex = 0;
			Ui.Click(check, "cmdPVRTool");
			var tool = Application.OpenForms.OfType<frmPVRTool>().Last();
			Assert.Equal(new[] { bare }, Ui.Field<ListBox>(tool, "lstInput").Items.Cast<string>().ToArray());
		}

		[Fact]
		public void StripsAllButPvrFromTheBuzFilesOfAFolder()
		{
			string both = Buz("both.buz", new BUZOptions { Bpp = 3, RAWEmbed = true, PNGEmbed = true, PVREmbed = true, PVRBpp = 4 });
			string raw = Buz("raw.buz", new BUZOptions { Bpp = 3, RAWEmbed = true });
			// Found after both.buz: a file without PVR, with two chunks, comes after one with PVR.
			Directory.CreateDirectory(Path.Combine(dir, "sub"));
			string two = Buz(Path.Combine("sub", "two.buz"), new BUZOptions { Bpp = 3, RAWEmbed = true, PNGEmbed = true });
			byte[] pvr = Chunk(both, PVR), rawBytes = System.IO.File.ReadAllBytes(raw), twoBytes = System.IO.File.ReadAllBytes(two);
			var check = Open<frmCheckPVR>("cmdCheckPVR");
			using (new Dialogs(Dialogs.Yes, Dialogs.Folder(dir)))
				Ui.Click(check, "cmdStripRaw");

			Assert.Equal(new[] { PVR }, Types(both));
			Assert.Equal(pvr, Chunk(both, PVR));
			// A file without a PVR chunk is left as it was.
			Assert.Equal(rawBytes, System.IO.File.ReadAllBytes(raw));
			Assert.Equal(twoBytes, System.IO.File.ReadAllBytes(two));
		}

		[Fact]
		public void ListsTheTexturesOfUsedMaterialsInTheDxsFilesOfAFolder()
		{
			Directory.CreateDirectory(Path.Combine(dir, "sub"));
			System.IO.File.WriteAllText(Path.Combine(dir, "a.dxs"), SceneObjectsTests.Scene("<category name=\"Default\">" + DXSCleanerTests.Mat(0, "stone", true) + DXSCleanerTests.Mat(1, "old", false) + "</category>", ""));
			System.IO.File.WriteAllText(Path.Combine(dir, "sub", "b.dxs"), SceneObjectsTests.Scene("<category name=\"Default\">" + DXSCleanerTests.Mat(0, "wood", true) + DXSCleanerTests.Mat(1, "stone", true) + "</category>", ""));
			var check = Open<frmCheckPVR>("cmdCheckPVR");
			using (new Dialogs(Dialogs.Folder(dir)))
				Ui.Click(check, "cmdListInUse");

			Assert.Equal(new[] { "stone.png", "wood.png" }, Ui.Field<ListBox>(check, "lstNoPVR").Items.Cast<string>().ToArray());
		}

		[Fact]
		public void PvrToolEmbedsAPvrtcChunkIntoDroppedBuzFiles()
		{
			string buz = Buz("a.buz", new BUZOptions { Bpp = 3, RAWEmbed = true, PNGEmbed = true, JPGEmbed = true, JPGQuality = 50 });
			byte[] png = Chunk(buz, PNG), jpg = Chunk(buz, JPG);
			var tool = Open<frmPVRTool>("cmdPVRTool");
			// Only .buz files are taken from a drop.
			Ui.Drop(Ui.Field<ListBox>(tool, "lstInput"), buz, Path.Combine(dir, "src.png"));
			Assert.Equal(new[] { buz }, Ui.Field<ListBox>(tool, "lstInput").Items.Cast<string>().ToArray());
			Ui.Field<CheckBox>(tool, "chk2bpp").Checked = true;
			Ui.Field<CheckBox>(tool, "chkNoMipMaps").Checked = true;
			using (new Dialogs())
				Ui.Click(tool, "cmdEmbed");

			// The PNG and JPG chunks are kept as they were; the new legacy PVR header says 2bpp without mipmaps.
			Assert.Equal(new[] { PVR, RAW, PNG, JPG }, Types(buz));
			Assert.Equal(png, Chunk(buz, PNG));
			Assert.Equal(jpg, Chunk(buz, JPG));
			byte[] pvr = Chunk(buz, PVR);
			Assert.Equal(new[] { 0, 2 }, new[] { BitConverter.ToInt32(pvr, 12), BitConverter.ToInt32(pvr, 24) });
		}
	}
}
