/*
 * Reads one surface: a 108-byte header whose block offsets are relative to the surface's start,
 * then shader, triangle, texture coordinate and per-frame vertex blocks. Each block is checked
 * against the stream length before it is read. CalculateOffsets rebuilds the offsets by laying the
 * blocks one after another in that order. Save writes the header and then the blocks in the same
 * order, so the two must stay in step. Header counts are written as stored and must match the
 * arrays. MD3File sums each surface's offsetEnd into the file layout.
 */
using System;
using System.IO;
using System.Collections.Generic;

namespace Model.MD3
{
    public class MD3Surface
    {
        public MD3Shader[] shaders;
        public MD3Triangle[] triangles;
        public MD3TexCoord[] texcoords;
        /// <summary>
        /// Holds one entry per frame, aligned with MD3File.frames; MD3File.RemoveFrame removes
        /// entries here.
        /// </summary>
        public List<MD3FrameVertices> frameVertices { get; set; }

        public int ident { get; set; }
        private char[] name { get; set; } // char[64]
        public int flags { get; set; }
        public int numFrames { get; set; }
        public int numShaders { get; set; }
        public int numVerts { get; set; }
        public int numTriangles { get; set; }
        public int offsetTriangles { get; set; }
        public int offsetShaders { get; set; }
        public int offsetST { get; set; }
        public int offsetXYZNormal { get; set; }
        public int offsetEnd { get; set; }
        public string Name
        {
            get
            {
                return new string(name).Split('\0')[0];
            }
            set
            {
                char[] tmp = value.ToCharArray(0, value.Length > 64 ? 64 : value.Length);
                for (int i = 0; i < name.Length; ++i)
                {
                    name[i] = (char)0;
                    if(i < tmp.Length)
                    {
                        name[i] = tmp[i];
                    }
                }
            }
        }

        /// <summary>
        /// With 1 shader, 2 triangles, 3 vertices and 2 frames, offsetShaders is 108,
        /// offsetTriangles 176, offsetST 200, offsetXYZNormal 224 and offsetEnd 272. This needs
        /// shaders, triangles and texcoords to be non-null.
        /// </summary>
        public void CalculateOffsets()
        {
            offsetShaders = 108;

            offsetTriangles = offsetShaders;
            for (int i = 0; i < shaders.Length; ++i)
            {
                offsetTriangles += shaders[i].GetFileSize();
            }

            offsetST = offsetTriangles;
            for (int i = 0; i < triangles.Length; ++i)
            {
                offsetST += triangles[i].GetFileSize();
            }

            offsetXYZNormal = offsetST;
            for (int i = 0; i < texcoords.Length; ++i)
            {
                offsetXYZNormal += texcoords[i].GetFileSize();
            }

            offsetEnd = offsetXYZNormal;
            foreach (var fv in frameVertices)
            {
                offsetEnd += fv.GetFileSize();
            }
        }

        /// <summary>
        /// Holds the size only after CalculateOffsets has run or as read from the file.
        /// </summary>
        public int GetFileSize()
        {
            return offsetEnd;
        }

        /// <summary>
        /// Leaves shaders, triangles and texcoords null; they must be assigned before
        /// CalculateOffsets or Save.
        /// </summary>
        public MD3Surface()
        {
            frameVertices = new List<MD3FrameVertices>();
            name = new char[64];
        }

        public MD3Surface(BinaryReader br)
        {
            // Captured before the header is read because every block offset is relative to this
            // position.
            long startOffset = br.BaseStream.Position;

            ident = br.ReadInt32();
            name = br.ReadChars(64);
            flags = br.ReadInt32();
            numFrames = br.ReadInt32();
            numShaders = br.ReadInt32();
            numVerts = br.ReadInt32();
            numTriangles = br.ReadInt32();
            offsetTriangles = br.ReadInt32();
            offsetShaders = br.ReadInt32();
            offsetST = br.ReadInt32();
            offsetXYZNormal = br.ReadInt32();
            offsetEnd = br.ReadInt32();

            // Per-item sizes are 68 bytes per shader, 12 per triangle, 8 per texture coordinate
            // and numVerts × 8 per frame, the last computed as long. The checks run before the
            // arrays are sized, so a negative or oversized count throws before allocation.
            CheckBlock(br.BaseStream, startOffset + offsetShaders, numShaders, 68);
            CheckBlock(br.BaseStream, startOffset + offsetTriangles, numTriangles, 12);
            CheckBlock(br.BaseStream, startOffset + offsetST, numVerts, 8);
            CheckBlock(br.BaseStream, startOffset + offsetXYZNormal, numFrames, numVerts * 8L);

            shaders = new MD3Shader[numShaders];
            triangles = new MD3Triangle[numTriangles];
            texcoords = new MD3TexCoord[numVerts];
            frameVertices = new List<MD3FrameVertices>();

            br.BaseStream.Seek(startOffset + offsetShaders, SeekOrigin.Begin);
            for (int i = 0; i < numShaders; ++i)
            {
                shaders[i] = new MD3Shader(br);
            }

            br.BaseStream.Seek(startOffset + offsetTriangles, SeekOrigin.Begin);
            for (int i = 0; i < numTriangles; ++i)
            {
                triangles[i] = new MD3Triangle(br);
            }

            br.BaseStream.Seek(startOffset + offsetST, SeekOrigin.Begin);
            for (int i = 0; i < numVerts; ++i)
            {
                texcoords[i] = new MD3TexCoord(br);
            }

            // The stream is left at the end of the last frame's vertices, and MD3File reads the
            // next surface from there rather than from offsetEnd.
            br.BaseStream.Seek(startOffset + offsetXYZNormal, SeekOrigin.Begin);
            for (int i = 0; i < numFrames; ++i)
            {
                MD3FrameVertices fv = new MD3FrameVertices(br, numVerts);
                frameVertices.Add(fv);
            }
        }

        private static void CheckBlock(Stream stream, long offset, int count, long itemSize)
        {
            long length = stream.Length;
            if (offset < 0 || offset > length || count < 0 ||
                (count > 0 && itemSize > (length - offset) / count))
            {
                throw new InvalidDataException("Surface data exceeds the end of the file.");
            }
        }

        public void Save(BinaryWriter bw)
        {
            bw.Write(ident);
            bw.Write(name);
            bw.Write(flags);
            bw.Write(numFrames);
            bw.Write(numShaders);
            bw.Write(numVerts);
            bw.Write(numTriangles);
            // offsetTriangles comes before offsetShaders, matching the order the reading
            // constructor expects.
            bw.Write(offsetTriangles);
            bw.Write(offsetShaders);
            bw.Write(offsetST);
            bw.Write(offsetXYZNormal);
            bw.Write(offsetEnd);
            foreach (var shader in shaders)
            {
                shader.Save(bw);
            }
            foreach (var triangle in triangles)
            {
                triangle.Save(bw);
            }
            foreach (var texcoord in texcoords)
            {
                texcoord.Save(bw);
            }
            foreach (var framevertices in frameVertices)
            {
                framevertices.Save(bw);
            }
        }

        public override string ToString()
        {
            return Name;
        }
    }
}
