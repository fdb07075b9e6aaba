/*
 * Saves and loads BUZ images in their raw, PNG, PVR and older header layouts. It also checks that
 * corrupt headers are refused, that a refused save leaves the file untouched, and that the options
 * dialog keeps fake sizes within range. Images are compared pixel by pixel as flattened ARGB
 * arrays. Dialogs stubs the message boxes and records their text.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Image.BUZ;
using Xunit;

namespace Tools.Tests
{
	public class ImageBUZTests
	{
		/// <summary>
		/// The temporary folder is shared by every test in the class.
		/// </summary>
		static readonly string Dir = Ui.TempDir();

		/// <summary>
		/// Reads pixels in row-major order, so index i maps to x = i % width and y = i / width. For
		/// example, i = 17 in a 16-wide image is (1,1).
		/// </summary>
		internal static int[] Pixels(Bitmap b) =>
			Enumerable.Range(0, b.Width * b.Height).Select(i => b.GetPixel(i % b.Width, i / b.Width).ToArgb()).ToArray();

		static BUZFile Load(byte[] data)
		{
			var buz = new BUZFile();
			buz.LoadBUZ(new MemoryStream(data));
			return buz;
		}

		static BUZFile Load(string path)
		{
			var buz = new BUZFile();
			buz.LoadBUZ(path);
			return buz;
		}

		[Fact]
		public void RawAndPngChunksSaveAndLoadTheSamePixels()
		{
			var image = new Bitmap(16, 8, PixelFormat.Format32bppArgb);
			for (int y = 0; y < 8; y++)
				for (int x = 0; x < 16; x++)
					image.SetPixel(x, y, Color.FromArgb(128 + x, 16 * x, 32 * y, x + y));
			string path = Path.Combine(Dir, "rgba.buz");
			new BUZFile { Image = image }.Save(path, new BUZOptions { Bpp = 4, FakeWidth = 20, FakeHeight = 10, RAWEmbed = true, PNGEmbed = true });

			BUZFile raw = Load(path);
			Assert.Equal(new[] { BUZFile.FormatType.RAW, BUZFile.FormatType.PNG }, raw.Chunks.Select(c => c.Type).ToArray());
			// The header stores the fake width 20 and the fake height 10 as little-endian 16-bit
			// values, followed by Bpp 4.
			Assert.Equal(new byte[] { 0x80, 20, 0, 10, 0, 4, 2, 0 }, System.IO.File.ReadAllBytes(path).Take(8));
			Assert.Equal(Pixels(image), Pixels(raw.Image));

			// Kept as it is, the PNG chunk alone is what gets decoded.
			string png = Path.Combine(Dir, "png.buz");
			// With PNGUseExisting set, the PNG chunk already loaded is written back as the only
			// chunk.
			raw.Save(png, new BUZOptions { Bpp = 4, PNGEmbed = true, PNGUseExisting = true });
			Assert.Equal(BUZFile.FormatType.PNG, Load(png).Chunks.Single().Type);
			Assert.Equal(Pixels(image), Pixels(Load(png).Image));
		}

		[Fact]
		public void OlderHeaderLayoutsLoad()
		{
			// 0xFF: shifts, fake size, Bpp, then 8x8 RGB rows bottom-up; 0xFE adds a PVR tail.
			byte[] rgb = new byte[] { 0xFF, 0, 0, 12, 0, 9, 0, 3 }.Concat(Enumerable.Repeat((byte)0, 192)).ToArray();
			rgb[8] = 200; rgb[9] = 100; rgb[10] = 50;
			BUZFile ff = Load(rgb);
			// Rows are stored bottom-up, so the first pixel in the data is the bottom-left pixel,
			// (0,7).
			Assert.Equal(Color.FromArgb(200, 100, 50).ToArgb(), ff.Image.GetPixel(0, 7).ToArgb());
			Assert.Equal(12, ff.FakeWidth);

			rgb[0] = 0xFE;
			// The 3 bytes after the pixel data become the PVR chunk, and the image itself decodes
			// the same as in the 0xFF layout.
			BUZFile fe = Load(rgb.Concat(new byte[] { 1, 2, 3 }).ToArray());
			Assert.Equal(new byte[] { 1, 2, 3 }, fe.Chunks.Single(c => c.Type == BUZFile.FormatType.PVR).Data);
			Assert.Equal(Pixels(ff.Image), Pixels(fe.Image));

			// First byte 10 or less: width shift, height shift, fake sizes as shifts, Bpp, then luminance.
			byte[] grey = new byte[] { 1, 0, 2, 1, 1 }.Concat(Enumerable.Range(0, 128).Select(i => (byte)i)).ToArray();
			BUZFile old = Load(grey);
			// The sizes shift from a base of 8: width 8<<1 = 16, height 8<<0 = 8, fake width 8<<2
			// = 32 and fake height 8<<1 = 16.
			Assert.Equal(new[] { 16, 8, 32, 16 }, new int[] { old.Image.Width, old.Image.Height, old.FakeWidth, old.FakeHeight });
			// Rows are bottom-up, so y = 6 is data row 1, and x = 1 is byte 16 + 1 = 17.
			Assert.Equal(Color.FromArgb(17, 17, 17).ToArgb(), old.Image.GetPixel(1, 6).ToArgb());
		}

		[Fact]
		public void GreyscaleRawAndCorruptLayouts()
		{
			// Bpp 2 keeps luminance (0.3 R + 0.59 G + 0.11 B) and alpha; with RAWFlip off the rows come back upside down.
			var image = new Bitmap(8, 8, PixelFormat.Format32bppArgb);
			image.SetPixel(0, 0, Color.FromArgb(90, 255, 255, 255));
			image.SetPixel(0, 7, Color.FromArgb(255, 100, 0, 0));
			var buz = new BUZFile { Image = image };
			var ms = new MemoryStream();
			buz.Save(new BinaryWriter(ms), new BUZOptions { Bpp = 2, RAWEmbed = true, RAWFlip = false });
			BUZFile grey = Load(ms.ToArray());
			Assert.Equal(Color.FromArgb(90, 255, 255, 255), grey.Image.GetPixel(0, 7));
			// Pure red 100 becomes 0.3 × 100 = 30 on every channel. With RAWFlip off, the pixel
			// written at (0,7) comes back at (0,0), and the white pixel keeps its alpha of 90.
			Assert.Equal(Color.FromArgb(255, 30, 30, 30), grey.Image.GetPixel(0, 0));

			// Shifts above 11 or Bpp outside 1..4 are refused before any buffer is sized from them.
			Assert.Throws<InvalidDataException>(() => Load(new byte[] { 0xFF, 12, 0, 0, 0, 0, 0, 4 }));
			// The first byte is 0, so the older layout applies, and byte 4 gives Bpp 5.
			Assert.Throws<InvalidDataException>(() => Load(new byte[] { 0, 0, 0, 0, 5 }));
			Assert.Throws<InvalidDataException>(() => Load(new byte[] { 0x80, 0, 0, 0, 0, 4, 1, 0, 2, 0, 0, 0, 12, 0 }));
		}
	
		[Fact]
		public void ARefusedSaveLeavesTheFileAsItWas()
		{
			string path = Path.Combine(Dir, "kept.buz"), jpg = Path.Combine(Dir, "given.jpg");
			new BUZFile { Image = new Bitmap(8, 8) }.Save(path, new BUZOptions { Bpp = 3, RAWEmbed = true });
			new Bitmap(8, 8).Save(jpg, ImageFormat.Jpeg);
			byte[] before = System.IO.File.ReadAllBytes(path);
			BUZFile buz = Load(path);
			// Two message boxes are expected, one for each refused save.
			using (var d = new Dialogs(Dialogs.Ok, Dialogs.Ok))
			{
				// The file has no PNG chunk to keep, and a given JPEG has no alpha for Bpp 4.
				buz.Save(path, new BUZOptions { Bpp = 3, RAWEmbed = true, PNGEmbed = true, PNGUseExisting = true });
				buz.Save(path, new BUZOptions { Bpp = 4, JPGEmbed = true, JPGSpecificFile = jpg });
				Assert.Equal("Unable to find old PNG chunk.", d.Messages[0]);
			}
			// Neither refused save changed a single byte of the file.
			Assert.Equal(before, System.IO.File.ReadAllBytes(path));
		}

		[Fact]
		public void OptionsDialogAsksAgainForAFakeSizeOutsideTheShortRange()
		{
			var dlg = new BUZOptionsDlg(new BUZFile { Image = new Bitmap(8, 8) }, Path.Combine(Dir, "size.buz"));
			dlg.Show();
			// 99999 is larger than a 16-bit short can hold, so the dialog shows a message and
			// stays open.
			Ui.Field<TextBox>(dlg, "txtFakeWidth").Text = "99999";
			using (var d = new Dialogs(Dialogs.Ok))
				Ui.Click(dlg, "cmdSave");
			Assert.True(dlg.Visible);
			Ui.Field<TextBox>(dlg, "txtFakeWidth").Text = "16";
			// A value in range closes the dialog with OK and lands in Options.
			Ui.Click(dlg, "cmdSave");
			Assert.Equal(DialogResult.OK, dlg.DialogResult);
			Assert.Equal(16, dlg.Options.FakeWidth);
		}
	}
}
