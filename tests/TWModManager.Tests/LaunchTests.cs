/*
 * Checks what pressing Launch leaves behind: registry values and tmp_args.txt for WH2TW, a user
 * script for NTW, and a run line in the log of the stubbed Steam command. The constructor puts the
 * stubs folder first on PATH and names a per-test log in STEAM_STANDIN_LOG, and SteamLog waits for
 * that log before reading it.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Win32;
using TWModManager;
using Xunit;

namespace TWModManager.Tests
{
    public class LaunchTests : Fixture
    {
        /// <summary>
        /// A fresh temp file per instance; xUnit builds a new instance for every test, so tests
        /// never read each other's log.
        /// </summary>
        private readonly string _steamLog = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".log");

        public LaunchTests()
        {
            // the stand-in for Steam's link, as stubs/start puts it on PATH
            string stubs = AppDomain.CurrentDomain.BaseDirectory;
            // Walks up parent directories from the test binaries until one of them holds a stubs
            // folder.
            while (!Directory.Exists(Path.Combine(stubs, "stubs")))
                stubs = Path.GetDirectoryName(stubs);
            // Prepended with ':' so the stubs folder is searched before any other PATH entry.
            Environment.SetEnvironmentVariable("PATH", Path.Combine(stubs, "stubs") + ":" + Environment.GetEnvironmentVariable("PATH"));
            Environment.SetEnvironmentVariable("STEAM_STANDIN_LOG", _steamLog);
        }

        private string SteamLog()
        {
            // The log may appear after PerformClick returns, so this polls up to 100 times at 100
            // ms, about 10 seconds; if it never appears, ReadAllText throws and the test fails.
            for (int wait = 0; wait < 100 && !File.Exists(_steamLog); wait++)
                Thread.Sleep(100);
            return File.ReadAllText(_steamLog);
        }

        [Fact]
        public void RegistryGameIsLaunchedWithItsModsInTheRegistry()
        {
            string warhammer2 = InstallGame("WH2TW");
            WritePack(warhammer2, "lords.pack", 3, "db\\lords");
            WritePack(warhammer2, "skaven.pack", 3, "db\\skaven");
            WriteSettings("GamePath:WH2TW=" + warhammer2);
            Start();
            Find<ListView>("listViewMods").Items[0].Checked = true;

            Find<Button>("buttonLaunch").PerformClick();

            using (RegistryKey key = Registry.CurrentUser.OpenSubKey(@"Software\The Creative Assembly\Warhammer2"))
            {
                Assert.Equal("true", key.GetValue("LoadOutOfDateMods"));
                // Only lords.pack, the first listed item, was checked, so its value differs from
                // skaven.pack's in the third field.
                Assert.Equal("0|0|1|0", key.OpenSubKey("mods").GetValue("lords.pack"));
                Assert.Equal("0|0|0|0", key.OpenSubKey("mods").GetValue("skaven.pack"));
            }
            Assert.Equal("start_selected_game", File.ReadAllText(Path.Combine(warhammer2, "tmp_args.txt")));
            Assert.Contains("run app 594570 from " + warhammer2, SteamLog());
        }

        [Fact]
        public void UserscriptGameIsLaunchedWithExactlyTheCheckedModsInItsUserScript()
        {
            string napoleon = InstallGame("NTW");
            WritePack(napoleon, "a.pack", 3, "db\\a");
            WritePack(napoleon, "b.pack", 3, "db\\b");
            WritePack(napoleon, "c.pack", 3, "db\\c");
            WriteSettings("GamePath:NTW=" + napoleon);
            Directory.CreateDirectory(Games.Dictionary["NTW"].ScriptPath);
            Start();
            ListView mods = Find<ListView>("listViewMods");
            mods.Items[0].Checked = true;
            mods.Items[2].Checked = true;

            Find<Button>("buttonLaunch").PerformClick();

            // Only the checked a.pack and c.pack appear, one line each in list order; the
            // unchecked b.pack is left out.
            Assert.Equal(new[] { "mod \"a.pack\";", "mod \"c.pack\";" }, File.ReadAllLines(Games.Dictionary["NTW"].UserScriptFilepath));
            Assert.Contains("run app 34030", SteamLog());
        }
    }
}
