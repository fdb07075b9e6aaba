/*
 * Reads and writes BUZ images, a container that holds one or more encoded copies of a picture (raw
 * pixels, PNG, JPEG or PVR) behind a small header with stored sizes and bytes per pixel. LoadBUZ
 * picks one of three header layouts from the first byte and fills Chunks. It then decodes Image
 * from the first RAW chunk, or else the PNG chunk, or else the JPG chunk; a PVR chunk is kept as
 * bytes and not decoded. Save takes a BUZOptions, rebuilds Chunks in the order PVR, RAW, PNG, JPG
 * and writes the chunked 0x80 layout, and its reuse options copy from whatever Chunks the last
 * load left. The external encoders jpge.exe, pvrtextool.exe and pngcrush.exe run as child
 * processes and trade data with this code through temp files in the current working directory.
 */
using System;
using System.IO;
using System.Drawing.Imaging;
using System.Drawing;
using Hjg.Pngcs;
using System.Diagnostics;
using System.Windows.Forms;

namespace Image.BUZ
{
    /// <summary>
    /// Holds the parsed header, the chunk list and the decoded bitmap, all of which are shared
    /// state between LoadBUZ and Save.
    /// </summary>
    public class BUZFile
    {
        /// <summary>
        /// First header byte. 0x80 selects the chunk-table layout, 0xFE and 0xFF select a raw
        /// layout (0xFE adds a PVR tail), and 0 to 10 select a compact raw layout in which this
        /// byte is itself the width shift. Save writes 0x80 but leaves this property unchanged.
        /// </summary>
        public byte MagicNumber { get; set; }
        /// <summary>
        /// Header sizes that are copied to and from the file as they stand; decoding here sizes the
        /// bitmap from the RAW chunk's shift bytes instead. The compact layout stores them as
        /// shifts, which are expanded on load, so a stored 3 becomes 8 &lt;&lt; 3 = 64.
        /// </summary>
        public short FakeWidth { get; set; }
        public short FakeHeight { get; set; }
        /// <summary>
        /// Bytes per pixel, checked to lie in 1..4 on the raw paths; 2 and 4 carry alpha, and 1 and
        /// 2 are greyscale.
        /// </summary>
        public byte Bpp { get; set; }
        /// <summary>
        /// Read from the file for the 0x80 layout and set to 1 or 2 for the raw layouts; Save
        /// recomputes it from the Embed flags.
        /// </summary>
        public byte NumFormats { get; set; }
        /// <summary>
        /// Chunks in file order. LoadBUZ replaces it only on a recognised first byte, and Save
        /// replaces it only when it runs to the end.
        /// </summary>
        public FormatChunk[] Chunks { get; set; }

        /// <summary>
        /// Throws unless both shifts lie in 0..11 and bpp lies in 1..4, so a side runs from 8
        /// &lt;&lt; 0 = 8 to 8 &lt;&lt; 11 = 16384 pixels. That caps a raw chunk at 16384 * 16384 *
        /// 4 + 2 bytes, which still fits an int, before a raw buffer or Bitmap is sized from these
        /// values.
        /// </summary>
        private static void CheckRawLayout(int widthShift, int heightShift, int bpp)
        {
            if (widthShift < 0 || widthShift > 11 || heightShift < 0 || heightShift > 11 || bpp < 1 || bpp > 4)
            {
                throw new InvalidDataException("Invalid BUZ image dimensions or bytes per pixel.");
            }
        }

        /// <summary>
        /// The chunk type byte is cast straight to and from this enum, so RAW is 0, PNG 1, JPG 2
        /// and PVR 3; reordering the members changes what files mean.
        /// </summary>
        public enum FormatType
        {
            RAW,
            PNG,
            JPG,
            PVR
        }

        /// <summary>
        /// Set by LoadBUZ only when it finds a RAW, PNG or JPG chunk. Save reads it, flipping it
        /// temporarily where asked, for every chunk it encodes itself.
        /// </summary>
        public Bitmap Image { get; set; }

        /// <summary>
        /// Path of the last file loaded by the string overload; the Stream overload sets it to
        /// null.
        /// </summary>
        public string FileName { get; set; }

        /// <summary>
        /// Appends JPEG bytes for Image to stream. It saves Image as temp.png, runs jpge.exe to
        /// produce temp.jpg, then copies that file into stream. greyscale adds the -luma switch,
        /// and quality is the last argument, so 50 gives "-o temp.png temp.jpg 50".
        /// </summary>
        private void WriteJPG(Stream stream, byte quality, bool greyscale)
        {
            Image.Save("temp.png", ImageFormat.Png);

            string exe = "jpge.exe";

            string arg;

            if (greyscale)
            {
                arg = "-o -luma temp.png temp.jpg " + quality;
            }
            else
            {
                arg = "-o " + "temp.png temp.jpg " + quality;
            }

            // UseShellExecute has to be false for standard output to be redirected.
            ProcessStartInfo psi = new ProcessStartInfo(exe, arg);

            psi.CreateNoWindow = true;
            psi.UseShellExecute = false;
            psi.ErrorDialog = false;
            psi.RedirectStandardOutput = true;

            Process p = Process.Start(psi);

            p.PriorityClass = ProcessPriorityClass.BelowNormal;

            // Standard output is drained before WaitForExit so the child cannot stall on a full
            // pipe; the text itself is discarded.
            p.StandardOutput.ReadToEnd();
            p.WaitForExit();
            p.Dispose();

            using(BinaryReader br = new BinaryReader(File.Open("temp.jpg", FileMode.Open)))
            {
                // ReadBytes stops at end of file, so this reads the whole JPEG whenever it is
                // under 0x7FFFFFF bytes; the same idiom recurs below for every temp or given file.
                byte[] data = br.ReadBytes(0x7FFFFFF);

                stream.Write(data, 0, data.Length);
            }
        }

        /// <summary>
        /// Parses the header into the properties and Chunks, then decodes Image. The 0x80 layout
        /// stores a (type byte, int32 size) entry for each chunk and then the chunk bodies in the
        /// same order. The two raw layouts store pixels directly, and this method rebuilds them as
        /// a RAW chunk whose first two bytes are the width and height shifts, so all three layouts
        /// share the decode below.
        /// </summary>
        public void LoadBUZ(BinaryReader br)
        {
            MagicNumber = br.ReadByte();

            if (MagicNumber == 0x80)
            {
                FakeWidth = br.ReadInt16();
                FakeHeight = br.ReadInt16();

                Bpp = br.ReadByte();
                NumFormats = br.ReadByte();

                // NumFormats is a byte, so the table holds at most 255 entries.
                Chunks = new FormatChunk[NumFormats];

                for (int i = 0; i < NumFormats; i++)
                {
                    Chunks[i] = new FormatChunk();

                    Chunks[i].Type = (FormatType)br.ReadByte();
                    Chunks[i].Size = br.ReadInt32();
                }

                // Bodies follow the whole table, so they are read in a second pass once every size
                // is known.
                for (int i = 0; i < NumFormats; i++)
                {
                    Chunks[i].Data = br.ReadBytes(Chunks[i].Size);
                }
            }
            else if (MagicNumber >= 0xFE)
            {
                // Layout for 0xFE and 0xFF: width shift, height shift, int16 fake width and
                // height, Bpp, and then width * height * Bpp pixel bytes.
                byte widthMagic = br.ReadByte();
                byte heightMagic = br.ReadByte();

                // 8 << shift gives the side in pixels, so a shift of 5 gives 256; the
                // CheckRawLayout call below rejects shifts above 11 before these values size
                // anything.
                short width = (short)(8 << widthMagic);
                short height = (short)(8 << heightMagic);

                FakeWidth = br.ReadInt16();
                FakeHeight = br.ReadInt16();

                Bpp = br.ReadByte();

                CheckRawLayout(widthMagic, heightMagic, Bpp);

                NumFormats = 1;

                // Only 0xFE carries a second chunk; with 0xFF the data ends after the pixels.
                if (MagicNumber == 0xFE)
                {
                    NumFormats++;
                }

                Chunks = new FormatChunk[NumFormats];

                {
                    Chunks[0] = new FormatChunk();

                    FormatChunk fc = Chunks[0];

                    // Shifts 5 and 4 with Bpp 4 give 256 * 128 * 4 = 131072 pixel bytes, plus 2
                    // for the shift bytes placed in front so the decoder can recover the size from
                    // the chunk alone.
                    fc.Size = width * height * Bpp;
                    fc.Size += 2;
                    fc.Type = FormatType.RAW;

                    fc.Data = new byte[fc.Size];

                    fc.Data[0] = widthMagic;
                    fc.Data[1] = heightMagic;

                    // If the stream ends early, the unread bytes stay zero because Data was
                    // allocated at full size first.
                    br.Read(fc.Data, 2, fc.Size - 2);
                }

                if (NumFormats > 1)
                {
                    Chunks[1] = new FormatChunk();

                    FormatChunk fc = Chunks[1];

                    //We can expect PVR.

                    fc.Type = FormatType.PVR;

                    // The PVR body has no stored length; it runs from here to the end of the
                    // stream.
                    fc.Data = br.ReadBytes(0x7FFFFFF);

                    fc.Size = fc.Data.Length;
                }
            }
            else if (MagicNumber <= 10)
            {
                // Compact layout: this first byte is the width shift, followed by the height
                // shift, the fake width and height as shifts, and Bpp.
                byte widthMagic = MagicNumber;
                byte heightMagic = br.ReadByte();

                short width = (short)(8 << widthMagic);
                short height = (short)(8 << heightMagic);

                // Unlike the other layouts, fake sizes are stored here as shifts, so a byte of 2
                // gives 8 << 2 = 32.
                FakeWidth = (short)(8 << br.ReadByte());
                FakeHeight = (short)(8 << br.ReadByte());

                Bpp = br.ReadByte();

                CheckRawLayout(widthMagic, heightMagic, Bpp);

                NumFormats = 1;

                Chunks = new FormatChunk[NumFormats];

                {
                    Chunks[0] = new FormatChunk();

                    FormatChunk fc = Chunks[0];

                    fc.Size = width * height * Bpp;
                    fc.Size += 2;
                    fc.Type = FormatType.RAW;

                    fc.Data = new byte[fc.Size];

                    fc.Data[0] = widthMagic;
                    fc.Data[1] = heightMagic;

                    br.Read(fc.Data, 2, fc.Size - 2);
                }
            }

            // Decoding prefers RAW, then PNG, then JPG. Each branch returns, so only the first
            // match sets Image, and a file with only a PVR chunk leaves Image as it was.
            FormatChunk fcc = FindChunk(FormatType.RAW);

            if (fcc != null)
            {
                int width;
                int height;

                // Bpp 2 and 4 carry alpha and need an ARGB bitmap; Bpp 1 and 3 use 24-bit RGB.
                PixelFormat fmt = PixelFormat.Format24bppRgb;

                if (Bpp == 4 || Bpp == 2)
                {
                    fmt = PixelFormat.Format32bppArgb;
                }

                MemoryStream ms = new MemoryStream(fcc.Data);

                using (ms)
                {
                    int widthShift = ms.ReadByte();
                    int heightShift = ms.ReadByte();

                    // For the 0x80 layout the shift bytes come from the chunk body itself, so this
                    // is the first point at which they are checked.
                    CheckRawLayout(widthShift, heightShift, Bpp);

                    width = 8 << widthShift;
                    height = 8 << heightShift;

                    Image = new Bitmap(width, height, fmt);

                    // Rows are stored bottom row first, so the first width * Bpp bytes fill y =
                    // height - 1; within a row, pixels run left to right.
                    for (int y = height - 1; y >= 0; y--)
                    {
                        for (int x = 0; x < width; x++)
                        {
                            byte blue = 0;
                            byte green = 0;
                            byte red = 0;
                            byte alpha = 255;

                            // Bpp 4 stores three colour bytes then alpha, Bpp 3 stores three
                            // colour bytes, Bpp 2 stores a grey byte then alpha, and Bpp 1 stores
                            // a grey byte. Reading past the end of a short buffer makes ReadByte
                            // return -1, which the cast turns into 255.
                            if (Bpp == 4)
                            {
                                blue = (byte)ms.ReadByte();
                                green = (byte)ms.ReadByte();
                                red = (byte)ms.ReadByte();
                                alpha = (byte)ms.ReadByte();
                            }
                            else if (Bpp == 3)
                            {
                                blue = (byte)ms.ReadByte();
                                green = (byte)ms.ReadByte();
                                red = (byte)ms.ReadByte();
                                alpha = 255;
                            }
                            else if (Bpp == 2)
                            {
                                blue = (byte)ms.ReadByte();
                                green = blue;
                                red = blue;
                                alpha = (byte)ms.ReadByte();
                            }
                            else if (Bpp == 1)
                            {
                                blue = (byte)ms.ReadByte();
                                green = blue;
                                red = blue;
                                alpha = 255;
                            }

                            // The first stored byte, held in blue, is passed as FromArgb's red
                            // argument and the third as its blue argument, so the file order is R,
                            // G, B, A. Save applies the same mapping in reverse, so colours
                            // survive a round trip.
                            Image.SetPixel(x, y, Color.FromArgb(alpha, blue, green, red));
                        }
                    }
                }

                return;
            }

            fcc = FindChunk(FormatType.PNG);

            if (fcc != null)
            {
                using (MemoryStream ms = new MemoryStream(fcc.Data))
                {
                    Image = (Bitmap)Bitmap.FromStream(ms);
                    // Rotate180FlipX is the same as a vertical flip. It mirrors the flip Save
                    // applies before encoding when PNGFlip is set, so an image saved that way
                    // loads upright.
                    Image.RotateFlip(RotateFlipType.Rotate180FlipX);
                }

                return;
            }

            fcc = FindChunk(FormatType.JPG);

            if (fcc != null)
            {
                using (MemoryStream ms = new MemoryStream(fcc.Data))
                {
                    // Bpp 2 and 4 hold the compound payload Save writes: an int JPEG length, an
                    // int PNG length, the JPEG bytes, then a greyscale PNG of the alpha channel.
                    if (Bpp == 2 || Bpp == 4)
                    {
                        // With a 1000-byte JPEG and a 300-byte mask, the JPEG occupies offsets
                        // 8..1007 and the mask 1008..1307.
                        int jpgLength = BitConverter.ToInt32(fcc.Data, 0);
                        int pngLength = BitConverter.ToInt32(fcc.Data, 4);

                        using (Bitmap jpg = (Bitmap)Bitmap.FromStream(new MemoryStream(fcc.Data, 8, jpgLength)))
                        using (Bitmap mask = (Bitmap)Bitmap.FromStream(new MemoryStream(fcc.Data, 8 + jpgLength, pngLength)))
                        {
                            // Colour comes from the JPEG and alpha from the mask's red channel,
                            // which equals its grey level. GetPixel throws if the mask is smaller
                            // than the JPEG.
                            Image = new Bitmap(jpg.Width, jpg.Height, PixelFormat.Format32bppArgb);

                            for (int y = 0; y < jpg.Height; y++)
                            {
                                for (int x = 0; x < jpg.Width; x++)
                                {
                                    Image.SetPixel(x, y, Color.FromArgb(mask.GetPixel(x, y).R, jpg.GetPixel(x, y)));
                                }
                            }
                        }
                    }
                    else
                    {
                        Image = (Bitmap)Bitmap.FromStream(ms);
                    }

                    // The flip comes after the alpha merge, so merged and plain JPEG results get
                    // the same vertical flip as the PNG path.
                    Image.RotateFlip(RotateFlipType.Rotate180FlipX);
                }

                return;
            }
        }

        /// <summary>
        /// Keeps the file open for the whole parse and records FileName only if LoadBUZ returns
        /// without throwing.
        /// </summary>
        public void LoadBUZ(string filename)
        {
            using (BinaryReader br = new BinaryReader(File.Open(filename, FileMode.Open)))
            {
                LoadBUZ(br);

                FileName = filename;
            }
        }

        /// <summary>
        /// Disposing the BinaryReader also closes stream, so the caller cannot use it afterwards.
        /// </summary>
        public void LoadBUZ(Stream stream)
        {
            using (BinaryReader br = new BinaryReader(stream))
            {
                LoadBUZ(br);

                FileName = null;
            }
        }

        /// <summary>
        /// Maps a power-of-two side from 8 to 32768 to the shift n for which 8 &lt;&lt; n equals
        /// it, so 256 gives 5. Any other size gives 0, which the loader reads back as 8.
        /// </summary>
        private byte GetBitShift(int size)
        {
            switch (size)
            {
                case 8: return 0;
                case 16: return 1;
                case 32: return 2;
                case 64: return 3;
                case 128: return 4;
                case 256: return 5;
                case 512: return 6;
                case 1024: return 7;
                case 2048: return 8;
                case 4096: return 9;
                case 8192: return 10;
                case 16384: return 11;
                case 32768: return 12;
                default: return 0;
            }
        }

        /// <summary>
        /// Returns the first chunk of the given type, or null. It iterates Chunks, so Chunks has to
        /// have been set by a load or a completed save.
        /// </summary>
        private FormatChunk FindChunk(FormatType type)
        {
            foreach (FormatChunk chunk in Chunks)
            {
                if (chunk.Type == type)
                {
                    return chunk;
                }
            }

            return null;
        }

        /// <summary>
        /// Rebuilds Chunks from Image and options and writes the 0x80 layout to bw. The header and
        /// count are written first. The new array is then filled in the fixed order PVR, RAW, PNG,
        /// JPG, with j as the next free slot, and only after that are the type/size table and
        /// bodies written. If an old chunk is missing, or a given JPEG file is paired with Bpp 2 or
        /// 4, it shows a message and returns with the header already written and Chunks unchanged.
        /// </summary>
        public void Save(BinaryWriter bw, BUZOptions options)
        {
            FakeWidth = options.FakeWidth;
            FakeHeight = options.FakeHeight;

            Bpp = options.Bpp;

            // The count must match the branches below, where each enabled Embed flag fills exactly
            // one slot unless the method returns early. For example, RAW and PNG enabled gives 2.
            NumFormats = 0;

            if (options.JPGEmbed)
            {
                NumFormats++;
            }

            if (options.PNGEmbed)
            {
                NumFormats++;
            }

            if (options.PVREmbed)
            {
                NumFormats++;
            }

            if (options.RAWEmbed)
            {
                NumFormats++;
            }

            bw.Write((byte)0x80);

            bw.Write(FakeWidth);
            bw.Write(FakeHeight);
            bw.Write(Bpp);
            bw.Write(NumFormats);

            FormatChunk[] chunks = new FormatChunk[NumFormats];

            int j = 0;

            if (options.PVREmbed)
            {
                if (options.PVRUseExisting)
                {
                    FormatChunk oldChunk = FindChunk(FormatType.PVR);

                    if (oldChunk != null)
                    {
                        chunks[j] = new FormatChunk();

                        chunks[j].Type = FormatType.PVR;
                        chunks[j].Size = oldChunk.Size;
                        // The old chunk's Data array is shared by reference, not copied.
                        chunks[j].Data = oldChunk.Data;

                        j++;
                    }

                    else
                    {
                        MessageBox.Show("Unable to find old PVR chunk.");
                        return;
                    }
                }
                else if (options.PVRSpecificFile != null && options.PVRSpecificFile.Length > 0)
                {
                    using (BinaryReader pvrReader = new BinaryReader(File.Open(options.PVRSpecificFile, FileMode.Open)))
                    {
                        chunks[j] = new FormatChunk();

                        chunks[j].Type = FormatType.PVR;
                        chunks[j].Data = pvrReader.ReadBytes(0x7FFFFFF);
                        chunks[j].Size = chunks[j].Data.Length;

                        j++;
                    }
                }
                else
                {
                    // pvrtextool.exe reads temp.png, and its output is read back from temp.pvr.
                    // Only the -m mipmap switch and the -yflip value vary, and PVRBpp is appended
                    // to -foglpvrtc, so a PVRBpp of 4 gives -foglpvrtc4.
                    Image.Save("temp.png", ImageFormat.Png);

                    string exe = "pvrtextool.exe";
                    
                    string args;

                    if (options.PVRGenerateMipmaps)
                    {
                        if (options.PVRFlip)
                        {
                            args = "-m -pvrlegacy -pvrtcbest -square -yflip 1 -foglpvrtc" + options.PVRBpp + " -i=temp.png";
                        }
                        else
                        {
                            args = "-m -pvrlegacy -pvrtcbest -square -yflip 0 -foglpvrtc" + options.PVRBpp + " -i=temp.png";
                        }
                    }
                    else
                    {
                        if (options.PVRFlip)
                        {
                            args = "-pvrlegacy -pvrtcbest -square -yflip 1 -foglpvrtc" + options.PVRBpp + " -i=temp.png";
                        }
                        else
                        {
                            args = "-pvrlegacy -pvrtcbest -square -yflip 0 -foglpvrtc" + options.PVRBpp + " -i=temp.png";
                        }
                    }

                    ProcessStartInfo psi = new ProcessStartInfo(exe, args);

                    psi.CreateNoWindow = true;
                    psi.UseShellExecute = false;
                    psi.ErrorDialog = false;
                    psi.RedirectStandardOutput = true;

                    Process p = Process.Start(psi);

                    // Priority is lowered only after Start returns, so the child may begin at
                    // normal priority.
                    p.PriorityClass = ProcessPriorityClass.BelowNormal;

                    p.StandardOutput.ReadToEnd();
                    p.WaitForExit();
                    p.Dispose();

                    using (BinaryReader pvrReader = new BinaryReader(File.Open("temp.pvr", FileMode.Open)))
                    {
                        chunks[j] = new FormatChunk();

                        chunks[j].Type = FormatType.PVR;
                        chunks[j].Data = pvrReader.ReadBytes(0x7FFFFFF);
                        chunks[j].Size = chunks[j].Data.Length;

                        j++;
                    }
                }
            }

            if (options.RAWEmbed)
            {
                chunks[j] = new FormatChunk();

                chunks[j].Type = FormatType.RAW;

                // A 128 x 64 image at Bpp 3 needs 128 * 64 * 3 + 2 = 24578 bytes.
                chunks[j].Size = Image.Width * Image.Height * Bpp + 2;

                chunks[j].Data = new byte[chunks[j].Size];

                // This flip runs when RAWFlip is false, the reverse of how the PNG and JPG flags
                // behave. Rotate180FlipX is its own inverse, so the matching call after writing
                // restores Image.
                if (!options.RAWFlip)
                {
                    Image.RotateFlip(RotateFlipType.Rotate180FlipX);
                }

                using (MemoryStream ms = new MemoryStream(chunks[j].Data))
                {
                    // The shift bytes come from the bitmap's sides through GetBitShift and lead
                    // the chunk, as the loader expects.
                    ms.WriteByte(GetBitShift(Image.Width));
                    ms.WriteByte(GetBitShift(Image.Height));

                    // Written bottom row first, in the same row order the loader reads.
                    for (int y = Image.Height - 1; y >= 0; y--)
                    {
                        for (int x = 0; x < Image.Width; x++)
                        {
                            Color c = Image.GetPixel(x, y);

                            // The variable names follow the loader's mapping: R is written first
                            // and B third, so the loader's FromArgb call restores the same
                            // colours.
                            byte blue = c.R;
                            byte green = c.G;
                            byte red = c.B;
                            byte alpha = c.A;

                            if (Bpp == 4)
                            {
                                ms.WriteByte(blue);
                                ms.WriteByte(green);
                                ms.WriteByte(red);
                                ms.WriteByte(alpha);
                            }
                            else if (Bpp == 3)
                            {
                                ms.WriteByte(blue);
                                ms.WriteByte(green);
                                ms.WriteByte(red);
                            }
                            else if (Bpp == 2)
                            {
                                // The weights sum to 1, so a grey pixel keeps its value up to
                                // truncation by the byte cast; R = G = B = 200 gives 60 + 118 + 22
                                // = 200.
                                blue = (byte)(c.R * 0.3 + c.G * 0.59 + c.B * 0.11);

                                ms.WriteByte(blue);
                                ms.WriteByte(alpha);
                            }
                            else if (Bpp == 1)
                            {
                                blue = (byte)(c.R * 0.3 + c.G * 0.59 + c.B * 0.11);

                                ms.WriteByte(blue);
                            }
                        }
                    }
                }

                if (!options.RAWFlip)
                {
                    Image.RotateFlip(RotateFlipType.Rotate180FlipX);
                }

                j++;
            }

            if (options.PNGEmbed)
            {
                // Reused bytes are embedded unchanged, and neither PNGFlip nor PNGCrush applies on
                // this path or the given-file path.
                if (options.PNGUseExisting)
                {
                    FormatChunk oldChunk = FindChunk(FormatType.PNG);

                    if (oldChunk != null)
                    {
                        chunks[j] = new FormatChunk();

                        chunks[j].Type = FormatType.PNG;
                        chunks[j].Size = oldChunk.Size;
                        chunks[j].Data = oldChunk.Data;

                        j++;
                    }

                    else
                    {
                        MessageBox.Show("Unable to find old PNG chunk.");
                        return;
                    }
                }
                else if (options.PNGSpecificFile != null && options.PNGSpecificFile.Length > 0)
                {
                    using (BinaryReader pngReader = new BinaryReader(File.Open(options.PNGSpecificFile, FileMode.Open)))
                    {
                        chunks[j] = new FormatChunk();

                        chunks[j].Type = FormatType.PNG;
                        chunks[j].Data = pngReader.ReadBytes(0x7FFFFFF);
                        chunks[j].Size = chunks[j].Data.Length;

                        j++;
                    }
                }
                else
                {
                    // Image is flipped before encoding and flipped back after either encoder path,
                    // so it ends as it started.
                    if (options.PNGFlip)
                    {
                        Image.RotateFlip(RotateFlipType.Rotate180FlipX);
                    }

                    //One of my favorite things, optimizing PNGs to make the file size smaller.

                    if (options.PNGCrush)
                    {
                        Image.Save("temp.png", ImageFormat.Png);

                        string exe = "pngcrush.exe";

                        //To make images smaller, we strip the data that isn't needed for the game

                        string arg = "-rem gAMA -rem cHRM -rem iCCP -rem sRGB -rem text -rem alla temp.png temp2.png";

                        ProcessStartInfo psi = new ProcessStartInfo(exe, arg);

                        psi.CreateNoWindow = true;
                        psi.UseShellExecute = false;
                        psi.ErrorDialog = false;
                        psi.RedirectStandardOutput = true;

                        Process p = Process.Start(psi);

                        p.StandardOutput.ReadToEnd();
                        p.WaitForExit();
                        p.Dispose();

                        if (File.Exists("temp2.png"))
                        {
                            using (BinaryReader br = new BinaryReader(File.Open("temp2.png", FileMode.Open)))
                            {
                                chunks[j] = new FormatChunk();

                                chunks[j].Type = FormatType.PNG;
                                chunks[j].Data = br.ReadBytes(0x7FFFFFF);
                                chunks[j].Size = chunks[j].Data.Length;

                                j++;
                            }
                        }
                        else
                        {
                            using (BinaryReader br = new BinaryReader(File.Open("temp.png", FileMode.Open)))
                            {
                                chunks[j] = new FormatChunk();

                                chunks[j].Type = FormatType.PNG;
                                chunks[j].Data = br.ReadBytes(0x7FFFFFF);
                                chunks[j].Size = chunks[j].Data.Length;

                                j++;
                            }
                        }
                    }
                    else
                    {
                        using (MemoryStream ms = new MemoryStream())
                        {
                            // Without PNGCrush, the output of the built-in PNG encoder is embedded
                            // directly and no temp files are used.
                            Image.Save(ms, ImageFormat.Png);

                            ms.Seek(0, SeekOrigin.Begin);

                            chunks[j] = new FormatChunk();

                            chunks[j].Type = FormatType.PNG;
                            chunks[j].Size = (int)ms.Length;
                            chunks[j].Data = new byte[chunks[j].Size];
                            ms.Read(chunks[j].Data, 0, chunks[j].Size);

                            j++;
                        }
                    }

                    if (options.PNGFlip)
                    {
                        Image.RotateFlip(RotateFlipType.Rotate180FlipX);
                    }
                }
            }

            if (options.JPGEmbed)
            {
                if (options.JPGUseExisting)
                {
                    FormatChunk oldChunk = FindChunk(FormatType.JPG);

                    if (oldChunk != null)
                    {
                        chunks[j] = new FormatChunk();

                        chunks[j].Type = FormatType.JPG;
                        chunks[j].Size = oldChunk.Size;
                        chunks[j].Data = oldChunk.Data;

                        j++;
                    }

                    else
                    {
                        MessageBox.Show("Unable to find old JPG chunk.");
                        return;
                    }
                }
                else if (options.JPGSpecificFile != null && options.JPGSpecificFile.Length > 0)
                {
                    // A given JPEG file comes with no alpha mask, so Bpp 2 and 4, which need the
                    // compound JPEG-plus-mask payload, are refused.
                    if (options.Bpp == 2 || options.Bpp == 4)
                    {
                        MessageBox.Show("Bpp of 2 or 4 not supported with JPEG embedding a specific file. Let the program compress it for you.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }
                    else
                    {
                        using (BinaryReader jpgReader = new BinaryReader(File.Open(options.JPGSpecificFile, FileMode.Open)))
                        {
                            chunks[j] = new FormatChunk();

                            chunks[j].Type = FormatType.JPG;
                            chunks[j].Data = jpgReader.ReadBytes(0x7FFFFFF);
                            chunks[j].Size = chunks[j].Data.Length;

                            j++;
                        }
                    }
                }
                else
                {
                    if (options.JPGFlip)
                    {
                        Image.RotateFlip(RotateFlipType.Rotate180FlipX);
                    }

                    using (MemoryStream ms = new MemoryStream())
                    {
                        chunks[j] = new FormatChunk();

                        chunks[j].Type = FormatType.JPG;

                        // Bpp 2 gets a greyscale JPEG and Bpp 4 a colour one; both are followed by
                        // an 8-bit greyscale PNG of the alpha channel.
                        if (options.Bpp == 2 || options.Bpp == 4)
                        {
                            WriteJPG(ms, options.JPGQuality, options.Bpp == 2);

                            ms.Seek(0, SeekOrigin.Begin);

                            // The arguments are width, height, 8 bits, no alpha, greyscale and not
                            // indexed, so each row holds one alpha byte per pixel.
                            Hjg.Pngcs.ImageInfo info = new Hjg.Pngcs.ImageInfo(Image.Width, Image.Height, 8, false, true, false);

                            // The true argument allows temp.png to be replaced; WriteJPG has just
                            // used that file as its own input.
                            Hjg.Pngcs.PngWriter writer = FileHelper.CreatePngWriter("temp.png", info, true);

                            // Rows are written top-down from the same, possibly flipped, Image as
                            // the JPEG, so mask and JPEG pixels line up.
                            for (int y = 0; y < Image.Height; y++)
                            {
                                Hjg.Pngcs.ImageLine line = new Hjg.Pngcs.ImageLine(info, Hjg.Pngcs.ImageLine.ESampleType.BYTE);

                                for (int x = 0; x < Image.Width; x++)
                                {
                                    Color c = Image.GetPixel(x, y);

                                    line.ScanlineB[x] = c.A;
                                }

                                writer.WriteRow(line, y);
                            }

                            // End completes the PNG file before pngcrush reads it.
                            writer.End();

                            string exe = "pngcrush.exe";

                            //To make images smaller, we strip the data that isn't needed for the game

                            string arg = "-rem gAMA -rem cHRM -rem iCCP -rem sRGB -rem text -rem alla temp.png temp2.png";

                            ProcessStartInfo psi = new ProcessStartInfo(exe, arg);

                            psi.CreateNoWindow = true;
                            psi.UseShellExecute = false;
                            psi.ErrorDialog = false;
                            psi.RedirectStandardOutput = true;

                            Process p = Process.Start(psi);

                            p.StandardOutput.ReadToEnd();
                            p.WaitForExit();
                            p.Dispose();

                            byte[] crushedImage;

                            if (File.Exists("temp2.png"))
                            {
                                using (BinaryReader br = new BinaryReader(File.Open("temp2.png", FileMode.Open)))
                                {
                                    crushedImage = br.ReadBytes(0x7FFFFFF);
                                }
                            }
                            else
                            {
                                using (BinaryReader br = new BinaryReader(File.Open("temp.png", FileMode.Open)))
                                {
                                    crushedImage = br.ReadBytes(0x7FFFFFF);
                                }
                            }

                            using (MemoryStream ms2 = new MemoryStream())
                            using (BinaryWriter bw2 = new BinaryWriter(ms2))
                            {
                                // ms still holds the JPEG written by WriteJPG; its Length is the
                                // JPEG size no matter where the Seek above left the position.
                                bw2.Write((int)ms.Length);
                                bw2.Write(crushedImage.Length);
                                bw2.Write(ms.ToArray());
                                bw2.Write(crushedImage);

                                chunks[j].Size = (int)bw2.BaseStream.Length;

                                chunks[j].Data = ms2.ToArray();
                            }
                        }
                        else
                        {
                            // Bpp 1 yields a greyscale JPEG and Bpp 3 a colour one, embedded with
                            // no length prefix.
                            WriteJPG(ms, options.JPGQuality, Bpp == 1);

                            ms.Seek(0, SeekOrigin.Begin);
                            chunks[j].Size = (int)ms.Length;
                            chunks[j].Data = new byte[chunks[j].Size];
                            ms.Read(chunks[j].Data, 0, chunks[j].Size);
                        }

                        j++;
                    }

                    if (options.JPGFlip)
                    {
                        Image.RotateFlip(RotateFlipType.Rotate180FlipX);
                    }
                }
            }

            // The new chunks replace the old ones only here, after every UseExisting lookup has
            // read the old list.
            Chunks = chunks;

            // The table and the bodies use the same order, matching LoadBUZ's two passes.
            for (int i = 0; i < NumFormats; i++)
            {
                bw.Write((byte)Chunks[i].Type);
                bw.Write(Chunks[i].Size);
            }

            for (int i = 0; i < NumFormats; i++)
            {
                bw.Write(Chunks[i].Data);
            }
        }

        /// <summary>
        /// Shows BUZOptionsDlg for this image and saves only on OK; cancelling writes nothing.
        /// </summary>
        public void Save(string filename)
        {
            using (BUZOptionsDlg dlg = new BUZOptionsDlg(this, filename))
            {
                if (dlg.ShowDialog() == DialogResult.OK)
                {
                    Save(filename, dlg.Options);
                }
            }
        }

        public void Save(string filename, BUZOptions options)
        {
            // Built in memory first, so a refused or failed save leaves an existing file as it was.
            // A refused save returns before it replaces Chunks.
            FormatChunk[] old = Chunks;
            using (MemoryStream ms = new MemoryStream())
            {
                Save(new BinaryWriter(ms), options);
                if (Chunks != old)
                {
                    File.WriteAllBytes(filename, ms.ToArray());
                }
            }
        }
    }

    /// <summary>
    /// Settings read by BUZFile.Save. For each format the UseExisting flag is checked first, then a
    /// non-empty SpecificFile path, and only otherwise is Image encoded. Save flips Image for raw
    /// encoding when RAWFlip is false, but for PNG or JPEG when PNGFlip or JPGFlip is true, while
    /// PVRFlip only switches pvrtextool's -yflip value. JPGQuality becomes jpge.exe's last
    /// argument, and PNGCrush and PVRGenerateMipmaps matter only when Image is encoded.
    /// </summary>
    public class BUZOptions
    {
        /// <summary>
        /// Each pixel can be described with either 1, 2, 3, or 4 bytes. BPP means "Bytes Per Pixel".
        /// </summary>
        public byte Bpp;

        /// <summary>
        /// Written to the header unchanged as int16 values.
        /// </summary>
        public short FakeWidth;
        public short FakeHeight;

        //RAW Settings
        /// <summary>
        /// Whether the image should be flipped before uploading. Default is true.
        /// </summary>
        public bool RAWFlip = true;

        /// <summary>
        /// If this is true, then the buz file will contain a RAW image format. You should always enable RAW, as it is the most fast.
        /// </summary>
        public bool RAWEmbed;

        //PNG Settings
        /// <summary>
        /// Whether the image should be flipped before uploading. Default is true.
        /// </summary>
        public bool PNGFlip = true;

        /// <summary>
        /// If this is true, then the buz file will contain a PNG image format. This is the smallest format and the best option.
        /// </summary>
        public bool PNGEmbed;

        /// <summary>
        /// PNG images can contain a lot of small details about the image that don't affect the graphics.
        /// If this is true, those details are cut out, making the image file smaller.
        /// If this is set to false, the image will have junk (such as the date of rendering) contained in it. 
        /// This makes the image very slightly larger, but given the small size of the image, this doesn't make much of a 
        /// difference.
        /// </summary>
        public bool PNGCrush;

        /// <summary>
        /// If set to true, then it will use a PNG from the original placeholder image.
        /// </summary>
        public bool PNGUseExisting;

        /// <summary>
        /// If this is set to a filename, then the program takes a PNG from that file. 
        /// We do not check whether the file is corrupted or not - If the game does not recognize the file type, then it will crash.
        /// </summary>
        public string PNGSpecificFile;

        //PVR Settings
        /// <summary>
        /// Whether the image should be flipped before uploading. Default is true.
        /// </summary>
        public bool PVRFlip = true;

        /// <summary>
        /// If this is set to true, then the buz file will be embedded with PVR compression. This is a very small compression format.
        /// </summary>
        public bool PVREmbed;

        /// <summary>
        /// If this is set to true, mipmaps will be generated. If the original placeholder image has mipmaps, this needs to be true for it to work.
        /// </summary>
        public bool PVRGenerateMipmaps;

        /// <summary>
        /// If set to true, then it will use PVR from the original placeholder image.
        /// </summary>
        public bool PVRUseExisting;

        /// <summary>
        /// If this is set to a filename, then the program takes a PVR from that file. 
        /// We do not check whether the file is corrupted or not - If the game does not recognize the file type, then it will crash.
        /// </summary>
        public string PVRSpecificFile;

        /// <summary>
        /// The Bpp that should be used when compressing the image into PVR. Lower means higher compression and smaller resulting files.
        /// </summary>
        public int PVRBpp;

        //JPG Settings
        /// <summary>
        /// Whether the image should be flipped before uploading. Default is true.
        /// </summary>
        public bool JPGFlip = true;

        /// <summary>
        /// If set to true, then the buz file will be embedded with JPEG compression.
        /// </summary>
        public bool JPGEmbed;

        /// <summary>
        /// If set to true, then it will use a JPG from the original placeholder image.
        /// </summary>
        public bool JPGUseExisting;

        /// <summary>
        /// If this is set to a filename, then the program takes a JPG from that file. 
        /// We do not check whether the file is corrupted or not - If the game does not recognize the file type, then it will crash.
        /// </summary>
        public string JPGSpecificFile;

        /// <summary>
        /// The quality the image should be compressed at. 1 is the smallest file but it is friggin horrible, while 100 is hardly any compression, but the file is hundreds
        /// of bytes large, so it really doesn't matter. You should probably go with about 50.
        /// </summary>
        public byte JPGQuality;
    }
}
