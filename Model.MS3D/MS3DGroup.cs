/*
 * Reads one group record: a flags byte, a 32-character name, a count, that many 16-bit triangle
 * indices, then a material index byte.
 */
using System.IO;

namespace Model.MS3D {
    public class MS3DGroup {
        public byte flags { get; set; }
        public char[] name { get; set; }
        public short numTris { get; set; }

        public short[] indices { get; set; }

        public byte matIndex;

        public MS3DGroup(BinaryReader br) {
            flags = br.ReadByte();
            name = br.ReadChars(32);
            numTris = br.ReadInt16();

            // The count is unsigned 16-bit in the file.
            indices = new short[(ushort)numTris];

            // For example, a stored count of 40000 reads as -25536, and the cast restores 40000
            // entries.
            for (int i = 0; i < indices.Length; i++) {
                indices[i] = br.ReadInt16();
            }

            matIndex = br.ReadByte();
        }
    }
}
