using System.IO;

namespace Model.MS3D {
    /// <summary>
    /// The triangle count is stored before the index list, so the array is sized from data already
    /// read.
    /// </summary>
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

            indices = new short[numTris];

            for (int i = 0; i < numTris; i++) {
                indices[i] = br.ReadInt16();
            }

            // This byte follows the variable-length index list, so it is only found after all
            // indices are consumed.
            matIndex = br.ReadByte();
        }
    }
}
