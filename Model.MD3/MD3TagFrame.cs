/*
 * Holds the tags for one frame, read as numTags consecutive records in order. MD3File keeps one
 * per frame and takes its numTags from the first one's count.
 */
using System.IO;
using System.Collections.Generic;

namespace Model.MD3
{
    public class MD3TagFrame
    {
        public List<MD3Tag> tags { get; set; }

        public MD3TagFrame(BinaryReader br, int numTags)
        {
            tags = new List<MD3Tag>();

            for (int i = 0; i < numTags; ++i)
            {
                MD3Tag tag = new MD3Tag(br);
                tags.Add(tag);
            }
        }

        public int GetFileSize()
        {
            int size = 0;
            foreach (var tag in tags)
            {
                size += tag.GetFileSize();
            }
            return size;
        }

        /// <summary>
        /// Scans in order with an ordinal string comparison against the NUL-cut name. Returns the
        /// first match, or null when no tag matches.
        /// </summary>
        public MD3Tag GetTagByName(string name)
        {
            foreach (var tag in tags)
            {
                if (tag.Name == name)
                {
                    return tag;
                }
            }
            return null;
        }

        public void Save(BinaryWriter bw)
        {
            foreach (var tag in tags)
            {
                tag.Save(bw);
            }
        }
    }
}
