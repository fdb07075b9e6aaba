/*
 * Checks how package files are looked up and how the package list is kept, both through the static
 * BPKManager API and through the frmBPKManager form. BPKManager.LoadedBPKs is static and shared by
 * every test, so it is cleared both before and after each test. Each test fills a temporary folder
 * with a folder package and a zip package, adds them in order, and reads files back through
 * GetFile. The order in the list decides which package wins when two packages hold the same file.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using ICSharpCode.SharpZipLib.Zip;
using Xunit;

namespace Tools.Tests
{
	public class BPKManagerTests : IDisposable
	{
		readonly string dir = Ui.TempDir();

		/// <summary>
		/// Clearing here keeps packages left over from another test out of the lookups below.
		/// </summary>
		public BPKManagerTests() => BPKManager.LoadedBPKs.Clear();

		public void Dispose() => BPKManager.LoadedBPKs.Clear();

		/// <summary>A folder package holding the given text files.</summary>
		string Folder(string name, params (string file, string text)[] files)
		{
			string path = Path.Combine(dir, name);
			foreach (var f in files)
			{
				// Entry names such as "gfx/a.txt" need their subfolder to exist before the file is
				// written.
				Directory.CreateDirectory(Path.GetDirectoryName(Path.Combine(path, f.file)));
				System.IO.File.WriteAllText(Path.Combine(path, f.file), f.text);
			}
			return path;
		}

		/// <summary>An archive package with deflated entries, as zip tools write them.</summary>
		string Zip(string name, params (string file, string text)[] files)
		{
			string path = Path.Combine(dir, name);
			using (var zip = new ZipOutputStream(System.IO.File.Create(path)))
				foreach (var f in files)
				{
					// Entries are deflated, so reading them back also proves that GetFile
					// decompresses them rather than returning raw bytes.
					zip.PutNextEntry(new ZipEntry(f.file) { CompressionMethod = CompressionMethod.Deflated });
					byte[] data = Encoding.ASCII.GetBytes(f.text);
					zip.Write(data, 0, data.Length);
				}
			return path;
		}

		/// <summary>
		/// Gives null when no loaded package holds the file, and disposes the returned stream
		/// either way.
		/// </summary>
		static string Read(string file)
		{
			using (Stream s = BPKManager.GetFile(file))
				return s == null ? null : new StreamReader(s).ReadToEnd();
		}

		[Fact]
		public void FilesComeFromTheLastAddedPackageAndTheListIsSavedAndLoaded()
		{
			string folder = Folder("data", ("gfx/a.txt", "folder a"), ("b.txt", "folder b"));
			string zip = Zip("patch.bpk", ("gfx/a.txt", new string('z', 300)), ("c.txt", "zip c"));
			BPKManager.LoadedBPKs.Add(folder);
			BPKManager.LoadedBPKs.Add(zip);

			// Both packages hold gfx/a.txt, and the zip was added last, so its 300 'z' characters
			// win. b.txt is only in the folder, and d.txt is in neither package.
			Assert.Equal(new string('z', 300), Read("gfx/a.txt"));
			Assert.Equal("folder b", Read("b.txt"));
			Assert.Equal("zip c", Read("c.txt"));
			Assert.Null(Read("d.txt"));

			string list = Path.Combine(dir, "bpks.txt");
			BPKManager.Save(list);
			BPKManager.LoadedBPKs.Clear();
			BPKManager.Load(list);
			Assert.Equal(new[] { folder, zip }, BPKManager.LoadedBPKs);
			Assert.Equal(folder, BPKManager.FindLastPath());
		}

		[Fact]
		public void FormAddsReordersAndDeletesPackages()
		{
			string folder = Folder("data", ("a.txt", "folder"));
			string zip = Zip("patch.zip", ("a.txt", "zip"));
			BPKManager.LoadedBPKs.Add(folder);
			using (var form = new frmBPKManager())
			{
				form.Show();
				// The stubbed file dialog answers with the zip path, which cmdAddBPK then appends
				// after the folder.
				using (new Dialogs(Dialogs.File(zip)))
					Ui.Click(form, "cmdAddBPK");
				Assert.Equal(new[] { folder, zip }, BPKManager.LoadedBPKs);
				Assert.Equal("zip", Read("a.txt"));

				ListBox list = Ui.Field<ListBox>(form, "lstBPKs");
				list.SelectedItem = zip;
				Ui.Click(form, "cmdMoveUp");
				// After the first click the zip is already at the top, so this second click leaves
				// the order and the selection as they are.
				Ui.Click(form, "cmdMoveUp");
				Assert.Equal(new[] { zip, folder }, BPKManager.LoadedBPKs);
				Assert.Equal(zip, list.SelectedItem);
				// With the folder now last, its copy of a.txt wins over the zip's.
				Assert.Equal("folder", Read("a.txt"));

				// Delete removes the selected zip and leaves only the folder.
				Ui.Key(list, Keys.Delete);
				Assert.Equal(new[] { folder }, BPKManager.LoadedBPKs);
			}
		}
	}
}
