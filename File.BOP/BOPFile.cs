using System.Collections.Generic;
using System.IO;
using System.Xml;

namespace File.BOP {
	/// <summary>
	/// The object placements of one level (.bop): an XML document whose root "bop" holds one
	/// "objspawn" element per spawn. FileName is where the editor saves it and is not part of the
	/// contents.
	/// </summary>
	public class BOPFile {
		public string FileName { get; set; }
		public List<ObjSpawn> objSpawns = new List<ObjSpawn>();

		public BOPFile() { }

		/// <summary>
		/// Reads from the stream's position; the stream stays open.
		/// </summary>
		public BOPFile(Stream stream) {
			XmlReaderSettings settings = new XmlReaderSettings();
			settings.IgnoreWhitespace = true;
			using (XmlReader reader = XmlReader.Create(stream, settings)) {
				while (reader.Read()) {
					if (reader.NodeType == XmlNodeType.Element && reader.Name.ToUpper() == "OBJSPAWN") {
						ObjSpawn spawn = new ObjSpawn();
						spawn.ReadXML(reader);
						objSpawns.Add(spawn);
					}
				}
			}
		}

		/// <summary>
		/// Leaves the stream open, since undo rewinds it and reads it back.
		/// </summary>
		public void Write(Stream stream) {
			XmlWriterSettings settings = new XmlWriterSettings();
			settings.Indent = true;
			using (XmlWriter writer = XmlWriter.Create(stream, settings)) {
				writer.WriteStartDocument();
				writer.WriteStartElement("bop");
				foreach (ObjSpawn spawn in objSpawns) {
					spawn.WriteXML(writer);
				}
				writer.WriteEndElement();
				writer.WriteEndDocument();
			}
		}
	}
}
