/*
 * Reads one triangle record of 70 bytes: flags, three vertex indices, nine normal floats, three s
 * and three t values, a smoothing group byte and a group index byte.
 */
using System.IO;

namespace Model.MS3D {
    public class MS3DTriangle {
        public short flags { get; set; }

        public short[] vertexIndices { get; set; }

        public float[,] vertexNormals { get; set; }
        public float[] s { get; set; }
        public float[] t { get; set; }

        public byte smoothingGroup;
        public byte groupIndex;

        public MS3DTriangle(BinaryReader br) {
            vertexIndices = new short[3];
            vertexNormals = new float[3, 3];
            s = new float[3];
            t = new float[3];

            flags = br.ReadInt16();

            vertexIndices[0] = br.ReadInt16();
            vertexIndices[1] = br.ReadInt16();
            vertexIndices[2] = br.ReadInt16();

            // The outer index i is the row, so the file's nine floats fill row 0, then row 1, then
            // row 2.
            for (int i = 0; i < 3; i++) {
                for (int j = 0; j < 3; j++) {
                    vertexNormals[i, j] = br.ReadSingle();
                }
            }

            // The file stores the s values and the t values as two separate runs of three floats,
            // not as interleaved pairs.
            for (int i = 0; i < 3; i++) {
                s[i] = br.ReadSingle();
            }

            for (int i = 0; i < 3; i++) {
                t[i] = br.ReadSingle();
            }

            smoothingGroup = br.ReadByte();
            groupIndex = br.ReadByte();
        }
    }
}
