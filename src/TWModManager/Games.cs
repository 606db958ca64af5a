/*
 * Holds the fixed set of supported games and which one is currently selected. The static
 * constructor builds one Game per key from several strings, an .exe file name, a script file name,
 * a LaunchType, a ManifestType and a list of .pack file names, and publishes the dictionary only
 * after every entry has been added. Settings.Load writes saved paths into these same Game objects
 * and sets CurrentGame. Settings.Write and UserScript.Write read them back out, so every caller
 * shares one set of instances through the static members.
 */
using System.Collections.Generic;
using System.Linq;

namespace TWModManager
{
    /// <summary>
    /// Chosen per game in the static constructor: WH2TW, WHTW, ATW and R2TW are built with
    /// Registry, while S2TW, NTW and ETW are built with Userscript.
    /// </summary>
    public enum LaunchType
    {
        Userscript,
        Registry
    }

    /// <summary>
    /// WH2TW, WHTW, ATW, R2TW and S2TW are built with File; NTW and ETW are built with Code.
    /// </summary>
    public enum ManifestType
    {
        Code,
        File
    }

    public static class Games
    {
        /// <summary>
        /// Null until Settings.Load finds a LastGame line or a caller assigns CurrentGame.
        /// Settings.Write and UserScript.Write dereference it, so it must be set before either of
        /// them runs.
        /// </summary>
        private static Game _currentGame;
        /// <summary>
        /// Keyed by the same short code that each entry passes as its third constructor argument.
        /// Settings.Load resolves a saved LastGame value through this dictionary's indexer. If a
        /// key ever differed from the Acronym that Settings.Write saves, that lookup would throw,
        /// and Load's catch would then delete the settings file.
        /// </summary>
        private static Dictionary<string, Game> _games;

        /// <summary>
        /// Runs once, before Games is first used. Dictionary.Add throws on a repeated key, and an
        /// exception thrown here resurfaces as a TypeInitializationException on every later access
        /// to Games, so each key must be unique.
        /// </summary>
        static Games()
        {
            // Filled as a local and assigned to _games only at the end, so readers of _games never
            // see a half-built dictionary.
            Dictionary<string, Game> games = new Dictionary<string, Game>();

            // Here and in every entry below, the key and the third argument are the same string.
            // The last argument is that game's fixed list of .pack file names, kept in the order
            // written.
            games.Add("WH2TW", new Game("Total War: Warhammer II", "Warhammer2", "WH2TW", "Warhammer2.exe", "594570", "user.script.txt", LaunchType.Registry, ManifestType.File,
                    new List<string>
                    {
                        "audio.pack", "audio_2.pack", "audio_bm.pack", "audio_br.pack", "audio_lu.pack", "audio_lu2.pack", "audio_m.pack",
                        "audio_we.pack", "audio_we_m.pack", "boot.pack", "campaign_variants.pack", "campaign_variants_2.pack", "data.pack",
                        "data_1.pack", "data_2.pack", "data_bm.pack", "data_we.pack", "local_en.pack", "local_en_2.pack", "local_en_bm.pack",
                        "local_en_br.pack", "local_en_lu.pack", "local_en_lu2.pack", "local_en_we.pack", "models.pack", "models_2.pack", "models2.pack",
                        "models2_2.pack", "movies.pack", "movies_2.pack", "shaders.pack", "terrain.pack", "terrain_2.pack", "terrain10.pack",
                        "terrain10_2.pack", "terrain11.pack", "terrain11_2.pack", "terrain12.pack", "terrain12_2.pack", "terrain2.pack", "terrain2_2.pack",
                        "terrain3.pack", "terrain3_2.pack", "terrain4.pack", "terrain4_2.pack", "terrain5.pack", "terrain5_2.pack", "terrain6.pack",
                        "terrain6_2.pack", "terrain7.pack", "terrain7_2.pack", "terrain8_2.pack", "terrain9_2.pack", "variants.pack", "variants_2.pack",
                        "variants_dds.pack", "variants_dds_2.pack", "variants_dds2.pack", "variants_dds2_2.pack"
                    }));

            games.Add("WHTW", new Game("Total War: Warhammer", "Warhammer", "WHTW", "Warhammer.exe", "364360", "user.script.txt", LaunchType.Registry, ManifestType.File,
                    new List<string>
                    {
                        "boot.pack",
                        "data.pack",
                        "data_bl.pack",
                        "data_bm.pack",
                        "data_ch.pack",
                        "data_m.pack",
                        "data_we.pack",
                        "data_we_m.pack",
                        "local_en.pack",
                        "local_en_bl.pack",
                        "local_en_bm.pack",
                        "local_en_we.pack",
                        "models.pack",
                        "models_bm.pack",
                        "movies.pack",
                        "shaders.pack",
                        "shaders_bl.pack",
                        "terrain.pack",
                        "terrain_bm.pack",
                        "terrain2.pack",
                        "terrain2_bm.pack",
                        "terrain3.pack",
                        "terrain4.pack",
                        "terrain5.pack",
                        "terrain6.pack",
                        "terrain7.pack",
                        "variants.pack",
                        "variants_bl.pack",
                        "variants_dds.pack",
                        "variants_dds_bl.pack"
                    }));

            games.Add("ATW", new Game("Total War: Attila", "Attila", "ATW", "Attila.exe", "325610", "user.script.txt", LaunchType.Registry, ManifestType.File,
                    new List<string>
                    {
                        "belisarius.pack",
                        "boot.pack",
                        "charlemagne.pack",
                        "data.pack",
                        "local_en.pack",
                        "local_en_shared_rome2.pack",
                        "models.pack",
                        "models2.pack",
                        "models3.pack",
                        "movies.pack",
                        "music.pack",
                        "music_en.pack",
                        "music_en_shared_rome2.pack",
                        "music_rome2.pack",
                        "sound.pack",
                        "terrain.pack",
                        "terrain2.pack",
                        "tiles.pack",
                        "tiles2.pack",
                        "tiles3.pack",
                        "tiles4.pack"
                    }));

            games.Add("R2TW", new Game("Total War: Rome II", "Rome2", "R2TW", "Rome2.exe", "214950", "user.script.txt", LaunchType.Registry, ManifestType.File,
                    new List<string>
                    {
                        "boot.pack",
                        "data.pack",
                        "data_rome2.pack",
                        "local_en.pack",
                        "local_en_rome2.pack",
                        "models.pack",
                        "models_rome2.pack",
                        "models2.pack",
                        "models2_rome2.pack",
                        "movies.pack",
                        "movies_rome2.pack",
                        "music.pack",
                        "music_en.pack",
                        "music_en_rome2.pack",
                        "music_rome2.pack",
                        "sound.pack",
                        "sound_rome2.pack",
                        "terrain.pack",
                        "terrain_rome2.pack",
                        "terrain2.pack",
                        "terrain2_rome2.pack",
                        "tiles.pack",
                        "tiles_rome2.pack",
                        "tiles2.pack",
                        "tiles2_rome2.pack",
                        "tiles3.pack",
                        "tiles3_rome2.pack",
                        "tiles4.pack",
                        "tiles4_rome2.pack"
                    }));

            // From this entry on, the games pass LaunchType.Userscript instead of Registry.
            games.Add("S2TW", new Game("Total War: Shogun 2", "Shogun2", "S2TW", "Shogun2.exe", "34330", "user.script.txt", LaunchType.Userscript, ManifestType.File,
                    new List<string>
                    {
                        "boot.pack",
                        "bp_orig.pack",
                        "data.pack",
                        "data_fots.pack",
                        "local_en.pack",
                        "models.pack",
                        "models2.pack",
                        "movies.pack",
                        "movies2.pack",
                        "movies_fots.pack",
                        "shaders.pack",
                        "sound.pack",
                        "terrain.pack"
                    }));

            // The first entry built with ManifestType.Code; ETW below is the only other one.
            games.Add("NTW", new Game("Napoleon: Total War", "Napoleon", "NTW", "Napoleon.exe", "34030", "user.script.txt", LaunchType.Userscript, ManifestType.Code,
                    new List<string>
                    {
                        "battleterrain.pack",
                        "boot.pack",
                        "buildings.pack",
                        "data.pack",
                        "local_en.pack",
                        "local_en_patch.pack",
                        "media.pack",
                        "patch.pack",
                        "patch2.pack",
                        "patch3.pack",
                        "patch4.pack",
                        "patch5.pack",
                        "patch6.pack",
                        "patch7.pack",
                        "patch_media.pack",
                        "patch_media2.pack",
                        "rigidmodels.pack",
                        "sound.pack",
                        "variantmodels.pack",
                        "variantmodels2.pack"
                    }));

            // The only entry whose script file name is not user.script.txt.
            games.Add("ETW", new Game("Empire: Total War", "Empire", "ETW", "Empire.exe", "10500", "user.empire_script.txt", LaunchType.Userscript, ManifestType.Code,
                    new List<string>
                    {
                        "anim.pack",
                        "battlepresets.pack",
                        "battleterrain.pack",
                        "groupformations.pack",
                        "local_en.pack",
                        "main.pack",
                        "models.pack",
                        "movies.pack",
                        "patch.pack",
                        "patch2.pack",
                        "patch3.pack",
                        "patch4.pack",
                        "patch5.pack",
                        "patch_en.pack",
                        "patch_media.pack",
                        "seasurfaces.pack",
                        "sounds.pack",
                        "sounds_animation_triggers.pack",
                        "sounds_campaign.pack",
                        "sounds_music.pack",
                        "sounds_other.pack",
                        "sounds_placeholder.pack",
                        "sounds_sfx.pack",
                        "sound_non_wavefile_data.pack",
                        "subtitles.pack",
                        "supertexture.pack",
                        "terrain_templates.pack",
                        "testdata.pack",
                        "ui.pack",
                        "ui_movies.pack",
                        "voices.pack"
                    }));

            // Publishes the finished dictionary, which Dictionary and List both read.
            _games = games;
        }

        /// <summary>
        /// A plain setter with no validation, so null, or a Game that is not in the dictionary, is
        /// accepted as it is.
        /// </summary>
        public static Game CurrentGame              { get { return _currentGame; }  set { _currentGame = value;} }
        /// <summary>
        /// Returns the live dictionary rather than a copy, so a caller that adds or removes entries
        /// changes the catalogue for every other user of Games.
        /// </summary>
        public static Dictionary<string, Game> Dictionary  { get { return _games; } }
        /// <summary>
        /// Builds a new List from the dictionary's values on every call. Adding to or removing from
        /// the result leaves the catalogue untouched, but the Game objects inside it are the shared
        /// instances. Settings.Load sets GamePath on those instances, and Settings.Write reads
        /// GamePath from them.
        /// </summary>
        public static List<Game> List               { get { return _games.Values.ToList(); } }
    }
}
