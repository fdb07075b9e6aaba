/*
 * Three Int32 values, 12 bytes, read and written in file order. MD3Surface lays numTriangles of
 * them back to back.
 */
using System.IO;

namespace Model.MD3
{
    public class MD3Triangle
    {
        public int[] index { get; set; } // int[3]

        public int GetFileSize()
        {
            return 12;
        }

        /// <summary>
        /// Allocates the three-element array so Save and ToString work without reading.
        /// </summary>
        public MD3Triangle()
        {
            index = new int[3];
        }

        public MD3Triangle(BinaryReader br)
        {
            index = new int[3];
            index[0] = br.ReadInt32();
            index[1] = br.ReadInt32();
            index[2] = br.ReadInt32();
        }

        public void Save(BinaryWriter bw)
        {
            bw.Write(index[0]);
            bw.Write(index[1]);
            bw.Write(index[2]);
        }

        public override string ToString()
        {
            return index[0] + ", " + index[1] + ", " + index[2];
        }
    }
}
