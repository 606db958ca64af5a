/*
 * Keeps the loaded packs and a reference to the form's mod ListView, and turns that list's check
 * boxes into a name-to-enabled map that UserScript.Write reads. SetModListControl must run before
 * Mods is read.
 */
using System.Collections.Generic;
using System.Windows.Forms;

namespace TWModManager
{
    public class Conflict
    {
        private string _packName;
        private string _file;

        public Conflict(string packName, string file)
        {
            _packName = packName;
            _file = file;
        }

        public string PackName          { get { return _packName; } }
        public string File              { get { return _file; } }
    }

    public static class ModManager
    {
        private static ListView _modListControl;
        private static List<Pack> _packs;

        static ModManager()
        {
            _packs = new List<Pack>();
        }

        public static void SetModListControl(ListView control)
        {
            _modListControl = control;
        }

        public static List<Pack>    Packs       { get { return _packs; }  set { _packs = value; } }

        /// <summary>
        /// Rebuilt from the ListView on each read, keyed by each item's Name. Dictionary.Add throws
        /// if two items share a Name, and the loop throws if no control has been set.
        /// </summary>
        public static Dictionary<string, bool> Mods
        {
            get
            {
                Dictionary<string, bool> mods = new Dictionary<string, bool>();
                foreach (ListViewItem item in _modListControl.Items)
                {
                    mods.Add(item.Name, item.Checked);
                }
                return mods;
            }
        }

        /// <summary>
        /// A linear scan using ordinal, case-sensitive string equality on Filename; returns the
        /// first match, or null when nothing matches.
        /// </summary>
        public static Pack GetPack (string modName)
        {
            foreach (Pack p  in _packs)
            {
                if (p.Filename == modName)
                    return p;
            }

            return null;
        }
    }
}
