namespace TWModManager
{
    partial class FormMain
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
            this.components = new System.ComponentModel.Container();
            this.toolStripGames = new System.Windows.Forms.ToolStrip();
            this.listViewMods = new System.Windows.Forms.ListView();
            this.columnHeaderMod = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.columnHeaderType = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.columnHeaderConflict = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.contextMenuStripMods = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.toolStripMenuItemConvertToMod = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemConvertToMovie = new System.Windows.Forms.ToolStripMenuItem();
            this.listViewConflicts = new System.Windows.Forms.ListView();
            this.columnHeaderConflictPack = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.columnHeaderConflictFile = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.pictureBoxMod = new System.Windows.Forms.PictureBox();
            this.checkBoxShowMoviePacks = new System.Windows.Forms.CheckBox();
            this.comboBoxProfiles = new System.Windows.Forms.ComboBox();
            this.buttonSaveProfile = new System.Windows.Forms.Button();
            this.buttonLoadProfile = new System.Windows.Forms.Button();
            this.buttonDeleteProfile = new System.Windows.Forms.Button();
            this.buttonLaunch = new System.Windows.Forms.Button();
            this.contextMenuStripMods.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxMod)).BeginInit();
            this.SuspendLayout();
            // 
            // toolStripGames
            // 
            this.toolStripGames.ImageScalingSize = new System.Drawing.Size(32, 32);
            this.toolStripGames.Location = new System.Drawing.Point(0, 0);
            this.toolStripGames.Name = "toolStripGames";
            this.toolStripGames.Size = new System.Drawing.Size(784, 39);
            this.toolStripGames.TabIndex = 0;
            // 
            // listViewMods
            // 
            this.listViewMods.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.listViewMods.CheckBoxes = true;
            this.listViewMods.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeaderMod,
            this.columnHeaderType,
            this.columnHeaderConflict});
            this.listViewMods.ContextMenuStrip = this.contextMenuStripMods;
            this.listViewMods.FullRowSelect = true;
            this.listViewMods.HideSelection = false;
            this.listViewMods.Location = new System.Drawing.Point(12, 42);
            this.listViewMods.MultiSelect = false;
            this.listViewMods.Name = "listViewMods";
            this.listViewMods.Size = new System.Drawing.Size(500, 355);
            this.listViewMods.TabIndex = 1;
            this.listViewMods.UseCompatibleStateImageBehavior = false;
            this.listViewMods.View = System.Windows.Forms.View.Details;
            this.listViewMods.SelectedIndexChanged += new System.EventHandler(this.listViewMods_SelectedIndexChanged);
            // 
            // columnHeaderMod
            // 
            this.columnHeaderMod.Text = "Mod";
            this.columnHeaderMod.Width = 240;
            // 
            // columnHeaderType
            // 
            this.columnHeaderType.Text = "Type";
            this.columnHeaderType.Width = 70;
            // 
            // columnHeaderConflict
            // 
            this.columnHeaderConflict.Text = "Worst conflict";
            this.columnHeaderConflict.Width = 170;
            // 
            // contextMenuStripMods
            // 
            this.contextMenuStripMods.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItemConvertToMod,
            this.toolStripMenuItemConvertToMovie});
            this.contextMenuStripMods.Name = "contextMenuStripMods";
            this.contextMenuStripMods.Size = new System.Drawing.Size(190, 48);
            // 
            // toolStripMenuItemConvertToMod
            // 
            this.toolStripMenuItemConvertToMod.Name = "toolStripMenuItemConvertToMod";
            this.toolStripMenuItemConvertToMod.Size = new System.Drawing.Size(189, 22);
            this.toolStripMenuItemConvertToMod.Text = "Convert to mod pack";
            this.toolStripMenuItemConvertToMod.Click += new System.EventHandler(this.toolStripMenuItemConvertToMod_Click);
            // 
            // toolStripMenuItemConvertToMovie
            // 
            this.toolStripMenuItemConvertToMovie.Name = "toolStripMenuItemConvertToMovie";
            this.toolStripMenuItemConvertToMovie.Size = new System.Drawing.Size(189, 22);
            this.toolStripMenuItemConvertToMovie.Text = "Convert to movie pack";
            this.toolStripMenuItemConvertToMovie.Click += new System.EventHandler(this.toolStripMenuItemConvertToMovie_Click);
            // 
            // listViewConflicts
            // 
            this.listViewConflicts.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.listViewConflicts.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeaderConflictPack,
            this.columnHeaderConflictFile});
            this.listViewConflicts.FullRowSelect = true;
            this.listViewConflicts.Location = new System.Drawing.Point(518, 190);
            this.listViewConflicts.Name = "listViewConflicts";
            this.listViewConflicts.Size = new System.Drawing.Size(254, 207);
            this.listViewConflicts.TabIndex = 2;
            this.listViewConflicts.UseCompatibleStateImageBehavior = false;
            this.listViewConflicts.View = System.Windows.Forms.View.Details;
            // 
            // columnHeaderConflictPack
            // 
            this.columnHeaderConflictPack.Text = "Pack";
            this.columnHeaderConflictPack.Width = 110;
            // 
            // columnHeaderConflictFile
            // 
            this.columnHeaderConflictFile.Text = "File";
            this.columnHeaderConflictFile.Width = 140;
            // 
            // pictureBoxMod
            // 
            this.pictureBoxMod.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.pictureBoxMod.Location = new System.Drawing.Point(518, 42);
            this.pictureBoxMod.Name = "pictureBoxMod";
            this.pictureBoxMod.Size = new System.Drawing.Size(254, 142);
            this.pictureBoxMod.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBoxMod.TabIndex = 3;
            this.pictureBoxMod.TabStop = false;
            // 
            // checkBoxShowMoviePacks
            // 
            this.checkBoxShowMoviePacks.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.checkBoxShowMoviePacks.AutoSize = true;
            this.checkBoxShowMoviePacks.Location = new System.Drawing.Point(12, 409);
            this.checkBoxShowMoviePacks.Name = "checkBoxShowMoviePacks";
            this.checkBoxShowMoviePacks.Size = new System.Drawing.Size(115, 17);
            this.checkBoxShowMoviePacks.TabIndex = 4;
            this.checkBoxShowMoviePacks.Text = "Show movie packs";
            this.checkBoxShowMoviePacks.UseVisualStyleBackColor = true;
            this.checkBoxShowMoviePacks.CheckedChanged += new System.EventHandler(this.checkBoxShowMoviePacks_CheckedChanged);
            // 
            // comboBoxProfiles
            // 
            this.comboBoxProfiles.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.comboBoxProfiles.Location = new System.Drawing.Point(140, 407);
            this.comboBoxProfiles.Name = "comboBoxProfiles";
            this.comboBoxProfiles.Size = new System.Drawing.Size(160, 21);
            this.comboBoxProfiles.TabIndex = 5;
            // 
            // buttonSaveProfile
            // 
            this.buttonSaveProfile.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.buttonSaveProfile.Location = new System.Drawing.Point(306, 405);
            this.buttonSaveProfile.Name = "buttonSaveProfile";
            this.buttonSaveProfile.Size = new System.Drawing.Size(64, 23);
            this.buttonSaveProfile.TabIndex = 6;
            this.buttonSaveProfile.Text = "Save";
            this.buttonSaveProfile.UseVisualStyleBackColor = true;
            this.buttonSaveProfile.Click += new System.EventHandler(this.buttonSaveProfile_Click);
            // 
            // buttonLoadProfile
            // 
            this.buttonLoadProfile.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.buttonLoadProfile.Location = new System.Drawing.Point(376, 405);
            this.buttonLoadProfile.Name = "buttonLoadProfile";
            this.buttonLoadProfile.Size = new System.Drawing.Size(64, 23);
            this.buttonLoadProfile.TabIndex = 7;
            this.buttonLoadProfile.Text = "Load";
            this.buttonLoadProfile.UseVisualStyleBackColor = true;
            this.buttonLoadProfile.Click += new System.EventHandler(this.buttonLoadProfile_Click);
            // 
            // buttonDeleteProfile
            // 
            this.buttonDeleteProfile.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.buttonDeleteProfile.Location = new System.Drawing.Point(446, 405);
            this.buttonDeleteProfile.Name = "buttonDeleteProfile";
            this.buttonDeleteProfile.Size = new System.Drawing.Size(64, 23);
            this.buttonDeleteProfile.TabIndex = 8;
            this.buttonDeleteProfile.Text = "Delete";
            this.buttonDeleteProfile.UseVisualStyleBackColor = true;
            this.buttonDeleteProfile.Click += new System.EventHandler(this.buttonDeleteProfile_Click);
            // 
            // buttonLaunch
            // 
            this.buttonLaunch.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonLaunch.Location = new System.Drawing.Point(672, 405);
            this.buttonLaunch.Name = "buttonLaunch";
            this.buttonLaunch.Size = new System.Drawing.Size(100, 23);
            this.buttonLaunch.TabIndex = 9;
            this.buttonLaunch.Text = "Launch";
            this.buttonLaunch.UseVisualStyleBackColor = true;
            this.buttonLaunch.Click += new System.EventHandler(this.buttonLaunch_Click);
            // 
            // FormMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(784, 440);
            this.Controls.Add(this.buttonLaunch);
            this.Controls.Add(this.buttonDeleteProfile);
            this.Controls.Add(this.buttonLoadProfile);
            this.Controls.Add(this.buttonSaveProfile);
            this.Controls.Add(this.comboBoxProfiles);
            this.Controls.Add(this.checkBoxShowMoviePacks);
            this.Controls.Add(this.pictureBoxMod);
            this.Controls.Add(this.listViewConflicts);
            this.Controls.Add(this.listViewMods);
            this.Controls.Add(this.toolStripGames);
            this.Name = "FormMain";
            this.Text = "TW Mod Manager";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormMain_FormClosing);
            this.contextMenuStripMods.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxMod)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.ToolStrip toolStripGames;
        private System.Windows.Forms.ListView listViewMods;
        private System.Windows.Forms.ColumnHeader columnHeaderMod;
        private System.Windows.Forms.ColumnHeader columnHeaderType;
        private System.Windows.Forms.ColumnHeader columnHeaderConflict;
        private System.Windows.Forms.ContextMenuStrip contextMenuStripMods;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemConvertToMod;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemConvertToMovie;
        private System.Windows.Forms.ListView listViewConflicts;
        private System.Windows.Forms.ColumnHeader columnHeaderConflictPack;
        private System.Windows.Forms.ColumnHeader columnHeaderConflictFile;
        private System.Windows.Forms.PictureBox pictureBoxMod;
        private System.Windows.Forms.CheckBox checkBoxShowMoviePacks;
        private System.Windows.Forms.ComboBox comboBoxProfiles;
        private System.Windows.Forms.Button buttonSaveProfile;
        private System.Windows.Forms.Button buttonLoadProfile;
        private System.Windows.Forms.Button buttonDeleteProfile;
        private System.Windows.Forms.Button buttonLaunch;
    }
}
