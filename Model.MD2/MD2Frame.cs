/*
 * Reads and writes one frame record in a fixed order: three scale floats, three translate floats,
 * a 16-byte name, then one 4-byte vertex for each of numXYZ vertices.
 */
using System.IO;
using System.Collections.Generic;

namespace Model.MD2
{
    public class MD2Frame
    {
        public float[] scale { get; set; }
        public float[] translate { get; set; }
        public char[] name { get; set; }
        public List<MD2Vertex> vertices { get; set; }

        public MD2Frame(BinaryReader br, int numXYZ)
        {
            scale = new float[3];
            translate = new float[3];
            name = new char[16];
            vertices = new List<MD2Vertex>();

            scale[0] = br.ReadSingle();
            scale[1] = br.ReadSingle();
            scale[2] = br.ReadSingle();
            translate[0] = br.ReadSingle();
            translate[1] = br.ReadSingle();
            translate[2] = br.ReadSingle();
            // ASCII decoding gives one char per byte, so name ends up with 16 chars and replaces
            // the array allocated above.
            name = System.Text.Encoding.ASCII.GetString(br.ReadBytes(16)).ToCharArray();
            for (int j = 0; j < numXYZ; j++)
            {
                vertices.Add(new MD2Vertex(br));
            }
        }

        public void Save(BinaryWriter bw)
        {
            bw.Write(scale[0]);
            bw.Write(scale[1]);
            bw.Write(scale[2]);
            bw.Write(translate[0]);
            bw.Write(translate[1]);
            bw.Write(translate[2]);
            // The characters pass through the writer's encoding, so 16 ASCII characters become 16
            // bytes, matching what the constructor read.
            bw.Write(name);
            foreach (MD2Vertex vertex in vertices)
                vertex.Save(bw);
        }
    }
}
