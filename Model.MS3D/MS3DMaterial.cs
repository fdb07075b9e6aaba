/*
 * Reads one fixed-size material record. Under a one-byte encoding it takes 361 bytes: 32 for the
 * name, 64 for the colours, 8 for shininess and transparency, 1 for the mode byte and 256 for the
 * two paths.
 */
using System.IO;

namespace Model.MS3D {
    public class MS3DMaterial {
        public char[] name { get; set; }

        public float[] ambient { get; set; }
        public float[] diffuse { get; set; }
        public float[] specular { get; set; }
        public float[] emissive { get; set; }

        public float shininess { get; set; }
        public float transparency { get; set; }

        public byte mode { get; set; }

        public char[] texture { get; set; }
        public char[] alphamap { get; set; }

        public MS3DMaterial(BinaryReader br) {
            ambient = new float[4];
            diffuse = new float[4];
            specular = new float[4];
            emissive = new float[4];

            // ReadChars counts characters under the reader's encoding; MS3DFile's Latin-1 reader
            // takes one byte for each.
            name = br.ReadChars(32);

            // The four arrays are filled in sequence, so the file holds all four ambient floats
            // before any diffuse ones.
            for (int i = 0; i < 4; i++) { ambient[i] = br.ReadSingle(); }
            for (int i = 0; i < 4; i++) { diffuse[i] = br.ReadSingle(); }
            for (int i = 0; i < 4; i++) { specular[i] = br.ReadSingle(); }
            for (int i = 0; i < 4; i++) { emissive[i] = br.ReadSingle(); }

            shininess = br.ReadSingle();
            transparency = br.ReadSingle();

            mode = br.ReadByte();

            // Both strings are kept as raw fixed-length char arrays, so any padding after the text
            // stays in them.
            texture = br.ReadChars(128);
            alphamap = br.ReadChars(128);
        }
    }
}
