/*
 * Reads and writes the fixed 108-byte model header field by field in file order. MD3File reads
 * counts and offsets from it, then overwrites them in CalculateOffsets before Save.
 */
using System;
using System.IO;

namespace Model.MD3
{
    public class MD3Header
    {
        public int ident { get; set; }
        public int version { get; set; }
        /// <summary>
        /// Keeps the raw chars read from the file, NUL padding included, so Save writes back
        /// exactly as many chars as were read.
        /// </summary>
        private char[] name { get; set; } // char[64]
        public int flags { get; set; }
        public int numFrames { get; set; }
        public int numTags { get; set; }
        public int numSurfaces { get; set; }
        public int numSkins { get; set; }
        public int offsetFrames { get; set; }
        public int offsetTags { get; set; }
        public int offsetSurfaces { get; set; }
        public int offsetEnd { get; set; }
        public string Name
        {
            get
            {
                // Returns the text before the first NUL, so "abc\0xyz" gives "abc".
                return new string(name).Split('\0')[0];
            }
            set
            {
                // Truncates the value to 64 chars and copies it into the existing array, zeroing
                // the rest so the width never changes. "head" becomes four chars followed by 60
                // NULs. The only constructor fills the array by reading, which the setter relies
                // on.
                char[] tmp = value.ToCharArray(0, value.Length > 64 ? 64 : value.Length);
                for (int i = 0; i < name.Length; ++i)
                {
                    name[i] = (char)0;
                    if(i < tmp.Length)
                    {
                        name[i] = tmp[i];
                    }
                }
            }
        }

        /// <summary>
        /// Eleven Int32 fields plus 64 name bytes: 44 + 64 = 108, which MD3File uses as
        /// offsetFrames.
        /// </summary>
        public int GetFileSize()
        {
            return 0
                + sizeof(int) // ident
                + sizeof(int) // version
                + 1 * 64 // name
                + sizeof(int) // flags
                + sizeof(int) // numFrames
                + sizeof(int) // numTags
                + sizeof(int) // numSurfaces
                + sizeof(int) // numSkins
                + sizeof(int) // offsetFrames
                + sizeof(int) // offsetTags
                + sizeof(int) // offsetSurfaces
                + sizeof(int) // offsetEnd
                ;
        }

        public MD3Header(BinaryReader br)
        {
            ident = br.ReadInt32();
            version = br.ReadInt32();
            name = br.ReadChars(64);
            flags = br.ReadInt32();
            numFrames = br.ReadInt32();
            numTags = br.ReadInt32();
            numSurfaces = br.ReadInt32();
            numSkins = br.ReadInt32();
            offsetFrames = br.ReadInt32();
            offsetTags = br.ReadInt32();
            offsetSurfaces = br.ReadInt32();
            offsetEnd = br.ReadInt32();
        }

        public void Save(BinaryWriter bw)
        {
            bw.Write(ident);
            bw.Write(version);
            // The writer's Latin-1 encoding emits one byte per char, keeping the field at 64
            // bytes.
            bw.Write(name);
            bw.Write(flags);
            bw.Write(numFrames);
            bw.Write(numTags);
            bw.Write(numSurfaces);
            bw.Write(numSkins);
            bw.Write(offsetFrames);
            bw.Write(offsetTags);
            bw.Write(offsetSurfaces);
            bw.Write(offsetEnd);
        }

        public override string ToString()
        {
            return Name;
        }
    }
}
