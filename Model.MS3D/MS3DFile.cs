/*
 * Reads a binary model in one forward pass over a single reader. It reads the header, then four
 * counted sections in a fixed order: vertices, triangles, groups and materials. The constructor of
 * each element class consumes exactly its own record from the shared reader, so each section must
 * be read in this order. All three constructors create their own reader or take one, then run
 * Load.
 */
using System.Collections.Generic;
using System.IO;

namespace Model.MS3D {
    public class MS3DFile {
        public MS3DHeader header { get; set; }
        public List<MS3DMaterial> materials { get; set; }
        public List<MS3DTriangle> triangles { get; set; }
        public List<MS3DVertex> vertices { get; set; }
        public List<MS3DGroup> groups { get; set; }

        /// <summary>
        /// Each call replaces all four lists with new ones, so nothing from an earlier load is
        /// kept.
        /// </summary>
        void Load(BinaryReader br) {
            materials = new List<MS3DMaterial>();
            triangles = new List<MS3DTriangle>();
            vertices = new List<MS3DVertex>();
            groups = new List<MS3DGroup>();

            header = new MS3DHeader(br);

            // Counts are unsigned 16-bit. A zero count skips the loop and leaves that list empty.
            int vertLen = br.ReadUInt16();
            // A count can be at most 65535, and each iteration advances the reader by one vertex
            // record.
            for (int i = 0; i < vertLen; i++) {
                vertices.Add(new MS3DVertex(br));
            }

            int triLen = br.ReadUInt16();
            for (int i = 0; i < triLen; i++) {
                triangles.Add(new MS3DTriangle(br));
            }

            int groupLen = br.ReadUInt16();
            for (int i = 0; i < groupLen; i++) {
                groups.Add(new MS3DGroup(br));
            }


            int materialLen = br.ReadUInt16();
            for (int i = 0; i < materialLen; i++) {
                materials.Add(new MS3DMaterial(br));
            }
        }

        /// <summary>
        /// The caller keeps ownership of the reader; afterwards it is left positioned just past the
        /// last material.
        /// </summary>
        public MS3DFile(BinaryReader br) {
            Load(br);
        }

        public MS3DFile(Stream stream) {
            // This BinaryReader overload does not leave the stream open, so disposing the reader
            // also closes the caller's stream.
            using (BinaryReader br = new BinaryReader(stream, System.Text.Encoding.GetEncoding(28591))) {
                Load(br);
            }
        }

        public MS3DFile(string fileName) {
            // FileMode.Open throws if the file does not exist, before any parsing starts.
            using (BinaryReader br = new BinaryReader(File.Open(fileName, FileMode.Open, FileAccess.Read), System.Text.Encoding.GetEncoding(28591))) {
                Load(br);
            }
        }
    }
}
