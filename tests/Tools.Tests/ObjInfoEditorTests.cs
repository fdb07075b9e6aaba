using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using File.ZALRATOR;
using ObjInfoEditor;
using Xunit;

namespace Tools.Tests
{
	public class ObjInfoEditorTests
	{
		// A package folder with the sample as main.zalrator, a two-frame MD2 model as models/player.md2 and the stand-in texture
		// textures/notex.buz, but not the model's player.buz.
		static string MakePackage()
		{
			string dir = Ui.TempDir();
			Directory.CreateDirectory(Path.Combine(dir, "models"));
			Directory.CreateDirectory(Path.Combine(dir, "textures"));
			new Image.BUZ.BUZFile { Image = new System.Drawing.Bitmap(1, 1) }.Save(Path.Combine(dir, "textures", "notex.buz"), new Image.BUZ.BUZOptions { Bpp = 4, RAWEmbed = true });
			System.IO.File.WriteAllText(Path.Combine(dir, "main.zalrator"), FileZALRATORTests.Sample);
			using (var md2 = new BinaryWriter(System.IO.File.Create(Path.Combine(dir, "models", "player.md2"))))
			{
				// ident, version, skin size, frame size, counts (skins, vertices, st, tris, glcmds, frames), offsets
				foreach (int v in new[] { 0x32504449, 8, 8, 8, 40, 0, 0, 0, 0, 0, 2, 68, 68, 68, 68, 68, 148 })
					md2.Write(v);
				md2.Write(new byte[80]);
			}
			return Path.Combine(dir, "main.zalrator");
		}

		// Starts the editor on a file as Main does, without its message loop.
		static frmObjInfoEdit Open(string path)
		{
			Program.Open(path);
			var form = new frmObjInfoEdit(Program.configFile.objInfos);
			form.Show();
			return form;
		}

		static readonly Action<Form> Yes = box => box.Controls.OfType<Button>().First(b => b.Text == "Yes").PerformClick();

		[Fact]
		public void AddAnObjectSaveAndReopen()
		{
			string path = MakePackage();
			using (var form = Open(path))
			{
				Ui.Click(form, "cmdObjInfoAdd");
				Ui.Field<ListBox>(form, "lstObjInfos").SelectedIndex = 2;
				Ui.Field<TextBox>(form, "txtObjInfoName").Text = "Box";
				Ui.Field<TextBox>(form, "txtMapNum").Text = "9";
				Ui.Field<TextBox>(form, "txtFilename").Text = "box.md3";
				Ui.Field<TextBox>(form, "txtRadius").Text = "12.5";
				Ui.Field<TextBox>(form, "txtHeight").Text = "20";
				Ui.Field<CheckBox>(form, "chkNoGravity").Checked = true;
				Ui.Field<CheckBox>(form, "chkPolyObj").Checked = true;
				Ui.Field<CheckBox>(form, "chkBouncy").Checked = true;
				Ui.Field<CheckBox>(form, "chkPolyObj").Checked = false;
				// Typing as a user does: the cell becomes current, is edited, and the edit ends.
				var grid = Ui.Field<DataGridView>(form, "dgvCustomVars");
				Action<int, string, string> type = (row, column, text) =>
				{
					grid.CurrentCell = grid.Rows[row].Cells[column];
					grid.BeginEdit(false);
					grid.EditingControl.Text = text;
					grid.EndEdit();
				};
				// A variable typed into the new row, on the new object without variables and on the first with one, which is edited too.
				// Under Mono the grid added two entries, or ended the editor. Return moves into the new row, which the user leaves empty.
				type(grid.NewRowIndex, "Name", "flame");
				type(grid.CurrentCell.RowIndex, "Value", "hot");
				grid.CurrentCell = grid.Rows[grid.NewRowIndex].Cells["Value"];
				Ui.Field<ListBox>(form, "lstObjInfos").SelectedIndex = 0;
				type(0, "Value", "blue");
				type(grid.NewRowIndex, "Name", "speed");
				type(grid.CurrentCell.RowIndex, "Value", "2");
				grid.CurrentCell = grid.Rows[grid.NewRowIndex].Cells["Name"];
				Ui.Field<ToolStripMenuItem>(form, "saveToolStripMenuItem").PerformClick();
			}

			Program.Open(path);
			ObjInfo box = Program.configFile.objInfos[2];
			Assert.Equal("9:Box", box.ToString());
			Assert.Equal("box.md3", box.FileName);
			Assert.Equal(12.5f, box.Radius);
			Assert.Equal(20f, box.Height);
			Assert.True(box.Flags_NOGRAVITY);
			Assert.False(box.Flags_POLYOBJ || box.Flags_BOUNCY);
			Func<ObjInfo, string> vars = o => string.Join(";", o.customVars.Select(v => v.Name + "=" + v.Value));
			Assert.Equal("flame=hot", vars(box));
			Assert.Equal("team=blue;speed=2", vars(Program.configFile.objInfos[0]));
		}

		[Fact]
		public void EditAnimationsWithModelPreview()
		{
			string path = MakePackage();
			using (var form = Open(path))
			{
				using (new Dialogs(anim =>
				{
					// Painted twice, the stand-in for the missing player.buz is made into a texture once.
					for (int i = 0; i < 2; i++)
					{
						Ui.Field<OpenTK.GLControl>(anim, "glPreview").Invalidate();
						Application.DoEvents();
					}
					Assert.False(OpenTK.Graphics.OpenGL.GL.IsTexture(2));
					Ui.Click(anim, "cmdAnimationAdd");
					// From the first animation's second state to the new one, which has one state: under Mono the switch ended the editor.
					Ui.Field<ListBox>(anim, "lstAnimations").SelectedIndex = 0;
					Ui.Field<ListBox>(anim, "lstStates").SelectedIndex = 1;
					Ui.Field<ListBox>(anim, "lstAnimations").SelectedIndex = 1;
					Assert.Equal("New State1", Ui.Field<TextBox>(anim, "txtStateName").Text);
					Ui.Click(anim, "cmdStateAdd");
					Ui.Field<TextBox>(anim, "txtFrameNum").Text = "3";
					Ui.Field<TextBox>(anim, "txtDuration").Text = "5";
					Ui.Field<ComboBox>(anim, "cboNextAnimation").SelectedIndex = 0;
					Ui.Field<ComboBox>(anim, "cboNextState").SelectedIndex = 1;
					// Switch to the first animation and back, then edit the second's state; under Mono the switch ended the editor.
					Ui.Field<ListBox>(anim, "lstAnimations").SelectedIndex = 0;
					Ui.Field<ListBox>(anim, "lstAnimations").SelectedIndex = 1;
					Ui.Field<TextBox>(anim, "txtDuration").Text = "6";
					Ui.Click(anim, "cmdPreviewPlay");
					Application.DoEvents();
					Ui.Click(anim, "cmdPreviewStop");
					// A config line looping all its frames, then moves: each link follows the state or animation it named.
					string cfg = Path.Combine(Ui.TempDir(), "animation.cfg");
					System.IO.File.WriteAllText(cfg, "0 2 2 20 // walk");
					using (new Dialogs(Dialogs.File(cfg)))
						Ui.Click(anim, "cmdImportQ3");
					Ui.Field<ListBox>(anim, "lstAnimations").SelectedIndex = 0;
					Ui.Field<ListBox>(anim, "lstStates").SelectedIndex = 1;
					Ui.Click(anim, "cmdStateMoveUp");
					Ui.Click(anim, "cmdStateMoveDown");
					Ui.Field<ListBox>(anim, "lstAnimations").SelectedIndex = 2;
					Ui.Click(anim, "cmdAnimationMoveUp");
					Ui.Field<ListBox>(anim, "lstAnimations").SelectedIndex = 0;
					Ui.Click(anim, "cmdAnimationMoveDown");
					Ui.Field<ToolStripMenuItem>(anim, "saveToolStripMenuItem").PerformClick();
					anim.Close();
				}))
					Ui.Click(form, "cmdEditAnimations");
			}

			Program.Open(path);
			Func<ObjAnimation, string> states = a => a.Name + ": " + string.Join(";", a.states.Select(s => s.Name + " " + s.Frame + " " + s.Tics + " " + s.NextAnimation + ":" + s.NextState));
			Assert.Equal(new[] { "walk: State0 0 3 0:1;State1 1 3 0:0", "idle: s0 0 8 1:1;s1 1 8 1:0", "New Animation1: New State1 0 6 2:1;New State2 3 5 1:1" },
				Program.configFile.objInfos[0].animations.Select(states));
		}

		[Fact]
		public void CharacterInfoAddRemoveAndSave()
		{
			string path = MakePackage();
			using (var form = Open(path))
			{
				Assert.True(Ui.Field<Button>(form, "cmdCharacterInfo").Enabled);
				using (new Dialogs(info =>
				{
					using (new Dialogs(Yes))
						Ui.Click(info, "cmdCharSoundDelete");
					Ui.Click(info, "cmdCharSoundAdd");
					Ui.Field<TextBox>(info, "txtCharOldSoundName").Text = "die.wav";
					Ui.Field<TextBox>(info, "txtCharNewSoundName").Text = "fall.wav";
					Ui.Click(info, "cmdSkinAdd");
					Ui.Field<ListBox>(info, "lstCostumes").SelectedIndex = 1;
					Ui.Field<TextBox>(info, "txtSkinName").Text = "Blue";
					Ui.Click(info, "cmdSkinSoundAdd");
					Ui.Field<TextBox>(info, "txtSkinOldSound").Text = "step.wav";
					Ui.Click(info, "cmdSkinMaterialAdd");
					// From Blue's second replacement to Red, which has one: under Mono the switch ended the dialog.
					Ui.Click(info, "cmdSkinMaterialAdd");
					Ui.Field<ListBox>(info, "lstSkinMaterials").SelectedIndex = 1;
					Ui.Field<ListBox>(info, "lstCostumes").SelectedIndex = 0;
					Assert.Equal("red.buz", Ui.Field<TextBox>(info, "txtSkinNewMaterial").Text);
					Ui.Field<ListBox>(info, "lstCostumes").SelectedIndex = 1;
					// Closed before an old texture is picked: under Mono the empty pick failed its validation, and the dialog stayed open.
					info.Close();
					Assert.False(info.Visible);
				}, info =>
				{
					Ui.Field<ListBox>(info, "lstCostumes").SelectedIndex = 1;
					// Pick the old texture, then leave the combo for the new name.
					Ui.Field<ComboBox>(info, "cboSkinOldMaterial").Focus();
					Ui.Field<ComboBox>(info, "cboSkinOldMaterial").SelectedIndex = 0;
					Ui.Field<TextBox>(info, "txtSkinNewMaterial").Focus();
					Ui.Field<TextBox>(info, "txtSkinNewMaterial").Text = "blue.buz";
					Ui.Field<ToolStripMenuItem>(info, "saveToolStripMenuItem").PerformClick();
					// Closed on Red, whose old texture is not in the model's list: the close keeps it.
					Ui.Field<ListBox>(info, "lstCostumes").SelectedIndex = 0;
					info.Close();
				}))
				{
					Ui.Click(form, "cmdCharacterInfo");
					// The second time on an MS3D model, whose one material names player.buz in a NUL-padded field.
					using (var ms3d = new BinaryWriter(System.IO.File.Create(Path.Combine(Path.GetDirectoryName(path), "models", "player.ms3d"))))
					{
						ms3d.Write("MS3D000000".ToCharArray());
						ms3d.Write(4);
						ms3d.Write(new byte[6]);
						ms3d.Write((short)1);
						ms3d.Write(new byte[105]);
						ms3d.Write("player.buz".PadRight(256, '\0').ToCharArray());
					}
					Ui.Field<TextBox>(form, "txtFilename").Text = "player.ms3d";
					Ui.Click(form, "cmdCharacterInfo");
				}
				Ui.Field<ToolStripMenuItem>(form, "saveToolStripMenuItem").PerformClick();
			}

			Program.Open(path);
			Character hero = Program.configFile.objInfos[0].CharacterInfo;
			Assert.Equal("die.wav->fall.wav", string.Join(";", hero.Sounds));
			Assert.Equal("Red;Blue", string.Join(";", hero.Costumes));
			Assert.Equal("step.wav->", string.Join(";", hero.Costumes[1].Sounds));
			// Each costume keeps its own texture replacement.
			Assert.Equal("skin.buz->red.buz", string.Join(";", hero.Costumes[0].MaterialOverrides));
			Assert.Equal("player.buz->blue.buz;->", string.Join(";", hero.Costumes[1].MaterialOverrides));
		}

		[Fact]
		public void SaveOfANewFileAsksForTheName()
		{
			string path = Path.Combine(Ui.TempDir(), "new.zalrator");
			using (var form = Open(null))
			{
				Ui.Click(form, "cmdObjInfoAdd");
				using (new Dialogs(Dialogs.File(path)))
					Ui.Field<ToolStripMenuItem>(form, "saveToolStripMenuItem").PerformClick();
			}

			Assert.Equal(path, Program.configFile.FileName);
			Program.Open(path);
			Assert.Equal("New Object Info", Program.configFile.objInfos.Single().Name);
		}
	}
}
