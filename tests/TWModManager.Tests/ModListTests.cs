/*
 * Checks what the mod list shows: which packs are left out for each game, how the movie-pack
 * option adds and labels movie packs, the conflict column with the selected mod's conflicts and
 * picture, and conversion from the context menu. Each test installs games and packs through the
 * Fixture helpers, writes settings, opens the form with Start and then reads its controls.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using TWModManager;
using Xunit;

namespace TWModManager.Tests
{
    public class ModListTests : Fixture
    {
        [Fact]
        public void VanillaPacksAndRejectedPacksAreLeftOutWithTheCodedListAndWithTheManifest()
        {
            string napoleon = InstallGame("NTW");
            // Of the four NTW packs only guard.pack is expected in the list: boot.pack,
            // broken.pack and patch_media.pack are all left out.
            WritePack(napoleon, "boot.pack", 0, "settings\\boot");
            WritePack(napoleon, "broken.pack", 99, "db\\broken");
            WritePack(napoleon, "patch_media.pack", 4, "movies\\intro");
            string guard = WritePack(napoleon, "guard.pack", 3, "db\\guard");
            string warhammer2 = InstallGame("WH2TW");
            WritePack(warhammer2, "movies_3.pack", 4, "movies\\intro");
            WritePack(warhammer2, "movies.pack", 4, "movies\\outro");
            // The manifest entry names movies_3.pack, so only movies.pack shows for WH2TW even
            // with ShowMoviePacks on.
            File.WriteAllText(Path.Combine(warhammer2, "data", "manifest.txt"), "movies_3.pack\t64\t1\n");
            WriteSettings("GamePath:NTW=" + napoleon, "GamePath:WH2TW=" + warhammer2, "LastGame=NTW", "ShowMoviePacks=True");

            // a pack that another program is reading loads all the same
            using (File.OpenRead(guard))
                Start();
            Assert.Equal(new[] { "guard.pack" }, Listed(Find<ListView>("listViewMods")));

            // The first game button switches the list to WH2TW, as the next assertion shows.
            Find<ToolStrip>("toolStripGames").Items[0].PerformClick();
            Assert.Equal(new[] { "movies.pack" }, Listed(Find<ListView>("listViewMods")));
        }

        [Fact]
        public void MovieModIsListedOnlyWhenAsked()
        {
            string napoleon = InstallGame("NTW");
            WritePack(napoleon, "guard.pack", 3, "db\\guard");
            WritePack(napoleon, "victory.pack", 4, "movies\\victory");
            WriteSettings("GamePath:NTW=" + napoleon);

            Start();
            ListView mods = Find<ListView>("listViewMods");
            Assert.Equal(new[] { "guard.pack" }, Listed(mods));

            Find<CheckBox>("checkBoxShowMoviePacks").Checked = true;
            Assert.Equal(new[] { "guard.pack", "victory.pack" }, Listed(mods));
            Assert.Equal("Movie", mods.Items[1].SubItems[1].Text);
        }

        [Fact]
        public void EachModShowsItsWorstConflictAndTheSelectedOneItsConflictsAndPicture()
        {
            string napoleon = InstallGame("NTW");
            WritePack(napoleon, "a.pack", 3, "db\\x", "db\\y", "ui\\z");
            WritePack(napoleon, "b.pack", 3, "db\\x", "db\\y");
            WritePack(napoleon, "c.pack", 3, "ui\\z");
            WritePack(napoleon, "d.pack", 3, "ui\\w");
            using (System.Drawing.Bitmap picture = new System.Drawing.Bitmap(4, 4))
                picture.Save(Path.Combine(napoleon, "data", "a.png"), System.Drawing.Imaging.ImageFormat.Png);
            WriteSettings("GamePath:NTW=" + napoleon);

            Start();
            ListView mods = Find<ListView>("listViewMods");
            // The third column holds each mod's worst conflict: a.pack shares x and y with b.pack
            // but only z with c.pack, so it shows b.pack; b.pack and c.pack show a.pack, and
            // d.pack shares nothing and gets an empty cell.
            Assert.Equal(new[] { "b.pack", "a.pack", "a.pack", "" }, mods.Items.Cast<ListViewItem>().Select(item => item.SubItems[2].Text));

            mods.Items[0].Selected = true;
            ListView conflicts = Find<ListView>("listViewConflicts");
            Assert.Equal(new[] { "b.pack db\\x", "b.pack db\\y", "c.pack ui\\z" },
                         conflicts.Items.Cast<ListViewItem>().Select(item => item.Text + " " + item.SubItems[1].Text.Replace('/', '\\')));
            Assert.NotNull(Find<PictureBox>("pictureBoxMod").Image);

            // d.pack has no conflicts and no png beside it, so both the conflicts list and the
            // picture left from a.pack must be cleared.
            mods.Items[3].Selected = true;
            Assert.Empty(conflicts.Items);
            Assert.Null(Find<PictureBox>("pictureBoxMod").Image);
        }

        [Fact]
        public void ConvertedPackIsListedWithItsNewTypeAndAConvertThatCannotWriteSaysWhy()
        {
            string napoleon = InstallGame("NTW");
            string path = WritePack(napoleon, "victory.pack", 4, "movies\\victory");
            WriteSettings("GamePath:NTW=" + napoleon, "ShowMoviePacks=True");

            Start();
            ListView mods = Find<ListView>("listViewMods");
            mods.Items[0].Selected = true;
            // The first context-menu item converts the selected movie pack into a normal mod.
            mods.ContextMenuStrip.Items[0].PerformClick();

            Assert.Equal("Mod", mods.Items[0].SubItems[1].Text);
            // With movie packs hidden, victory.pack is still listed, so the list goes by its new
            // type.
            Find<CheckBox>("checkBoxShowMoviePacks").Checked = false;
            Assert.Equal(new[] { "victory.pack" }, Listed(mods));

            string message;
            // FileShare.None stops the pack from being opened for writing, so the convert must
            // return false and fill message.
            using (new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.None))
                Assert.False(ModManager.GetPack("victory.pack").ConvertToMovie(out message));
            Assert.NotEmpty(message);
        }
    }
}
