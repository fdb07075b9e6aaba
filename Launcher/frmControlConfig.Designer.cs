using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Launcher
{
	public partial class frmControlConfig
	{
		private IContainer components = null;

		private FlowLayoutPanel flp;

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.flp = new FlowLayoutPanel();
			this.SuspendLayout();

			this.flp.Dock = DockStyle.Fill;
			this.flp.Location = new Point(0, 0);
			this.flp.Name = "flp";
			this.flp.Size = new Size(291, 491);
			this.flp.TabIndex = 0;

			this.AutoScaleDimensions = new SizeF(6F, 13F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.ClientSize = new Size(291, 491);
			this.Controls.Add(this.flp);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmControlConfig";
			this.Text = "Define Controls";
			this.ResumeLayout(false);
		}
	}
}
