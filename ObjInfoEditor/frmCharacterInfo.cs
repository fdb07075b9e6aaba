/*
 * A Windows Forms dialog that edits one Character: its description and shop item ID, its
 * character-wide sound replacements, and an ordered list of costumes, each with its own sounds and
 * texture overrides. Text boxes and list boxes are wired to the Character through BindingSources.
 * The sources for the character, its sounds and its costumes are made in the constructor. The two
 * costume-level sources, bsSkinSounds and bsMaterials, are kept as fields and re-pointed at the
 * selected costume's lists each time lstCostumes_SelectedIndexChanged runs. The add, delete and
 * move buttons change the Character's lists directly rather than going through the list boxes. The
 * constructor also reads the object's model file, chosen by file extension, to fill the combo of
 * texture names that an override can replace, and the File menu saves through Program.
 */
namespace ObjInfoEditor
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using System.Windows.Forms;
    using File.ZALRATOR;
    using Model.MD2;
    using Model.MD3;
    using Model.MS3D;
    using DeleDCE.Core.SceneObjects;
    using Color = System.Drawing.Color;

    /// <summary>
    /// Edits one Character in place. Every change goes straight into the object passed to the
    /// constructor, and nothing is copied or rolled back.
    /// </summary>
    public class frmCharacterInfo : Form
    {
        /// <summary>
        /// Owns toolTip1, which is created with this container, so Dispose frees the tooltip
        /// through it.
        /// </summary>
        private IContainer components;
        private Label label1;
        private TextBox txtCharDescription;
        private Label label2;
        private TextBox txtShopItemID;
        private GroupBox groupBox1;
        private GroupBox groupBox2;
        private ListBox lstCharSounds;
        private ListBox lstCostumes;
        private TextBox txtCharNewSoundName;
        private Label label4;
        private TextBox txtCharOldSoundName;
        private Label label3;
        private Button cmdCharSoundDelete;
        private Button cmdCharSoundAdd;
        private Button cmdSkinMoveDown;
        private Button cmdSkinMoveUp;
        private Button cmdSkinDelete;
        private Button cmdSkinAdd;
        private TextBox txtSkinDescription;
        private Label label6;
        private Label label5;
        private TextBox txtSkinName;
        private TextBox txtSkinFilename;
        private Label label7;
        private Label label11;
        private GroupBox groupBox3;
        private TextBox txtSkinNewSound;
        private Label label9;
        private TextBox txtSkinOldSound;
        private Label label10;
        private Button cmdSkinSoundDelete;
        private Button cmdSkinSoundAdd;
        private ListBox lstSkinSounds;
        private TextBox txtSkinShopItemID;
        private Label label12;
        private GroupBox groupBox4;
        private TextBox txtSkinNewMaterial;
        private Label label13;
        private Label label14;
        private Button cmdSkinMaterialDelete;
        private Button cmdSkinMaterialAdd;
        private ListBox lstSkinMaterials;
        private ComboBox cboSkinOldMaterial;
        private ToolTip toolTip1;
        private TextBox txtShininess;
        private Label label17;
        private Label label16;
        private Label label15;
        private Label label8;
        private Button cmdSpecular;
        private Button cmdDiffuse;
        private Button cmdAmbient;
        private MenuStrip menuStrip1;
        private ToolStripMenuItem fileToolStripMenuItem;
        private ToolStripMenuItem saveToolStripMenuItem;
        private ToolStripMenuItem saveAsToolStripMenuItem;

        /// <summary>
        /// The Character being edited, set once in the constructor; every handler reads or changes
        /// its Sounds and Costumes lists.
        /// </summary>
        private Character info;
        /// <summary>
        /// Created with the form and bound once in the constructor to lstSkinSounds and the two
        /// costume sound text boxes. Its DataSource stays unset until a costume is selected, then
        /// holds that costume's Sounds list.
        /// </summary>
        private BindingSource bsSkinSounds = new BindingSource();
        /// <summary>
        /// Same pattern as bsSkinSounds, for the selected costume's MaterialOverrides: it feeds
        /// lstSkinMaterials, the old-name combo, the new-name box, the three colour buttons and the
        /// shininess box.
        /// </summary>
        private BindingSource bsMaterials = new BindingSource();

        /// <summary>
        /// Frees the component container (the tooltip) only when disposing is true; base.Dispose
        /// then handles the form and its child controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the control tree, places the controls and wires their events. The three colour
        /// buttons share ColorEdit_Click, and the four list boxes share ListBox_MouseMove. It must
        /// run before the constructor adds any binding, because every binding refers to these
        /// controls.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            this.label1 = new Label();
            this.txtCharDescription = new TextBox();
            this.label2 = new Label();
            this.txtShopItemID = new TextBox();
            this.groupBox1 = new GroupBox();
            this.groupBox4 = new GroupBox();
            this.txtShininess = new TextBox();
            this.label17 = new Label();
            this.label16 = new Label();
            this.label15 = new Label();
            this.label8 = new Label();
            this.cmdSpecular = new Button();
            this.cmdDiffuse = new Button();
            this.cmdAmbient = new Button();
            this.cboSkinOldMaterial = new ComboBox();
            this.txtSkinNewMaterial = new TextBox();
            this.label13 = new Label();
            this.label14 = new Label();
            this.cmdSkinMaterialDelete = new Button();
            this.cmdSkinMaterialAdd = new Button();
            this.lstSkinMaterials = new ListBox();
            this.txtSkinShopItemID = new TextBox();
            this.label12 = new Label();
            this.label11 = new Label();
            this.groupBox3 = new GroupBox();
            this.txtSkinNewSound = new TextBox();
            this.label9 = new Label();
            this.txtSkinOldSound = new TextBox();
            this.label10 = new Label();
            this.cmdSkinSoundDelete = new Button();
            this.cmdSkinSoundAdd = new Button();
            this.lstSkinSounds = new ListBox();
            this.txtSkinFilename = new TextBox();
            this.label7 = new Label();
            this.txtSkinDescription = new TextBox();
            this.label6 = new Label();
            this.label5 = new Label();
            this.txtSkinName = new TextBox();
            this.cmdSkinMoveDown = new Button();
            this.cmdSkinMoveUp = new Button();
            this.cmdSkinDelete = new Button();
            this.cmdSkinAdd = new Button();
            this.lstCostumes = new ListBox();
            this.groupBox2 = new GroupBox();
            this.txtCharNewSoundName = new TextBox();
            this.label4 = new Label();
            this.txtCharOldSoundName = new TextBox();
            this.label3 = new Label();
            this.cmdCharSoundDelete = new Button();
            this.cmdCharSoundAdd = new Button();
            this.lstCharSounds = new ListBox();
            this.toolTip1 = new ToolTip(this.components);
            this.menuStrip1 = new MenuStrip();
            this.fileToolStripMenuItem = new ToolStripMenuItem();
            this.saveToolStripMenuItem = new ToolStripMenuItem();
            this.saveAsToolStripMenuItem = new ToolStripMenuItem();
            this.groupBox1.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.menuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new Point(13, 29);
            this.label1.Name = "label1";
            this.label1.Size = new Size(63, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Description:";
            // 
            // txtCharDescription
            // 
            this.txtCharDescription.Location = new Point(16, 46);
            this.txtCharDescription.Multiline = true;
            this.txtCharDescription.Name = "txtCharDescription";
            this.txtCharDescription.Size = new Size(157, 97);
            this.txtCharDescription.TabIndex = 1;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new Point(13, 146);
            this.label2.Name = "label2";
            this.label2.Size = new Size(216, 13);
            this.label2.TabIndex = 2;
            this.label2.Text = "Shop Item ID (only used internally right now):";
            // 
            // txtShopItemID
            // 
            this.txtShopItemID.Location = new Point(16, 162);
            this.txtShopItemID.Name = "txtShopItemID";
            this.txtShopItemID.Size = new Size(70, 20);
            this.txtShopItemID.TabIndex = 3;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.groupBox4);
            this.groupBox1.Controls.Add(this.txtSkinShopItemID);
            this.groupBox1.Controls.Add(this.label12);
            this.groupBox1.Controls.Add(this.label11);
            this.groupBox1.Controls.Add(this.groupBox3);
            this.groupBox1.Controls.Add(this.txtSkinFilename);
            this.groupBox1.Controls.Add(this.label7);
            this.groupBox1.Controls.Add(this.txtSkinDescription);
            this.groupBox1.Controls.Add(this.label6);
            this.groupBox1.Controls.Add(this.label5);
            this.groupBox1.Controls.Add(this.txtSkinName);
            this.groupBox1.Controls.Add(this.cmdSkinMoveDown);
            this.groupBox1.Controls.Add(this.cmdSkinMoveUp);
            this.groupBox1.Controls.Add(this.cmdSkinDelete);
            this.groupBox1.Controls.Add(this.cmdSkinAdd);
            this.groupBox1.Controls.Add(this.lstCostumes);
            this.groupBox1.Location = new Point(16, 217);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new Size(990, 288);
            this.groupBox1.TabIndex = 4;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Costumes";
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.txtShininess);
            this.groupBox4.Controls.Add(this.label17);
            this.groupBox4.Controls.Add(this.label16);
            this.groupBox4.Controls.Add(this.label15);
            this.groupBox4.Controls.Add(this.label8);
            this.groupBox4.Controls.Add(this.cmdSpecular);
            this.groupBox4.Controls.Add(this.cmdDiffuse);
            this.groupBox4.Controls.Add(this.cmdAmbient);
            this.groupBox4.Controls.Add(this.cboSkinOldMaterial);
            this.groupBox4.Controls.Add(this.txtSkinNewMaterial);
            this.groupBox4.Controls.Add(this.label13);
            this.groupBox4.Controls.Add(this.label14);
            this.groupBox4.Controls.Add(this.cmdSkinMaterialDelete);
            this.groupBox4.Controls.Add(this.cmdSkinMaterialAdd);
            this.groupBox4.Controls.Add(this.lstSkinMaterials);
            this.groupBox4.Location = new Point(321, 14);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new Size(359, 182);
            this.groupBox4.TabIndex = 16;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "Texture Replacements";
            // 
            // txtShininess
            // 
            this.txtShininess.Location = new Point(304, 142);
            this.txtShininess.Name = "txtShininess";
            this.txtShininess.Size = new Size(46, 20);
            this.txtShininess.TabIndex = 38;
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Location = new Point(243, 145);
            this.label17.Name = "label17";
            this.label17.Size = new Size(55, 13);
            this.label17.TabIndex = 37;
            this.label17.Text = "Shininess:";
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Location = new Point(143, 145);
            this.label16.Name = "label16";
            this.label16.Size = new Size(52, 13);
            this.label16.TabIndex = 36;
            this.label16.Text = "Specular:";
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Location = new Point(266, 108);
            this.label15.Name = "label15";
            this.label15.Size = new Size(43, 13);
            this.label15.TabIndex = 35;
            this.label15.Text = "Diffuse:";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new Point(147, 108);
            this.label8.Name = "label8";
            this.label8.Size = new Size(48, 13);
            this.label8.TabIndex = 34;
            this.label8.Text = "Ambient:";
            // 
            // cmdSpecular
            // 
            this.cmdSpecular.BackColor = Color.LightGray;
            this.cmdSpecular.FlatStyle = FlatStyle.Flat;
            this.cmdSpecular.ForeColor = SystemColors.ControlText;
            this.cmdSpecular.Location = new Point(201, 140);
            this.cmdSpecular.Name = "cmdSpecular";
            this.cmdSpecular.Size = new Size(35, 23);
            this.cmdSpecular.TabIndex = 33;
            this.cmdSpecular.UseVisualStyleBackColor = false;
            this.cmdSpecular.Click += new EventHandler(this.ColorEdit_Click);
            // 
            // cmdDiffuse
            // 
            this.cmdDiffuse.BackColor = Color.LightGray;
            this.cmdDiffuse.FlatStyle = FlatStyle.Flat;
            this.cmdDiffuse.ForeColor = SystemColors.ControlText;
            this.cmdDiffuse.Location = new Point(315, 103);
            this.cmdDiffuse.Name = "cmdDiffuse";
            this.cmdDiffuse.Size = new Size(35, 23);
            this.cmdDiffuse.TabIndex = 32;
            this.cmdDiffuse.UseVisualStyleBackColor = false;
            this.cmdDiffuse.Click += new EventHandler(this.ColorEdit_Click);
            // 
            // cmdAmbient
            // 
            this.cmdAmbient.BackColor = Color.LightGray;
            this.cmdAmbient.FlatStyle = FlatStyle.Flat;
            this.cmdAmbient.ForeColor = SystemColors.ControlText;
            this.cmdAmbient.Location = new Point(201, 103);
            this.cmdAmbient.Name = "cmdAmbient";
            this.cmdAmbient.Size = new Size(35, 23);
            this.cmdAmbient.TabIndex = 31;
            this.cmdAmbient.UseVisualStyleBackColor = false;
            this.cmdAmbient.Click += new EventHandler(this.ColorEdit_Click);
            // 
            // cboSkinOldMaterial
            // 
            this.cboSkinOldMaterial.FormattingEnabled = true;
            this.cboSkinOldMaterial.Location = new Point(137, 35);
            this.cboSkinOldMaterial.Name = "cboSkinOldMaterial";
            this.cboSkinOldMaterial.Size = new Size(216, 21);
            this.cboSkinOldMaterial.TabIndex = 3;
            // 
            // txtSkinNewMaterial
            // 
            this.txtSkinNewMaterial.Location = new Point(137, 77);
            this.txtSkinNewMaterial.Name = "txtSkinNewMaterial";
            this.txtSkinNewMaterial.Size = new Size(213, 20);
            this.txtSkinNewMaterial.TabIndex = 4;
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new Point(134, 61);
            this.label13.Name = "label13";
            this.label13.Size = new Size(102, 13);
            this.label13.TabIndex = 8;
            this.label13.Text = "New Texture Name:";
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new Point(134, 20);
            this.label14.Name = "label14";
            this.label14.Size = new Size(96, 13);
            this.label14.TabIndex = 6;
            this.label14.Text = "Old Texture Name:";
            // 
            // cmdSkinMaterialDelete
            // 
            this.cmdSkinMaterialDelete.Location = new Point(99, 147);
            this.cmdSkinMaterialDelete.Name = "cmdSkinMaterialDelete";
            this.cmdSkinMaterialDelete.Size = new Size(28, 23);
            this.cmdSkinMaterialDelete.TabIndex = 2;
            this.cmdSkinMaterialDelete.Text = "-";
            this.cmdSkinMaterialDelete.UseVisualStyleBackColor = true;
            this.cmdSkinMaterialDelete.Click += new EventHandler(this.cmdSkinMaterialDelete_Click);
            // 
            // cmdSkinMaterialAdd
            // 
            this.cmdSkinMaterialAdd.Location = new Point(69, 147);
            this.cmdSkinMaterialAdd.Name = "cmdSkinMaterialAdd";
            this.cmdSkinMaterialAdd.Size = new Size(28, 23);
            this.cmdSkinMaterialAdd.TabIndex = 1;
            this.cmdSkinMaterialAdd.Text = "+";
            this.cmdSkinMaterialAdd.UseVisualStyleBackColor = true;
            this.cmdSkinMaterialAdd.Click += new EventHandler(this.cmdSkinMaterialAdd_Click);
            // 
            // lstSkinMaterials
            // 
            this.lstSkinMaterials.FormattingEnabled = true;
            this.lstSkinMaterials.Location = new Point(7, 20);
            this.lstSkinMaterials.Name = "lstSkinMaterials";
            this.lstSkinMaterials.Size = new Size(120, 121);
            this.lstSkinMaterials.TabIndex = 0;
            this.lstSkinMaterials.MouseMove += new MouseEventHandler(this.ListBox_MouseMove);
            // 
            // txtSkinShopItemID
            // 
            this.txtSkinShopItemID.Location = new Point(138, 256);
            this.txtSkinShopItemID.Name = "txtSkinShopItemID";
            this.txtSkinShopItemID.Size = new Size(70, 20);
            this.txtSkinShopItemID.TabIndex = 21;
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new Point(135, 240);
            this.label12.Name = "label12";
            this.label12.Size = new Size(280, 13);
            this.label12.TabIndex = 20;
            this.label12.Text = "Shop Item ID (leave blank - only used internally right now):";
            // 
            // label11
            // 
            this.label11.Location = new Point(736, 205);
            this.label11.Name = "label11";
            this.label11.Size = new Size(248, 71);
            this.label11.TabIndex = 19;
            this.label11.Text = "There are two ways to replace sounds -- character-wide (regardless of costume), and costume-specific sound replacements. The costume-specific replacements will override any character replacements.";
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.txtSkinNewSound);
            this.groupBox3.Controls.Add(this.label9);
            this.groupBox3.Controls.Add(this.txtSkinOldSound);
            this.groupBox3.Controls.Add(this.label10);
            this.groupBox3.Controls.Add(this.cmdSkinSoundDelete);
            this.groupBox3.Controls.Add(this.cmdSkinSoundAdd);
            this.groupBox3.Controls.Add(this.lstSkinSounds);
            this.groupBox3.Location = new Point(686, 14);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new Size(298, 182);
            this.groupBox3.TabIndex = 18;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Sound Replacements (Costume)";
            // 
            // txtSkinNewSound
            // 
            this.txtSkinNewSound.Location = new Point(153, 77);
            this.txtSkinNewSound.Name = "txtSkinNewSound";
            this.txtSkinNewSound.Size = new Size(139, 20);
            this.txtSkinNewSound.TabIndex = 9;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new Point(150, 61);
            this.label9.Name = "label9";
            this.label9.Size = new Size(97, 13);
            this.label9.TabIndex = 8;
            this.label9.Text = "New Sound Name:";
            // 
            // txtSkinOldSound
            // 
            this.txtSkinOldSound.Location = new Point(153, 36);
            this.txtSkinOldSound.Name = "txtSkinOldSound";
            this.txtSkinOldSound.Size = new Size(139, 20);
            this.txtSkinOldSound.TabIndex = 7;
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new Point(150, 20);
            this.label10.Name = "label10";
            this.label10.Size = new Size(91, 13);
            this.label10.TabIndex = 6;
            this.label10.Text = "Old Sound Name:";
            // 
            // cmdSkinSoundDelete
            // 
            this.cmdSkinSoundDelete.Location = new Point(116, 147);
            this.cmdSkinSoundDelete.Name = "cmdSkinSoundDelete";
            this.cmdSkinSoundDelete.Size = new Size(28, 23);
            this.cmdSkinSoundDelete.TabIndex = 5;
            this.cmdSkinSoundDelete.Text = "-";
            this.cmdSkinSoundDelete.UseVisualStyleBackColor = true;
            this.cmdSkinSoundDelete.Click += new EventHandler(this.cmdSkinSoundDelete_Click);
            // 
            // cmdSkinSoundAdd
            // 
            this.cmdSkinSoundAdd.Location = new Point(86, 147);
            this.cmdSkinSoundAdd.Name = "cmdSkinSoundAdd";
            this.cmdSkinSoundAdd.Size = new Size(28, 23);
            this.cmdSkinSoundAdd.TabIndex = 4;
            this.cmdSkinSoundAdd.Text = "+";
            this.cmdSkinSoundAdd.UseVisualStyleBackColor = true;
            this.cmdSkinSoundAdd.Click += new EventHandler(this.cmdSkinSoundAdd_Click);
            // 
            // lstSkinSounds
            // 
            this.lstSkinSounds.FormattingEnabled = true;
            this.lstSkinSounds.Location = new Point(7, 20);
            this.lstSkinSounds.Name = "lstSkinSounds";
            this.lstSkinSounds.Size = new Size(137, 121);
            this.lstSkinSounds.TabIndex = 0;
            this.lstSkinSounds.MouseMove += new MouseEventHandler(this.ListBox_MouseMove);
            // 
            // txtSkinFilename
            // 
            this.txtSkinFilename.Location = new Point(135, 176);
            this.txtSkinFilename.Name = "txtSkinFilename";
            this.txtSkinFilename.Size = new Size(180, 20);
            this.txtSkinFilename.TabIndex = 15;
            // 
            // label7
            // 
            this.label7.Location = new Point(135, 144);
            this.label7.Name = "label7";
            this.label7.Size = new Size(180, 33);
            this.label7.TabIndex = 14;
            this.label7.Text = "Filename\r\n(replacement model/sprite, optional):";
            // 
            // txtSkinDescription
            // 
            this.txtSkinDescription.Location = new Point(135, 36);
            this.txtSkinDescription.Multiline = true;
            this.txtSkinDescription.Name = "txtSkinDescription";
            this.txtSkinDescription.Size = new Size(157, 97);
            this.txtSkinDescription.TabIndex = 13;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new Point(132, 19);
            this.label6.Name = "label6";
            this.label6.Size = new Size(63, 13);
            this.label6.TabIndex = 12;
            this.label6.Text = "Description:";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new Point(6, 212);
            this.label5.Name = "label5";
            this.label5.Size = new Size(38, 13);
            this.label5.TabIndex = 11;
            this.label5.Text = "Name:";
            // 
            // txtSkinName
            // 
            this.txtSkinName.Location = new Point(6, 233);
            this.txtSkinName.Name = "txtSkinName";
            this.txtSkinName.Size = new Size(120, 20);
            this.txtSkinName.TabIndex = 10;
            // 
            // cmdSkinMoveDown
            // 
            this.cmdSkinMoveDown.Font = new Font("Wingdings", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(2)));
            this.cmdSkinMoveDown.Location = new Point(98, 259);
            this.cmdSkinMoveDown.Name = "cmdSkinMoveDown";
            this.cmdSkinMoveDown.Size = new Size(28, 23);
            this.cmdSkinMoveDown.TabIndex = 9;
            this.cmdSkinMoveDown.Text = "â";
            this.cmdSkinMoveDown.UseVisualStyleBackColor = true;
            this.cmdSkinMoveDown.Click += new EventHandler(this.cmdSkinMoveDown_Click);
            // 
            // cmdSkinMoveUp
            // 
            this.cmdSkinMoveUp.Font = new Font("Wingdings", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(2)));
            this.cmdSkinMoveUp.Location = new Point(68, 259);
            this.cmdSkinMoveUp.Name = "cmdSkinMoveUp";
            this.cmdSkinMoveUp.Size = new Size(28, 23);
            this.cmdSkinMoveUp.TabIndex = 8;
            this.cmdSkinMoveUp.Text = "á";
            this.cmdSkinMoveUp.UseVisualStyleBackColor = true;
            this.cmdSkinMoveUp.Click += new EventHandler(this.cmdSkinMoveUp_Click);
            // 
            // cmdSkinDelete
            // 
            this.cmdSkinDelete.Location = new Point(36, 259);
            this.cmdSkinDelete.Name = "cmdSkinDelete";
            this.cmdSkinDelete.Size = new Size(28, 23);
            this.cmdSkinDelete.TabIndex = 7;
            this.cmdSkinDelete.Text = "-";
            this.cmdSkinDelete.UseVisualStyleBackColor = true;
            this.cmdSkinDelete.Click += new EventHandler(this.cmdSkinDelete_Click);
            // 
            // cmdSkinAdd
            // 
            this.cmdSkinAdd.Location = new Point(6, 259);
            this.cmdSkinAdd.Name = "cmdSkinAdd";
            this.cmdSkinAdd.Size = new Size(28, 23);
            this.cmdSkinAdd.TabIndex = 6;
            this.cmdSkinAdd.Text = "+";
            this.cmdSkinAdd.UseVisualStyleBackColor = true;
            this.cmdSkinAdd.Click += new EventHandler(this.cmdSkinAdd_Click);
            // 
            // lstCostumes
            // 
            this.lstCostumes.FormattingEnabled = true;
            this.lstCostumes.Location = new Point(6, 19);
            this.lstCostumes.Name = "lstCostumes";
            this.lstCostumes.Size = new Size(120, 186);
            this.lstCostumes.TabIndex = 1;
            this.lstCostumes.SelectedIndexChanged += new EventHandler(this.lstCostumes_SelectedIndexChanged);
            this.lstCostumes.MouseMove += new MouseEventHandler(this.ListBox_MouseMove);
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.txtCharNewSoundName);
            this.groupBox2.Controls.Add(this.label4);
            this.groupBox2.Controls.Add(this.txtCharOldSoundName);
            this.groupBox2.Controls.Add(this.label3);
            this.groupBox2.Controls.Add(this.cmdCharSoundDelete);
            this.groupBox2.Controls.Add(this.cmdCharSoundAdd);
            this.groupBox2.Controls.Add(this.lstCharSounds);
            this.groupBox2.Location = new Point(274, 29);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new Size(432, 182);
            this.groupBox2.TabIndex = 5;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Sound Replacements (Character)";
            // 
            // txtCharNewSoundName
            // 
            this.txtCharNewSoundName.Location = new Point(205, 77);
            this.txtCharNewSoundName.Name = "txtCharNewSoundName";
            this.txtCharNewSoundName.Size = new Size(210, 20);
            this.txtCharNewSoundName.TabIndex = 9;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new Point(202, 61);
            this.label4.Name = "label4";
            this.label4.Size = new Size(97, 13);
            this.label4.TabIndex = 8;
            this.label4.Text = "New Sound Name:";
            // 
            // txtCharOldSoundName
            // 
            this.txtCharOldSoundName.Location = new Point(205, 36);
            this.txtCharOldSoundName.Name = "txtCharOldSoundName";
            this.txtCharOldSoundName.Size = new Size(210, 20);
            this.txtCharOldSoundName.TabIndex = 7;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new Point(202, 20);
            this.label3.Name = "label3";
            this.label3.Size = new Size(91, 13);
            this.label3.TabIndex = 6;
            this.label3.Text = "Old Sound Name:";
            // 
            // cmdCharSoundDelete
            // 
            this.cmdCharSoundDelete.Location = new Point(162, 147);
            this.cmdCharSoundDelete.Name = "cmdCharSoundDelete";
            this.cmdCharSoundDelete.Size = new Size(28, 23);
            this.cmdCharSoundDelete.TabIndex = 5;
            this.cmdCharSoundDelete.Text = "-";
            this.cmdCharSoundDelete.UseVisualStyleBackColor = true;
            this.cmdCharSoundDelete.Click += new EventHandler(this.cmdCharSoundDelete_Click);
            // 
            // cmdCharSoundAdd
            // 
            this.cmdCharSoundAdd.Location = new Point(132, 147);
            this.cmdCharSoundAdd.Name = "cmdCharSoundAdd";
            this.cmdCharSoundAdd.Size = new Size(28, 23);
            this.cmdCharSoundAdd.TabIndex = 4;
            this.cmdCharSoundAdd.Text = "+";
            this.cmdCharSoundAdd.UseVisualStyleBackColor = true;
            this.cmdCharSoundAdd.Click += new EventHandler(this.cmdCharSoundAdd_Click);
            // 
            // lstCharSounds
            // 
            this.lstCharSounds.FormattingEnabled = true;
            this.lstCharSounds.Location = new Point(7, 20);
            this.lstCharSounds.Name = "lstCharSounds";
            this.lstCharSounds.Size = new Size(183, 121);
            this.lstCharSounds.TabIndex = 0;
            this.lstCharSounds.MouseMove += new MouseEventHandler(this.ListBox_MouseMove);
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new ToolStripItem[] {
            this.fileToolStripMenuItem});
            this.menuStrip1.Location = new Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new Size(1018, 24);
            this.menuStrip1.TabIndex = 6;
            this.menuStrip1.Text = "menuStrip1";
            // 
            // fileToolStripMenuItem
            // 
            this.fileToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
            this.saveToolStripMenuItem,
            this.saveAsToolStripMenuItem});
            this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
            this.fileToolStripMenuItem.Size = new Size(35, 20);
            this.fileToolStripMenuItem.Text = "&File";
            // 
            // saveToolStripMenuItem
            // 
            this.saveToolStripMenuItem.Name = "saveToolStripMenuItem";
            this.saveToolStripMenuItem.Size = new Size(152, 22);
            this.saveToolStripMenuItem.Text = "&Save";
            this.saveToolStripMenuItem.Click += new EventHandler(this.saveToolStripMenuItem_Click);
            // 
            // saveAsToolStripMenuItem
            // 
            this.saveAsToolStripMenuItem.Name = "saveAsToolStripMenuItem";
            this.saveAsToolStripMenuItem.Size = new Size(152, 22);
            this.saveAsToolStripMenuItem.Text = "&Save As...";
            this.saveAsToolStripMenuItem.Click += new EventHandler(this.saveAsToolStripMenuItem_Click);
            // 
            // frmCharacterInfo
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(1018, 517);
            this.Controls.Add(this.menuStrip1);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.txtShopItemID);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.txtCharDescription);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "frmCharacterInfo";
            this.Text = "Character/Costume Info";
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// objInfo is used only for its FileName, to find the model whose textures fill the combo.
        /// info is the object edited, and it must be non-null, since its lists are read outside the
        /// try block.
        /// </summary>
        public frmCharacterInfo(ObjInfo objInfo, Character info)
        {
            InitializeComponent();
            
            this.info = info;

            // Wraps the single Character so its properties can be bound like the current item of a
            // list.
            BindingSource bsCharacter = new BindingSource();
            bsCharacter.DataSource = this.info;

            BindingSource bsCharacterSounds = new BindingSource();
            bsCharacterSounds.DataSource = this.info.Sounds;
            // The list and the sound text boxes share this binding source, so the text boxes
            // always edit the sound selected in the list.
            this.lstCharSounds.DataSource = bsCharacterSounds;

            BindingSource bsCostumes = new BindingSource();
            bsCostumes.DataSource = this.info.Costumes;
            // The costume text boxes below follow this source's current item, so they always edit
            // whichever costume is selected in lstCostumes.
            this.lstCostumes.DataSource = bsCostumes;
            
            /////////
            // Link up all of the controls to our object model...
            
            // character object model
            this.txtCharDescription.DataBindings.Add("Text", bsCharacter, "Description", true, DataSourceUpdateMode.OnPropertyChanged);
            // With formatting enabled, the text is converted to and from the property's own type.
            // OnPropertyChanged writes each keystroke into the Character rather than waiting for
            // focus to leave.
            this.txtShopItemID.DataBindings.Add("Text", bsCharacter, "ShopItemID", true, DataSourceUpdateMode.OnPropertyChanged);
            
            // sounds
            this.txtCharOldSoundName.DataBindings.Add("Text", bsCharacterSounds, "OldName", true, DataSourceUpdateMode.OnPropertyChanged);
            this.txtCharNewSoundName.DataBindings.Add("Text", bsCharacterSounds, "NewName", true, DataSourceUpdateMode.OnPropertyChanged);
            
            // costumes
            this.txtSkinName.DataBindings.Add("Text", bsCostumes, "Name", true, DataSourceUpdateMode.OnPropertyChanged);
            this.txtSkinDescription.DataBindings.Add("Text", bsCostumes, "Description", true, DataSourceUpdateMode.OnPropertyChanged);
            this.txtSkinFilename.DataBindings.Add("Text", bsCostumes, "Filename", true, DataSourceUpdateMode.OnPropertyChanged);
            // All four costume fields write straight into the selected Costume object, as the
            // character fields do.
            this.txtSkinShopItemID.DataBindings.Add("Text", bsCostumes, "ShopItemID", true, DataSourceUpdateMode.OnPropertyChanged);

            // costume sounds and materials: bound once, a costume selection only changes the sources' DataSource
            this.lstSkinSounds.DataSource = bsSkinSounds;
            // These text boxes edit the current item of bsSkinSounds, which is the sound selected
            // in lstSkinSounds within the selected costume.
            this.txtSkinOldSound.DataBindings.Add("Text", bsSkinSounds, "OldName", true, DataSourceUpdateMode.OnPropertyChanged);
            this.txtSkinNewSound.DataBindings.Add("Text", bsSkinSounds, "NewName", true, DataSourceUpdateMode.OnPropertyChanged);

            this.lstSkinMaterials.DataSource = bsMaterials;
            // OldName is bound to SelectedItem, not Text. A stored name shows as selected only
            // when it equals an entry of the texture list built in the constructor, and a picked
            // entry is written into the override when the combo loses focus. The combo has no
            // SelectedItemChanged, and Mono writes on focus loss only in OnValidation mode. Mono also
            // validates every control when the dialog closes, so cboSkinOldMaterial_Parse keeps the
            // old name when no entry is picked.
            this.cboSkinOldMaterial.DataBindings.Add("SelectedItem", bsMaterials, "OldName", true, DataSourceUpdateMode.OnValidation).Parse += cboSkinOldMaterial_Parse;
            this.txtSkinNewMaterial.DataBindings.Add("Text", bsMaterials, "NewName", true, DataSourceUpdateMode.OnPropertyChanged);
            // The colour buttons carry their value in BackColor. ColorEdit_Click only sets
            // BackColor, and these bindings carry that change into the current override.
            this.cmdAmbient.DataBindings.Add("BackColor", bsMaterials, "Ambient", true, DataSourceUpdateMode.OnPropertyChanged);
            this.cmdDiffuse.DataBindings.Add("BackColor", bsMaterials, "Diffuse", true, DataSourceUpdateMode.OnPropertyChanged);
            this.cmdSpecular.DataBindings.Add("BackColor", bsMaterials, "Specular", true, DataSourceUpdateMode.OnPropertyChanged);
            this.txtShininess.DataBindings.Add("Text", bsMaterials, "Shininess", true, DataSourceUpdateMode.OnPropertyChanged);

            /////////
            // Build a list of the textures used in the model: 
            const string defaultModelFolder = @"models\";

            // Names are compared after turning backslashes into forward slashes, so "skin\a.tga"
            // and "skin/a.tga" count as one entry. The check is case-sensitive.
            List<string> textures = new List<string>();
            
            // The extension is matched after ToUpper, so "chars/Knight.Md3" gives
            // "CHARS/KNIGHT.MD3" and takes the MD3 branch. Any other extension leaves the list
            // empty. A null FileName throws inside this try and ends up in the message box.
            try
            {
                if (objInfo.FileName.ToUpper().EndsWith("MD3"))
                {
                    // get the materials used in this model...
                    MD3File composite = new MD3File(BPKManager.GetFile(defaultModelFolder + objInfo.FileName));
                    // The model is read from BPKManager under the models folder. Every shader of
                    // every surface is collected, with duplicates after slash conversion skipped.
                    foreach (MD3Surface surface in composite.surfaces)
                    {
                        foreach (MD3Shader shader in surface.shaders)
                        {
                            string shaderName = shader.Name.Replace(@"\", "/");
                            if (!textures.Contains(shaderName))
                            {
                                textures.Add(shaderName);
                            }
                        }
                    }
                }
                else if (objInfo.FileName.ToUpper().EndsWith("MD2"))
                {
                    // An MD2 model is not opened. Its texture name is the model's own name with a
                    // ".buz" extension, e.g. "chars\knight.md2" gives "chars/knight.buz".
                    string materialName = System.IO.Path.ChangeExtension(objInfo.FileName, ".buz").Replace(@"\", "/");
                    if (!textures.Contains(materialName))
                    {
                        textures.Add(materialName);
                    }
                }
                else if (objInfo.FileName.ToUpper().EndsWith("MS3D"))
                {
                    // get the materials used in this model...
                    MS3DFile composite = new MS3DFile(BPKManager.GetFile(defaultModelFolder + objInfo.FileName));
                    // Each MS3D material contributes its texture name, once per distinct name.
                    foreach (MS3DMaterial mat in composite.materials)
                    {
                        // The texture name is the material's char array up to its NUL padding.
                        string texture = new string(mat.texture).Split('\0')[0];
                        string materialName = texture.Replace(@"\", "/");
                        if (!textures.Contains(materialName))
                        {
                            textures.Add(materialName);
                        }
                    }
                }
                else if (objInfo.FileName.ToUpper().EndsWith("DXS"))
                {
                    // A DXS file is built empty and then filled by Open, unlike the MD3 and MS3D
                    // files, which take the data in their constructors.
                    DXSFile dxs = new DXSFile();
                    dxs.Open(BPKManager.GetFile(defaultModelFolder + objInfo.FileName));
                    
                    // Every texture in every layer, material, category and scene is collected, so
                    // one file can add many names.
                    foreach (Scene scene in dxs.Scenes)
                    {
                        foreach (MaterialsCategory materialCategory in scene.Materials.Categories)
                        {
                            foreach (Material material in materialCategory.Materials)
                            {
                                foreach (Layer layer in material.Layers)
                                {
                                    foreach (Texture texture in layer.Textures)
                                    {
                                        string materialName = texture.File.Replace(@"\", "/");
                                        if (!textures.Contains(materialName))
                                        {
                                            textures.Add(materialName);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // A load failure only shows a message. The constructor goes on, and the combo box
                // gets whatever textures were collected before the failure, or none.
                MessageBox.Show(e.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            // Assigned on every path, including after a load failure, so the combo gets a list
            // even when it is empty.
            this.cboSkinOldMaterial.DataSource = textures;
        }

        /// <summary>
        /// Appends a blank replacement to the end of the character's Sounds. The selection does not
        /// move to it, so the user selects it before typing names into the bound boxes.
        /// </summary>
        private void cmdCharSoundAdd_Click(object sender, EventArgs e)
        {
            SoundReplace newSoundReplace = new SoundReplace();
            this.info.Sounds.Add(newSoundReplace);
        }

        private void cmdCharSoundDelete_Click(object sender, EventArgs e)
        {
            // SelectedItem is null when the list is empty or nothing is selected, and then nothing
            // is deleted.
            SoundReplace sound = lstCharSounds.SelectedItem as SoundReplace;
            if (sound == null)
            {
                return;
            }
            // The second button (No) is the default, so pressing Enter does not delete.
            if (MessageBox.Show("Delete " + sound.ToString() + "?", "Confirm", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.No)
            {
                return;
            }
            // The sound is removed from the Character's own list, not just from the list box.
            this.info.Sounds.Remove(sound);
        }

        /// <summary>
        /// Appends the costume at the end of the list, after any existing costumes.
        /// </summary>
        private void cmdSkinAdd_Click(object sender, EventArgs e)
        {
            Costume newSkin = new Costume();
            // The delete prompt shows Name, so a new costume starts with a non-empty one.
            newSkin.Name = "New Costume";
            this.info.Costumes.Add(newSkin);
        }

        private void cmdSkinDelete_Click(object sender, EventArgs e)
        {
            // Without a selected costume the button does nothing.
            Costume costume = lstCostumes.SelectedItem as Costume;
            if (costume == null)
            {
                return;
            }
            if (MessageBox.Show("Delete " + costume.Name + "?", "Confirm", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.No)
            {
                return;
            }
            this.info.Costumes.Remove(costume);
        }

        private void cmdSkinMoveUp_Click(object sender, EventArgs e)
        {
            Costume costume = lstCostumes.SelectedItem as Costume;
            if (costume == null)
            {
                return;
            }
            // Example: with costumes [A, B, C] and B selected, currIndex is 1. RemoveAt gives [A,
            // C], and Insert at 0 gives [B, A, C].
            int currIndex = this.info.Costumes.IndexOf(costume);
            // Also stops when IndexOf gives -1. At index 0 there is nowhere to move.
            if (currIndex <= 0)
            {
                return;
            }
            // Removing the item moves the list selection, so the costume is selected again after
            // it is re-inserted.
            this.info.Costumes.RemoveAt(currIndex);
            this.info.Costumes.Insert(currIndex - 1, costume);
            this.lstCostumes.SelectedItem = costume;
        }

        private void cmdSkinMoveDown_Click(object sender, EventArgs e)
        {
            Costume costume = lstCostumes.SelectedItem as Costume;
            if (costume == null)
            {
                return;
            }
            // Example: with [A, B, C] and B selected, currIndex is 1 and Count - 1 is 2, so B
            // moves. RemoveAt gives [A, C], and Insert at 2 gives [A, C, B].
            int currIndex = this.info.Costumes.IndexOf(costume);
            // The last costume cannot move further down.
            if (currIndex >= (this.info.Costumes.Count - 1))
            {
                return;
            }
            this.info.Costumes.RemoveAt(currIndex);
            this.info.Costumes.Insert(currIndex + 1, costume);
            // Selects the costume again for the same reason as in cmdSkinMoveUp_Click.
            this.lstCostumes.SelectedItem = costume;
        }

        private void cmdSkinSoundAdd_Click(object sender, EventArgs e)
        {
            // Costume sounds belong to one costume, so with none selected there is no list to add
            // to.
            Costume costume = lstCostumes.SelectedItem as Costume;
            if (costume == null)
            {
                return;
            }
            SoundReplace newSoundReplace = new SoundReplace();
            // Adds to the same list that bsSkinSounds currently shows.
            costume.Sounds.Add(newSoundReplace);
        }

        private void cmdSkinSoundDelete_Click(object sender, EventArgs e)
        {
            Costume costume = lstCostumes.SelectedItem as Costume;
            if (costume == null)
            {
                return;
            }
            // Both a costume and one of its sounds must be selected before the prompt appears.
            SoundReplace s = lstSkinSounds.SelectedItem as SoundReplace;
            if (s == null)
            {
                return;
            }
            if (MessageBox.Show("Delete " + s.ToString() + "?", "Confirm", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.No)
            {
                return;
            }
            costume.Sounds.Remove(s);
        }

        /// <summary>
        /// The editors stay bound to bsSkinSounds and bsMaterials, and a selection only hands them the
        /// costume's lists. Rebinding on every selection does not work under Mono: DataBindings.Clear
        /// leaves the old bindings live, and they kept writing into the previously selected costume.
        /// </summary>
        private void lstCostumes_SelectedIndexChanged(object sender, EventArgs e)
        {
            // SelectedItem is null when the costume list is empty. The early return then leaves
            // both sources on the lists they already had.
            Costume costume = lstCostumes.SelectedItem as Costume;

            if (costume == null)
            {
                return;
            }

            // Back to the first entries first, as in frmAnimEdit: Mono reads the old position in the
            // new list before it clamps, so an entry past the end of the costume's lists ended the dialog.
            bsSkinSounds.Position = 0;
            bsMaterials.Position = 0;
            // Both sources get the costume's own list objects, so the bound editors write straight
            // into that costume.
            bsSkinSounds.DataSource = costume.Sounds;
            bsMaterials.DataSource = costume.MaterialOverrides;
        }

        /// <summary>
        /// With no entry picked, Mono's binding writes DBNull, which the string cannot take: the
        /// failed write cancelled the validation, and neither the focus nor the dialog could leave.
        /// The override keeps its old name instead.
        /// </summary>
        private void cboSkinOldMaterial_Parse(object sender, ConvertEventArgs e)
        {
            // Only the DBNull case is changed. A picked texture name passes through and becomes
            // the override's OldName when the combo validates.
            if (e.Value == DBNull.Value)
            {
                // Example: an override whose OldName is "skin/a.tga" loses focus with no combo
                // entry picked. Parse then returns "skin/a.tga", so the write leaves the name as
                // it was.
                e.Value = ((MaterialOverride)bsMaterials.Current).OldName;
            }
        }

        /// <summary>
        /// Adds an override with MaterialOverride's default values to the selected costume; it
        /// shows in lstSkinMaterials through bsMaterials.
        /// </summary>
        private void cmdSkinMaterialAdd_Click(object sender, EventArgs e)
        {
            Costume c = lstCostumes.SelectedItem as Costume;
            if (c == null)
            {
                return;
            }
            MaterialOverride m = new MaterialOverride();
            c.MaterialOverrides.Add(m);
        }

        private void cmdSkinMaterialDelete_Click(object sender, EventArgs e)
        {
            Costume c = lstCostumes.SelectedItem as Costume;
            if (c == null)
            {
                return;
            }
            // Both a costume and one of its overrides must be selected; the prompt uses the
            // override's ToString.
            MaterialOverride m = lstSkinMaterials.SelectedItem as MaterialOverride;
            if (m == null)
            {
                return;
            }
            if (MessageBox.Show("Delete " + m.ToString() + "?", "Confirm", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.No)
            {
                return;
            }
            c.MaterialOverrides.Remove(m);
        }

        // Set up a tooltip for any listboxes with text that won't fit:
        private void ListBox_MouseMove(object sender, MouseEventArgs e)
        {
            // The handler serves all four list boxes, so the list box is taken from sender rather
            // than named.
            ListBox lb = sender as ListBox;

            // Get the index of the item the mouse is below.
            int index = lb.IndexFromPoint(e.Location);

            // IndexFromPoint returns -1 when the pointer is below the last item. The tooltip is
            // then cleared, so a stale text does not linger.
            if (index != ListBox.NoMatches && index < lb.Items.Count)
            {
                // The text is set only when it changes. Setting it on every mouse move would
                // restart the tooltip each time.
                if (this.toolTip1.GetToolTip(lb) != lb.Items[index].ToString())
                {
                    // The tooltip text is the item's ToString, the same text the list box draws.
                    this.toolTip1.SetToolTip(lb, lb.Items[index].ToString());
                }
            }
            else
            {
                // An empty string clears the tooltip for this list box.
                this.toolTip1.SetToolTip(lb, string.Empty);
            }
        }
        
        // very basic color editing dialog handling:
        private void ColorEdit_Click(object sender, EventArgs e)
        {
            // Sender is one of the three colour buttons, so the same dialog edits ambient, diffuse
            // or specular.
            Button cmd = sender as Button;
            using (ColorDialog colorDialog = new ColorDialog())
            {
                // The dialog opens on the button's current colour, which is the override's value
                // through the binding. Cancel leaves it unchanged.
                colorDialog.Color = cmd.BackColor;
                if (colorDialog.ShowDialog() == DialogResult.OK)
                {
                    // This is the only write of the colour. The BackColor binding passes it into
                    // the current MaterialOverride.
                    cmd.BackColor = colorDialog.Color;
                }
            }
        }
        
        /// <summary>
        /// Saving is left to Program and its shared configFile. This form only chooses between Save
        /// and SaveZALRATOR.
        /// </summary>
        private void saveToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // With no file name yet, Save behaves like Save As.
            if (Program.configFile.FileName == null)
            {
                Program.SaveZALRATOR();
            }
            else
            {
                // Writes to the file name configFile already holds.
                Program.configFile.Save();
            }
        }

        /// <summary>
        /// Goes through SaveZALRATOR even when configFile already has a file name.
        /// </summary>
        private void saveAsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Program.SaveZALRATOR();
        }
    }
}
