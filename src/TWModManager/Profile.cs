/*
 * Holds one saved set of mod on/off choices, read from a profile file. Load skips blank lines and
 * lines starting with "#", and parses each remaining line as name=bool. It keeps only the names
 * that match a Pack.Filename in ModManager.Packs. If any line fails to parse, the file is renamed
 * aside and Loaded stays false.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;

namespace TWModManager
{
    public class Profile
    {
        private string  _name;
        private string  _filepath;
        private Dictionary<Pack, bool> _mods = new Dictionary<Pack, bool>();
        private bool _loaded;

        public Profile(string profileFilepath)
        {
            _filepath = profileFilepath;
            _loaded = false;
        }

        public void Load()
        {
            try
            {
                // The name comes from the file name without its extension, passed through
                // StripText with "profile_".
                _name = Path.GetFileNameWithoutExtension(_filepath).StripText("profile_");

                var lines = File.ReadAllLines(_filepath);

                foreach (var line in lines)
                {
                    if (!line.StartsWith("#") && !String.IsNullOrEmpty(line))
                    {
                        // A line with no "=" makes keyValue[1] throw. Boolean.Parse accepts "True"
                        // or "False" in any case and throws otherwise. Either way, the whole file
                        // goes to the catch below.
                        var keyValue = line.Split('=');
                        var key = keyValue[0];
                        bool value = Boolean.Parse(keyValue[1]);

                        foreach (Pack pack in ModManager.Packs)
                        {
                            if (pack.Filename == key)
                            {
                                // Dictionary.Add throws if the same pack appears twice, so a
                                // duplicate line also marks the file broken.
                                _mods.Add(pack, value);
                                break;
                            }
                        }
                    }
                }

                _loaded = true;
            }
            catch
            {
                // If we can't load the profile, delete the profile.
                if (File.Exists(_filepath))
                {
                    // Overwrites any earlier .broken copy, then deletes the profile. Entries
                    // already added to Mods remain.
                    File.Copy(_filepath, _filepath + ".broken", true);
                    File.Delete(_filepath);
                }
            }
        }

        public string Name { get { return _name; } set { _name = value; } }
        public string Filepath { get { return _filepath; } set { _filepath = value; } }
        public Dictionary<Pack, bool> Mods { get { return _mods; } set { _mods = value; } }
        public bool Loaded { get { return _loaded; } }
    }
}
