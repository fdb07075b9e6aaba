/*
 * Four Int16 values, 8 bytes, read and written in the order x, y, z, n. MD3FrameVertices stores
 * numVerts of them in a row for each frame. ToString shows n in parentheses.
 */
using System.IO;

namespace Model.MD3
{
    public class MD3Vertex
    {
        public short x { get; set; }
        public short y { get; set; }
        public short z { get; set; }
        public short n { get; set; }

        public int GetFileSize()
        {
            return 8;
        }

        /// <summary>
        /// Leaves all four values at zero.
        /// </summary>
        public MD3Vertex()
        {
        }

        public MD3Vertex(BinaryReader br)
        {
            x = br.ReadInt16();
            y = br.ReadInt16();
            z = br.ReadInt16();
            n = br.ReadInt16();
        }

        public void Save(BinaryWriter bw)
        {
            bw.Write(x);
            bw.Write(y);
            bw.Write(z);
            bw.Write(n);
        }

        public override string ToString()
        {
            return x + ", " + y + ", " + z + ", (" + n + ")";
        }
    }
}
