/*
 * Reads and writes one texture coordinate as two unsigned 16-bit values, 4 bytes, matching the
 * item size MD2File checks.
 */
using System.IO;

namespace Model.MD2
{
    public class MD2TexCoord
    {
        public ushort s {get;set;}
		public ushort t {get;set;}

        public MD2TexCoord(BinaryReader br)
        {
            s = br.ReadUInt16();
            t = br.ReadUInt16();
        }

        public void Save(BinaryWriter bw)
        {
            bw.Write(s);
            bw.Write(t);
        }
    }
}
