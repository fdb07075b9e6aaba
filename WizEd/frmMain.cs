using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;

using DeleDCE.Core.SceneObjects;
using File.BOP;
using File.ZALRATOR;
using WizEd.Core;
using WizEd.Plugins;

namespace WizEd
{
	/// <summary>
	/// The editor's main window: an MDI container for the 3D views, with the package list, the open
	/// level, the selection mode, the plug-ins' menus and side panels, and the object to place.
	/// </summary>
	public partial class frmMain : Form
	{
		/// <summary>
		/// The package list, one path per line. A bare name, so it resolves against the working
		/// directory.
		/// </summary>
		private const string PackageListFile = "packages.txt";

		public frmMain()
		{
			InitializeComponent();

			BPKManager.Load(PackageListFile);
			Global.Instance.Initialize();
			lstObjects.DataSource = Global.Instance.ObjInfos;

			foreach (IPlugin plugin in PluginManager.Plugins)
			{
				plugin.OnUpdateRenderWindows += RepaintViews;
				IImportExportPlugin io = plugin as IImportExportPlugin;
				if (io != null && io.SupportsImport)
					mnuImport.DropDownItems.Add(io.Caption, io.Icon, (s, e) => ShowPluginForm(io.Import()));
				if (io != null && io.SupportsExport)
					mnuExport.DropDownItems.Add(io.Caption, io.Icon, (s, e) => ShowPluginForm(io.Export()));
			}

			Selection.OnSelectionChanged += Selection_OnSelectionChanged;
			Global.Instance.OnSceneLoaded += Global_OnSceneLoaded;
			Global.Instance.OnUndoPushed += UpdateUndoItems;
			Global.Instance.OnRedoPushed += UpdateUndoItems;
			Global.Instance.AfterUndo += UpdateUndoItems;
			Global.Instance.AfterRedo += UpdateUndoItems;
			Selection_OnSelectionChanged(Selection.SelectMode, EventArgs.Empty);
		}

		/// <summary>
		/// The handlers hang on static events, so they go with the window.
		/// </summary>
		protected override void OnFormClosed(FormClosedEventArgs e)
		{
			foreach (IPlugin plugin in PluginManager.Plugins)
				plugin.OnUpdateRenderWindows -= RepaintViews;
			Selection.OnSelectionChanged -= Selection_OnSelectionChanged;
			Global.Instance.OnSceneLoaded -= Global_OnSceneLoaded;
			Global.Instance.OnUndoPushed -= UpdateUndoItems;
			Global.Instance.OnRedoPushed -= UpdateUndoItems;
			Global.Instance.AfterUndo -= UpdateUndoItems;
			Global.Instance.AfterRedo -= UpdateUndoItems;
			base.OnFormClosed(e);
		}

		private void RepaintViews(object sender, EventArgs e)
		{
			foreach (Form view in MdiChildren)
				view.Invalidate(true);
		}

		private void ShowPluginForm(Form form)
		{
			using (form)
				form?.ShowDialog(this);
			RepaintViews(this, EventArgs.Empty);
		}

		#region Level
		/// <summary>
		/// Opens a level: the scene from the .dxs and the object placements from the .bop of the same
		/// name beside it. A level without a .bop starts with no objects and saves one.
		/// </summary>
		private void OpenLevel(string path)
		{
			DXSFile dxs = new DXSFile();
			dxs.Open(path);

			BOPFile bop = new BOPFile();
			string bopPath = Path.ChangeExtension(path, "bop");
			if (System.IO.File.Exists(bopPath))
				using (Stream stream = System.IO.File.OpenRead(bopPath))
					bop = new BOPFile(stream);
			bop.FileName = bopPath;

			Global.Instance.LoadScene(dxs, bop);
			// A level starts its own history: an undo must not bring back another level's scene.
			Global.Instance.ClearHistory();
			UpdateUndoItems(this, EventArgs.Empty);
		}

		private void Global_OnSceneLoaded(object sender, EventArgs e)
		{
			// The views cache textures by material ID, which a new scene reuses for other materials.
			foreach (frmRenderWindow view in MdiChildren.OfType<frmRenderWindow>())
				view.ClearMaterials();
			pgObject.SelectedObject = null;
			mnuSave.Enabled = mnuNewView.Enabled = true;
			if (MdiChildren.Length == 0)
				mnuNewView.PerformClick();
			RepaintViews(sender, e);
		}

		private void mnuOpen_Click(object sender, EventArgs e)
		{
			using (OpenFileDialog dialog = new OpenFileDialog())
			{
				dialog.Filter = "DeleD scenes (*.dxs)|*.dxs";
				if (dialog.ShowDialog(this) == DialogResult.OK)
				{
					// A file that is not a level is refused with its message; the open level stays.
					try
					{
						OpenLevel(dialog.FileName);
					}
					catch (Exception ex)
					{
						MessageBox.Show(this, ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
					}
				}
			}
		}

		private void mnuSave_Click(object sender, EventArgs e)
		{
			Global.Instance.CurrentDXS.Save();
			using (Stream stream = new FileStream(Global.Instance.CurrentBOP.FileName, FileMode.Create))
				Global.Instance.CurrentBOP.Write(stream);
		}

		private void mnuPackages_Click(object sender, EventArgs e)
		{
			using (frmBPKManager dialog = new frmBPKManager())
				dialog.ShowDialog(this);
			BPKManager.Save(PackageListFile);
		}

		private void mnuExit_Click(object sender, EventArgs e)
		{
			Close();
		}
		#endregion

		#region Edit
		private void UpdateUndoItems(object sender, EventArgs e)
		{
			mnuUndo.Enabled = Global.Instance.HasUndo;
			mnuRedo.Enabled = Global.Instance.HasRedo;
		}

		private void mnuUndo_Click(object sender, EventArgs e)
		{
			Global.Instance.PopUndo();
		}

		private void mnuRedo_Click(object sender, EventArgs e)
		{
			Global.Instance.PopRedo();
		}
		#endregion

		#region Mode and side panel
		private void mnuMode_Click(object sender, EventArgs e)
		{
			Selection.SelectMode = (SelectionModeEnum)((ToolStripItem)sender).Tag;
		}

		/// <summary>
		/// Shows the side panels of the edit plug-ins that work in the new mode. Present() is asked
		/// again each time, as the panels read the mode when they are made.
		/// </summary>
		private void Selection_OnSelectionChanged(object sender, EventArgs e)
		{
			foreach (ToolStripMenuItem item in mnuMode.DropDownItems)
				item.Checked = (SelectionModeEnum)item.Tag == Selection.SelectMode;

			while (pnlPlugins.Controls.Count > 0)
				pnlPlugins.Controls[0].Dispose();
			foreach (IEditPlugin plugin in PluginManager.Plugins.OfType<IEditPlugin>())
				if (plugin.Supports(Selection.SelectMode))
					pnlPlugins.Controls.Add(plugin.Present());
			RepaintViews(sender, e);
		}

		private void lstObjects_SelectedIndexChanged(object sender, EventArgs e)
		{
			Selection.CurrentObjToSpawn = lstObjects.SelectedItem as ObjInfo;
		}
		#endregion

		private void mnuNewView_Click(object sender, EventArgs e)
		{
			new frmRenderWindow(this) { MdiParent = this }.Show();
		}
	}
}
