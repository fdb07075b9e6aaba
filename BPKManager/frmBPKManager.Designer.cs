partial class frmBPKManager
{
    private System.ComponentModel.IContainer components = null;

    protected override void Dispose(bool disposing)
    {
        if(disposing && (components != null))
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
        this.label1 = new System.Windows.Forms.Label();
        this.lstBPKs = new System.Windows.Forms.ListBox();
        this.cmdMoveUp = new System.Windows.Forms.Button();
        this.cmdMoveDown = new System.Windows.Forms.Button();
        this.cmdAddBPK = new System.Windows.Forms.Button();
        this.cmdAddFolder = new System.Windows.Forms.Button();
        this.label2 = new System.Windows.Forms.Label();
        this.SuspendLayout();
        // 
        // label1
        // 
        this.label1.AutoSize = true;
        this.label1.Location = new System.Drawing.Point(13, 13);
        this.label1.Name = "label1";
        this.label1.Size = new System.Drawing.Size(75, 13);
        this.label1.TabIndex = 0;
        this.label1.Text = "Loaded BPKs:";
        // 
        // lstBPKs
        // 
        this.lstBPKs.FormattingEnabled = true;
        this.lstBPKs.Location = new System.Drawing.Point(13, 30);
        this.lstBPKs.Name = "lstBPKs";
        this.lstBPKs.Size = new System.Drawing.Size(479, 238);
        this.lstBPKs.TabIndex = 1;
        this.lstBPKs.KeyDown += new System.Windows.Forms.KeyEventHandler(this.lstBPKs_KeyDown);
        // 
        // cmdMoveUp
        // 
        this.cmdMoveUp.Font = new System.Drawing.Font("Wingdings", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(2)));
        this.cmdMoveUp.Location = new System.Drawing.Point(505, 66);
        this.cmdMoveUp.Name = "cmdMoveUp";
        this.cmdMoveUp.Size = new System.Drawing.Size(28, 23);
        this.cmdMoveUp.TabIndex = 5;
        this.cmdMoveUp.Text = "á";
        this.cmdMoveUp.UseVisualStyleBackColor = true;
        this.cmdMoveUp.Click += new System.EventHandler(this.cmdMoveUp_Click);
        // 
        // cmdMoveDown
        // 
        this.cmdMoveDown.Font = new System.Drawing.Font("Wingdings", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(2)));
        this.cmdMoveDown.Location = new System.Drawing.Point(505, 95);
        this.cmdMoveDown.Name = "cmdMoveDown";
        this.cmdMoveDown.Size = new System.Drawing.Size(28, 23);
        this.cmdMoveDown.TabIndex = 6;
        this.cmdMoveDown.Text = "â";
        this.cmdMoveDown.UseVisualStyleBackColor = true;
        this.cmdMoveDown.Click += new System.EventHandler(this.cmdMoveDown_Click);
        // 
        // cmdAddBPK
        // 
        this.cmdAddBPK.Location = new System.Drawing.Point(385, 274);
        this.cmdAddBPK.Name = "cmdAddBPK";
        this.cmdAddBPK.Size = new System.Drawing.Size(107, 23);
        this.cmdAddBPK.TabIndex = 7;
        this.cmdAddBPK.Text = "Add BPK/ZIP...";
        this.cmdAddBPK.UseVisualStyleBackColor = true;
        this.cmdAddBPK.Click += new System.EventHandler(this.cmdAddBPK_Click);
        // 
        // cmdAddFolder
        // 
        this.cmdAddFolder.Location = new System.Drawing.Point(272, 274);
        this.cmdAddFolder.Name = "cmdAddFolder";
        this.cmdAddFolder.Size = new System.Drawing.Size(107, 23);
        this.cmdAddFolder.TabIndex = 8;
        this.cmdAddFolder.Text = "Add Folder...";
        this.cmdAddFolder.UseVisualStyleBackColor = true;
        this.cmdAddFolder.Click += new System.EventHandler(this.cmdAddFolder_Click);
        // 
        // label2
        // 
        this.label2.Location = new System.Drawing.Point(13, 283);
        this.label2.Name = "label2";
        this.label2.Size = new System.Drawing.Size(253, 66);
        this.label2.TabIndex = 9;
        this.label2.Text = "Last-added Folder/BPK takes priority when a file is added. Much like Doom/Quake, a requested file will come from the last-added, working backwards until it is found.";
        // 
        // frmBPKManager
        // 
        this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.ClientSize = new System.Drawing.Size(545, 351);
        this.Controls.Add(this.label2);
        this.Controls.Add(this.cmdAddFolder);
        this.Controls.Add(this.cmdAddBPK);
        this.Controls.Add(this.cmdMoveDown);
        this.Controls.Add(this.cmdMoveUp);
        this.Controls.Add(this.lstBPKs);
        this.Controls.Add(this.label1);
        this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
        this.MaximizeBox = false;
        this.MinimizeBox = false;
        this.Name = "frmBPKManager";
        this.Text = "BPK Manager";
        this.ResumeLayout(false);
        this.PerformLayout();
    }

    private System.Windows.Forms.Label label1;
    private System.Windows.Forms.ListBox lstBPKs;
    private System.Windows.Forms.Button cmdMoveUp;
    private System.Windows.Forms.Button cmdMoveDown;
    private System.Windows.Forms.Button cmdAddBPK;
    private System.Windows.Forms.Button cmdAddFolder;
    private System.Windows.Forms.Label label2;
}
