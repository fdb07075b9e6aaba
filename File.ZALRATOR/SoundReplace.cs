/*
 * Holds one sound replacement with change notification and round-trips it as a "sound" element
 * with oldname and newname attributes.
 */
using System;
using System.Xml;

namespace File.ZALRATOR {
	/// <summary>
	/// Replaces the sound OldName with NewName. It serialises as a "sound" element.
	/// </summary>
	public class SoundReplace : BindableBase {
		private string oldname;
		public string OldName {
			get { return oldname; }
			set { SetProperty(ref oldname, value); }
		}
		private string newname;
		public string NewName {
			get { return newname; }
			set { SetProperty(ref newname, value); }
		}

		public void WriteXML(XmlWriter writer) {
			writer.WriteStartElement("sound");
			writer.WriteAttributeString("oldname", oldname);
			writer.WriteAttributeString("newname", newname);
			writer.WriteEndElement();
		}

		public void ReadXML(XmlReader reader) {
			// Only attributes are read. The null child callback means no child elements are
			// handled.
			ZALRATORFile.ReadElement(reader, "SoundReplace.ReadXML()", (name, value) => {
				switch (name) {
					case "OLDNAME": oldname = value; break;
					case "NEWNAME": newname = value; break;
					default: return false;
				}
				return true;
			}, null);
		}
		/// <summary>
		/// Example: "a" and "b" give "a-&gt;b". A null name shows as empty text.
		/// </summary>
		public override string ToString() { return OldName + "->" + NewName; }
	}
}
