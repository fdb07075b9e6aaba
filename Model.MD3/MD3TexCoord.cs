/*
 * Two floats, 8 bytes, read and written in order. MD3Surface keeps one per vertex.
 */
using System.IO;

namespace Model.MD3
{
    public class MD3TexCoord
    {
        public float[] st { get; set; } // float[2]

        public int GetFileSize()
        {
            return 8;
        }

        public MD3TexCoord()
        {
            st = new float[2];
        }

        public MD3TexCoord(BinaryReader br)
        {
            st = new float[2];
            st[0] = br.ReadSingle();
            st[1] = br.ReadSingle();
        }

        public void Save(BinaryWriter bw)
        {
            bw.Write(st[0]);
            bw.Write(st[1]);
        }

        /// <summary>
        /// Float formatting follows the current culture.
        /// </summary>
        public override string ToString()
        {
            return st[0] + ", " + st[1];
        }
    }
}
