/*
 * Reads an MD2 model from a reader, stream or file into a header plus frame, texture-coordinate
 * and triangle collections, and writes them back out. Load reads the header first. It then rejects
 * counts and offsets that would reach past the end of the stream. Finally it seeks to each
 * section's offset and hands the reader to the per-item constructors. Save reuses the header's
 * counts and offsets, so the collections must still agree with them.
 */
using System.IO;
using System.Collections.Generic;

namespace Model.MD2
{
    public class MD2File
    {
        public MD2Header header { get; set; }
        public MD2Triangle[] triangles;
        public MD2TexCoord[] texcoords;
        public List<MD2Frame> frames { get; set; }

        private void Load(BinaryReader br)
        {
            header = new MD2Header(br);

            long length = br.BaseStream.Length;
            if (header.numXYZ < 0)
                throw new InvalidDataException("Invalid vertex count in MD2 header.");
            // Each frame is 40 fixed bytes (six floats and a 16-byte name) plus 4 bytes per
            // vertex. numXYZ is checked first because a negative value would make this size zero
            // or negative: -10 gives 40 - 40 = 0.
            CheckRange(header.offsetFrames, header.numFrames, 40L + 4L * header.numXYZ, length);
            CheckRange(header.offsetST, header.numST, 4L, length);
            CheckRange(header.offsetTris, header.numTris, 12L, length);

            triangles = new MD2Triangle[header.numTris];
            texcoords = new MD2TexCoord[header.numST];
            frames = new List<MD2Frame>();

            /* load frames */
            br.BaseStream.Seek(header.offsetFrames, SeekOrigin.Begin);
            for (int i = 0; i < header.numFrames; i++)
                frames.Add(new MD2Frame(br, header.numXYZ));

            /* load texture coordinates */
            br.BaseStream.Seek(header.offsetST, SeekOrigin.Begin);
            for (int i = 0; i < header.numST; i++)
                texcoords[i] = new MD2TexCoord(br);

            /* load triangles */
            br.BaseStream.Seek(header.offsetTris, SeekOrigin.Begin);
            for (int i = 0; i < header.numTris; i++)
                triangles[i] = new MD2Triangle(br);
        }

        private static void CheckRange(long offset, long count, long itemSize, long streamLength)
        {
            // Dividing the remaining bytes by itemSize, instead of multiplying count by itemSize,
            // cannot overflow. With 1000 bytes, offset 900 and 12-byte items, 100 / 12 = 8, so 8
            // triangles pass and 9 throw.
            if (offset < 0 || count < 0 || offset > streamLength || count > (streamLength - offset) / itemSize)
                throw new InvalidDataException("MD2 header describes data outside the file.");
        }

        public MD2File(BinaryReader br)
        {
            Load(br);
        }

        public MD2File(Stream stream)
        {
            // Disposing the reader here also closes the stream that was passed in.
            using (BinaryReader br = new BinaryReader(stream))
            {
                Load(br);
            }
        }

        public MD2File(string fileName)
        {
            using (BinaryReader br = new BinaryReader(File.Open(fileName, FileMode.Open), System.Text.Encoding.ASCII))
            {
                Load(br);
            }
        }

        public void Save(string fileName)
        {
            using (BinaryWriter bw = new BinaryWriter(File.Open(fileName, FileMode.Create)))
            {
                header.numGLcmds = 0; // we aren't providing the data for OpenGL commands
                header.numSkins = 0; // we aren't providing the data for the skins
                header.Save(bw);
                // Sections are written at the offsets kept from loading, and each loop trusts the
                // header count, so frames, texcoords and triangles must hold at least that many
                // items.
                bw.BaseStream.Seek(header.offsetFrames, SeekOrigin.Begin);
                for (int i = 0; i < header.numFrames; i++) // write each frame
                    frames[i].Save(bw);
                bw.BaseStream.Seek(header.offsetST, SeekOrigin.Begin);
                for (int i = 0; i < header.numST; i++) {
                    texcoords[i].Save(bw);
                }
                bw.BaseStream.Seek(header.offsetTris, SeekOrigin.Begin);
                for (int i = 0; i < header.numTris; i++) {
                    triangles[i].Save(bw);
                }
            }
        }
    }
}
