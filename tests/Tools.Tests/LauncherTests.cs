/*
 * Tests the launcher's control configuration form against a control.cfg file in the working
 * directory. One test rebinds a key and saves it; the other starts with no file at all. Cfg builds
 * the exact bytes the form reads and writes, so the saved file can be compared byte for byte.
 * InDir runs each test in its own working directory, because the form finds control.cfg by that
 * relative name.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Launcher;
using Xunit;

namespace Tools.Tests
{
	public class LauncherTests
	{
		/// <summary>control.cfg: u16 count, then per entry u32 length, the name's chars, i32 key value.</summary>
		static byte[] Cfg(params (string key, int value)[] entries)
		{
			// ToArray also works once the stream is closed, so the writer can be disposed first,
			// which flushes every byte into ms.
			var ms = new MemoryStream();
			using (var bw = new BinaryWriter(ms))
			{
				bw.Write((ushort)entries.Length);
				foreach (var e in entries)
				{
					// Length counts chars, and ToCharArray writes them in the writer's default
					// UTF-8. For an ASCII name such as "Fire", the u32 4 is followed by exactly 4
					// bytes.
					bw.Write((uint)e.key.Length);
					bw.Write(e.key.ToCharArray());
					bw.Write(e.value);
				}
			}
			return ms.ToArray();
		}

		static void InDir(Action job)
		{
			string old = Environment.CurrentDirectory;
			Environment.CurrentDirectory = Ui.TempDir();
			// The old directory is restored even when the job throws, so later tests do not run in
			// this one.
			try { job(); }
			finally { Environment.CurrentDirectory = old; }
		}

		[Fact]
		public void RebindingAKeyIsSavedToControlCfg() => InDir(() =>
		{
			System.IO.File.WriteAllBytes("control.cfg", Cfg(("Version", 3), ("Jump", 32), ("Fire", 17)));
			using (var form = new frmControlConfig())
			{
				form.Show();
				Control flp = Ui.Field<Control>(form, "flp");
				// Each key's text box carries the key name in its Tag, and its text is the stored
				// i32: 17 for Fire.
				TextBox fire = flp.Controls.OfType<TextBox>().Single(t => (string)t.Tag == "Fire");
				Assert.Equal("17", fire.Text);
				Ui.Key(fire, Keys.F, "OnKeyUp");
				// F has the key code 70, so releasing F on the box rebinds Fire to 70.
				Assert.Equal("70", fire.Text);
				flp.Controls.OfType<Button>().Single(b => b.Text == "Save Changes").PerformClick();
			}
			// Only Fire's value changes. Version and Jump are written back unchanged and in their
			// first order.
			Assert.Equal(Cfg(("Version", 3), ("Jump", 32), ("Fire", 70)), System.IO.File.ReadAllBytes("control.cfg"));
		});

		[Fact]
		public void WithoutControlCfgTheFormTellsAndClosesItself() => InDir(() =>
		{
			using (var d = new Dialogs(Dialogs.Ok))
			{
				var form = new frmControlConfig();
				// The constructor itself disposes the form once it has shown its one message about
				// the missing file.
				Assert.True(form.IsDisposed);
				Assert.Contains("control.cfg does not exist", d.Messages.Single());
			}
		});
	}
}
