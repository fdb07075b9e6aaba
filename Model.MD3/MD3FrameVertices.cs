/*
 * Holds one frame's vertex records for a surface, read as numVerts consecutive vertices and
 * written back in the same order. Its size is the sum of the vertex sizes, 8 bytes apiece.
 */
using System.IO;

namespace Model.MD3
{
    public class MD3FrameVertices
    {
        public MD3Vertex[] vertices { get; set; }

        public int GetFileSize()
        {
            int size = 0;
            for (int i = 0; i < vertices.Length; ++i)
            {
                size += vertices[i].GetFileSize();
            }
            return size;
        }

        /// <summary>
        /// Leaves vertices null, so it must be assigned before GetFileSize or Save.
        /// </summary>
        public MD3FrameVertices()
        {
        }

        public MD3FrameVertices(BinaryReader br, int numVerts)
        {
            vertices = new MD3Vertex[numVerts];

            for (int i = 0; i < numVerts; ++i)
            {
                vertices[i] = new MD3Vertex(br);
            }
        }

        public void Save(BinaryWriter bw)
        {
            for (int i = 0; i < vertices.Length; ++i)
            {
                vertices[i].Save(bw);
            }
        }
    }
}
