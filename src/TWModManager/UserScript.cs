/*
 * Writes a mod line for each checked ListView item into the current game's user script file, in
 * UTF-16 and replacing the file's contents. When ModManager.Packs is empty, nothing is written and
 * any existing file is left as it is.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;
using System.Text;
using System.Resources;
using Microsoft.Win32;

namespace TWModManager
{
    public static class UserScript
    {
        static UserScript()
        {
        }

        public static void Write()
        {
            int numMods = ModManager.Packs.Count;

            if (numMods > 0)
            {
                using (StreamWriter file = new StreamWriter(Games.CurrentGame.UserScriptFilepath, false, Encoding.Unicode))
                {
                    foreach (KeyValuePair<string, bool> mod in ModManager.Mods)
                    {
                        if (mod.Value)
                            file.WriteLine("mod \"" + mod.Key + "\";");
                    }
                }
            }
        }
    }
}
