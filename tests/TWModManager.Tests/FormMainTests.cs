/*
 * Drives FormMain through Fixture. Each test lays out game folders, a settings file or registry
 * entries, starts the form, and then checks Games' static state and the form's controls. Because
 * that state outlives each form, tests that change it put it back or clear it before starting
 * again.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Win32;
using TWModManager;
using Xunit;

namespace TWModManager.Tests
{
    public class FormMainTests : Fixture
    {
        /// <summary>
        /// The game's key number is appended to this prefix; under Mono the registry lives in
        /// Fixture's temporary folder.
        /// </summary>
        private const string SteamAppKey = @"SOFTWARE\Wow6432Node\Microsoft\Windows\CurrentVersion\Uninstall\Steam App ";
        private const string SteamKey = @"SOFTWARE\Wow6432Node\Valve\Steam";

        [Fact]
        public void GameFolderFromTheSettingsBecomesCurrentAndOnlyInstalledGamesAreEnabled()
        {
            string napoleon = InstallGame("NTW");
            string warhammer2 = InstallGame("WH2TW");
            // LastGame picks Napoleon even though Warhammer II comes first in the list.
            WriteSettings("GamePath:NTW=" + napoleon, "GamePath:WH2TW=" + warhammer2, "LastGame=NTW");

            FormMain form = Start();

            Assert.Same(Games.Dictionary["NTW"], Games.CurrentGame);
            Assert.Contains("Napoleon: Total War", form.Text);
            Assert.NotNull(form.Icon);
            ToolStripItem[] buttons = Find<ToolStrip>("toolStripGames").Items.Cast<ToolStripItem>().ToArray();
            Assert.Equal(new[] { "Total War: Warhammer II", "Total War: Warhammer", "Total War: Attila", "Total War: Rome II", "Total War: Shogun 2", "Napoleon: Total War", "Empire: Total War" },
                         buttons.Select(button => button.ToolTipText));
            Assert.All(buttons, button => Assert.NotNull(button.Image));
            // Buttons follow Games.List order, so only the first and sixth buttons, Warhammer II
            // and Napoleon, are enabled.
            Assert.Equal(new[] { true, false, false, false, false, true, false }, buttons.Select(button => button.Enabled));
        }

        [Fact]
        public void GameFoundThroughSteamsRegistryEntryOrInSteamsOwnFolderIsInstalled()
        {
            string attila = InstallGame("ATW");
            using (RegistryKey key = Registry.LocalMachine.CreateSubKey(SteamAppKey + "325610"))
                key.SetValue("InstallLocation", attila);
            // InstallGame makes a fresh folder per call, and its parent serves as Steam's folder,
            // with the game under steamapps\common.
            string steam = Path.GetDirectoryName(InstallGame("WH2TW"));
            string warhammer2 = Path.Combine(steam, "steamapps\\common\\Total War Warhammer II");
            Directory.CreateDirectory(Path.Combine(warhammer2, "data"));
            File.WriteAllText(Path.Combine(warhammer2, "Warhammer2.exe"), "");
            using (RegistryKey key = Registry.LocalMachine.CreateSubKey(SteamKey))
                key.SetValue("InstallPath", steam);
            try
            {
                Start();

                Assert.Equal(attila, Games.Dictionary["ATW"].GamePath);
                Assert.Equal(warhammer2, Games.Dictionary["WH2TW"].GamePath);
                // With no settings file, the first installed game in list order becomes current,
                // and Warhammer II comes before Attila.
                Assert.Same(Games.Dictionary["WH2TW"], Games.CurrentGame);
            }
            finally
            {
                // Removed so that later tests do not find these games.
                Registry.LocalMachine.DeleteSubKeyTree(SteamAppKey + "325610");
                Registry.LocalMachine.DeleteSubKeyTree(SteamKey);
            }
        }

        [Fact]
        public void NoInstalledGameOpensAnEmptyWindow()
        {
            FormMain form = Start();

            Assert.Null(Games.CurrentGame);
            Assert.Empty(Find<ListView>("listViewMods").Items);
            Assert.All(Find<ToolStrip>("toolStripGames").Items.Cast<ToolStripItem>(), button => Assert.False(button.Enabled));

            // the buttons that need a game do nothing without one
            foreach (string button in new[] { "buttonLaunch", "buttonLoadProfile", "buttonDeleteProfile" })
                Find<Button>(button).PerformClick();
        }

        [Fact]
        public void SwitchingGameShowsItsModsAndProfiles()
        {
            string warhammer2 = InstallGame("WH2TW");
            string napoleon = InstallGame("NTW");
            WritePack(warhammer2, "lords.pack", 3, "db\\lords");
            WritePack(napoleon, "guard.pack", 3, "db\\guard");
            string profiles = Path.Combine(Games.Dictionary["NTW"].AppDataPath, "mod_manager_profiles");
            Directory.CreateDirectory(profiles);
            // The combo box is expected to show this file as "campaign".
            File.WriteAllText(Path.Combine(profiles, "profile_campaign.mmp"), "guard.pack=True\n");
            WriteSettings("GamePath:WH2TW=" + warhammer2, "GamePath:NTW=" + napoleon);

            FormMain form = Start();
            Assert.Equal(new[] { "lords.pack" }, Listed(Find<ListView>("listViewMods")));
            // The sixth button is Napoleon, as the button order checked above shows.
            Find<ToolStrip>("toolStripGames").Items[5].PerformClick();

            Assert.Same(Games.Dictionary["NTW"], Games.CurrentGame);
            Assert.Contains("Napoleon", form.Text);
            Assert.Equal(new[] { "guard.pack" }, Listed(Find<ListView>("listViewMods")));
            Assert.Equal(profiles, Profiles.ProfilesFolder);
            Assert.Equal(new object[] { "campaign" }, Find<ComboBox>("comboBoxProfiles").Items.Cast<object>());
        }

        [Fact]
        public void SettingsWrittenOnClosingComeBackAtTheNextStart()
        {
            string warhammer2 = InstallGame("WH2TW");
            string napoleon = InstallGame("NTW");
            WriteSettings("GamePath:WH2TW=" + warhammer2, "GamePath:NTW=" + napoleon);

            FormMain form = Start();
            Find<ToolStrip>("toolStripGames").Items[5].PerformClick();
            Find<CheckBox>("checkBoxShowMoviePacks").Checked = true;
            form.Height = 520;
            // Closing writes the settings. Clearing the game and its folder afterwards makes the
            // next start take them from the file alone.
            form.Close();
            Games.CurrentGame = null;
            Games.Dictionary["NTW"].GamePath = null;

            form = Start();

            Assert.Same(Games.Dictionary["NTW"], Games.CurrentGame);
            Assert.Equal(napoleon, Games.Dictionary["NTW"].GamePath);
            Assert.True(Find<CheckBox>("checkBoxShowMoviePacks").Checked);
            Assert.Equal(520, form.Height);
        }

        [Fact]
        public void BrokenSettingsFileIsSetAsideAndTheWindowStillOpens()
        {
            string napoleon = InstallGame("NTW");
            // Appended after the defaults, so this unreadable height follows the default one.
            WriteSettings("GamePath:NTW=" + napoleon, "FormHeight=abc");

            Start();

            // The unreadable file is renamed with a .broken suffix, and a game is still found.
            Assert.True(File.Exists(Settings.Filepath + ".broken"));
            Assert.False(File.Exists(Settings.Filepath));
            Assert.NotNull(Games.CurrentGame);
        }
    }
}
