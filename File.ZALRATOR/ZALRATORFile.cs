using System;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;
using System.Xml;

namespace File.ZALRATOR {
	/// <summary>
	/// A ".zalrator" file: the object definitions of a package, as a "zalrator" element holding one
	/// "objinfo" element per definition. FileName is null until the file is saved somewhere.
	/// </summary>
	public class ZALRATORFile {
		public BindingList<ObjInfo> objInfos = new BindingList<ObjInfo>();
		public string FileName { get; set; }

		public ZALRATORFile() {
		}

		/// <summary>
		/// Reads the definitions from the stream, which is left open.
		/// </summary>
		public ZALRATORFile(Stream stream) {
			XmlReader reader = XmlReader.Create(stream);
			reader.MoveToContent();
			ReadItems(reader, "ZALRATORFile.ReadXML()", "OBJINFO", () => {
				ObjInfo info = new ObjInfo();
				info.ReadXML(reader);
				objInfos.Add(info);
			});
		}

		/// <summary>
		/// Writes every definition to FileName.
		/// </summary>
		public void Save() {
			using (XmlWriter writer = XmlWriter.Create(FileName, new XmlWriterSettings { Indent = true })) {
				writer.WriteStartDocument();
				writer.WriteStartElement("zalrator");
				foreach (ObjInfo info in objInfos) {
					info.WriteXML(writer);
				}
				writer.WriteEndElement();
				writer.WriteEndDocument();
			}
		}

		/// <summary>
		/// Reads a list element: read is called on each child named item.
		/// </summary>
		internal static void ReadItems(XmlReader reader, string owner, string item, Action read) {
			ReadElement(reader, owner, null, child => {
				if (child != item) {
					return false;
				}
				read();
				return true;
			});
		}

		/// <summary>
		/// The reader contract of the entry classes: starts on an element, hands each attribute
		/// (upper-case name, value) and each child element (upper-case name) to the handlers, and
		/// ends on the element's end tag, or stays on it if it is self-closing. A handler returns
		/// false for a name it does not know, which is reported as the entry classes do.
		/// </summary>
		internal static void ReadElement(XmlReader reader, string owner, Func<string, string, bool> attribute, Func<string, bool> child) {
			bool isempty = reader.IsEmptyElement;
			while (reader.MoveToNextAttribute()) {
				if (attribute == null || !attribute(reader.Name.ToUpper(), reader.Value)) {
					MessageBox.Show(owner + ": Unknown attribute " + reader.Name.ToUpper(), "Error", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
				}
			}
			if (isempty) {
				return;
			}

			while (reader.Read()) {
				if (reader.NodeType == XmlNodeType.Whitespace) {
					continue;
				} else if (reader.NodeType == XmlNodeType.EndElement) {
					break;
				} else if (reader.NodeType == XmlNodeType.Element) {
					if (child == null || !child(reader.Name.ToUpper())) {
						MessageBox.Show(owner + ": Unknown node name " + reader.Name.ToUpper(), "Error", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
						reader.ReadSubtree().Close(); // on to its end tag
					}
				} else {
					MessageBox.Show(owner + ": Unknown node type " + reader.Name);
				}
			}
		}
	}
}
