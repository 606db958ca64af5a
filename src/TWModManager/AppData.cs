using System;
using System.IO;

namespace TWModManager
{
    public static class AppData
    {
        private static string _folder;      // The Creative Assembly's folder in the user's application data, which holds a folder per game.

        static AppData()
        {
            _folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "The Creative Assembly");

            if (!Directory.Exists(_folder))
                Directory.CreateDirectory(_folder);
        }

        public static string Folder         { get { return _folder; } }
    }
}
