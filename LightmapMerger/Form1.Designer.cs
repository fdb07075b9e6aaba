namespace LightmapMerger
{
	partial class Form1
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
			this.label1 = new System.Windows.Forms.Label();
			this.txtLightmapFile = new System.Windows.Forms.TextBox();
			this.cmdLightmapFile = new System.Windows.Forms.Button();
			this.cmdDestinationFile = new System.Windows.Forms.Button();
			this.txtDestinationFile = new System.Windows.Forms.TextBox();
			this.label2 = new System.Windows.Forms.Label();
			this.cmdGo = new System.Windows.Forms.Button();
			this.label3 = new System.Windows.Forms.Label();
			this.txtLightmapPath = new System.Windows.Forms.TextBox();
			this.label4 = new System.Windows.Forms.Label();
			this.label5 = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(12, 9);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(112, 13);
			this.label1.TabIndex = 0;
			this.label1.Text = "DXS file with lightmap:";
			// 
			// txtLightmapFile
			// 
			this.txtLightmapFile.Location = new System.Drawing.Point(15, 26);
			this.txtLightmapFile.Name = "txtLightmapFile";
			this.txtLightmapFile.Size = new System.Drawing.Size(222, 20);
			this.txtLightmapFile.TabIndex = 1;
			// 
			// cmdLightmapFile
			// 
			this.cmdLightmapFile.Location = new System.Drawing.Point(243, 24);
			this.cmdLightmapFile.Name = "cmdLightmapFile";
			this.cmdLightmapFile.Size = new System.Drawing.Size(75, 23);
			this.cmdLightmapFile.TabIndex = 2;
			this.cmdLightmapFile.Text = "Browse...";
			this.cmdLightmapFile.UseVisualStyleBackColor = true;
			this.cmdLightmapFile.Click += new System.EventHandler(this.cmdLightmapFile_Click);
			// 
			// cmdDestinationFile
			// 
			this.cmdDestinationFile.Location = new System.Drawing.Point(243, 77);
			this.cmdDestinationFile.Name = "cmdDestinationFile";
			this.cmdDestinationFile.Size = new System.Drawing.Size(75, 23);
			this.cmdDestinationFile.TabIndex = 4;
			this.cmdDestinationFile.Text = "Browse...";
			this.cmdDestinationFile.UseVisualStyleBackColor = true;
			this.cmdDestinationFile.Click += new System.EventHandler(this.cmdDestinationFile_Click);
			// 
			// txtDestinationFile
			// 
			this.txtDestinationFile.Location = new System.Drawing.Point(15, 79);
			this.txtDestinationFile.Name = "txtDestinationFile";
			this.txtDestinationFile.Size = new System.Drawing.Size(222, 20);
			this.txtDestinationFile.TabIndex = 3;
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(12, 63);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(112, 13);
			this.label2.TabIndex = 5;
			this.label2.Text = "DXS file to merge into:";
			// 
			// cmdGo
			// 
			this.cmdGo.Location = new System.Drawing.Point(308, 169);
			this.cmdGo.Name = "cmdGo";
			this.cmdGo.Size = new System.Drawing.Size(75, 23);
			this.cmdGo.TabIndex = 6;
			this.cmdGo.Text = "Go";
			this.cmdGo.UseVisualStyleBackColor = true;
			this.cmdGo.Click += new System.EventHandler(this.cmdGo_Click);
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(12, 115);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(295, 13);
			this.label3.TabIndex = 8;
			this.label3.Text = "Path of lightmap (relative to texture folder, including filename):";
			// 
			// txtLightmapPath
			// 
			this.txtLightmapPath.Location = new System.Drawing.Point(15, 131);
			this.txtLightmapPath.Name = "txtLightmapPath";
			this.txtLightmapPath.Size = new System.Drawing.Size(368, 20);
			this.txtLightmapPath.TabIndex = 7;
			this.txtLightmapPath.Text = "LightMaps\\mylightmap.tga";
			// 
			// label4
			// 
			this.label4.AutoSize = true;
			this.label4.Location = new System.Drawing.Point(167, 195);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(216, 13);
			this.label4.TabIndex = 9;
			this.label4.Text = "Please be patient, this process takes awhile!";
			// 
			// label5
			// 
			this.label5.Location = new System.Drawing.Point(410, 9);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(100, 91);
			this.label5.TabIndex = 10;
			this.label5.Text = "Output doesn\'t look right? Try flipping your lightmap texture(s)";
			// 
			// Form1
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(517, 220);
			this.Controls.Add(this.label5);
			this.Controls.Add(this.label4);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.txtLightmapPath);
			this.Controls.Add(this.cmdGo);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.cmdDestinationFile);
			this.Controls.Add(this.txtDestinationFile);
			this.Controls.Add(this.cmdLightmapFile);
			this.Controls.Add(this.txtLightmapFile);
			this.Controls.Add(this.label1);
			this.Name = "Form1";
			this.Text = "Lightmap Merger";
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion

		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox txtLightmapFile;
		private System.Windows.Forms.Button cmdLightmapFile;
		private System.Windows.Forms.Button cmdDestinationFile;
		private System.Windows.Forms.TextBox txtDestinationFile;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Button cmdGo;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.TextBox txtLightmapPath;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label5;
	}
}
