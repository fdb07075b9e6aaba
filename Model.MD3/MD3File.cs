/*
 * Loads a whole model from a binary stream into a header plus three lists: frames, per-frame tag
 * sets and surfaces. Callers can edit those lists and write the model back. Load reads the header
 * first and checks that every block it points to fits inside the stream. It then seeks to each
 * header offset and builds the parts in turn. Save has to run CalculateOffsets before the header
 * is written, because the header carries counts and offsets derived from the lists. The frame
 * list, the tag frame list and each surface's per-frame vertex list share one index, and
 * RemoveFrame keeps them aligned.
 */
using System;
using System.IO;
using System.Collections.Generic;

namespace Model.MD3
{
    public class MD3File
    {
        public MD3Header header { get; set; }
        public List<MD3Frame> frames { get; set; }
        /// <summary>
        /// After Load there is one entry per frame, each holding numTags tags.
        /// </summary>
        public List<MD3TagFrame> tagFrames { get; set; }
        public List<MD3Surface> surfaces { get; set; }

        /// <summary>
        /// The frame must be in frames; otherwise IndexOf gives -1 and the first RemoveAt throws
        /// ArgumentOutOfRangeException. The same index leaves every surface's vertex list and the
        /// tag frames, so the per-frame lists stay aligned.
        /// </summary>
        public void RemoveFrame(MD3Frame frame)
        {
            int index = frames.IndexOf(frame);
            foreach (var surface in surfaces)
            {
                --surface.numFrames;
                surface.frameVertices.RemoveAt(index);
            }
            // The tag frame list may be shorter than frames, so removal there is skipped when no
            // tag frame has this index.
            if (index < tagFrames.Count)
            {
                tagFrames.RemoveAt(index);
            }
            frames.RemoveAt(index);

            --header.numFrames;
        }

        #region Constructors

        /// <summary>
        /// Seek with SeekOrigin.Begin treats the header offsets as absolute stream positions, so
        /// the header is expected at position 0.
        /// </summary>
        private void Load(BinaryReader br)
        {
            header = new MD3Header(br);

            // Every check runs before any list is filled, so a bad count or offset throws
            // InvalidDataException rather than reading past the end. A frame is 56 bytes and a
            // frame's tag set is numTags × 112 bytes, computed as long so the product cannot
            // overflow int. Only each surface's 108-byte header is checked here; MD3Surface checks
            // its own blocks.
            CheckBlock(br.BaseStream, header.offsetFrames, header.numFrames, 56);
            CheckBlock(br.BaseStream, header.offsetTags, header.numFrames, header.numTags * 112L);
            CheckBlock(br.BaseStream, header.offsetSurfaces, header.numSurfaces, 108);

            frames = new List<MD3Frame>();
            tagFrames = new List<MD3TagFrame>();
            surfaces = new List<MD3Surface>();

            br.BaseStream.Seek(header.offsetFrames, SeekOrigin.Begin);
            for (int i = 0; i < header.numFrames; ++i)
            {
                frames.Add(new MD3Frame(br));
            }

            br.BaseStream.Seek(header.offsetTags, SeekOrigin.Begin);
            for (int i = 0; i < header.numFrames; ++i)
            {
                tagFrames.Add(new MD3TagFrame(br, header.numTags));
            }

            br.BaseStream.Seek(header.offsetSurfaces, SeekOrigin.Begin);
            for (int i = 0; i < header.numSurfaces; ++i)
            {
                surfaces.Add(new MD3Surface(br));
            }
        }

        /// <summary>
        /// Rejects a block that starts outside the stream or whose count × itemSize bytes exceed
        /// what remains after offset. Division avoids overflowing the product. For example, length
        /// 1000, offset 100 and count 10 give 900 / 10 = 90, so itemSize 56 passes and 91 fails. A
        /// count of 0 always passes if the offset is in range.
        /// </summary>
        private static void CheckBlock(Stream stream, long offset, int count, long itemSize)
        {
            long length = stream.Length;
            if (offset < 0 || offset > length || count < 0 ||
                (count > 0 && itemSize > (length - offset) / count))
            {
                throw new InvalidDataException("Model data exceeds the end of the file.");
            }
        }

        public MD3File(BinaryReader br)
        {
            Load(br);
        }

        /// <summary>
        /// Disposing the reader also closes the passed stream. Code page 28591 is Latin-1, one byte
        /// per char, so the fixed name arrays keep their byte widths.
        /// </summary>
        public MD3File(Stream stream)
        {
            using (BinaryReader br = new BinaryReader(stream, System.Text.Encoding.GetEncoding(28591)))
            {
                Load(br);
            }
        }

        public MD3File(string fileName)
        {
            using (BinaryReader br = new BinaryReader(File.Open(fileName, FileMode.Open), System.Text.Encoding.GetEncoding(28591)))
            {
                Load(br);
            }
        }

        #endregion

        /// <summary>
        /// numTags comes from the first tag frame, so every tag frame is taken to hold the same
        /// count. The blocks are laid end to end after the 108-byte header. With 2 frames and 2 tag
        /// frames of 3 tags each, offsetFrames is 108, offsetTags 108 + 2 × 56 = 220, and
        /// offsetSurfaces 220 + 2 × 336 = 892. Each surface's offsetEnd is its own total size.
        /// </summary>
        public void CalculateOffsets()
        {
            header.numFrames = frames.Count;
            if (tagFrames.Count > 0)
            {
                header.numTags = tagFrames[0].tags.Count;
            }
            else
            {
                header.numTags = 0;
            }
            header.numSurfaces = this.surfaces.Count;

            header.offsetFrames = header.GetFileSize();

            header.offsetTags = header.offsetFrames;
            foreach (var frame in frames)
            {
                header.offsetTags += frame.GetFileSize();
            }

            header.offsetSurfaces = header.offsetTags;
            foreach (var tagFrame in tagFrames)
            {
                header.offsetSurfaces += tagFrame.GetFileSize();
            }

            header.offsetEnd = header.offsetSurfaces;
            foreach (var surface in surfaces)
            {
                surface.CalculateOffsets();
                header.offsetEnd += surface.offsetEnd;
            }
        }

        /// <summary>
        /// FileMode.Create makes a new file or truncates an existing one. The write order of
        /// header, frames, tag frames and surfaces matches the offsets CalculateOffsets just
        /// stored.
        /// </summary>
        public void Save(string fileName)
        {
            using (BinaryWriter bw = new BinaryWriter(File.Open(fileName, FileMode.Create), System.Text.Encoding.GetEncoding(28591)))
            {
                CalculateOffsets();

                header.Save(bw);
                foreach (var frame in frames)
                {
                    frame.Save(bw);
                }
                foreach (var tagFrame in tagFrames)
                {
                    tagFrame.Save(bw);
                }
                foreach (var surface in surfaces)
                {
                    surface.Save(bw);
                }
            }
        }
    }
}
