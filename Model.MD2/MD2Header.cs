/*
 * Reads and writes the fixed MD2 header as seventeen little-endian 32-bit integers, 68 bytes in
 * all. Save writes them in the same order the constructor reads them, so a loaded header writes
 * back unchanged. MD2File relies on the counts and offsets to find and bound each section.
 */
using System.IO;

namespace Model.MD2
{
    public class MD2Header
    {
		public int ident {get;set;}
        public int version {get;set;}
        public int skinwidth {get;set;}
        public int skinheight {get;set;}
        public int framesize {get;set;}
        public int numSkins {get;set;}
        public int numXYZ {get;set;}
        public int numST {get;set;}
        public int numTris {get;set;}
        public int numGLcmds {get;set;}
        public int numFrames {get;set;}
        public int offsetSkins {get;set;}
        public int offsetST {get;set;}
        public int offsetTris {get;set;}
        public int offsetFrames {get;set;}
        public int offsetGLcmds {get;set;}
        public int offsetEnd {get;set;}

        /// <summary>
        /// The reader must be positioned at the start of the header, and no field is checked here;
        /// MD2File validates the counts and offsets it uses. framesize is read, but MD2File works
        /// out frame sizes from numXYZ instead.
        /// </summary>
        public MD2Header(BinaryReader br)
        {
            ident = br.ReadInt32();
            version = br.ReadInt32();
            skinwidth = br.ReadInt32();
            skinheight = br.ReadInt32();
            framesize = br.ReadInt32();
            numSkins = br.ReadInt32();
            numXYZ = br.ReadInt32();
            numST = br.ReadInt32();
            numTris = br.ReadInt32();
            numGLcmds = br.ReadInt32();
            numFrames = br.ReadInt32();
            offsetSkins = br.ReadInt32();
            offsetST = br.ReadInt32();
            offsetTris = br.ReadInt32();
            offsetFrames = br.ReadInt32();
            offsetGLcmds = br.ReadInt32();
            offsetEnd = br.ReadInt32();
        }

        /// <summary>
        /// Field order must match the constructor, or written files will not read back.
        /// </summary>
        public void Save(BinaryWriter bw)
        {
            bw.Write(ident);
            bw.Write(version);
            bw.Write(skinwidth);
            bw.Write(skinheight);
            bw.Write(framesize);
            bw.Write(numSkins);
            bw.Write(numXYZ);
            bw.Write(numST);
            bw.Write(numTris);
            bw.Write(numGLcmds);
            bw.Write(numFrames);
            bw.Write(offsetSkins);
            bw.Write(offsetST);
            bw.Write(offsetTris);
            bw.Write(offsetFrames);
            bw.Write(offsetGLcmds);
            bw.Write(offsetEnd);
        }
    }
}
