/*
 * One 112-byte tag record: a 64-char NUL-padded name, an origin of three floats and a nine-float
 * axis, read and written in that order. The Name property cuts at the first NUL and pads with NULs
 * up to 64 chars.
 */
using System;
using System.IO;

namespace Model.MD3
{
    public class MD3Tag
    {
        private char[] name { get; set; } // char[64]
        public float[] origin { get; set; } // float[3]
        /// <summary>
        /// A flat array of nine floats in file order, so the float[3][3] element [i][j] sits at
        /// index i * 3 + j.
        /// </summary>
        public float[] axis { get; set; } // float[3][3]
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
        /// 64 + 12 + 36 = 112, the per-tag size MD3File multiplies by numTags.
        /// </summary>
        public int GetFileSize()
        {
            return 0
                + 1 * 64
                + sizeof(float) * 3
                + sizeof(float) * 3 * 3
                ;
        }

        /// <summary>
        /// Allocates all three arrays at their file sizes so Save works on a tag that was never
        /// read.
        /// </summary>
        public MD3Tag()
        {
            name = new char[64];
            origin = new float[3];
            axis = new float[9];
        }

        public MD3Tag(BinaryReader br)
        {
            name = br.ReadChars(64);
            origin = new float[3];
            origin[0] = br.ReadSingle();
            origin[1] = br.ReadSingle();
            origin[2] = br.ReadSingle();
            axis = new float[9];
            axis[0] = br.ReadSingle();
            axis[1] = br.ReadSingle();
            axis[2] = br.ReadSingle();
            axis[3] = br.ReadSingle();
            axis[4] = br.ReadSingle();
            axis[5] = br.ReadSingle();
            axis[6] = br.ReadSingle();
            axis[7] = br.ReadSingle();
            axis[8] = br.ReadSingle();
        }

        public void Save(BinaryWriter bw)
        {
            bw.Write(name);
            bw.Write(origin[0]);
            bw.Write(origin[1]);
            bw.Write(origin[2]);
            bw.Write(axis[0]);
            bw.Write(axis[1]);
            bw.Write(axis[2]);
            bw.Write(axis[3]);
            bw.Write(axis[4]);
            bw.Write(axis[5]);
            bw.Write(axis[6]);
            bw.Write(axis[7]);
            bw.Write(axis[8]);
        }

        public override string ToString()
        {
            return Name;
        }
    }
}
