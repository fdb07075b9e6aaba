/*
 * Reads and writes one triangle as three vertex indices followed by three texture-coordinate
 * indices, twelve bytes of unsigned 16-bit values.
 */
using System.IO;

namespace Model.MD2
{
    public class MD2Triangle
    {
        public ushort[] vertexIndex;
        public ushort[] texCoordIndex;

        /// <summary>
        /// Indices are kept exactly as read; nothing here checks them against the vertex or
        /// texture-coordinate counts.
        /// </summary>
        public MD2Triangle(BinaryReader br)
        {
            vertexIndex = new ushort[3];
            texCoordIndex = new ushort[3];
            vertexIndex[0] = br.ReadUInt16();
            vertexIndex[1] = br.ReadUInt16();
            vertexIndex[2] = br.ReadUInt16();
            texCoordIndex[0] = br.ReadUInt16();
            texCoordIndex[1] = br.ReadUInt16();
            texCoordIndex[2] = br.ReadUInt16();
        }

        public void Save(BinaryWriter bw)
        {
            bw.Write(vertexIndex[0]);
            bw.Write(vertexIndex[1]);
            bw.Write(vertexIndex[2]);
            bw.Write(texCoordIndex[0]);
            bw.Write(texCoordIndex[1]);
            bw.Write(texCoordIndex[2]);
        }
    }
}
