/*
 * Builds the main window around shared static state. The constructor reads the settings, works out
 * which games are installed, adds one toolbar button per game and opens the current game.
 * SwitchGame sets Games.CurrentGame before LoadMods and LoadProfiles, which both read it. LoadMods
 * rebuilds ModManager.Packs from the game's data folder, finds file conflicts between packs and
 * refills the mod list. Each list item's key is a pack filename, and the selection, conversion and
 * profile handlers use that key to find the pack again.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using TWModManager.Properties;

namespace TWModManager
{
    public partial class FormMain : Form
    {
        public FormMain()
        {
            InitializeComponent();
            ModManager.SetModListControl(listViewMods);

            // Settings are read before the loop, so any game folders and current game they hold
            // are in place before a folder is searched for.
            Settings.Load();

            foreach (Game game in Games.List)
            {
                if (String.IsNullOrEmpty(game.GamePath))
                    game.GamePath = game.GetGameDirectory();

                // A game counts as installed only when its folder holds its Exe; a stored folder
                // without it leaves the button disabled.
                game.Installed = !String.IsNullOrEmpty(game.GamePath) && File.Exists(Path.Combine(game.GamePath, game.Exe));

                // The image is the resource named after the lowercased ShortName, and the Tag
                // gives buttonGame_Click the Game back.
                ToolStripButton button = new ToolStripButton(null, (Bitmap)Resources.ResourceManager.GetObject(game.ShortName.ToLower()), buttonGame_Click);
                button.ToolTipText = game.Name;
                button.Enabled = game.Installed;
                button.Tag = game;
                toolStripGames.Items.Add(button);
            }

            // A missing or uninstalled current game falls back to the first installed one in list
            // order, or to null when none is.
            if (Games.CurrentGame == null || !Games.CurrentGame.Installed)
                Games.CurrentGame = Games.List.FirstOrDefault(game => game.Installed);

            // Setting Checked to true raises CheckedChanged, which loads the mods at once when a
            // game is already current.
            if (Settings.Loaded)
            {
                Height = Settings.FormHeight;
                checkBoxShowMoviePacks.Checked = Settings.ShowMoviePacks;
            }

            if (Games.CurrentGame != null)
                SwitchGame(Games.CurrentGame);
        }

        private void SwitchGame(Game game)
        {
            // Set first, because LoadMods and LoadProfiles take the game from Games.CurrentGame,
            // not from the parameter.
            Games.CurrentGame = game;
            Icon = (Icon)Resources.ResourceManager.GetObject(game.ShortName.ToLower() + "_icon");
            Text = "TW Mod Manager - " + game.Name;

            LoadMods();
            LoadProfiles();
        }

        private void LoadMods()
        {
            Game game = Games.CurrentGame;
            if (game.ManifestType == ManifestType.File && File.Exists(Path.Combine(game.DataPath, "manifest.txt")))
                game.ReadAppManifest();

            // A new list on each call, filled in path order; an icon is the PNG beside the pack,
            // so lords.pack shows lords.png.
            ModManager.Packs = new List<Pack>();
            foreach (string packPath in Directory.GetFiles(game.DataPath, "*.pack").OrderBy(path => path))
            {
                string iconPath = Path.ChangeExtension(packPath, ".png");
                try
                {
                    Pack pack = new Pack(packPath, File.Exists(iconPath) ? new Bitmap(iconPath) : null);
                    if (!pack.IsVanilla)
                        ModManager.Packs.Add(pack);
                }
                catch (InvalidDataException)
                {
                    // not a pack that can be read: leave it out
                }
            }

            // two mods conflict on each file that both hold
            foreach (Pack pack in ModManager.Packs)
            {
                // Each pair is visited both ways: if a.pack and b.pack both hold db\x, each
                // records a conflict with the other. Hidden movie packs take part too.
                foreach (Pack other in ModManager.Packs.Where(other => other != pack))
                {
                    foreach (string file in pack.FileList.Intersect(other.FileList))
                        pack.Conflicts.Add(new Conflict(other.Filename, file));
                }
                // The pack named in the most conflicts wins. For example, three files shared with
                // B and one with C gives B. On a tie, the first group in conflict order wins, and
                // a pack with no conflicts gets an empty string.
                pack.WorstConflict = pack.Conflicts.GroupBy(conflict => conflict.PackName).OrderByDescending(group => group.Count()).Select(group => group.Key).FirstOrDefault() ?? "";
            }

            // The old selection goes with the old items, so its conflicts and picture are cleared
            // too.
            listViewMods.Items.Clear();
            listViewConflicts.Items.Clear();
            pictureBoxMod.Image = null;
            foreach (Pack pack in ModManager.Packs)
            {
                if (pack.PackType != PackType.Movie || checkBoxShowMoviePacks.Checked)
                {
                    // Image index -1 means no image.
                    ListViewItem item = listViewMods.Items.Add(pack.Filename, pack.Filename, -1);
                    item.SubItems.Add(pack.PackType.ToString());
                    item.SubItems.Add(pack.WorstConflict);
                }
            }
        }

        private void LoadProfiles()
        {
            Profiles.ProfilesFolder = Path.Combine(Games.CurrentGame.AppDataPath, "mod_manager_profiles");
            Directory.CreateDirectory(Profiles.ProfilesFolder);

            Profiles.List = new List<Profile>();
            Profiles.LoadAll();

            comboBoxProfiles.Items.Clear();
            foreach (Profile profile in Profiles.List)
                comboBoxProfiles.Items.Add(profile.Name);
        }

        private void ConvertSelectedPack(bool toMovie)
        {
            if (listViewMods.SelectedItems.Count == 0)
                return;

            Pack pack = ModManager.GetPack(listViewMods.SelectedItems[0].Name);
            string message;
            // The list is reloaded even after a failed conversion, which also clears the
            // selection.
            if (!(toMovie ? pack.ConvertToMovie(out message) : pack.ConvertToMod(out message)))
                MessageBox.Show(message, Text);

            LoadMods();
        }

        private void buttonGame_Click(object sender, EventArgs e)
        {
            SwitchGame((Game)((ToolStripButton)sender).Tag);
        }

        private void listViewMods_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Cleared first because the event also fires when the selection is removed.
            listViewConflicts.Items.Clear();
            pictureBoxMod.Image = null;
            if (listViewMods.SelectedItems.Count == 0)
                return;

            Pack pack = ModManager.GetPack(listViewMods.SelectedItems[0].Name);
            foreach (Conflict conflict in pack.Conflicts)
                listViewConflicts.Items.Add(conflict.PackName).SubItems.Add(conflict.File);
            pictureBoxMod.Image = pack.Icon;
        }

        private void toolStripMenuItemConvertToMod_Click(object sender, EventArgs e)
        {
            ConvertSelectedPack(false);
        }

        private void toolStripMenuItemConvertToMovie_Click(object sender, EventArgs e)
        {
            ConvertSelectedPack(true);
        }

        private void checkBoxShowMoviePacks_CheckedChanged(object sender, EventArgs e)
        {
            // With no game, LoadMods would read a null game.
            if (Games.CurrentGame != null)
                LoadMods();
        }

        private void buttonSaveProfile_Click(object sender, EventArgs e)
        {
            string name = comboBoxProfiles.Text;
            // The message treats a false result as a missing name.
            if (!Profiles.CreateProfile(name))
            {
                MessageBox.Show("Please enter a name for the profile.", Text);
                return;
            }

            LoadProfiles();
            comboBoxProfiles.Text = name;
        }

        private void buttonLoadProfile_Click(object sender, EventArgs e)
        {
            if (Games.CurrentGame == null)
                return;

            Profile profile = Profiles.List.FirstOrDefault(p => p.Name == comboBoxProfiles.Text);
            if (profile == null)
                return;

            foreach (ListViewItem item in listViewMods.Items)
            {
                Pack pack = profile.Mods.Keys.FirstOrDefault(p => p.Filename == item.Name);
                // Mods the profile does not name are unchecked, so guard.pack=True checks
                // guard.pack and unchecks every other listed pack.
                item.Checked = pack != null && profile.Mods[pack];
            }
        }

        private void buttonDeleteProfile_Click(object sender, EventArgs e)
        {
            if (Games.CurrentGame == null)
                return;

            Profiles.DeleteProfile(comboBoxProfiles.Text);
            comboBoxProfiles.Items.Remove(comboBoxProfiles.Text);
            comboBoxProfiles.Text = "";
        }

        private void buttonLaunch_Click(object sender, EventArgs e)
        {
            if (Games.CurrentGame != null)
                Games.CurrentGame.Launch();
        }

        private void FormMain_FormClosing(object sender, FormClosingEventArgs e)
        {
            // With no current game nothing is written, so the settings file is left as it was.
            if (Games.CurrentGame != null)
                Settings.Write(checkBoxShowMoviePacks.Checked, Height);
        }
    }
}
