/*
 * A Windows Forms editor for a list of ObjInfo entries that the caller supplies and that is bound
 * to the form rather than copied. The constructor ties one BindingSource to the list box and to
 * every field, so whatever entry is selected in the list is the one being edited. Selecting an
 * entry also rebinds the custom-variable grid to that entry's own list. The add, delete and move
 * buttons change the shared list directly, and other buttons open modal dialogs for the selected
 * entry's animations and character data. Both save commands first strip untyped custom variables
 * and then hand off to Program's save calls.
 */
#region Using Directives

using OpenTK.Graphics.OpenGL;

using System;
using System.IO;
using System.Windows.Forms;
using System.ComponentModel;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using File.ZALRATOR;

using Model;
using Model.MD2;
using Model.MD3;

#endregion

namespace ObjInfoEditor
{
    /// <summary>
    /// the main form for the editor
    /// </summary>
    public class frmObjInfoEdit : Form
    {
        /// <summary>
        /// This container owns toolTip1 and is disposed together with the form.
        /// </summary>
        private IContainer components;

        private GroupBox groupBox2;
        private Label label4;
        private Button cmdObjInfoMoveDown;
        private Button cmdObjInfoMoveUp;
        private Button cmdObjInfoDelete;
        private Button cmdObjInfoAdd;
        private TextBox txtObjInfoName;
        private ListBox lstObjInfos;
        private GroupBox groupBox1;
        private TextBox txtStartHealth;
        private Label label10;
        private TextBox txtHeight;
        private Label label9;
        private TextBox txtRadius;
        private Label label8;
        private GroupBox grpSpriteInfo;
        private TextBox txtSpriteOffset;
        private Label label7;
        private TextBox txtSpriteScale;
        private Label label6;
        private TextBox txtNumSprites;
        private Label label5;
        private CheckBox chkSprite;
        private Button cmdEditAnimations;
        private TextBox txtFilename;
        private Label label2;
        private TextBox txtMapNum;
        private Label label1;
        private CheckBox chkShadow;
        private TextBox txtAlpha;
        private Label label12;
        private TextBox txtSpeed;
        private Label label11;
        private GroupBox groupBox3;
        private CheckBox chkNoDraw;
        private CheckBox chkNoLerp;
        private CheckBox chkClipScripts;
        private CheckBox chkClipPolyObjs;
        private CheckBox chkClipObjects;
        private CheckBox chkClipWorld;
        private CheckBox chkInteract;
        private CheckBox chkPolyObj;
        private CheckBox chkNoGravity;
        private CheckBox chkBouncy;
        private Label label13;
        private Label label3;
        private Label label14;
        private Label label15;
        private DataGridView dgvCustomVars;
        private Button cmdCharacterInfo;
        private ToolTip toolTip1;
        private ToolStripMenuItem fileToolStripMenuItem;
        private ToolStripMenuItem saveToolStripMenuItem;
        private ToolStripMenuItem saveAsToolStripMenuItem;
        private MenuStrip menuStrip1;
        /// <summary>
        /// The list passed to the constructor. Adding, deleting, moving and the untyped-variable
        /// cleanup all act on this list, and the list box sees each change through the binding.
        /// </summary>
        BindingList<ObjInfo> objInfos;
        
        /// <summary>
        /// Only the components container is disposed here. The child controls are disposed through
        /// base.Dispose.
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
        /// Builds the controls, nests them in the group boxes and the menu, and wires the event
        /// handlers. Layout is suspended for the whole setup so it runs once at the end. The sprite
        /// group, the Sprite and Bouncy boxes and the character button start disabled, and the
        /// handlers below enable them.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            groupBox2 = new GroupBox();
            label4 = new Label();
            cmdObjInfoMoveDown = new Button();
            cmdObjInfoMoveUp = new Button();
            cmdObjInfoDelete = new Button();
            cmdObjInfoAdd = new Button();
            txtObjInfoName = new TextBox();
            lstObjInfos = new ListBox();
            groupBox1 = new GroupBox();
            cmdCharacterInfo = new Button();
            label15 = new Label();
            dgvCustomVars = new DataGridView();
            label3 = new Label();
            label13 = new Label();
            groupBox3 = new GroupBox();
            label14 = new Label();
            chkBouncy = new CheckBox();
            chkNoGravity = new CheckBox();
            chkNoLerp = new CheckBox();
            chkClipScripts = new CheckBox();
            chkClipPolyObjs = new CheckBox();
            chkClipObjects = new CheckBox();
            chkClipWorld = new CheckBox();
            chkInteract = new CheckBox();
            chkPolyObj = new CheckBox();
            chkNoDraw = new CheckBox();
            chkShadow = new CheckBox();
            txtAlpha = new TextBox();
            label12 = new Label();
            txtSpeed = new TextBox();
            label11 = new Label();
            txtStartHealth = new TextBox();
            label10 = new Label();
            txtHeight = new TextBox();
            label9 = new Label();
            txtRadius = new TextBox();
            label8 = new Label();
            grpSpriteInfo = new GroupBox();
            txtSpriteOffset = new TextBox();
            label7 = new Label();
            txtSpriteScale = new TextBox();
            label6 = new Label();
            txtNumSprites = new TextBox();
            label5 = new Label();
            chkSprite = new CheckBox();
            cmdEditAnimations = new Button();
            txtFilename = new TextBox();
            label2 = new Label();
            txtMapNum = new TextBox();
            label1 = new Label();
            toolTip1 = new ToolTip(components);
            fileToolStripMenuItem = new ToolStripMenuItem();
            saveToolStripMenuItem = new ToolStripMenuItem();
            saveAsToolStripMenuItem = new ToolStripMenuItem();
            menuStrip1 = new MenuStrip();
            groupBox2.SuspendLayout();
            groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(dgvCustomVars)).BeginInit();
            groupBox3.SuspendLayout();
            grpSpriteInfo.SuspendLayout();
            menuStrip1.SuspendLayout();
            SuspendLayout();
            // 
            // groupBox2
            // 
            groupBox2.Controls.Add(label4);
            groupBox2.Controls.Add(cmdObjInfoMoveDown);
            groupBox2.Controls.Add(cmdObjInfoMoveUp);
            groupBox2.Controls.Add(cmdObjInfoDelete);
            groupBox2.Controls.Add(cmdObjInfoAdd);
            groupBox2.Controls.Add(txtObjInfoName);
            groupBox2.Controls.Add(lstObjInfos);
            groupBox2.Location = new System.Drawing.Point(12, 27);
            groupBox2.Name = "groupBox2";
            groupBox2.Size = new System.Drawing.Size(137, 403);
            groupBox2.TabIndex = 2;
            groupBox2.TabStop = false;
            groupBox2.Text = "Object List";
            // 
            // label4
            // 
            label4.AutoSize = true;
            label4.Location = new System.Drawing.Point(6, 327);
            label4.Name = "label4";
            label4.Size = new System.Drawing.Size(38, 13);
            label4.TabIndex = 6;
            label4.Text = "Name:";
            // 
            // cmdObjInfoMoveDown
            // 
            cmdObjInfoMoveDown.Font = new System.Drawing.Font("Wingdings", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(2)));
            cmdObjInfoMoveDown.Location = new System.Drawing.Point(98, 374);
            cmdObjInfoMoveDown.Name = "cmdObjInfoMoveDown";
            cmdObjInfoMoveDown.Size = new System.Drawing.Size(28, 23);
            cmdObjInfoMoveDown.TabIndex = 5;
            cmdObjInfoMoveDown.Text = "â";
            cmdObjInfoMoveDown.UseVisualStyleBackColor = true;
            cmdObjInfoMoveDown.Click += new System.EventHandler(cmdObjInfoMoveDown_Click);
            // 
            // cmdObjInfoMoveUp
            // 
            cmdObjInfoMoveUp.Font = new System.Drawing.Font("Wingdings", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(2)));
            cmdObjInfoMoveUp.Location = new System.Drawing.Point(68, 374);
            cmdObjInfoMoveUp.Name = "cmdObjInfoMoveUp";
            cmdObjInfoMoveUp.Size = new System.Drawing.Size(28, 23);
            cmdObjInfoMoveUp.TabIndex = 4;
            cmdObjInfoMoveUp.Text = "á";
            cmdObjInfoMoveUp.UseVisualStyleBackColor = true;
            cmdObjInfoMoveUp.Click += new System.EventHandler(cmdObjInfoMoveUp_Click);
            // 
            // cmdObjInfoDelete
            // 
            cmdObjInfoDelete.Location = new System.Drawing.Point(36, 374);
            cmdObjInfoDelete.Name = "cmdObjInfoDelete";
            cmdObjInfoDelete.Size = new System.Drawing.Size(28, 23);
            cmdObjInfoDelete.TabIndex = 3;
            cmdObjInfoDelete.Text = "-";
            cmdObjInfoDelete.UseVisualStyleBackColor = true;
            cmdObjInfoDelete.Click += new System.EventHandler(cmdObjInfoDelete_Click);
            // 
            // cmdObjInfoAdd
            // 
            cmdObjInfoAdd.Location = new System.Drawing.Point(6, 374);
            cmdObjInfoAdd.Name = "cmdObjInfoAdd";
            cmdObjInfoAdd.Size = new System.Drawing.Size(28, 23);
            cmdObjInfoAdd.TabIndex = 2;
            cmdObjInfoAdd.Text = "+";
            cmdObjInfoAdd.UseVisualStyleBackColor = true;
            cmdObjInfoAdd.Click += new System.EventHandler(cmdObjInfoAdd_Click);
            // 
            // txtObjInfoName
            // 
            txtObjInfoName.Location = new System.Drawing.Point(6, 348);
            txtObjInfoName.Name = "txtObjInfoName";
            txtObjInfoName.Size = new System.Drawing.Size(120, 20);
            txtObjInfoName.TabIndex = 1;
            // 
            // lstObjInfos
            // 
            lstObjInfos.FormattingEnabled = true;
            lstObjInfos.Location = new System.Drawing.Point(7, 20);
            lstObjInfos.Name = "lstObjInfos";
            lstObjInfos.Size = new System.Drawing.Size(120, 303);
            lstObjInfos.TabIndex = 0;
            lstObjInfos.SelectedIndexChanged += new System.EventHandler(lstObjInfos_SelectedIndexChanged);
            lstObjInfos.MouseMove += new System.Windows.Forms.MouseEventHandler(ListBox_MouseMove);
            // 
            // groupBox1
            // 
            groupBox1.Controls.Add(cmdCharacterInfo);
            groupBox1.Controls.Add(label15);
            groupBox1.Controls.Add(dgvCustomVars);
            groupBox1.Controls.Add(label3);
            groupBox1.Controls.Add(label13);
            groupBox1.Controls.Add(groupBox3);
            groupBox1.Controls.Add(chkShadow);
            groupBox1.Controls.Add(txtAlpha);
            groupBox1.Controls.Add(label12);
            groupBox1.Controls.Add(txtSpeed);
            groupBox1.Controls.Add(label11);
            groupBox1.Controls.Add(txtStartHealth);
            groupBox1.Controls.Add(label10);
            groupBox1.Controls.Add(txtHeight);
            groupBox1.Controls.Add(label9);
            groupBox1.Controls.Add(txtRadius);
            groupBox1.Controls.Add(label8);
            groupBox1.Controls.Add(grpSpriteInfo);
            groupBox1.Controls.Add(chkSprite);
            groupBox1.Controls.Add(cmdEditAnimations);
            groupBox1.Controls.Add(txtFilename);
            groupBox1.Controls.Add(label2);
            groupBox1.Controls.Add(txtMapNum);
            groupBox1.Controls.Add(label1);
            groupBox1.Location = new System.Drawing.Point(156, 28);
            groupBox1.Name = "groupBox1";
            groupBox1.Size = new System.Drawing.Size(648, 402);
            groupBox1.TabIndex = 3;
            groupBox1.TabStop = false;
            groupBox1.Text = "Selected Object";
            // 
            // cmdCharacterInfo
            // 
            cmdCharacterInfo.Enabled = false;
            cmdCharacterInfo.Location = new System.Drawing.Point(179, 15);
            cmdCharacterInfo.Name = "cmdCharacterInfo";
            cmdCharacterInfo.Size = new System.Drawing.Size(193, 23);
            cmdCharacterInfo.TabIndex = 26;
            cmdCharacterInfo.Text = "Character/Costume Info...";
            cmdCharacterInfo.UseVisualStyleBackColor = true;
            cmdCharacterInfo.Click += new System.EventHandler(cmdCharacterInfo_Click);
            // 
            // label15
            // 
            label15.AutoSize = true;
            label15.Location = new System.Drawing.Point(375, 205);
            label15.Name = "label15";
            label15.Size = new System.Drawing.Size(91, 13);
            label15.TabIndex = 25;
            label15.Text = "Custom Variables:";
            // 
            // dgvCustomVars
            // 
            dgvCustomVars.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dgvCustomVars.Location = new System.Drawing.Point(378, 224);
            dgvCustomVars.Name = "dgvCustomVars";
            dgvCustomVars.Size = new System.Drawing.Size(259, 172);
            dgvCustomVars.TabIndex = 24;
            dgvCustomVars.CellEnter += new System.Windows.Forms.DataGridViewCellEventHandler(dgvCustomVars_CellEnter);
            // 
            // label3
            // 
            label3.AutoSize = true;
            label3.Location = new System.Drawing.Point(154, 87);
            label3.Name = "label3";
            label3.Size = new System.Drawing.Size(218, 13);
            label3.TabIndex = 22;
            label3.Text = "First animation in list will be played on spawn.";
            // 
            // label13
            // 
            label13.AutoSize = true;
            label13.Location = new System.Drawing.Point(275, 54);
            label13.Name = "label13";
            label13.Size = new System.Drawing.Size(269, 13);
            label13.TabIndex = 21;
            label13.Text = "For sprites, use C string formatting (i.e., object%02d.buz)";
            // 
            // groupBox3
            // 
            groupBox3.Controls.Add(label14);
            groupBox3.Controls.Add(chkBouncy);
            groupBox3.Controls.Add(chkNoGravity);
            groupBox3.Controls.Add(chkNoLerp);
            groupBox3.Controls.Add(chkClipScripts);
            groupBox3.Controls.Add(chkClipPolyObjs);
            groupBox3.Controls.Add(chkClipObjects);
            groupBox3.Controls.Add(chkClipWorld);
            groupBox3.Controls.Add(chkInteract);
            groupBox3.Controls.Add(chkPolyObj);
            groupBox3.Controls.Add(chkNoDraw);
            groupBox3.Location = new System.Drawing.Point(6, 280);
            groupBox3.Name = "groupBox3";
            groupBox3.Size = new System.Drawing.Size(366, 116);
            groupBox3.TabIndex = 20;
            groupBox3.TabStop = false;
            groupBox3.Text = "Flags";
            // 
            // label14
            // 
            label14.AutoSize = true;
            label14.Location = new System.Drawing.Point(262, 16);
            label14.Name = "label14";
            label14.Size = new System.Drawing.Size(68, 13);
            label14.TabIndex = 12;
            label14.Text = "Collides with:";
            // 
            // chkBouncy
            // 
            chkBouncy.AutoSize = true;
            chkBouncy.Enabled = false;
            chkBouncy.Location = new System.Drawing.Point(99, 88);
            chkBouncy.Name = "chkBouncy";
            chkBouncy.Size = new System.Drawing.Size(146, 17);
            chkBouncy.TabIndex = 11;
            chkBouncy.Tag = "2048";
            chkBouncy.Text = "Bouncy (PolyObject Only)";
            chkBouncy.UseVisualStyleBackColor = true;
            // 
            // chkNoGravity
            // 
            chkNoGravity.AutoSize = true;
            chkNoGravity.Location = new System.Drawing.Point(14, 42);
            chkNoGravity.Name = "chkNoGravity";
            chkNoGravity.Size = new System.Drawing.Size(76, 17);
            chkNoGravity.TabIndex = 10;
            chkNoGravity.Tag = "8";
            chkNoGravity.Text = "No Gravity";
            chkNoGravity.UseVisualStyleBackColor = true;
            // 
            // chkNoLerp
            // 
            chkNoLerp.AutoSize = true;
            chkNoLerp.Location = new System.Drawing.Point(14, 65);
            chkNoLerp.Name = "chkNoLerp";
            chkNoLerp.Size = new System.Drawing.Size(71, 17);
            chkNoLerp.TabIndex = 9;
            chkNoLerp.Tag = "4096";
            chkNoLerp.Text = "No LERP";
            chkNoLerp.UseVisualStyleBackColor = true;
            // 
            // chkClipScripts
            // 
            chkClipScripts.AutoSize = true;
            chkClipScripts.Location = new System.Drawing.Point(99, 42);
            chkClipScripts.Name = "chkClipScripts";
            chkClipScripts.Size = new System.Drawing.Size(99, 17);
            chkClipScripts.TabIndex = 8;
            chkClipScripts.Tag = "256";
            chkClipScripts.Text = "Triggers Scripts";
            chkClipScripts.UseVisualStyleBackColor = true;
            // 
            // chkClipPolyObjs
            // 
            chkClipPolyObjs.AutoSize = true;
            chkClipPolyObjs.Location = new System.Drawing.Point(276, 78);
            chkClipPolyObjs.Name = "chkClipPolyObjs";
            chkClipPolyObjs.Size = new System.Drawing.Size(82, 17);
            chkClipPolyObjs.TabIndex = 7;
            chkClipPolyObjs.Tag = "128";
            chkClipPolyObjs.Text = "PolyObjects";
            chkClipPolyObjs.UseVisualStyleBackColor = true;
            // 
            // chkClipObjects
            // 
            chkClipObjects.AutoSize = true;
            chkClipObjects.Location = new System.Drawing.Point(276, 55);
            chkClipObjects.Name = "chkClipObjects";
            chkClipObjects.Size = new System.Drawing.Size(62, 17);
            chkClipObjects.TabIndex = 6;
            chkClipObjects.Tag = "64";
            chkClipObjects.Text = "Objects";
            chkClipObjects.UseVisualStyleBackColor = true;
            // 
            // chkClipWorld
            // 
            chkClipWorld.AutoSize = true;
            chkClipWorld.Location = new System.Drawing.Point(276, 32);
            chkClipWorld.Name = "chkClipWorld";
            chkClipWorld.Size = new System.Drawing.Size(54, 17);
            chkClipWorld.TabIndex = 5;
            chkClipWorld.Tag = "32";
            chkClipWorld.Text = "World";
            chkClipWorld.UseVisualStyleBackColor = true;
            // 
            // chkInteract
            // 
            chkInteract.AutoSize = true;
            chkInteract.Location = new System.Drawing.Point(99, 65);
            chkInteract.Name = "chkInteract";
            chkInteract.Size = new System.Drawing.Size(153, 17);
            chkInteract.TabIndex = 3;
            chkInteract.Tag = "16";
            chkInteract.Text = "Interacts with other objects";
            chkInteract.UseVisualStyleBackColor = true;
            // 
            // chkPolyObj
            // 
            chkPolyObj.AutoSize = true;
            chkPolyObj.Location = new System.Drawing.Point(99, 19);
            chkPolyObj.Name = "chkPolyObj";
            chkPolyObj.Size = new System.Drawing.Size(77, 17);
            chkPolyObj.TabIndex = 2;
            chkPolyObj.Tag = "4";
            chkPolyObj.Text = "PolyObject";
            chkPolyObj.UseVisualStyleBackColor = true;
            chkPolyObj.CheckedChanged += new System.EventHandler(chkPolyObj_CheckedChanged);
            // 
            // chkNoDraw
            // 
            chkNoDraw.AutoSize = true;
            chkNoDraw.Location = new System.Drawing.Point(14, 19);
            chkNoDraw.Name = "chkNoDraw";
            chkNoDraw.Size = new System.Drawing.Size(68, 17);
            chkNoDraw.TabIndex = 0;
            chkNoDraw.Tag = "1";
            chkNoDraw.Text = "No Draw";
            chkNoDraw.UseVisualStyleBackColor = true;
            // 
            // chkShadow
            // 
            chkShadow.AutoSize = true;
            chkShadow.Location = new System.Drawing.Point(205, 256);
            chkShadow.Name = "chkShadow";
            chkShadow.Size = new System.Drawing.Size(94, 17);
            chkShadow.TabIndex = 19;
            chkShadow.Text = "Casts Shadow";
            chkShadow.UseVisualStyleBackColor = true;
            // 
            // txtAlpha
            // 
            txtAlpha.Location = new System.Drawing.Point(130, 254);
            txtAlpha.Name = "txtAlpha";
            txtAlpha.Size = new System.Drawing.Size(52, 20);
            txtAlpha.TabIndex = 18;
            // 
            // label12
            // 
            label12.AutoSize = true;
            label12.Location = new System.Drawing.Point(3, 257);
            label12.Name = "label12";
            label12.Size = new System.Drawing.Size(121, 13);
            label12.TabIndex = 17;
            label12.Text = "Spawn Alpha (0.0 - 1.0):";
            // 
            // txtSpeed
            // 
            txtSpeed.Location = new System.Drawing.Point(247, 224);
            txtSpeed.Name = "txtSpeed";
            txtSpeed.Size = new System.Drawing.Size(100, 20);
            txtSpeed.TabIndex = 16;
            // 
            // label11
            // 
            label11.AutoSize = true;
            label11.Location = new System.Drawing.Point(200, 227);
            label11.Name = "label11";
            label11.Size = new System.Drawing.Size(41, 13);
            label11.TabIndex = 15;
            label11.Text = "Speed:";
            // 
            // txtStartHealth
            // 
            txtStartHealth.Location = new System.Drawing.Point(82, 224);
            txtStartHealth.Name = "txtStartHealth";
            txtStartHealth.Size = new System.Drawing.Size(100, 20);
            txtStartHealth.TabIndex = 14;
            // 
            // label10
            // 
            label10.AutoSize = true;
            label10.Location = new System.Drawing.Point(10, 227);
            label10.Name = "label10";
            label10.Size = new System.Drawing.Size(66, 13);
            label10.TabIndex = 13;
            label10.Text = "Start Health:";
            // 
            // txtHeight
            // 
            txtHeight.Location = new System.Drawing.Point(247, 198);
            txtHeight.Name = "txtHeight";
            txtHeight.Size = new System.Drawing.Size(100, 20);
            txtHeight.TabIndex = 12;
            // 
            // label9
            // 
            label9.AutoSize = true;
            label9.Location = new System.Drawing.Point(200, 201);
            label9.Name = "label9";
            label9.Size = new System.Drawing.Size(41, 13);
            label9.TabIndex = 11;
            label9.Text = "Height:";
            // 
            // txtRadius
            // 
            txtRadius.Location = new System.Drawing.Point(82, 198);
            txtRadius.Name = "txtRadius";
            txtRadius.Size = new System.Drawing.Size(100, 20);
            txtRadius.TabIndex = 10;
            // 
            // label8
            // 
            label8.AutoSize = true;
            label8.Location = new System.Drawing.Point(33, 201);
            label8.Name = "label8";
            label8.Size = new System.Drawing.Size(43, 13);
            label8.TabIndex = 9;
            label8.Text = "Radius:";
            // 
            // grpSpriteInfo
            // 
            grpSpriteInfo.Controls.Add(txtSpriteOffset);
            grpSpriteInfo.Controls.Add(label7);
            grpSpriteInfo.Controls.Add(txtSpriteScale);
            grpSpriteInfo.Controls.Add(label6);
            grpSpriteInfo.Controls.Add(txtNumSprites);
            grpSpriteInfo.Controls.Add(label5);
            grpSpriteInfo.Enabled = false;
            grpSpriteInfo.Location = new System.Drawing.Point(10, 144);
            grpSpriteInfo.Name = "grpSpriteInfo";
            grpSpriteInfo.Size = new System.Drawing.Size(584, 50);
            grpSpriteInfo.TabIndex = 8;
            grpSpriteInfo.TabStop = false;
            grpSpriteInfo.Text = "Sprite Properties";
            // 
            // txtSpriteOffset
            // 
            txtSpriteOffset.Location = new System.Drawing.Point(458, 17);
            txtSpriteOffset.Name = "txtSpriteOffset";
            txtSpriteOffset.Size = new System.Drawing.Size(100, 20);
            txtSpriteOffset.TabIndex = 5;
            // 
            // label7
            // 
            label7.AutoSize = true;
            label7.Location = new System.Drawing.Point(384, 20);
            label7.Name = "label7";
            label7.Size = new System.Drawing.Size(68, 13);
            label7.TabIndex = 4;
            label7.Text = "Sprite Offset:";
            // 
            // txtSpriteScale
            // 
            txtSpriteScale.Location = new System.Drawing.Point(262, 17);
            txtSpriteScale.Name = "txtSpriteScale";
            txtSpriteScale.Size = new System.Drawing.Size(100, 20);
            txtSpriteScale.TabIndex = 3;
            // 
            // label6
            // 
            label6.AutoSize = true;
            label6.Location = new System.Drawing.Point(192, 20);
            label6.Name = "label6";
            label6.Size = new System.Drawing.Size(67, 13);
            label6.TabIndex = 2;
            label6.Text = "Sprite Scale:";
            // 
            // txtNumSprites
            // 
            txtNumSprites.Location = new System.Drawing.Point(77, 17);
            txtNumSprites.Name = "txtNumSprites";
            txtNumSprites.ReadOnly = true;
            txtNumSprites.Size = new System.Drawing.Size(100, 20);
            txtNumSprites.TabIndex = 1;
            // 
            // label5
            // 
            label5.AutoSize = true;
            label5.Location = new System.Drawing.Point(7, 20);
            label5.Name = "label5";
            label5.Size = new System.Drawing.Size(64, 13);
            label5.TabIndex = 0;
            label5.Text = "# of Sprites:";
            // 
            // chkSprite
            // 
            chkSprite.AutoSize = true;
            chkSprite.Enabled = false;
            chkSprite.Location = new System.Drawing.Point(10, 120);
            chkSprite.Name = "chkSprite";
            chkSprite.Size = new System.Drawing.Size(73, 17);
            chkSprite.TabIndex = 7;
            chkSprite.Text = "Is a Sprite";
            chkSprite.UseVisualStyleBackColor = true;
            chkSprite.CheckedChanged += new System.EventHandler(chkSprite_CheckedChanged);
            // 
            // cmdEditAnimations
            // 
            cmdEditAnimations.Location = new System.Drawing.Point(13, 82);
            cmdEditAnimations.Name = "cmdEditAnimations";
            cmdEditAnimations.Size = new System.Drawing.Size(124, 23);
            cmdEditAnimations.TabIndex = 6;
            cmdEditAnimations.Text = "Edit Animations";
            cmdEditAnimations.UseVisualStyleBackColor = true;
            cmdEditAnimations.Click += new System.EventHandler(cmdEditAnimations_Click);
            // 
            // txtFilename
            // 
            txtFilename.Location = new System.Drawing.Point(88, 51);
            txtFilename.Name = "txtFilename";
            txtFilename.Size = new System.Drawing.Size(181, 20);
            txtFilename.TabIndex = 3;
            // 
            // label2
            // 
            label2.AutoSize = true;
            label2.Location = new System.Drawing.Point(7, 54);
            label2.Name = "label2";
            label2.Size = new System.Drawing.Size(81, 13);
            label2.TabIndex = 2;
            label2.Text = "Asset Filename:";
            // 
            // txtMapNum
            // 
            txtMapNum.Location = new System.Drawing.Point(64, 17);
            txtMapNum.Name = "txtMapNum";
            txtMapNum.Size = new System.Drawing.Size(100, 20);
            txtMapNum.TabIndex = 1;
            txtMapNum.TextChanged += new System.EventHandler(txtMapNum_TextChanged);
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Location = new System.Drawing.Point(7, 20);
            label1.Name = "label1";
            label1.Size = new System.Drawing.Size(51, 13);
            label1.TabIndex = 0;
            label1.Text = "ID Value:";
            // 
            // fileToolStripMenuItem
            // 
            fileToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] { saveToolStripMenuItem, saveAsToolStripMenuItem });
            fileToolStripMenuItem.Name = "fileToolStripMenuItem";
            fileToolStripMenuItem.Size = new System.Drawing.Size(35, 20);
            fileToolStripMenuItem.Text = "&File";
            // 
            // saveToolStripMenuItem
            // 
            saveToolStripMenuItem.Name = "saveToolStripMenuItem";
            saveToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
            saveToolStripMenuItem.Text = "&Save";
            saveToolStripMenuItem.Click += new System.EventHandler(this.saveToolStripMenuItem_Click);
            // 
            // saveAsToolStripMenuItem
            // 
            saveAsToolStripMenuItem.Name = "saveAsToolStripMenuItem";
            saveAsToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
            saveAsToolStripMenuItem.Text = "&Save As...";
            saveAsToolStripMenuItem.Click += new System.EventHandler(this.saveAsToolStripMenuItem_Click);
            // 
            // menuStrip1
            // 
            menuStrip1.Items.AddRange(new ToolStripItem[] { fileToolStripMenuItem });
            menuStrip1.Location = new System.Drawing.Point(0, 0);
            menuStrip1.Name = "menuStrip1";
            menuStrip1.Size = new System.Drawing.Size(815, 24);
            menuStrip1.TabIndex = 6;
            menuStrip1.Text = "menuStrip1";
            // 
            // frmObjInfoEdit
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(815, 439);
            Controls.Add(menuStrip1);
            Controls.Add(groupBox1);
            Controls.Add(groupBox2);
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            MaximizeBox = false;
            Name = "frmObjInfoEdit";
            Text = "Object Info Editor";
            groupBox2.ResumeLayout(false);
            groupBox2.PerformLayout();
            groupBox1.ResumeLayout(false);
            groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(dgvCustomVars)).EndInit();
            groupBox3.ResumeLayout(false);
            groupBox3.PerformLayout();
            grpSpriteInfo.ResumeLayout(false);
            grpSpriteInfo.PerformLayout();
            menuStrip1.ResumeLayout(false);
            menuStrip1.PerformLayout();
            ResumeLayout(false);
            PerformLayout();

        }
        
        public frmObjInfoEdit(BindingList<ObjInfo> objInfos)
        {
            // This must run first, because the bindings below attach to the controls it creates.
            InitializeComponent();
            // The caller's list itself is bound, so adding, deleting and editing here change the
            // caller's data directly.
            this.objInfos = objInfos;

            // One BindingSource drives the list and every editor control, so the fields always
            // show whichever entry is current in the list.
            BindingSource bsObjInfos = new BindingSource();
            bsObjInfos.DataSource = this.objInfos;
            lstObjInfos.DataSource = bsObjInfos;
            // The list shows each entry's ToStringName property rather than its ToString. The
            // tooltip handler still uses ToString, so the two texts can differ.
            this.lstObjInfos.DisplayMember = "ToStringName";

            // OnPropertyChanged writes each edit into the entry as the user types, not only when
            // the control loses focus.
            txtObjInfoName.DataBindings.Add("Text", bsObjInfos, "Name", true, DataSourceUpdateMode.OnPropertyChanged);
            // Besides editing the entry, text set here raises txtMapNum_TextChanged. That includes
            // text the binding sets on a selection change, so the character button follows the
            // selected entry's ID.
            txtMapNum.DataBindings.Add("Text", bsObjInfos, "MapNum", true, DataSourceUpdateMode.OnPropertyChanged);
            txtFilename.DataBindings.Add("Text", bsObjInfos, "FileName", true, DataSourceUpdateMode.OnPropertyChanged);
            // When the binding sets Checked, chkSprite_CheckedChanged runs, so the sprite group's
            // enabled state follows each selected entry.
            chkSprite.DataBindings.Add("Checked", bsObjInfos, "Sprite", true, DataSourceUpdateMode.OnPropertyChanged);
            // The box is read-only. Its value changes only when the entry changes, for example
            // through UpdateNumSprites after the animation dialog closes.
            txtNumSprites.DataBindings.Add("Text", bsObjInfos, "NumSprites", true, DataSourceUpdateMode.OnPropertyChanged);
            txtSpriteScale.DataBindings.Add("Text", bsObjInfos, "SprScale", true, DataSourceUpdateMode.OnPropertyChanged);
            txtSpriteOffset.DataBindings.Add("Text", bsObjInfos, "SprOffset", true, DataSourceUpdateMode.OnPropertyChanged);
            txtRadius.DataBindings.Add("Text", bsObjInfos, "Radius", true, DataSourceUpdateMode.OnPropertyChanged);
            txtHeight.DataBindings.Add("Text", bsObjInfos, "Height", true, DataSourceUpdateMode.OnPropertyChanged);
            txtSpeed.DataBindings.Add("Text", bsObjInfos, "Speed", true, DataSourceUpdateMode.OnPropertyChanged);
            txtStartHealth.DataBindings.Add("Text", bsObjInfos, "StartHealth", true, DataSourceUpdateMode.OnPropertyChanged);
            txtAlpha.DataBindings.Add("Text", bsObjInfos, "Alpha", true, DataSourceUpdateMode.OnPropertyChanged);
            chkShadow.DataBindings.Add("Checked", bsObjInfos, "Shadow", true, DataSourceUpdateMode.OnPropertyChanged);
            chkNoDraw.DataBindings.Add("Checked", bsObjInfos, "Flags_NODRAW", true, DataSourceUpdateMode.OnPropertyChanged);
            // As with Sprite, a bound change to Checked runs chkPolyObj_CheckedChanged, which can
            // also clear the bound Bouncy flag.
            chkPolyObj.DataBindings.Add("Checked", bsObjInfos, "Flags_POLYOBJ", true, DataSourceUpdateMode.OnPropertyChanged);
            chkNoGravity.DataBindings.Add("Checked", bsObjInfos, "Flags_NOGRAVITY", true, DataSourceUpdateMode.OnPropertyChanged);
            chkInteract.DataBindings.Add("Checked", bsObjInfos, "Flags_INTERACT", true, DataSourceUpdateMode.OnPropertyChanged);
            chkClipWorld.DataBindings.Add("Checked", bsObjInfos, "Flags_CLIPWORLD", true, DataSourceUpdateMode.OnPropertyChanged);
            chkClipObjects.DataBindings.Add("Checked", bsObjInfos, "Flags_CLIPOBJECTS", true, DataSourceUpdateMode.OnPropertyChanged);
            chkClipPolyObjs.DataBindings.Add("Checked", bsObjInfos, "Flags_CLIPPOLYOBJECTS", true, DataSourceUpdateMode.OnPropertyChanged);
            chkClipScripts.DataBindings.Add("Checked", bsObjInfos, "Flags_CLIPSCRIPTS", true, DataSourceUpdateMode.OnPropertyChanged);
            chkBouncy.DataBindings.Add("Checked", bsObjInfos, "Flags_BOUNCY", true, DataSourceUpdateMode.OnPropertyChanged);
            chkNoLerp.DataBindings.Add("Checked", bsObjInfos, "Flags_NOLERP", true, DataSourceUpdateMode.OnPropertyChanged);

            // With no entries there is nothing for the name box to edit, so it stays disabled
            // until the first entry is added.
            if (objInfos.Count <= 0)
            {
                this.txtObjInfoName.Enabled = false;
            }

            // Grid columns are generated from the custom variable list that is bound on each
            // selection.
            dgvCustomVars.AutoGenerateColumns = true;
        }

        /// <summary>
        /// Points the grid at the selected entry's custom variables. With no selection the grid
        /// keeps whatever list it showed before.
        /// </summary>
        private void lstObjInfos_SelectedIndexChanged(object sender, EventArgs e)
        {
            ObjInfo objInfo = this.lstObjInfos.SelectedItem as ObjInfo;

            if (objInfo == null)
                return;

            // The entry's own list is bound, not a copy, so grid edits land directly in that
            // entry.
            dgvCustomVars.DataSource = objInfo.customVars;
        }

        private void dgvCustomVars_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            // The grid's new row gets its entry here, before the grid adds one itself: Mono's grid
            // cancels its own new row while it swaps that row for the entry, then adds a second
            // entry, and after an edit removes rows under its current cell. Refilling the grid puts
            // the entry in the row that was entered, with a new row below it. A grid that has added
            // its entry already, as on .NET, enters that entry's row, and nothing is done.
            BindingList<CustomVar> customVars = (BindingList<CustomVar>)dgvCustomVars.DataSource;
            // Row indexes equal to Count belong to the grid's new row. For example, with 2
            // entries, rows 0 and 1 hold them and row 2 is the new row, so only entering row 2
            // adds an entry.
            if (e.RowIndex != customVars.Count)
                return;
            customVars.Add(new CustomVar());
            // Refills the grid from the list, so the added entry appears in row 2 and a fresh new
            // row appears below it.
            customVars.ResetBindings();
            // Refilling moves the current cell, so it is set back to the cell the user entered,
            // which now holds the added entry.
            dgvCustomVars.CurrentCell = dgvCustomVars[e.ColumnIndex, e.RowIndex];
        }

        // Entries that the grid's new row added and the user never typed into stay out of the file.
        // The grid leaves its current cell first, so that it does not move into its new row.
        private void RemoveUntypedCustomVars()
        {
            dgvCustomVars.CurrentCell = null;
            // Only entries whose Name and Value are both null are removed. An entry with either
            // one typed is kept. ToList copies the matches first, so removing from customVars does
            // not disturb the enumeration.
            foreach (ObjInfo objInfo in objInfos)
                foreach (CustomVar customVar in objInfo.customVars.Where(v => v.Name == null && v.Value == null).ToList())
                    objInfo.customVars.Remove(customVar);
        }

        /// <summary>
        /// Appends a default-named entry at the end of the list. It becomes visible through the
        /// binding and can be renamed in the name box.
        /// </summary>
        private void cmdObjInfoAdd_Click(object sender, EventArgs e)
        {
            const string objName = "New Object Info";

            ObjInfo objInfo = new ObjInfo();
            objInfo.Name = objName;

            // The name box is enabled here because at least one entry now exists.
            this.txtObjInfoName.Enabled = true;
            this.objInfos.Add(objInfo);
        }

        private void cmdObjInfoDelete_Click(object sender, EventArgs e)
        {
            if (this.lstObjInfos.SelectedItem == null)
                return;

            ObjInfo objInfo = this.lstObjInfos.SelectedItem as ObjInfo;

            // No is the default button, so pressing Enter in the prompt does not delete the entry.
            if (MessageBox.Show("Delete " + objInfo.Name + "?", "Confirm", MessageBoxButtons.YesNo,
                MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.No)
                return;

            // Removing from the bound list updates the list box at once.
            objInfos.Remove(objInfo);

        }

        private void cmdObjInfoMoveUp_Click(object sender, EventArgs e)
        {
            if (this.lstObjInfos.SelectedItem == null)
                return;

            ObjInfo objInfo = this.lstObjInfos.SelectedItem as ObjInfo;
            
            // IndexOf matches the selected object in objInfos, the same list the list box is bound
            // to.
            int index = objInfos.IndexOf(objInfo);

            // This returns both for the top entry and for an index of -1.
            if(index <= 0)
                return;

            // Removing and reinserting moves the binding position, so the selection is set back to
            // the moved entry afterwards.
            objInfos.RemoveAt(index);
            // Example: the entry at index 3 is removed and reinserted at 2, so it swaps places
            // with the entry that was above it.
            objInfos.Insert(index - 1, objInfo);
            this.lstObjInfos.SelectedItem = objInfo;
        }

        /// <summary>
        /// Mirrors the move-up handler, shifting the selected entry one place later in the list.
        /// </summary>
        private void cmdObjInfoMoveDown_Click(object sender, EventArgs e)
        {
            if (this.lstObjInfos.SelectedItem == null)
                return;

            ObjInfo objInfo = this.lstObjInfos.SelectedItem as ObjInfo;

            int index = objInfos.IndexOf(objInfo);

            // The last entry cannot move further down.
            if (index >= objInfos.Count - 1)
                return;

            objInfos.RemoveAt(index);
            // Example: with Count 5, index 4 returns at the guard above. Index 2 is removed and
            // reinserted at 3, after the entry that followed it.
            objInfos.Insert(index + 1, objInfo);
            this.lstObjInfos.SelectedItem = objInfo;
        }

        /// <summary>
        /// Opens the animation editor modally for the selected entry. It does nothing when no entry
        /// is selected.
        /// </summary>
        private void cmdEditAnimations_Click(object sender, EventArgs e)
        {
            ObjInfo objInfo = this.lstObjInfos.SelectedItem as ObjInfo;

            if (objInfo == null)
                return;

            // The using block disposes the dialog once ShowDialog returns.
            using (frmAnimEdit aForm = new frmAnimEdit(objInfo))
            {
                aForm.ShowDialog();

                // The animation dialog can change the sprite set, so the read-only sprite count is
                // recalculated once it closes.
                objInfo.UpdateNumSprites();
            }
        }

        /// <summary>
        /// Sprite properties are editable only while the entry is marked as a sprite.
        /// </summary>
        private void chkSprite_CheckedChanged(object sender, EventArgs e)
        {
            if (this.chkSprite.Checked)
            {
                this.grpSpriteInfo.Enabled = true;
            }
            else
            {
                this.grpSpriteInfo.Enabled = false;
            }
        }

        /// <summary>
        /// This also runs when the binding sets Checked on a selection change, so Bouncy's
        /// availability always matches the shown entry.
        /// </summary>
        private void chkPolyObj_CheckedChanged(object sender, EventArgs e)
        {
            if (this.chkPolyObj.Checked)
            {
                this.chkBouncy.Enabled = true;
            }
            else
            {
                // Bouncy applies only to PolyObjects, so clearing PolyObject also clears Bouncy,
                // and that change reaches the bound flag.
                this.chkBouncy.Enabled = false;
                this.chkBouncy.Checked = false;
            }
        }
        private void txtMapNum_TextChanged(object sender, EventArgs e)
        {
            // Disable first, so that unparsable text or any other ID leaves the button off.
            cmdCharacterInfo.Enabled = false;

            try
            {
                // int.Parse throws on empty, non-numeric or out-of-range text, and the empty catch
                // below keeps the button disabled in those cases.
                int ObjInfoID = int.Parse(txtMapNum.Text);

                // Only these three IDs enable the character dialog.
                if (ObjInfoID == 1 || ObjInfoID == 4242
                    || ObjInfoID == 4343)
                {
                    cmdCharacterInfo.Enabled = true;
                }
            }
            catch (Exception)
            {}
        }

        /// <summary>
        /// Opens the character dialog modally, passing both the entry and its character record.
        /// </summary>
        private void cmdCharacterInfo_Click(object sender, EventArgs e)
        {
            ObjInfo objInfo = this.lstObjInfos.SelectedItem as ObjInfo;

            if (objInfo == null)
                return;

            // The character record is created on first use, so the dialog never receives null.
            if (objInfo.CharacterInfo == null)
                objInfo.CharacterInfo = new Character();

            // The using block disposes the dialog after it closes. Edits go into the record that
            // the entry already holds.
            using (frmCharacterInfo cForm = new frmCharacterInfo(objInfo, objInfo.CharacterInfo))
            {
                cForm.ShowDialog();
            }
        }

        /// <summary>
        /// Shows the full text of the item under the pointer as the list box's tooltip.
        /// </summary>
        private void ListBox_MouseMove(object sender, MouseEventArgs e)
        {   
            ListBox lst = sender as ListBox;
            // IndexFromPoint returns NoMatches when the pointer is below the last item.
            int index = lst.IndexFromPoint(e.Location);

            // The Count check also rules out an index past the last item, so Items[index] stays
            // within range.
            if (index != System.Windows.Forms.ListBox.NoMatches && index < lst.Items.Count)
            {
                // MouseMove fires constantly, so the tooltip is set only when the text under the
                // pointer changes.
                if (toolTip1.GetToolTip(lst) != lst.Items[index].ToString())
                {
                    toolTip1.SetToolTip(lst, lst.Items[index].ToString());
                }
            }
            else
            {
                // An empty tooltip string hides the tip when the pointer is over no item.
                toolTip1.SetToolTip(lst, String.Empty);
            }
        }

        /// <summary>
        /// Cleanup runs before either save path, so neither one writes the placeholder variables
        /// created by the grid's new row.
        /// </summary>
        private void saveToolStripMenuItem_Click(object sender, EventArgs e)
        {
            RemoveUntypedCustomVars();
            // Save writes to the file already loaded. Without a file name it falls back to the
            // same call that Save As uses.
            if (Program.configFile.FileName != null)
            {
                Program.configFile.Save();
            }
            else
            {
                Program.SaveZALRATOR();
            }
        }

        /// <summary>
        /// Always goes through Program.SaveZALRATOR, whether or not a file name is already set,
        /// after the same cleanup as Save.
        /// </summary>
        private void saveAsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            RemoveUntypedCustomVars();
            Program.SaveZALRATOR();
        }
    }
}
