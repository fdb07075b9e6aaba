/*
 * Edits key bindings stored in control.cfg. The constructor reads every entry into a dictionary
 * and builds a label and text box pair for each in the flow panel. Each key release in a text box
 * replaces that entry's value. The save button rewrites the whole file from the dictionary.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.IO;

namespace Launcher
{
	public partial class frmControlConfig : Form
	{
		private ushort numcdefs;

		private Dictionary<string, int> controlDefs = new Dictionary<string,int>();

		public frmControlConfig()
		{
			InitializeComponent();
			if (!File.Exists("control.cfg"))
			{
				MessageBox.Show("File control.cfg does not exist. Please run the game at least once first.");
				Close();
				return;
			}
			using (BinaryReader br = new BinaryReader(File.Open("control.cfg", FileMode.Open)))
			{
				// The layout is a ushort entry count, then per entry a uint character count, those
				// characters and an int32 value.
				numcdefs = br.ReadUInt16();
				controlDefs.Clear();

				for (int i = 0; i < numcdefs; ++i)
				{
					uint len = br.ReadUInt32();
					string key = new string(br.ReadChars((int)len));
					int val = br.ReadInt32();
					// A duplicate name in the file makes Add throw, aborting the load.
					controlDefs.Add(key, val);

					Label lbl = new Label();
					lbl.Text = key;
					lbl.TextAlign = ContentAlignment.MiddleLeft;
					flp.Controls.Add(lbl);

					TextBox tb = new TextBox();
					tb.Tag = key;
					tb.Text = val.ToString();
					tb.KeyUp += new KeyEventHandler(TextBox_KeyUp);
					flp.Controls.Add(tb);

					// The first entry stays in the dictionary and is saved, but cannot be edited
					// here.
					if (i == 0)
						lbl.Visible = tb.Visible = false;
				}

				Button btn = new Button();
				btn.Text = "Save Changes";
				btn.Click += new EventHandler(btnSave_Click);
				flp.Controls.Add(btn);
			}
		}

		private void btnSave_Click(object sender, EventArgs e)
		{
			using (BinaryWriter bw = new BinaryWriter(File.Open("control.cfg", FileMode.Create)))
			{
				// Only existing keys are replaced, never added, so the loaded count still matches
				// the dictionary.
				bw.Write(numcdefs);

				foreach (KeyValuePair<string, int> kv in controlDefs)
				{
					bw.Write((uint)kv.Key.Length);
					bw.Write(kv.Key.ToCharArray(), 0, kv.Key.Length);
					bw.Write(kv.Value);
				}
			}
			Close();
		}

		private void TextBox_KeyUp(object sender, KeyEventArgs e)
		{
			TextBox tb = sender as TextBox;
			// Pressing A, for example, stores and shows 65.
			tb.Text = e.KeyValue.ToString();
			controlDefs[tb.Tag.ToString()] = e.KeyValue;
		}
	}
}
