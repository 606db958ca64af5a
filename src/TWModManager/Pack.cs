/*
 * Reads the header and file index of a .pack archive and can overwrite the archive's type field in
 * place. The Pack constructor reads only the header to classify the pack. Mod-type packs are never
 * vanilla, Movie-type packs are vanilla only if their file name is in the current game's Packs
 * list, and every other type counts as vanilla. The file index is read only for non-vanilla packs,
 * so FileList is null for vanilla ones. ConvertToMod and ConvertToMovie rewrite the 4-byte type
 * integer at offset 4.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Text;

namespace TWModManager
{
    /// <summary>
    /// Each member's value is the integer stored at bytes 4–7 of a pack header. ReadHeader rejects
    /// any value not listed here.
    /// </summary>
    public enum PackType
    {
        BootX = 64,
        Shader2 = 65,
        Shader1 = 66,
        Mod = 3,
        Boot = 0,
        Release = 1,
        Patch = 2,
        Movie = 4,
        Sound = 17,
        Music = 18,
        Sound1 = 23,
        Music1 = 24
    }

    /// <summary>
    /// Holds the values ReadHeader extracts from a pack header.
    /// </summary>
    public class PackHeader
    {
        private PackType _packType;
        private long _dataStart;
        private long _fileCount;

        public PackHeader() { }

        public PackType PackType    { get { return _packType;} set {_packType = value; } }
        public long DataStart       { get { return _dataStart; } set { _dataStart = value; } }
        public long FileCount       { get { return _fileCount; } set { _fileCount = value; } }
    }

    public class Pack
    {
        private string _filename;
        private string _filePath;
        private PackType _packType;
        private bool _isVanilla;
        private List<string> _fileList;
        private List<Conflict> _conflicts;
        private string _worstConflict;
        private Bitmap _icon;

        public Pack(string filePath, Bitmap icon = null)
        {
            _filename = Path.GetFileName(filePath);
            _filePath = filePath;

            using (BinaryReader reader = new BinaryReader(new FileStream(_filePath, FileMode.Open, FileAccess.Read), Encoding.ASCII))
            {
                _packType = ReadHeader(reader).PackType;
            }

            // determine if vanilla pack
            _isVanilla = true;
            if (_packType == PackType.Mod)
            {
                _isVanilla = false;
            }
            else if (_packType == PackType.Movie)
            {
                // some mods are defined as movie packs
                if (!Games.CurrentGame.Packs.Contains(_filename))
                {
                    _isVanilla = false;
                }
            }

            if (_isVanilla == false)
            {
                _fileList = ReadContents();
            }

            _conflicts = new List<Conflict>();
            _icon = icon;
        }

        public string       Filename       { get { return _filename; } }
        public string       FilePath       { get { return _filePath; } }
        public PackType     PackType       { get { return _packType; } }
        public bool         IsVanilla      { get { return _isVanilla; } }
        public List<string> FileList       { get { return _fileList; } }
        public List<Conflict> Conflicts    { get { return _conflicts; } set { _conflicts = value; } }
        public string       WorstConflict  { get { return _worstConflict; } set { _worstConflict = value; } }
        public Bitmap       Icon           { get { return _icon; } }

        /// <summary>
        /// Layout as read: bytes 0–3 are read past, 4–7 hold the type, 8–11 the manifest string
        /// count, 12–15 the manifest size, 16–19 the file count, 20–23 the index size and 24–27 are
        /// skipped. DataStart is 28 plus the index size plus the manifest size, so an index of 1000
        /// and a manifest of 50 give 1078. The reader is left just past the manifest strings, which
        /// is where ReadContents expects the first index entry.
        /// </summary>
        public PackHeader ReadHeader(BinaryReader reader)
        {
            PackHeader header = new PackHeader();

            string magicNumber = new string(reader.ReadChars(4));
            int typeNumber = reader.ReadInt32();

            bool found = false;
            // Checking against the defined values makes an unknown type throw
            // InvalidDataException, instead of being cast to an unnamed enum value.
            foreach (PackType type in Enum.GetValues(typeof(PackType)))
            {
                if (typeNumber == (int)type)
                {
                    found = true;
                    break;
                }
            }

            if (!found)
                throw new InvalidDataException("Unknown pack type " + typeNumber);


            header.PackType = (PackType)typeNumber;

            int manifestCount = reader.ReadInt32();
            int manifestSize = reader.ReadInt32();

            reader.BaseStream.Seek(16, SeekOrigin.Begin);
            header.FileCount = reader.ReadUInt32();
            uint packedDataSize = reader.ReadUInt32();
            header.DataStart = 28u + packedDataSize;
            reader.ReadUInt32();

            reader.BaseStream.Seek(28, SeekOrigin.Begin);
            // The manifest strings vary in length, so they have to be read one by one to reach the
            // end of the manifest.
            for (int i = 0; i < manifestCount; ++i)
                ReadZeroTerminatedAscii(reader);

            header.DataStart += manifestSize;

            return header;
        }

        /// <summary>
        /// Opens its own stream and calls ReadHeader to position it. Each index entry is a 4-byte
        /// value, then 8 more bytes for Shader1, Shader2 and BootX packs, then a zero-terminated
        /// name. Backslashes are turned into the platform separator. A truncated file throws
        /// EndOfStreamException.
        /// </summary>
        public List<string> ReadContents()
        {
            List<string> files = new List<string>();

            using (BinaryReader reader = new BinaryReader(new FileStream(_filePath, FileMode.Open, FileAccess.Read), Encoding.ASCII))
            {
                PackHeader header = ReadHeader(reader);

                for (int i = 0; i < header.FileCount; ++i)
                {
                    reader.ReadUInt32();

                    switch (header.PackType)
                    {
                        case PackType.Shader1:
                        case PackType.Shader2:
                        case PackType.BootX:
                            reader.ReadInt64();
                            break;
                        default:
                            break;
                    }

                    string fileName = ReadZeroTerminatedAscii(reader);
                    fileName = fileName.Replace('\\', Path.DirectorySeparatorChar);
                    files.Add(fileName);
                }
            }
            return files;
        }


        /// <summary>
        /// Each byte is cast straight to a char, so bytes above 127 become Latin-1 characters. The
        /// terminating zero is consumed but not returned. A stream that ends before a zero throws.
        /// </summary>
        private static string ReadZeroTerminatedAscii(BinaryReader reader)
        {
            StringBuilder sb = new StringBuilder();

            for (byte b = reader.ReadByte(); b != 0; b = reader.ReadByte())
                sb.Append((char)b);

            return sb.ToString();
        }

        /// <summary>
        /// File.OpenWrite does not truncate, so only bytes 4–7 change and the rest of the archive
        /// is kept. On failure, complete holds the exception message and the result is false.
        /// IsVanilla and FileList are not recomputed.
        /// </summary>
        public bool ConvertToMod(out string complete)
        {
            bool success = true;
            complete = "";

            try
            {
                using (FileStream pack = File.OpenWrite(_filePath))
                {
                    using (BinaryWriter writer = new BinaryWriter(pack))
                    {
                        writer.Seek(4, SeekOrigin.Begin);
                        writer.Write((int)PackType.Mod);
                    }
                }
            }
            catch (Exception ex)
            {
                complete = ex.Message;
                success = false;
            }

            _packType = PackType.Mod;
            return success;
        }

        /// <summary>
        /// Works like ConvertToMod but writes the Movie value.
        /// </summary>
        public bool ConvertToMovie(out string complete)
        {
            bool success = true;
            complete = "";

            try
            {
                using (FileStream pack = File.OpenWrite(_filePath))
                {
                    using (BinaryWriter writer = new BinaryWriter(pack))
                    {
                        writer.Seek(4, SeekOrigin.Begin);
                        writer.Write((int)PackType.Movie);
                    }
                }
            }
            catch (Exception ex)
            {
                complete = ex.Message;
                success = false;
            }

            _packType = PackType.Movie;
            return success;
        }
    }
}
