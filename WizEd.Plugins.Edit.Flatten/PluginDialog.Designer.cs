namespace WizEd.Plugins.Edit.Flatten
{
	partial class PluginDialog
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

		#region Component Designer generated code

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.cmdFlatten = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// cmdFlatten
			// 
			this.cmdFlatten.Location = new System.Drawing.Point(4, 4);
			this.cmdFlatten.Name = "cmdFlatten";
			this.cmdFlatten.Size = new System.Drawing.Size(75, 23);
			this.cmdFlatten.TabIndex = 0;
			this.cmdFlatten.Text = "Flatten";
			this.cmdFlatten.UseVisualStyleBackColor = true;
			this.cmdFlatten.Click += new System.EventHandler(this.cmdFlatten_Click);
			// 
			// PluginDialog
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.cmdFlatten);
			this.Name = "PluginDialog";
			this.Size = new System.Drawing.Size(240, 256);
			this.ResumeLayout(false);
		}

		#endregion

		private System.Windows.Forms.Button cmdFlatten;
	}
}
