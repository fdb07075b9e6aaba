/*
 * Stores a name/value string pair as a "customvar" element with two attributes. ReadXML fills both
 * from the attributes in any order and accepts no child elements. Like the other readers, it
 * returns with the reader on the element's end tag, or on the empty element itself. Anything
 * unexpected is reported in a warning box and skipped.
 */
using System;
using System.Windows.Forms;
using System.Xml;

namespace File.ZALRATOR {
	public class CustomVar : BindableBase {
		private string _name;
		public string Name {
			get { return _name; }
			set { SetProperty(ref _name, value); }
		}
		private string _value;
		public string Value {
			get { return _value; }
			set { SetProperty(ref _value, value); }
		}
        public void WriteXML(XmlWriter writer) {
            writer.WriteStartElement("customvar");
            // Both attributes are written even when null. ReadXML assigns the backing fields
            // directly rather than going through the property setters.
            writer.WriteAttributeString("name", Name);
            writer.WriteAttributeString("value", Value);
            writer.WriteEndElement();
        }

        public void ReadXML(XmlReader reader) {
            bool isempty = reader.IsEmptyElement;
            while (reader.MoveToNextAttribute()) {
                switch (reader.Name.ToUpper()) {
                    case "NAME": _name = reader.Value; break;
                    case "VALUE": _value = reader.Value; break;
                    default:
                        MessageBox.Show("CustomVar.ReadXML(): Unknown attribute " + reader.Name.ToUpper(), "Error", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                        break;
                };
            }
            if (isempty) {
                return;
            }

            // A customvar has no known children, so every child element is reported and skipped to
            // its end tag. The loop ends on this element's own end tag.
            while (reader.Read()) {
                if (reader.NodeType == XmlNodeType.Whitespace) {
                    continue;
                } else if (reader.NodeType == XmlNodeType.EndElement) {
                    break;
                } else if (reader.NodeType == XmlNodeType.Element) {
                    switch (reader.Name.ToUpper()) {
                        default:
                            MessageBox.Show("CustomVar.ReadXML(): Unknown node name " + reader.Name.ToUpper(), "Error", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                            reader.ReadSubtree().Close(); // on to its end tag
                            break;
                    }
                } else {
                    MessageBox.Show("CustomVar.ReadXML(): Unknown node type " + reader.Name);
                }
            }
        }
    }
}
