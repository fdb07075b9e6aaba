/*
 * Extends ObjSpawn with lookups, by MapNum, into the object definitions held by Global.Instance,
 * and adds a copy made by a round trip through XML. Info, Name and ToString all search that shared
 * list, so their results change when BPKs are loaded or removed.
 */
using System;
using System.IO;
using System.Text;
using System.Xml;

using File.BOP;

using WizEd.Core;


namespace WizEd.Core
{
    /// <summary>
    /// Wrapper for ObjSpawn
    /// </summary>
    public class ObjSpawnWrapper : ObjSpawn
    {
        /// <summary>
        /// Gets the object information.
        /// </summary>
        public File.ZALRATOR.ObjInfo Info { get { return Global.Instance.GetObjInfoByMapnum(this.MapNum); } }

        /// <summary>
        /// Gets the name.
        /// </summary>
        public string Name { get { return ToString(); } }

        /// <summary>
        /// Makes the copy by writing this spawn as an XML fragment into memory with WriteXML, then
        /// reading it back into a new wrapper with ReadXML. The copy therefore holds only what
        /// those two methods write and read.
        /// </summary>
        public ObjSpawnWrapper DeepCopy()
        {
            using (MemoryStream mem = new MemoryStream())
            {
                XmlWriterSettings settings = new XmlWriterSettings();
                settings.ConformanceLevel = ConformanceLevel.Fragment;
                settings.Encoding = Encoding.ASCII;
                settings.Indent = true;
                settings.IndentChars = "  ";
                settings.OmitXmlDeclaration = true;


                XmlWriter writer = XmlWriter.Create(mem, settings);
                WriteXML(writer);
                // Flushing before rewinding makes sure any buffered XML has reached the memory
                // stream before the reader starts.
                writer.Flush();
                mem.Position = 0;

                XmlReaderSettings readerSettings = new XmlReaderSettings();
                settings.ConformanceLevel = ConformanceLevel.Fragment;
                using (XmlReader reader = XmlReader.Create(mem, readerSettings))
                {
                    // Moves the reader onto the first node of the fragment before ReadXML is
                    // called.
                    reader.Read();
                    ObjSpawnWrapper ret = new ObjSpawnWrapper();
                    ret.ReadXML(reader);
                    return ret;
                }
            }
        }

        /// <summary>
        /// Retrieves a <see cref="String" /> that represents this instance.
        /// </summary>
        /// <returns>
        /// A <see cref="String" /> that represents this instance.
        /// </returns>
        public override string ToString()
        {
            foreach (File.ZALRATOR.ObjInfo info in Global.Instance.ObjInfos)
            {
                if (info.MapNum == this.MapNum)
                {
                    // For example, MapNum 12 with a matching definition named "Barrel" gives
                    // "12:Barrel".
                    return this.MapNum + ":" + info.Name;
                }
            }

            // With no matching definition, MapNum 12 gives "12:Unknown".
            return this.MapNum + ":Unknown";

        }
    }
}
