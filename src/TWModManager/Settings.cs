/*
 * Persists per-game install paths, the last selected game, a movie-pack flag and a form height in
 * a line-based key=value text file under AppData.Folder. Load writes GamePath and
 * Games.CurrentGame directly and keeps the other two values in private fields. Write takes those
 * two values as arguments and rewrites the whole file from Games. StripText is the extension both
 * parsing paths use to cut off a known prefix.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace TWModManager
{
    public static class Settings
    {
        private static string _filepath;
        /// <summary>
        /// Set only after a settings file has been read through without an exception; it stays
        /// false when the file is missing or broken.
        /// </summary>
        private static bool _loaded;

        private static bool _showMoviePacks;
        private static int _formHeight;

        static Settings()
        {
            _filepath = Path.Combine(AppData.Folder, @"mod_manager_settings.txt");
            _loaded = false;
        }

        public static void Load()
        {
            try
            {
                if (File.Exists(_filepath))
                {
                    string[] lines = File.ReadAllLines(_filepath);
                    foreach (string line in lines)
                    {
                        // Comment lines starting with # and empty lines are skipped, and a line
                        // with an unrecognised key is ignored without error.
                        if (!line.StartsWith("#") && !String.IsNullOrEmpty(line))
                        {
                            if (line.StartsWith("GamePath:"))
                            {
                                // Each game's prefix is tried against the line, so
                                // GamePath:ATW=abc sets the path abc on the ATW game and on no
                                // other.
                                foreach (Game game in Games.List)
                                {
                                    string gameStart = "GamePath:" + game.Acronym + "=";
                                    if (line.StartsWith(gameStart))
                                    {
                                        game.GamePath = line.StripText (gameStart);
                                    }
                                }
                            }
                            else if (line.StartsWith("LastGame="))
                            {
                                string lastGame = line.StripText( "LastGame=" );
                                // An unknown acronym throws KeyNotFoundException, and the catch
                                // below then moves the file aside.
                                Games.CurrentGame = Games.Dictionary[lastGame];
                            }
                            else if (line.StartsWith("ShowMoviePacks="))
                            {
                                // Boolean.Parse accepts True or False in any letter case; any
                                // other value throws into the catch.
                                _showMoviePacks = Boolean.Parse(line.StripText("ShowMoviePacks="));
                            }
                            else if (line.StartsWith("FormHeight="))
                            {
                                _formHeight = Int32.Parse(line.StripText("FormHeight="));
                            }
                        }
                    }

                    _loaded = true;
                }
            }
            catch
            {
                // If the settings file has been corrupted, delete the broken settings file so the program doesn't crash on launch
                if (File.Exists(_filepath))
                {
                    // Keeps a .broken copy, overwriting any earlier one, before deleting the
                    // original. A failure in Copy or Delete here propagates out of Load.
                    File.Copy(_filepath, _filepath + ".broken", true);
                    File.Delete(_filepath);
                }
            }
        }

        public static void Write(bool showMoviePacks, int formHeight)
        {
            if (File.Exists(_filepath))
            {
                File.Delete(_filepath);
            }

            using (StreamWriter file = new StreamWriter(_filepath))
            {
                foreach (Game game in Games.List)
                {
                    file.WriteLine("GamePath:" + game.Acronym + "=" + game.GamePath);
                }

                // CurrentGame must be set by this point; otherwise this line throws after the
                // GamePath lines are already written, and the using block still closes the file.
                file.WriteLine("LastGame=" + Games.CurrentGame.Acronym);
                file.WriteLine("ShowMoviePacks=" + showMoviePacks.ToString());
                file.WriteLine("FormHeight=" + formHeight.ToString());
            }
        }

        /// <summary>
        /// Checks the trimmed text but cuts from the first occurrence in the untrimmed text, so
        /// leading spaces are dropped as well. For example, "  Key=v" with "Key=" gives IndexOf 2
        /// and Substring(6), which is "v". Text that does not start with the prefix is returned
        /// unchanged.
        /// </summary>
        public static string StripText(this string text, string remove)
        {
            if (text.Trim().StartsWith(remove))
            {
                int index = text.IndexOf(remove);
                if (index >= 0)
                {
                    text = text.Substring(index + remove.Length);
                }
            }
            return text;
        }

        public static string Filepath       { get { return _filepath; }         }
        public static bool Loaded           { get { return _loaded; } }
        public static bool ShowMoviePacks   { get { return _showMoviePacks; } }
        public static int FormHeight        { get { return _formHeight; } }
    }
}
