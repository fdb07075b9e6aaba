/*
 * Reads and writes one vertex as four bytes, x, y, z then n, with no conversion, so each vertex in
 * a frame takes exactly 4 bytes.
 */
using System.IO;

namespace Model.MD2
{
    public class MD2Vertex
    {
        public byte x {get;set;}
		public byte y {get;set;}
		public byte z {get;set;}
		public byte n {get;set;}

        public MD2Vertex(BinaryReader br)
        {
            x = br.ReadByte();
            y = br.ReadByte();
            z = br.ReadByte();
            n = br.ReadByte();
        }

        public void Save(BinaryWriter bw)
        {
            bw.Write(x);
            bw.Write(y);
            bw.Write(z);
            bw.Write(n);
        }
    }
}
