/*
 * Reads and writes one 68-byte shader record: a 64-char NUL-padded name followed by shaderIndex as
 * an Int32. The Name property cuts at the first NUL and pads with NULs, like the other records.
 */
using System;
using System.IO;

namespace Model.MD3
{
    public class MD3Shader
    {
        private char[] name { get; set; } // char[64]
        public int shaderIndex { get; set; }
        public string Name
        {
            get
            {
                return new string(name).Split('\0')[0];
            }
            set
            {
                char[] tmp = value.ToCharArray(0, value.Length > 64 ? 64 : value.Length);
                for (int i = 0; i < name.Length; ++i)
                {
                    name[i] = (char)0;
                    if (i < tmp.Length)
                    {
                        name[i] = tmp[i];
                    }
                }
            }
        }

        /// <summary>
        /// 64 + 4 = 68, the same per-shader size MD3Surface checks before reading.
        /// </summary>
        public int GetFileSize()
        {
            return 0
                + 1 * 64
                + sizeof(int)
                ;
        }

        /// <summary>
        /// Allocates the 64-char name so the Name setter has an array to fill and Save writes the
        /// full 64 bytes.
        /// </summary>
        public MD3Shader()
        {
            name = new char[64];
        }

        public MD3Shader(BinaryReader br)
        {
            name = br.ReadChars(64);
            shaderIndex = br.ReadInt32();
        }

        public void Save(BinaryWriter bw)
        {
            bw.Write(name);
            bw.Write(shaderIndex);
        }

        public override string ToString()
        {
            return Name;
        }
    }
}
