/*
 * Static list of the profiles stored in "mod_manager_profiles" under the current game's AppData
 * folder. The static constructor runs on first use and reads Games.CurrentGame at that moment, so
 * the current game must be set first. Switching games later does not change the folder unless
 * ProfilesFolder is reassigned. CreateProfile writes a file, LoadAll reads all files into List,
 * and DeleteProfile removes both the file and its entry.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace TWModManager
{
    public static class Profiles
    {
        private static List<Profile>    _profiles;
        private static string           _profilesFolder;

        static Profiles()
        {
            _profiles = new List<Profile>();
            _profilesFolder = Path.Combine(Games.CurrentGame.AppDataPath, "mod_manager_profiles");

            if (!Directory.Exists(_profilesFolder))
                Directory.CreateDirectory(_profilesFolder);
        }

        /// <summary>
        /// Writes "profile_&lt;name&gt;.mmp" in UTF-16, overwriting any existing file, with one
        /// "key=True/False" line per ModManager.Mods entry; Profile.Load matches those keys against
        /// pack file names. The new profile is not added to List. Returns false for a null or empty
        /// name or on any exception.
        /// </summary>
        public static bool CreateProfile(string profileName)
        {
            try
            {
                if (!String.IsNullOrEmpty(profileName))
                {
                    string profilePath = Path.Combine(_profilesFolder, @"profile_" + profileName + ".mmp");
                    using (StreamWriter file = new StreamWriter(profilePath, false, Encoding.Unicode))
                    {
                        foreach (var pair in ModManager.Mods)
                        {
                            file.WriteLine(pair.Key + "=" + pair.Value.ToString());
                        }
                    }
                    return true;
                }

                return false;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// LoadAll appends to List without clearing it. Files that fail to load are left out, and
        /// Profile.Load has already moved them to .broken.
        /// </summary>
        public static void LoadAll()
        {
            string[] profiles = Directory.GetFiles(_profilesFolder, "profile_*.mmp");

            foreach (string profilepath in profiles)
            {
                Profile profile = new Profile(profilepath);
                profile.Load();
                if (profile.Loaded)
                    _profiles.Add(profile);
            }
        }

        /// <summary>
        /// Removes only the first profile in List with a matching Name; the break right after
        /// Remove stops the foreach before the changed list is enumerated again. An unknown or
        /// empty name does nothing.
        /// </summary>
        public static void DeleteProfile(string profileName)
        {
            if (!String.IsNullOrEmpty(profileName))
            {
                foreach (Profile profile in _profiles)
                {
                    if (profile.Name == profileName)
                    {
                        if (File.Exists(profile.Filepath))
                            File.Delete(profile.Filepath);

                        _profiles.Remove(profile);
                        break;
                    }
                }
            }
        }

        public static List<Profile> List
        {
            get { return _profiles; }
            set { _profiles = value; }
        }

        public static string ProfilesFolder
        {
            get { return _profilesFolder; }
            set { _profilesFolder = value; }
        }
    }
}
