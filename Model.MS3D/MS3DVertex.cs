using System.IO;

namespace Model.MS3D {
    /// <summary>
    /// Read order is flags, three position floats, boneID, then refCount.
    /// </summary>
    public class MS3DVertex {
        public byte flags { get; set; }
        public float[] vertex { get; set; }
        public char boneID { get; set; }
        public byte refCount { get; set; }

        public MS3DVertex(BinaryReader br) {
            vertex = new float[3];

            flags = br.ReadByte();

            vertex[0] = br.ReadSingle();
            vertex[1] = br.ReadSingle();
            vertex[2] = br.ReadSingle();

            // ReadChar consumes a character under the reader's encoding; MS3DFile's Latin-1 reader
            // takes a single byte, so -1 (no bone) reads as 255.
            boneID = br.ReadChar();
            refCount = br.ReadByte();
        }
    }
}
