namespace WizEd
{
	partial class frmMain
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.menuStrip = new System.Windows.Forms.MenuStrip();
			this.mnuFile = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuOpen = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuSave = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuPackages = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuExit = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuEdit = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuUndo = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuRedo = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuMode = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuModePrimitive = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuModePolygon = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuModeEdge = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuModeVertex = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuModeObject = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuImport = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuExport = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuWindow = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuNewView = new System.Windows.Forms.ToolStripMenuItem();
			this.pnlSide = new System.Windows.Forms.Panel();
			this.pgObject = new System.Windows.Forms.PropertyGrid();
			this.pnlPlugins = new System.Windows.Forms.FlowLayoutPanel();
			this.txtPlacePolyTranslate = new System.Windows.Forms.TextBox();
			this.lblPlacePolyTranslate = new System.Windows.Forms.Label();
			this.chkPlacePolyHit = new System.Windows.Forms.CheckBox();
			this.lstObjects = new System.Windows.Forms.ListBox();
			this.menuStrip.SuspendLayout();
			this.pnlSide.SuspendLayout();
			this.SuspendLayout();
			// 
			// menuStrip
			// 
			this.menuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.mnuFile,
			this.mnuEdit,
			this.mnuMode,
			this.mnuImport,
			this.mnuExport,
			this.mnuWindow});
			this.menuStrip.MdiWindowListItem = this.mnuWindow;
			this.menuStrip.Name = "menuStrip";
			this.menuStrip.TabIndex = 0;
			// 
			// mnuFile
			// 
			this.mnuFile.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.mnuOpen,
			this.mnuSave,
			new System.Windows.Forms.ToolStripSeparator(),
			this.mnuPackages,
			new System.Windows.Forms.ToolStripSeparator(),
			this.mnuExit});
			this.mnuFile.Name = "mnuFile";
			this.mnuFile.Text = "&File";
			// 
			// mnuOpen
			// 
			this.mnuOpen.Name = "mnuOpen";
			this.mnuOpen.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.O)));
			this.mnuOpen.Text = "&Open Level...";
			this.mnuOpen.Click += new System.EventHandler(this.mnuOpen_Click);
			// 
			// mnuSave
			// 
			this.mnuSave.Enabled = false;
			this.mnuSave.Name = "mnuSave";
			this.mnuSave.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.S)));
			this.mnuSave.Text = "&Save Level";
			this.mnuSave.Click += new System.EventHandler(this.mnuSave_Click);
			// 
			// mnuPackages
			// 
			this.mnuPackages.Name = "mnuPackages";
			this.mnuPackages.Text = "&Packages...";
			this.mnuPackages.Click += new System.EventHandler(this.mnuPackages_Click);
			// 
			// mnuExit
			// 
			this.mnuExit.Name = "mnuExit";
			this.mnuExit.Text = "E&xit";
			this.mnuExit.Click += new System.EventHandler(this.mnuExit_Click);
			// 
			// mnuEdit
			// 
			this.mnuEdit.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.mnuUndo,
			this.mnuRedo});
			this.mnuEdit.Name = "mnuEdit";
			this.mnuEdit.Text = "&Edit";
			// 
			// mnuUndo
			// 
			this.mnuUndo.Enabled = false;
			this.mnuUndo.Name = "mnuUndo";
			this.mnuUndo.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Z)));
			this.mnuUndo.Text = "&Undo";
			this.mnuUndo.Click += new System.EventHandler(this.mnuUndo_Click);
			// 
			// mnuRedo
			// 
			this.mnuRedo.Enabled = false;
			this.mnuRedo.Name = "mnuRedo";
			this.mnuRedo.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Y)));
			this.mnuRedo.Text = "&Redo";
			this.mnuRedo.Click += new System.EventHandler(this.mnuRedo_Click);
			// 
			// mnuMode
			// 
			this.mnuMode.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.mnuModePrimitive,
			this.mnuModePolygon,
			this.mnuModeEdge,
			this.mnuModeVertex,
			this.mnuModeObject});
			this.mnuMode.Name = "mnuMode";
			this.mnuMode.Text = "&Mode";
			// 
			// mnuModePrimitive
			// 
			this.mnuModePrimitive.Name = "mnuModePrimitive";
			this.mnuModePrimitive.ShortcutKeys = System.Windows.Forms.Keys.F1;
			this.mnuModePrimitive.Tag = WizEd.Core.SelectionModeEnum.Primitive;
			this.mnuModePrimitive.Text = "P&rimitives";
			this.mnuModePrimitive.Click += new System.EventHandler(this.mnuMode_Click);
			// 
			// mnuModePolygon
			// 
			this.mnuModePolygon.Name = "mnuModePolygon";
			this.mnuModePolygon.ShortcutKeys = System.Windows.Forms.Keys.F2;
			this.mnuModePolygon.Tag = WizEd.Core.SelectionModeEnum.Polygon;
			this.mnuModePolygon.Text = "&Polygons";
			this.mnuModePolygon.Click += new System.EventHandler(this.mnuMode_Click);
			// 
			// mnuModeEdge
			// 
			this.mnuModeEdge.Name = "mnuModeEdge";
			this.mnuModeEdge.ShortcutKeys = System.Windows.Forms.Keys.F3;
			this.mnuModeEdge.Tag = WizEd.Core.SelectionModeEnum.Edge;
			this.mnuModeEdge.Text = "&Edges";
			this.mnuModeEdge.Click += new System.EventHandler(this.mnuMode_Click);
			// 
			// mnuModeVertex
			// 
			this.mnuModeVertex.Name = "mnuModeVertex";
			this.mnuModeVertex.ShortcutKeys = System.Windows.Forms.Keys.F4;
			this.mnuModeVertex.Tag = WizEd.Core.SelectionModeEnum.Vertex;
			this.mnuModeVertex.Text = "&Vertices";
			this.mnuModeVertex.Click += new System.EventHandler(this.mnuMode_Click);
			// 
			// mnuModeObject
			// 
			this.mnuModeObject.Name = "mnuModeObject";
			this.mnuModeObject.ShortcutKeys = System.Windows.Forms.Keys.F5;
			this.mnuModeObject.Tag = WizEd.Core.SelectionModeEnum.Object;
			this.mnuModeObject.Text = "&Objects";
			this.mnuModeObject.Click += new System.EventHandler(this.mnuMode_Click);
			// 
			// mnuImport
			// 
			this.mnuImport.Name = "mnuImport";
			this.mnuImport.Text = "&Import";
			// 
			// mnuExport
			// 
			this.mnuExport.Name = "mnuExport";
			this.mnuExport.Text = "E&xport";
			// 
			// mnuWindow
			// 
			this.mnuWindow.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.mnuNewView});
			this.mnuWindow.Name = "mnuWindow";
			this.mnuWindow.Text = "&Window";
			// 
			// mnuNewView
			// 
			this.mnuNewView.Enabled = false;
			this.mnuNewView.Name = "mnuNewView";
			this.mnuNewView.Text = "New &3D View";
			this.mnuNewView.Click += new System.EventHandler(this.mnuNewView_Click);
			// 
			// pnlSide
			// 
			this.pnlSide.Controls.Add(this.pgObject);
			this.pnlSide.Controls.Add(this.pnlPlugins);
			this.pnlSide.Controls.Add(this.txtPlacePolyTranslate);
			this.pnlSide.Controls.Add(this.lblPlacePolyTranslate);
			this.pnlSide.Controls.Add(this.chkPlacePolyHit);
			this.pnlSide.Controls.Add(this.lstObjects);
			this.pnlSide.Dock = System.Windows.Forms.DockStyle.Right;
			this.pnlSide.Name = "pnlSide";
			this.pnlSide.Size = new System.Drawing.Size(260, 700);
			this.pnlSide.TabIndex = 1;
			// 
			// pgObject
			// 
			this.pgObject.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pgObject.Name = "pgObject";
			this.pgObject.TabIndex = 5;
			// 
			// pnlPlugins
			// 
			this.pnlPlugins.AutoScroll = true;
			this.pnlPlugins.Size = new System.Drawing.Size(260, 320);
			this.pnlPlugins.Dock = System.Windows.Forms.DockStyle.Top;
			this.pnlPlugins.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
			this.pnlPlugins.Name = "pnlPlugins";
			this.pnlPlugins.TabIndex = 4;
			this.pnlPlugins.WrapContents = false;
			// 
			// txtPlacePolyTranslate
			// 
			this.txtPlacePolyTranslate.Dock = System.Windows.Forms.DockStyle.Top;
			this.txtPlacePolyTranslate.Name = "txtPlacePolyTranslate";
			this.txtPlacePolyTranslate.TabIndex = 3;
			this.txtPlacePolyTranslate.Text = "0";
			// 
			// lblPlacePolyTranslate
			// 
			this.lblPlacePolyTranslate.AutoSize = true;
			this.lblPlacePolyTranslate.Dock = System.Windows.Forms.DockStyle.Top;
			this.lblPlacePolyTranslate.Name = "lblPlacePolyTranslate";
			this.lblPlacePolyTranslate.Text = "Distance from the polygon:";
			// 
			// chkPlacePolyHit
			// 
			this.chkPlacePolyHit.Dock = System.Windows.Forms.DockStyle.Top;
			this.chkPlacePolyHit.Name = "chkPlacePolyHit";
			this.chkPlacePolyHit.TabIndex = 2;
			this.chkPlacePolyHit.Text = "Place object on the clicked polygon";
			// 
			// lstObjects
			// 
			this.lstObjects.Dock = System.Windows.Forms.DockStyle.Top;
			this.lstObjects.IntegralHeight = false;
			this.lstObjects.Name = "lstObjects";
			this.lstObjects.Size = new System.Drawing.Size(260, 160);
			this.lstObjects.TabIndex = 1;
			this.lstObjects.SelectedIndexChanged += new System.EventHandler(this.lstObjects_SelectedIndexChanged);
			// 
			// frmMain
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(1024, 724);
			this.Controls.Add(this.pnlSide);
			this.Controls.Add(this.menuStrip);
			this.IsMdiContainer = true;
			this.MainMenuStrip = this.menuStrip;
			this.Name = "frmMain";
			this.Text = "WizEd";
			this.menuStrip.ResumeLayout(false);
			this.menuStrip.PerformLayout();
			this.pnlSide.ResumeLayout(false);
			this.pnlSide.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion

		private System.Windows.Forms.MenuStrip menuStrip;
		private System.Windows.Forms.ToolStripMenuItem mnuFile;
		private System.Windows.Forms.ToolStripMenuItem mnuOpen;
		private System.Windows.Forms.ToolStripMenuItem mnuSave;
		private System.Windows.Forms.ToolStripMenuItem mnuPackages;
		private System.Windows.Forms.ToolStripMenuItem mnuExit;
		private System.Windows.Forms.ToolStripMenuItem mnuEdit;
		private System.Windows.Forms.ToolStripMenuItem mnuUndo;
		private System.Windows.Forms.ToolStripMenuItem mnuRedo;
		private System.Windows.Forms.ToolStripMenuItem mnuMode;
		private System.Windows.Forms.ToolStripMenuItem mnuModePrimitive;
		private System.Windows.Forms.ToolStripMenuItem mnuModePolygon;
		private System.Windows.Forms.ToolStripMenuItem mnuModeEdge;
		private System.Windows.Forms.ToolStripMenuItem mnuModeVertex;
		private System.Windows.Forms.ToolStripMenuItem mnuModeObject;
		private System.Windows.Forms.ToolStripMenuItem mnuImport;
		private System.Windows.Forms.ToolStripMenuItem mnuExport;
		private System.Windows.Forms.ToolStripMenuItem mnuWindow;
		private System.Windows.Forms.ToolStripMenuItem mnuNewView;
		private System.Windows.Forms.Panel pnlSide;
		internal System.Windows.Forms.PropertyGrid pgObject;
		private System.Windows.Forms.FlowLayoutPanel pnlPlugins;
		internal System.Windows.Forms.TextBox txtPlacePolyTranslate;
		private System.Windows.Forms.Label lblPlacePolyTranslate;
		internal System.Windows.Forms.CheckBox chkPlacePolyHit;
		private System.Windows.Forms.ListBox lstObjects;
	}
}
