namespace BUZMaker
{
    partial class Form1
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Button cmdOpen;
        private System.Windows.Forms.Button cmdSave;
        private System.Windows.Forms.Button cmdImgConvert;
        private System.Windows.Forms.Button cmdCheckPVR;
        private System.Windows.Forms.Button cmdPVRTool;
        private System.Windows.Forms.PictureBox picImage;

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
            this.cmdOpen = new System.Windows.Forms.Button();
            this.cmdSave = new System.Windows.Forms.Button();
            this.cmdImgConvert = new System.Windows.Forms.Button();
            this.cmdCheckPVR = new System.Windows.Forms.Button();
            this.cmdPVRTool = new System.Windows.Forms.Button();
            this.picImage = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.picImage)).BeginInit();
            this.SuspendLayout();
            // 
            // cmdOpen
            // 
            this.cmdOpen.Location = new System.Drawing.Point(12, 12);
            this.cmdOpen.Name = "cmdOpen";
            this.cmdOpen.Size = new System.Drawing.Size(100, 23);
            this.cmdOpen.TabIndex = 0;
            this.cmdOpen.Text = "&Open...";
            this.cmdOpen.UseVisualStyleBackColor = true;
            this.cmdOpen.Click += new System.EventHandler(this.cmdOpen_Click);
            // 
            // cmdSave
            // 
            this.cmdSave.Enabled = false;
            this.cmdSave.Location = new System.Drawing.Point(118, 12);
            this.cmdSave.Name = "cmdSave";
            this.cmdSave.Size = new System.Drawing.Size(100, 23);
            this.cmdSave.TabIndex = 1;
            this.cmdSave.Text = "&Save as BUZ...";
            this.cmdSave.UseVisualStyleBackColor = true;
            this.cmdSave.Click += new System.EventHandler(this.cmdSave_Click);
            // 
            // cmdImgConvert
            // 
            this.cmdImgConvert.Location = new System.Drawing.Point(248, 12);
            this.cmdImgConvert.Name = "cmdImgConvert";
            this.cmdImgConvert.Size = new System.Drawing.Size(100, 23);
            this.cmdImgConvert.TabIndex = 2;
            this.cmdImgConvert.Text = "&Batch Convert...";
            this.cmdImgConvert.UseVisualStyleBackColor = true;
            this.cmdImgConvert.Click += new System.EventHandler(this.cmdImgConvert_Click);
            // 
            // cmdCheckPVR
            // 
            this.cmdCheckPVR.Location = new System.Drawing.Point(354, 12);
            this.cmdCheckPVR.Name = "cmdCheckPVR";
            this.cmdCheckPVR.Size = new System.Drawing.Size(100, 23);
            this.cmdCheckPVR.TabIndex = 3;
            this.cmdCheckPVR.Text = "&Check PVR...";
            this.cmdCheckPVR.UseVisualStyleBackColor = true;
            this.cmdCheckPVR.Click += new System.EventHandler(this.cmdCheckPVR_Click);
            // 
            // cmdPVRTool
            // 
            this.cmdPVRTool.Location = new System.Drawing.Point(460, 12);
            this.cmdPVRTool.Name = "cmdPVRTool";
            this.cmdPVRTool.Size = new System.Drawing.Size(100, 23);
            this.cmdPVRTool.TabIndex = 4;
            this.cmdPVRTool.Text = "&PVR Tool...";
            this.cmdPVRTool.UseVisualStyleBackColor = true;
            this.cmdPVRTool.Click += new System.EventHandler(this.cmdPVRTool_Click);
            // 
            // picImage
            // 
            this.picImage.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.picImage.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.picImage.Location = new System.Drawing.Point(12, 41);
            this.picImage.Name = "picImage";
            this.picImage.Size = new System.Drawing.Size(548, 400);
            this.picImage.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.picImage.TabIndex = 5;
            this.picImage.TabStop = false;
            // 
            // Form1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(572, 453);
            this.Controls.Add(this.picImage);
            this.Controls.Add(this.cmdPVRTool);
            this.Controls.Add(this.cmdCheckPVR);
            this.Controls.Add(this.cmdImgConvert);
            this.Controls.Add(this.cmdSave);
            this.Controls.Add(this.cmdOpen);
            this.Name = "Form1";
            this.Text = "BUZMaker";
            ((System.ComponentModel.ISupportInitialize)(this.picImage)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
