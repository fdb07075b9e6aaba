/*
 * Holds one format chunk's type, size and raw bytes as plain settable properties.
 */
using System;

namespace Image.BUZ
{
    public class FormatChunk
    {
        //Format data
        public BUZFile.FormatType Type { get; set; }
        public int Size { get; set; }
        public byte[] Data { get; set; }
    }
}
