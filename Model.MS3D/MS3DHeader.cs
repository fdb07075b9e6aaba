/*
 * Reads a ten-character identifier and a 32-bit version, the first data MS3DFile consumes.
 */
using System.IO;

namespace Model.MS3D {
    public class MS3DHeader {
        public char[] ID { get; set; }
        public int version { get; set; }
        public MS3DHeader(BinaryReader br) {
            ID = br.ReadChars(10);
            version = br.ReadInt32();
        }
    }
}
