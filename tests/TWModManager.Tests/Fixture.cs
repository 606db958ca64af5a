using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using TWModManager;
using Xunit;

// The program's classes are static: the tests run one after another.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace TWModManager.Tests
{
    // Points the application data and Mono's machine registry at a temporary folder before any class of the
    // program reads them, and gives each test a clean start, as a new start of the program would.
    public abstract class Fixture : IDisposable
    {
        /// <summary>
        /// One root for the whole run; each installed game gets its own folder below it.
        /// </summary>
        private static readonly string _root = Path.Combine(Path.GetTempPath(), "twmodmanager-tests-" + Guid.NewGuid().ToString("N"));
        private FormMain _form;

        /// <summary>
        /// A static constructor runs before the first Fixture is made, and so before any test
        /// starts the program.
        /// </summary>
        static Fixture()
        {
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", Path.Combine(_root, "config"));
            Environment.SetEnvironmentVariable("MONO_REGISTRY_PATH", Path.Combine(_root, "registry"));
        }

        protected Fixture()
        {
            // Clears the static state that an earlier test or start left behind.
            foreach (Game game in Games.List)
                game.GamePath = null;
            Games.CurrentGame = null;

            if (Directory.Exists(AppData.Folder))
                Directory.Delete(AppData.Folder, true);
            Directory.CreateDirectory(AppData.Folder);
        }

        public void Dispose()
        {
            if (_form != null)
                _form.Dispose();
        }

        // A game's folder with its Exe and a data folder.
        protected static string InstallGame(string acronym)
        {
            // The Guid folder keeps two installs of the same game apart. Its parent can also serve
            // as a fake Steam root.
            string gamePath = Path.Combine(_root, Guid.NewGuid().ToString("N"), acronym);
            Directory.CreateDirectory(Path.Combine(gamePath, "data"));
            File.WriteAllText(Path.Combine(gamePath, Games.Dictionary[acronym].Exe), "");
            return gamePath;
        }

        // A pack in the layout that Pack reads: header, no pack names, then the file index.
        protected static string WritePack(string gamePath, string name, int packType, params string[] files)
        {
            string path = Path.Combine(gamePath, "data", name);
            using (BinaryWriter writer = new BinaryWriter(File.Create(path), Encoding.ASCII))
            {
                writer.Write(Encoding.ASCII.GetBytes("PFH4"));
                // After the magic come the pack type, the zeroed fields and the file count. Each
                // index entry is a size of 1 followed by the name ending in a NUL byte.
                writer.Write(packType);
                writer.Write(0);
                writer.Write(0);
                writer.Write((uint)files.Length);
                writer.Write(0u);
                writer.Write(0u);
                foreach (string file in files)
                {
                    writer.Write(1u);
                    writer.Write(Encoding.ASCII.GetBytes(file + "\0"));
                }
            }
            return path;
        }

        // Settings keeps what an earlier test read: the lines start from the defaults.
        protected static void WriteSettings(params string[] lines)
        {
            // The given lines come after the defaults.
            File.WriteAllLines(Settings.Filepath, new[] { "ShowMoviePacks=False", "FormHeight=480" }.Concat(lines));
        }

        protected FormMain Start()
        {
            // Only one form at a time stays alive, so its handlers are the only ones that run.
            if (_form != null)
                _form.Dispose();
            _form = new FormMain();
            _form.Show();
            return _form;
        }

        protected T Find<T>(string name) where T : Control
        {
            // Searches nested controls too; a missing name throws.
            return (T)_form.Controls.Find(name, true)[0];
        }

        protected static string[] Listed(ListView list)
        {
            string[] texts = new string[list.Items.Count];
            for (int i = 0; i < texts.Length; i++)
                texts[i] = list.Items[i].Text;
            return texts;
        }
    }
}
