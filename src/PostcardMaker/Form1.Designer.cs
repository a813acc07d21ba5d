namespace PostcardMaker
{
    partial class Form1
    {
        #region Code généré par le Concepteur Windows Form

        /// <summary>
        /// Méthode requise pour la prise en charge du concepteur - ne modifiez pas
        /// le contenu de cette méthode avec l'éditeur de code.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.fileToolStripMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
            this.importImageAsBackgroundToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.importImageAsObjectToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.saveAsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.editToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.undoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.redoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.devicesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.VideoDevices = new System.Windows.Forms.ToolStripMenuItem();
            this.languagesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.englishToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.françaisToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.日本語ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.italianoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.filtersToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.grayscaleToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.paintToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.sphereToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.invertToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.timeWarpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.waterToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.sendAsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.postcardToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ecardToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
            this.helpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.aboutPostcardMakerToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ScreenBox = new System.Windows.Forms.PictureBox();
            this.panelVideo = new System.Windows.Forms.Panel();
            this.Object_Panel = new System.Windows.Forms.Panel();
            this.Button1P = new System.Windows.Forms.Panel();
            this.ButtonP4 = new System.Windows.Forms.Panel();
            this.Button2P = new System.Windows.Forms.Panel();
            this.Button3P = new System.Windows.Forms.Panel();
            this.CategoryBox = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.TextMessage = new System.Windows.Forms.TextBox();
            this.FontB = new System.Windows.Forms.Button();
            this.ColorB = new System.Windows.Forms.Button();
            this.zoomp = new System.Windows.Forms.Button();
            this.zoomm = new System.Windows.Forms.Button();
            this.rotatel = new System.Windows.Forms.Button();
            this.rotater = new System.Windows.Forms.Button();
            this.radioButton1 = new System.Windows.Forms.RadioButton();
            this.radioButton2 = new System.Windows.Forms.RadioButton();
            this.Start = new System.Windows.Forms.Button();
            this.button5 = new System.Windows.Forms.Button();
            this.ClearButton = new System.Windows.Forms.Button();
            this.Music = new System.Windows.Forms.CheckBox();
            this.Upload = new System.Windows.Forms.Button();
            this.Facebookbutton = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.openBackground = new System.Windows.Forms.OpenFileDialog();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            this.fontDialog = new System.Windows.Forms.FontDialog();
            this.colorDialog = new System.Windows.Forms.ColorDialog();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.PhotoTimer = new System.Windows.Forms.Timer(this.components);
            this.menuStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ScreenBox)).BeginInit();
            this.SuspendLayout();
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fileToolStripMenuItem2,
            this.editToolStripMenuItem,
            this.devicesToolStripMenuItem,
            this.languagesToolStripMenuItem,
            this.filtersToolStripMenuItem,
            this.sendAsToolStripMenuItem,
            this.toolStripMenuItem2});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(916, 24);
            this.menuStrip1.TabIndex = 0;
            // 
            // fileToolStripMenuItem2
            // 
            this.fileToolStripMenuItem2.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.importImageAsBackgroundToolStripMenuItem,
            this.importImageAsObjectToolStripMenuItem,
            this.toolStripSeparator1,
            this.saveAsToolStripMenuItem});
            this.fileToolStripMenuItem2.Name = "fileToolStripMenuItem2";
            this.fileToolStripMenuItem2.Text = "File";
            // 
            // importImageAsBackgroundToolStripMenuItem
            // 
            this.importImageAsBackgroundToolStripMenuItem.Name = "importImageAsBackgroundToolStripMenuItem";
            this.importImageAsBackgroundToolStripMenuItem.Text = "Import Image as Background";
            this.importImageAsBackgroundToolStripMenuItem.Click += new System.EventHandler(this.importImageAsBackgroundToolStripMenuItem_Click);
            // 
            // importImageAsObjectToolStripMenuItem
            // 
            this.importImageAsObjectToolStripMenuItem.Name = "importImageAsObjectToolStripMenuItem";
            this.importImageAsObjectToolStripMenuItem.Text = "Import Image as Object";
            this.importImageAsObjectToolStripMenuItem.Click += new System.EventHandler(this.importImageAsObjectToolStripMenuItem_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            // 
            // saveAsToolStripMenuItem
            // 
            this.saveAsToolStripMenuItem.Name = "saveAsToolStripMenuItem";
            this.saveAsToolStripMenuItem.Text = "Save As...";
            this.saveAsToolStripMenuItem.Click += new System.EventHandler(this.saveAsToolStripMenuItem_Click_1);
            // 
            // editToolStripMenuItem
            // 
            this.editToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.undoToolStripMenuItem,
            this.redoToolStripMenuItem});
            this.editToolStripMenuItem.Name = "editToolStripMenuItem";
            this.editToolStripMenuItem.Text = "Edit";
            // 
            // undoToolStripMenuItem
            // 
            this.undoToolStripMenuItem.Name = "undoToolStripMenuItem";
            this.undoToolStripMenuItem.Enabled = false;
            this.undoToolStripMenuItem.Text = "Undo";
            this.undoToolStripMenuItem.Click += new System.EventHandler(this.undoToolStripMenuItem_Click);
            // 
            // redoToolStripMenuItem
            // 
            this.redoToolStripMenuItem.Name = "redoToolStripMenuItem";
            this.redoToolStripMenuItem.Enabled = false;
            this.redoToolStripMenuItem.Text = "Redo";
            this.redoToolStripMenuItem.Click += new System.EventHandler(this.redoToolStripMenuItem_Click);
            // 
            // devicesToolStripMenuItem
            // 
            this.devicesToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.VideoDevices});
            this.devicesToolStripMenuItem.Name = "devicesToolStripMenuItem";
            this.devicesToolStripMenuItem.Text = "Devices";
            // 
            // VideoDevices
            // 
            this.VideoDevices.Name = "VideoDevices";
            this.VideoDevices.Text = "Video Devices";
            // 
            // languagesToolStripMenuItem
            // 
            this.languagesToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.englishToolStripMenuItem,
            this.françaisToolStripMenuItem,
            this.日本語ToolStripMenuItem,
            this.italianoToolStripMenuItem});
            this.languagesToolStripMenuItem.Name = "languagesToolStripMenuItem";
            this.languagesToolStripMenuItem.Text = "Languages";
            // 
            // englishToolStripMenuItem
            // 
            this.englishToolStripMenuItem.Name = "englishToolStripMenuItem";
            this.englishToolStripMenuItem.Text = "English";
            this.englishToolStripMenuItem.Click += new System.EventHandler(this.englishToolStripMenuItem_Click);
            // 
            // françaisToolStripMenuItem
            // 
            this.françaisToolStripMenuItem.Name = "françaisToolStripMenuItem";
            this.françaisToolStripMenuItem.Text = "Français";
            this.françaisToolStripMenuItem.Click += new System.EventHandler(this.françaisToolStripMenuItem_Click);
            // 
            // 日本語ToolStripMenuItem
            // 
            this.日本語ToolStripMenuItem.Name = "日本語ToolStripMenuItem";
            this.日本語ToolStripMenuItem.Text = "日本語";
            this.日本語ToolStripMenuItem.Click += new System.EventHandler(this.日本語ToolStripMenuItem_Click);
            // 
            // italianoToolStripMenuItem
            // 
            this.italianoToolStripMenuItem.Name = "italianoToolStripMenuItem";
            this.italianoToolStripMenuItem.Text = "Italiano";
            this.italianoToolStripMenuItem.Click += new System.EventHandler(this.italianoToolStripMenuItem_Click);
            // 
            // filtersToolStripMenuItem
            // 
            this.filtersToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.grayscaleToolStripMenuItem,
            this.paintToolStripMenuItem,
            this.sphereToolStripMenuItem,
            this.invertToolStripMenuItem,
            this.timeWarpToolStripMenuItem,
            this.waterToolStripMenuItem});
            this.filtersToolStripMenuItem.Name = "filtersToolStripMenuItem";
            this.filtersToolStripMenuItem.Text = "Filters";
            // 
            // grayscaleToolStripMenuItem
            // 
            this.grayscaleToolStripMenuItem.Name = "grayscaleToolStripMenuItem";
            this.grayscaleToolStripMenuItem.Text = "Grayscale";
            this.grayscaleToolStripMenuItem.Click += new System.EventHandler(this.grayscaleToolStripMenuItem_Click);
            // 
            // paintToolStripMenuItem
            // 
            this.paintToolStripMenuItem.Name = "paintToolStripMenuItem";
            this.paintToolStripMenuItem.Text = "Painting";
            this.paintToolStripMenuItem.Click += new System.EventHandler(this.paintToolStripMenuItem_Click);
            // 
            // sphereToolStripMenuItem
            // 
            this.sphereToolStripMenuItem.Name = "sphereToolStripMenuItem";
            this.sphereToolStripMenuItem.Text = "Sphere";
            this.sphereToolStripMenuItem.Click += new System.EventHandler(this.sphereToolStripMenuItem_Click);
            // 
            // invertToolStripMenuItem
            // 
            this.invertToolStripMenuItem.Name = "invertToolStripMenuItem";
            this.invertToolStripMenuItem.Text = "Invert";
            this.invertToolStripMenuItem.Click += new System.EventHandler(this.invertToolStripMenuItem_Click);
            // 
            // timeWarpToolStripMenuItem
            // 
            this.timeWarpToolStripMenuItem.Name = "timeWarpToolStripMenuItem";
            this.timeWarpToolStripMenuItem.Text = "Time warp";
            this.timeWarpToolStripMenuItem.Click += new System.EventHandler(this.timeWarpToolStripMenuItem_Click);
            // 
            // waterToolStripMenuItem
            // 
            this.waterToolStripMenuItem.Name = "waterToolStripMenuItem";
            this.waterToolStripMenuItem.Text = "Water";
            this.waterToolStripMenuItem.Click += new System.EventHandler(this.waterToolStripMenuItem_Click);
            // 
            // sendAsToolStripMenuItem
            // 
            this.sendAsToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.postcardToolStripMenuItem,
            this.ecardToolStripMenuItem});
            this.sendAsToolStripMenuItem.Name = "sendAsToolStripMenuItem";
            this.sendAsToolStripMenuItem.Text = "Send as";
            // 
            // postcardToolStripMenuItem
            // 
            this.postcardToolStripMenuItem.Name = "postcardToolStripMenuItem";
            this.postcardToolStripMenuItem.Checked = true;
            this.postcardToolStripMenuItem.Text = "Postcard";
            this.postcardToolStripMenuItem.Click += new System.EventHandler(this.postcardToolStripMenuItem_Click);
            // 
            // ecardToolStripMenuItem
            // 
            this.ecardToolStripMenuItem.Name = "ecardToolStripMenuItem";
            this.ecardToolStripMenuItem.Text = "Ecard";
            this.ecardToolStripMenuItem.Click += new System.EventHandler(this.ecardToolStripMenuItem_Click);
            // 
            // toolStripMenuItem2
            // 
            this.toolStripMenuItem2.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.helpToolStripMenuItem,
            this.aboutPostcardMakerToolStripMenuItem});
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            this.toolStripMenuItem2.Text = "?";
            // 
            // helpToolStripMenuItem
            // 
            this.helpToolStripMenuItem.Name = "helpToolStripMenuItem";
            this.helpToolStripMenuItem.Text = "Help";
            this.helpToolStripMenuItem.Click += new System.EventHandler(this.helpToolStripMenuItem_Click);
            // 
            // aboutPostcardMakerToolStripMenuItem
            // 
            this.aboutPostcardMakerToolStripMenuItem.Name = "aboutPostcardMakerToolStripMenuItem";
            this.aboutPostcardMakerToolStripMenuItem.Text = "About Postcard Maker";
            this.aboutPostcardMakerToolStripMenuItem.Click += new System.EventHandler(this.aboutPostcardMakerToolStripMenuItem_Click);
            // 
            // ScreenBox
            // 
            this.ScreenBox.BackColor = System.Drawing.Color.White;
            this.ScreenBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.ScreenBox.TabStop = false;
            this.ScreenBox.Location = new System.Drawing.Point(232, 32);
            this.ScreenBox.Name = "ScreenBox";
            this.ScreenBox.Size = new System.Drawing.Size(567, 378);
            this.ScreenBox.TabIndex = 1;
            this.ScreenBox.MouseMove += new System.Windows.Forms.MouseEventHandler(this.ScreenBox_MouseMove);
            this.ScreenBox.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ScreenBox_MouseDown);
            // 
            // panelVideo
            // 
            this.panelVideo.Visible = false;
            this.panelVideo.Location = new System.Drawing.Point(232, 32);
            this.panelVideo.Name = "panelVideo";
            this.panelVideo.Size = new System.Drawing.Size(567, 378);
            this.panelVideo.TabIndex = 2;
            // 
            // Object_Panel
            // 
            this.Object_Panel.BackColor = System.Drawing.Color.White;
            this.Object_Panel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Object_Panel.Location = new System.Drawing.Point(8, 110);
            this.Object_Panel.Name = "Object_Panel";
            this.Object_Panel.Size = new System.Drawing.Size(210, 360);
            this.Object_Panel.TabIndex = 3;
            this.Object_Panel.Paint += new System.Windows.Forms.PaintEventHandler(this.Object_Panel_Paint);
            this.Object_Panel.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Object_Panel_MouseDown);
            this.Object_Panel.Enter += new System.EventHandler(this.Object_Panel_Enter);
            // 
            // Button1P
            // 
            this.Button1P.Location = new System.Drawing.Point(62, 32);
            this.Button1P.Name = "Button1P";
            this.Button1P.Size = new System.Drawing.Size(49, 47);
            this.Button1P.TabIndex = 4;
            this.Button1P.Paint += new System.Windows.Forms.PaintEventHandler(this.Button1P_Paint);
            this.Button1P.MouseMove += new System.Windows.Forms.MouseEventHandler(this.Button1P_MouseMove);
            this.Button1P.MouseLeave += new System.EventHandler(this.Button1P_MouseLeave);
            this.Button1P.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Button1P_MouseDown);
            this.Button1P.MouseUp += new System.Windows.Forms.MouseEventHandler(this.Button1P_MouseUp);
            this.Button1P.Enter += new System.EventHandler(this.Button1P_Enter);
            // 
            // ButtonP4
            // 
            this.ButtonP4.Location = new System.Drawing.Point(8, 32);
            this.ButtonP4.Name = "ButtonP4";
            this.ButtonP4.Size = new System.Drawing.Size(50, 47);
            this.ButtonP4.TabIndex = 5;
            this.ButtonP4.Paint += new System.Windows.Forms.PaintEventHandler(this.ButtonP4_Paint);
            this.ButtonP4.MouseMove += new System.Windows.Forms.MouseEventHandler(this.ButtonP4_MouseMove);
            this.ButtonP4.MouseLeave += new System.EventHandler(this.ButtonP4_MouseLeave);
            this.ButtonP4.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ButtonP4_MouseDown);
            this.ButtonP4.MouseUp += new System.Windows.Forms.MouseEventHandler(this.ButtonP4_MouseUp);
            this.ButtonP4.Enter += new System.EventHandler(this.ButtonP4_Enter);
            // 
            // Button2P
            // 
            this.Button2P.Location = new System.Drawing.Point(8, 474);
            this.Button2P.Name = "Button2P";
            this.Button2P.Size = new System.Drawing.Size(52, 47);
            this.Button2P.TabIndex = 6;
            this.Button2P.Paint += new System.Windows.Forms.PaintEventHandler(this.Button2P_Paint);
            this.Button2P.MouseMove += new System.Windows.Forms.MouseEventHandler(this.Button2P_MouseMove);
            this.Button2P.MouseLeave += new System.EventHandler(this.Button2P_MouseLeave);
            this.Button2P.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Button2P_MouseDown);
            this.Button2P.MouseUp += new System.Windows.Forms.MouseEventHandler(this.Button2P_MouseUp);
            this.Button2P.Enter += new System.EventHandler(this.Button2P_Enter);
            // 
            // Button3P
            // 
            this.Button3P.Location = new System.Drawing.Point(166, 474);
            this.Button3P.Name = "Button3P";
            this.Button3P.Size = new System.Drawing.Size(52, 47);
            this.Button3P.TabIndex = 7;
            this.Button3P.Paint += new System.Windows.Forms.PaintEventHandler(this.Button3P_Paint);
            this.Button3P.MouseMove += new System.Windows.Forms.MouseEventHandler(this.Button3P_MouseMove);
            this.Button3P.MouseLeave += new System.EventHandler(this.Button3P_MouseLeave);
            this.Button3P.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Button3P_MouseDown);
            this.Button3P.MouseUp += new System.Windows.Forms.MouseEventHandler(this.Button3P_MouseUp);
            this.Button3P.Enter += new System.EventHandler(this.Button3P_Enter);
            // 
            // CategoryBox
            // 
            this.CategoryBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.CategoryBox.Enabled = false;
            this.CategoryBox.Location = new System.Drawing.Point(8, 84);
            this.CategoryBox.Name = "CategoryBox";
            this.CategoryBox.Size = new System.Drawing.Size(210, 21);
            this.CategoryBox.TabIndex = 8;
            this.CategoryBox.SelectedValueChanged += new System.EventHandler(this.CategoryBox_SelectedValueChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(232, 420);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(61, 13);
            this.label1.TabIndex = 9;
            this.label1.Text = "Enter Text:";
            // 
            // TextMessage
            // 
            this.TextMessage.Location = new System.Drawing.Point(300, 417);
            this.TextMessage.Name = "TextMessage";
            this.TextMessage.Size = new System.Drawing.Size(260, 20);
            this.TextMessage.TabIndex = 10;
            this.TextMessage.TextChanged += new System.EventHandler(this.TextMessage_TextChanged);
            this.TextMessage.Enter += new System.EventHandler(this.TextMessage_Enter);
            // 
            // FontB
            // 
            this.FontB.Location = new System.Drawing.Point(566, 415);
            this.FontB.Name = "FontB";
            this.FontB.Size = new System.Drawing.Size(75, 23);
            this.FontB.TabIndex = 11;
            this.FontB.Text = "Font";
            this.FontB.Click += new System.EventHandler(this.FontB_Click);
            this.FontB.Enter += new System.EventHandler(this.FontB_Enter);
            // 
            // ColorB
            // 
            this.ColorB.Location = new System.Drawing.Point(645, 415);
            this.ColorB.Name = "ColorB";
            this.ColorB.Size = new System.Drawing.Size(75, 23);
            this.ColorB.TabIndex = 12;
            this.ColorB.Text = "Color";
            this.ColorB.Click += new System.EventHandler(this.ColorB_Click);
            this.ColorB.Enter += new System.EventHandler(this.ColorB_Enter);
            // 
            // zoomp
            // 
            this.zoomp.Enabled = false;
            this.zoomp.Location = new System.Drawing.Point(232, 447);
            this.zoomp.Name = "zoomp";
            this.zoomp.Size = new System.Drawing.Size(30, 23);
            this.zoomp.TabIndex = 13;
            this.zoomp.Text = "+";
            this.zoomp.Click += new System.EventHandler(this.zoomp_Click);
            this.zoomp.Enter += new System.EventHandler(this.zoomp_Enter);
            // 
            // zoomm
            // 
            this.zoomm.Enabled = false;
            this.zoomm.Location = new System.Drawing.Point(266, 447);
            this.zoomm.Name = "zoomm";
            this.zoomm.Size = new System.Drawing.Size(30, 23);
            this.zoomm.TabIndex = 14;
            this.zoomm.Text = "-";
            this.zoomm.Click += new System.EventHandler(this.zoomm_Click);
            this.zoomm.Enter += new System.EventHandler(this.zoomm_Enter);
            // 
            // rotatel
            // 
            this.rotatel.Enabled = false;
            this.rotatel.Location = new System.Drawing.Point(302, 447);
            this.rotatel.Name = "rotatel";
            this.rotatel.Size = new System.Drawing.Size(95, 23);
            this.rotatel.TabIndex = 15;
            this.rotatel.Text = "Rotate Left";
            this.rotatel.Click += new System.EventHandler(this.rotatel_Click);
            this.rotatel.Enter += new System.EventHandler(this.rotatel_Enter);
            // 
            // rotater
            // 
            this.rotater.Enabled = false;
            this.rotater.Location = new System.Drawing.Point(401, 447);
            this.rotater.Name = "rotater";
            this.rotater.Size = new System.Drawing.Size(95, 23);
            this.rotater.TabIndex = 16;
            this.rotater.Text = "Rotate Right";
            this.rotater.Click += new System.EventHandler(this.rotater_Click);
            this.rotater.Enter += new System.EventHandler(this.rotater_Enter);
            // 
            // radioButton1
            // 
            this.radioButton1.Checked = true;
            this.radioButton1.TabStop = true;
            this.radioButton1.Location = new System.Drawing.Point(566, 449);
            this.radioButton1.Name = "radioButton1";
            this.radioButton1.Size = new System.Drawing.Size(60, 17);
            this.radioButton1.TabIndex = 17;
            this.radioButton1.Text = "Front";
            this.radioButton1.CheckedChanged += new System.EventHandler(this.radioButton1_CheckedChanged);
            this.radioButton1.Enter += new System.EventHandler(this.radioButton1_Enter);
            // 
            // radioButton2
            // 
            this.radioButton2.Location = new System.Drawing.Point(645, 449);
            this.radioButton2.Name = "radioButton2";
            this.radioButton2.Size = new System.Drawing.Size(60, 17);
            this.radioButton2.TabIndex = 18;
            this.radioButton2.Text = "Back";
            this.radioButton2.CheckedChanged += new System.EventHandler(this.radioButton2_CheckedChanged);
            this.radioButton2.Enter += new System.EventHandler(this.radioButton2_Enter);
            // 
            // Start
            // 
            this.Start.Enabled = false;
            this.Start.Location = new System.Drawing.Point(232, 480);
            this.Start.Name = "Start";
            this.Start.Size = new System.Drawing.Size(95, 30);
            this.Start.TabIndex = 19;
            this.Start.Text = "Webcam";
            this.Start.Click += new System.EventHandler(this.Start_Click);
            this.Start.Enter += new System.EventHandler(this.Start_Enter);
            // 
            // button5
            // 
            this.button5.Location = new System.Drawing.Point(331, 480);
            this.button5.Name = "button5";
            this.button5.Size = new System.Drawing.Size(170, 30);
            this.button5.TabIndex = 20;
            this.button5.Text = "Change background color";
            this.button5.Click += new System.EventHandler(this.button5_Click);
            this.button5.Enter += new System.EventHandler(this.button5_Enter);
            // 
            // ClearButton
            // 
            this.ClearButton.Location = new System.Drawing.Point(505, 480);
            this.ClearButton.Name = "ClearButton";
            this.ClearButton.Size = new System.Drawing.Size(95, 30);
            this.ClearButton.TabIndex = 21;
            this.ClearButton.Text = "Clear all";
            this.ClearButton.Click += new System.EventHandler(this.ClearButton_Click);
            // 
            // Music
            // 
            this.Music.AutoSize = true;
            this.Music.Location = new System.Drawing.Point(645, 486);
            this.Music.Name = "Music";
            this.Music.Size = new System.Drawing.Size(80, 17);
            this.Music.TabIndex = 22;
            this.Music.Text = "Music";
            this.Music.CheckedChanged += new System.EventHandler(this.Music_CheckedChanged);
            this.Music.Enter += new System.EventHandler(this.Music_Enter);
            // 
            // Upload
            // 
            this.Upload.Location = new System.Drawing.Point(808, 32);
            this.Upload.Name = "Upload";
            this.Upload.Size = new System.Drawing.Size(100, 40);
            this.Upload.TabIndex = 23;
            this.Upload.Text = "Send";
            this.Upload.Click += new System.EventHandler(this.Upload_Click);
            this.Upload.Enter += new System.EventHandler(this.Upload_Enter);
            // 
            // Facebookbutton
            // 
            this.Facebookbutton.Location = new System.Drawing.Point(808, 78);
            this.Facebookbutton.Name = "Facebookbutton";
            this.Facebookbutton.Size = new System.Drawing.Size(100, 40);
            this.Facebookbutton.TabIndex = 24;
            this.Facebookbutton.Text = "Post on\nFacebook";
            this.Facebookbutton.Click += new System.EventHandler(this.Facebookbutton_Click);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.BackColor = System.Drawing.Color.White;
            this.label2.Location = new System.Drawing.Point(244, 48);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(540, 15);
            this.label2.TabIndex = 25;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.BackColor = System.Drawing.Color.White;
            this.label3.Location = new System.Drawing.Point(244, 74);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(540, 15);
            this.label3.TabIndex = 26;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.BackColor = System.Drawing.Color.White;
            this.label4.Location = new System.Drawing.Point(244, 100);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(540, 15);
            this.label4.TabIndex = 27;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.BackColor = System.Drawing.Color.White;
            this.label5.Location = new System.Drawing.Point(244, 126);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(540, 15);
            this.label5.TabIndex = 28;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.BackColor = System.Drawing.Color.White;
            this.label6.Location = new System.Drawing.Point(244, 178);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(540, 15);
            this.label6.TabIndex = 29;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.BackColor = System.Drawing.Color.White;
            this.label8.Location = new System.Drawing.Point(244, 204);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(540, 15);
            this.label8.TabIndex = 30;
            // 
            // PhotoTimer
            // 
            this.PhotoTimer.Interval = 1000;
            // 
            // saveFileDialog1
            // 
            this.saveFileDialog1.DefaultExt = "jpg";
            // 
            // Form1
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(916, 530);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.ScreenBox);
            this.Controls.Add(this.panelVideo);
            this.Controls.Add(this.Object_Panel);
            this.Controls.Add(this.Button1P);
            this.Controls.Add(this.ButtonP4);
            this.Controls.Add(this.Button2P);
            this.Controls.Add(this.Button3P);
            this.Controls.Add(this.CategoryBox);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.TextMessage);
            this.Controls.Add(this.FontB);
            this.Controls.Add(this.ColorB);
            this.Controls.Add(this.zoomp);
            this.Controls.Add(this.zoomm);
            this.Controls.Add(this.rotatel);
            this.Controls.Add(this.rotater);
            this.Controls.Add(this.radioButton1);
            this.Controls.Add(this.radioButton2);
            this.Controls.Add(this.Start);
            this.Controls.Add(this.button5);
            this.Controls.Add(this.ClearButton);
            this.Controls.Add(this.Music);
            this.Controls.Add(this.Upload);
            this.Controls.Add(this.Facebookbutton);
            this.Controls.Add(this.menuStrip1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.KeyPreview = true;
            this.MainMenuStrip = this.menuStrip1;
            this.MaximizeBox = false;
            this.Name = "Form1";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Postcard Maker";
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Form1_KeyDown);
            this.SizeChanged += new System.EventHandler(this.Form1_SizeChanged);
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ScreenBox)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
