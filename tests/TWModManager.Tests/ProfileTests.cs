/*
 * Checks saving, loading and deleting profiles of mod checks, through the form and through the
 * Profiles class. The constructor runs before every test, installing NTW with guard.pack and
 * cavalry.pack and opening the form, so each test starts with two listed mods.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using TWModManager;
using Xunit;

namespace TWModManager.Tests
{
    public class ProfileTests : Fixture
    {
        private ListView _mods;
        private ComboBox _profiles;

        public ProfileTests()
        {
            string napoleon = InstallGame("NTW");
            WritePack(napoleon, "guard.pack", 3, "db\\guard");
            WritePack(napoleon, "cavalry.pack", 3, "db\\cavalry");
            WriteSettings("GamePath:NTW=" + napoleon);
            Start();
            _mods = Find<ListView>("listViewMods");
            _profiles = Find<ComboBox>("comboBoxProfiles");
        }

        private bool[] Checks()
        {
            return _mods.Items.Cast<ListViewItem>().Select(item => item.Checked).ToArray();
        }

        [Fact]
        public void SavedChecksComeBackOnLoad()
        {
            // Only the second mod is checked at save time, so loading must bring back false, true
            // whatever is changed afterwards.
            _mods.Items[1].Checked = true;
            _profiles.Text = "campaign";
            Find<Button>("buttonSaveProfile").PerformClick();
            Assert.Equal(new object[] { "campaign" }, _profiles.Items.Cast<object>());

            // Both checks are flipped so the load has something to undo.
            _mods.Items[0].Checked = true;
            _mods.Items[1].Checked = false;
            Find<Button>("buttonLoadProfile").PerformClick();

            Assert.Equal(new[] { false, true }, Checks());
        }

        [Fact]
        public void EmptyNameIsRefused()
        {
            // An empty name returns false and writes no file into the profiles folder.
            Assert.False(Profiles.CreateProfile(""));
            Assert.Empty(Directory.GetFiles(Profiles.ProfilesFolder));
        }

        [Fact]
        public void DeleteRemovesTheFileAndTheEntry()
        {
            _profiles.Text = "campaign";
            Find<Button>("buttonSaveProfile").PerformClick();
            _profiles.Text = "campaign";
            Find<Button>("buttonDeleteProfile").PerformClick();

            Assert.Empty(_profiles.Items);
            Assert.Empty(Profiles.List);
            Assert.Empty(Directory.GetFiles(Profiles.ProfilesFolder));
        }

        [Fact]
        public void BrokenProfileFileIsSetAsideAndNotListed()
        {
            // A profile file whose text is not accepted: saving another profile must leave it out
            // of the list and rename it with a .broken suffix.
            string broken = Path.Combine(Profiles.ProfilesFolder, "profile_broken.mmp");
            File.WriteAllText(broken, "guard.pack\n");
            _profiles.Text = "campaign";
            Find<Button>("buttonSaveProfile").PerformClick();

            Assert.Equal(new object[] { "campaign" }, _profiles.Items.Cast<object>());
            Assert.False(File.Exists(broken));
            Assert.True(File.Exists(broken + ".broken"));
        }
    }
}
