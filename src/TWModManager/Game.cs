/*
 * Describes one game's identity (names, executable, Steam app ID), its per-user AppData folders,
 * its install folder and its list of vanilla packs. The constructor derives the AppData, script
 * and user-script paths, but GamePath stays unset until a caller assigns it, usually with the
 * result of GetGameDirectory. Launch, ReadAppManifest and DataPath all combine paths with
 * GamePath, so it must be set before any of them is used. ReadAppManifest fills Packs, which Pack
 * uses to decide whether a Movie-type pack is vanilla.
 */
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;

namespace TWModManager
{
    public class Game
    {
        private bool    _installed;         // Whether or not the game is installed on the computer
        private string  _name;              // The full name of the game.
        private string  _shortName;         // The short name of the game. This is used for the game subfolder in AppData.
        private string  _acronym;           // the three-letter acronym for the game.
        private string  _exe;               // The name of the game's executable file.
        private string  _appID;             // The Steam app ID for the game.
        private LaunchType  _launchType;    // How the game is launched.
        private ManifestType _manifestType; // What type of manifest is being used.
        private List<string> _packs;        // List of the games' vanilla packs

        private string      _gamePath;              // Where the game is installed.

        private string      _appDataPath;           // The game's data folder in AppData.
        private string      _scriptPath;            // The game's script folder in AppData.
        private string      _userScriptFilepath;    // The file path of the user's script file.

        public Game(string name, string shortName, string acronym, string exe, string appID,
                    string userScriptFilename, LaunchType launchType, ManifestType manifestType,
                    List<string> packs = null)
        {
            _installed = false;
            _name = name;
            _shortName = shortName;
            _acronym = acronym;
            _exe = exe;
            _appID = appID;
            _launchType = launchType;
            _manifestType = manifestType;
            _packs = packs;

            _appDataPath = Path.Combine(AppData.Folder, _shortName);
            _scriptPath = Path.Combine(_appDataPath, "scripts");
            _userScriptFilepath = Path.Combine(_scriptPath, userScriptFilename);
        }

        /// <summary>
        /// The existence checks, registry paths and launch type are read from Games.CurrentGame,
        /// while the args file and Steam URL use this instance's _gamePath and _appID. The two sets
        /// agree only when this instance is the current game.
        /// </summary>
        public void Launch()
        {
            string exePath = Path.Combine(Games.CurrentGame.GamePath, Games.CurrentGame.Exe);
            string registryPath = "Software\\The Creative Assembly\\" + Games.CurrentGame.ShortName;
            string modRegistryPath = registryPath + "\\mods";

            // The old user script is removed before the executable check, so it is gone even when
            // the game is not found or does not use a user script.
            if (File.Exists(Games.CurrentGame.UserScriptFilepath))
            {
                File.Delete(Games.CurrentGame.UserScriptFilepath);
            }

            // When the executable is missing, the method returns without writing registry values
            // or starting anything, and it reports nothing.
            if (File.Exists(exePath))
            {
                if (Games.CurrentGame.LaunchType == LaunchType.Userscript)
                {
                    UserScript.Write();
                }

                // CreateSubKey opens the key under HKEY_CURRENT_USER, or creates it if it is
                // absent. The flag is written as the string "true", not as a DWORD.
                using (RegistryKey key = Registry.CurrentUser.CreateSubKey(registryPath))
                {
                    key.SetValue("LoadOutOfDateMods", "true");
                }

                // One value is written for each entry in ModManager.Mods, named after its key.
                // Enabled mods get "0|0|1|0" and disabled ones "0|0|0|0", so only the third field
                // differs. Values for mods that are no longer in ModManager.Mods are left in the
                // key.
                using (RegistryKey modsKey = Registry.CurrentUser.CreateSubKey(modRegistryPath))
                {
                    // Write pack entries to registry
                    foreach (KeyValuePair<string, bool> mod in ModManager.Mods)
                    {
                        if (mod.Value == true)
                        {
                            modsKey.SetValue(mod.Key, "0|0|1|0");
                        }
                        else
                        {
                            modsKey.SetValue(mod.Key, "0|0|0|0");
                        }
                    }
                }

                // The file is overwritten with "start_selected_game" on every launch.
                string argsPath = Path.Combine(_gamePath, "tmp_args.txt");
                File.WriteAllText(argsPath, "start_selected_game"); // make sure this file exists to write data into

                ProcessStartInfo gameStart = new ProcessStartInfo();
                gameStart.FileName = "steam://rungameid/" + _appID;
                gameStart.WorkingDirectory = _gamePath;

                Process game = new Process();
                game.StartInfo = gameStart;

                game.Start();
            }
        }

        /// <summary>
        /// Tries the Steam uninstall entry in the 32-bit registry view, then the native view, then
        /// the default Steam library folder. A registry hit is returned without checking for the
        /// executable. The default folder is returned only if Exe exists in it; otherwise the
        /// result is null.
        /// </summary>
        public string GetGameDirectory()
        {
            string installDir = null;

            // try to find it in the registry
            if (String.IsNullOrEmpty(installDir))
            {
                installDir = (string)Registry.GetValue(@"HKEY_LOCAL_MACHINE\SOFTWARE\Wow6432Node\Microsoft\Windows\CurrentVersion\Uninstall\Steam App " + _appID, "InstallLocation", "");
            }
            if (String.IsNullOrEmpty(installDir))
            {
                installDir = (string)Registry.GetValue(@"HKEY_LOCAL_MACHINE\SOFTWARE\Microsoft\Windows\CurrentVersion\Uninstall\Steam App " + _appID, "InstallLocation", "");
            }

            // try the default location for the game
            if (String.IsNullOrEmpty(installDir))
            {
                // FindSteamInstall can return null or "". Both end up as "", and the combined path
                // is then relative, so it is checked against the current directory.
                string steamInstall = FindSteamInstall() ?? "";
                // Colons are removed from the folder name, so a name like "A: B" is looked for as
                // "A B".
                installDir = Path.Combine(steamInstall, "steamapps\\common\\" + _name.Replace(":", ""));
                if (File.Exists(Path.Combine(installDir, Exe)) == false)
                {
                    installDir = null;
                }
            }

            return installDir;
        }

        /// <summary>
        /// Checks the fixed Program Files (x86) location first, then the Valve key in the 32-bit
        /// registry view, then the native view. Registry.GetValue returns null when a key is
        /// missing and "" when only the value is missing, so the result can be null or "".
        /// </summary>
        private string FindSteamInstall()
        {
            string path = null;

            // first check if it's actually in C:\Program Files (x86)
            if (File.Exists(@"C:\Program Files (x86)\Steam\Steam.exe"))
            {
                path = @"C:\Program Files (x86)\Steam";
            }

            // check the registry in case we just got it wrong
            // 64-bit
            if (string.IsNullOrEmpty(path))
            {
                path = (string)Registry.GetValue(@"HKEY_LOCAL_MACHINE\SOFTWARE\Wow6432Node\Valve\Steam", "InstallPath", "");
            }

            // 32-bit
            if (string.IsNullOrEmpty(path))
            {
                path = (string)Registry.GetValue(@"HKEY_LOCAL_MACHINE\SOFTWARE\Valve\Steam", "InstallPath", "");
            }
            return path;
        }

        /// <summary>
        /// Each manifest line is split on tabs, and only its first field, the path, is used. A line
        /// without a tab is treated as a path as a whole. Entries whose extension is exactly
        /// ".pack" (case-sensitive) are kept without their folder, so "data/x.pack\t123" yields
        /// "x.pack". The result replaces Packs.
        /// </summary>
        public List<string> ReadAppManifest()
        {
            List<string> packList = new List<string>();

            string appManifestPath = Path.Combine(_gamePath, @"data/manifest.txt");
            // Throws if the manifest is missing. Packs then keeps its previous value.
            string[] appManifestLines = File.ReadAllLines(appManifestPath);

            foreach (string line in appManifestLines)
            {
                string[] parts = line.Split('\t');
                string fileName = Path.GetFileName(parts[0]);
                string fileExtension = Path.GetExtension(parts[0]);

                if (fileExtension == ".pack")
                {
                    packList.Add(fileName);
                }
            }

            _packs = packList;
            return packList;
        }

        public bool     Installed       { get { return _installed; }                set { _installed = value; } }
        public string   Name            { get { return _name; }                     set { _name = value; } }
        public string   ShortName       { get { return _shortName; }                set { _shortName = value; } }
        public string   Acronym         { get { return _acronym; }                  set { _acronym = value; } }
        public string   Exe             { get { return _exe; }                      set { _exe = value; } }
        public string   GamePath        { get { return _gamePath; }                 set { _gamePath = value; } }
        /// <summary>
        /// Recomputed on each access from _gamePath, so it follows later changes to GamePath.
        /// </summary>
        public string   DataPath        { get { return Path.Combine(_gamePath, "data"); } }
        public string   AppID           { get { return _appID; }                    set { _appID = value; } }
        public string   AppDataPath     { get { return _appDataPath; } }
        public string   ScriptPath      { get { return _scriptPath; } }
        public string   UserScriptFilepath  { get { return _userScriptFilepath; } }
        public LaunchType LaunchType    { get { return _launchType; }               set { _launchType = value; } }
        public ManifestType ManifestType { get { return _manifestType; }            set { _manifestType = value; } }
        public List<string> Packs       { get { return _packs; }                    set { _packs = value; } }
    }
}
