namespace DXSCleaner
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
            this.chkCleanMaterials = new System.Windows.Forms.CheckBox();
            this.chkRemoveObjects = new System.Windows.Forms.CheckBox();
            this.cmdClean = new System.Windows.Forms.Button();
            this.chkRemoveInvalidPolygons = new System.Windows.Forms.CheckBox();
            this.lstDXSFiles = new System.Windows.Forms.ListBox();
            this.txtRemoveUVs = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.txtNewMaterialID = new System.Windows.Forms.TextBox();
            this.chkRemoveDupPolys = new System.Windows.Forms.CheckBox();
            this.chkMergeDupVerts = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 10);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(113, 13);
            this.label1.TabIndex = 2;
            this.label1.Text = "DXS Files (drag & drop):";
            // 
            // chkCleanMaterials
            // 
            this.chkCleanMaterials.AutoSize = true;
            this.chkCleanMaterials.Location = new System.Drawing.Point(15, 308);
            this.chkCleanMaterials.Name = "chkCleanMaterials";
            this.chkCleanMaterials.Size = new System.Drawing.Size(148, 17);
            this.chkCleanMaterials.TabIndex = 3;
            this.chkCleanMaterials.Text = "Remove unused materials";
            this.chkCleanMaterials.UseVisualStyleBackColor = true;
            // 
            // chkRemoveObjects
            // 
            this.chkRemoveObjects.AutoSize = true;
            this.chkRemoveObjects.Location = new System.Drawing.Point(15, 331);
            this.chkRemoveObjects.Name = "chkRemoveObjects";
            this.chkRemoveObjects.Size = new System.Drawing.Size(253, 17);
            this.chkRemoveObjects.TabIndex = 4;
            this.chkRemoveObjects.Text = "Remove objects w/ comments (polyobjects, etc)";
            this.chkRemoveObjects.UseVisualStyleBackColor = true;
            // 
            // cmdClean
            // 
            this.cmdClean.Location = new System.Drawing.Point(12, 384);
            this.cmdClean.Name = "cmdClean";
            this.cmdClean.Size = new System.Drawing.Size(75, 23);
            this.cmdClean.TabIndex = 5;
            this.cmdClean.Text = "&Clean!";
            this.cmdClean.UseVisualStyleBackColor = true;
            this.cmdClean.Click += new System.EventHandler(this.cmdClean_Click);
            // 
            // chkRemoveInvalidPolygons
            // 
            this.chkRemoveInvalidPolygons.AutoSize = true;
            this.chkRemoveInvalidPolygons.Checked = true;
            this.chkRemoveInvalidPolygons.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkRemoveInvalidPolygons.Location = new System.Drawing.Point(15, 354);
            this.chkRemoveInvalidPolygons.Name = "chkRemoveInvalidPolygons";
            this.chkRemoveInvalidPolygons.Size = new System.Drawing.Size(191, 17);
            this.chkRemoveInvalidPolygons.TabIndex = 6;
            this.chkRemoveInvalidPolygons.Text = "Remove polygons with < 3 vertices";
            this.chkRemoveInvalidPolygons.UseVisualStyleBackColor = true;
            // 
            // lstDXSFiles
            // 
            this.lstDXSFiles.AllowDrop = true;
            this.lstDXSFiles.FormattingEnabled = true;
            this.lstDXSFiles.Location = new System.Drawing.Point(15, 26);
            this.lstDXSFiles.Name = "lstDXSFiles";
            this.lstDXSFiles.Size = new System.Drawing.Size(631, 264);
            this.lstDXSFiles.TabIndex = 7;
            this.lstDXSFiles.DragDrop += new System.Windows.Forms.DragEventHandler(this.lstDXSFiles_DragDrop);
            this.lstDXSFiles.DragEnter += new System.Windows.Forms.DragEventHandler(this.lstDXSFiles_DragEnter);
            this.lstDXSFiles.KeyUp += new System.Windows.Forms.KeyEventHandler(this.lstDXSFiles_KeyUp);
            // 
            // txtRemoveUVs
            // 
            this.txtRemoveUVs.Location = new System.Drawing.Point(483, 331);
            this.txtRemoveUVs.Name = "txtRemoveUVs";
            this.txtRemoveUVs.Size = new System.Drawing.Size(163, 20);
            this.txtRemoveUVs.TabIndex = 8;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(433, 312);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(185, 13);
            this.label2.TabIndex = 9;
            this.label2.Text = "Object name to remove lightmap UVs:";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(433, 358);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(151, 13);
            this.label3.TabIndex = 10;
            this.label3.Text = "..and change its material ID to:";
            // 
            // txtNewMaterialID
            // 
            this.txtNewMaterialID.Location = new System.Drawing.Point(594, 358);
            this.txtNewMaterialID.Name = "txtNewMaterialID";
            this.txtNewMaterialID.Size = new System.Drawing.Size(52, 20);
            this.txtNewMaterialID.TabIndex = 11;
            // 
            // chkRemoveDupPolys
            // 
            this.chkRemoveDupPolys.AutoSize = true;
            this.chkRemoveDupPolys.Location = new System.Drawing.Point(159, 384);
            this.chkRemoveDupPolys.Name = "chkRemoveDupPolys";
            this.chkRemoveDupPolys.Size = new System.Drawing.Size(271, 17);
            this.chkRemoveDupPolys.TabIndex = 12;
            this.chkRemoveDupPolys.Text = "Remove duplicate polygons (with extreme prejudice)";
            this.chkRemoveDupPolys.UseVisualStyleBackColor = true;
            // 
            // chkMergeDupVerts
            // 
            this.chkMergeDupVerts.AutoSize = true;
            this.chkMergeDupVerts.Location = new System.Drawing.Point(159, 399);
            this.chkMergeDupVerts.Name = "chkMergeDupVerts";
            this.chkMergeDupVerts.Size = new System.Drawing.Size(256, 17);
            this.chkMergeDupVerts.TabIndex = 13;
            this.chkMergeDupVerts.Text = "Merge duplicate vertices (with extreme prejudice)";
            this.chkMergeDupVerts.UseVisualStyleBackColor = true;
            // 
            // Form1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(658, 419);
            this.Controls.Add(this.chkMergeDupVerts);
            this.Controls.Add(this.chkRemoveDupPolys);
            this.Controls.Add(this.txtNewMaterialID);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.txtRemoveUVs);
            this.Controls.Add(this.lstDXSFiles);
            this.Controls.Add(this.chkRemoveInvalidPolygons);
            this.Controls.Add(this.cmdClean);
            this.Controls.Add(this.chkRemoveObjects);
            this.Controls.Add(this.chkCleanMaterials);
            this.Controls.Add(this.label1);
            this.Name = "Form1";
            this.Text = "DXS Cleaner";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion    

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.CheckBox chkCleanMaterials;
        private System.Windows.Forms.CheckBox chkRemoveObjects;
        private System.Windows.Forms.Button cmdClean;
        private System.Windows.Forms.CheckBox chkRemoveInvalidPolygons;
        private System.Windows.Forms.ListBox lstDXSFiles;
        private System.Windows.Forms.TextBox txtRemoveUVs;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox txtNewMaterialID;
        private System.Windows.Forms.CheckBox chkRemoveDupPolys;
        private System.Windows.Forms.CheckBox chkMergeDupVerts;
    }
}
