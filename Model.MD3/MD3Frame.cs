using System;
using System.IO;

namespace Model.MD3
{
    /// <summary>
    /// Per-frame bounds, origin, radius and a 16-char name, 56 bytes in the file.
    /// </summary>
    public class MD3Frame
    {
        public float[] minBounds { get; set; } // float[3]
        public float[] maxBounds { get; set; } // float[3]
        public float[] localOrigin { get; set; } // float[3]
        public float radius { get; set; }
        private char[] name { get; set; } // char[16]
        public string Name
        {
            get
            {
                // Ends at the first NUL, so leftover text in the padding is not shown.
                return new string(name).Split('\0')[0];
            }
            set
            {
                // Cut to 16 chars; the rest of the buffer is NUL-filled so stale text does not
                // survive.
                char[] tmp = value.ToCharArray(0, value.Length > 16 ? 16 : value.Length);
                for (int i = 0; i < name.Length; ++i)
                {
                    name[i] = (char)0;
                    if (i < tmp.Length)
                    {
                        name[i] = tmp[i];
                    }
                }
            }
        }

        /// <summary>
        /// 3+3+3+1 floats is 40 bytes, plus 16 for the name, 56.
        /// </summary>
        public int GetFileSize()
        {
            return 0
                + sizeof(float) * 3
                + sizeof(float) * 3
                + sizeof(float) * 3
                + sizeof(float)
                + 1 * 16
                ;
        }

        public MD3Frame(BinaryReader br)
        {
            minBounds = new float[3];
            minBounds[0] = br.ReadSingle();
            minBounds[1] = br.ReadSingle();
            minBounds[2] = br.ReadSingle();

            maxBounds = new float[3];
            maxBounds[0] = br.ReadSingle();
            maxBounds[1] = br.ReadSingle();
            maxBounds[2] = br.ReadSingle();

            localOrigin = new float[3];
            localOrigin[0] = br.ReadSingle();
            localOrigin[1] = br.ReadSingle();
            localOrigin[2] = br.ReadSingle();

            radius = br.ReadSingle();

            // ReadChars decodes with the reader's encoding; MD3File's Latin-1 reader maps the 16 bytes
            // to 16 chars.
            name = br.ReadChars(16);
        }

        public void Save(BinaryWriter bw)
        {
            bw.Write(minBounds[0]);
            bw.Write(minBounds[1]);
            bw.Write(minBounds[2]);

            bw.Write(maxBounds[0]);
            bw.Write(maxBounds[1]);
            bw.Write(maxBounds[2]);

            bw.Write(localOrigin[0]);
            bw.Write(localOrigin[1]);
            bw.Write(localOrigin[2]);

            bw.Write(radius);

            // Writes every char of the array with the writer's encoding; MD3File's Latin-1 writer
            // keeps the name at 16 bytes.
            bw.Write(name);
        }

        public override string ToString()
        {
            return Name;
        }
    }
}
