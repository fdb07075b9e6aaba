/*
 * Holds a named animation with an ordered list of ObjState entries, written as an "animation"
 * element with a "states" container. WriteXML hands each state to ObjState.WriteXML. ReadXML
 * routes the "states" child to ReadObjStates, which creates one ObjState per "state" child, lets
 * it read itself and appends it. Reading follows the same contract as the other types: start on
 * the element, end on its end tag. Unknown input raises a warning box and is skipped.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Xml;

namespace File.ZALRATOR {
	public class ObjAnimation : BindableBase {
		private string name;
		public string Name {
			get { return name; }
			set { SetProperty(ref name, value); }
		}
		/// <summary>
		/// This is a public field. States keep document order, and reading appends to the list
		/// without clearing it.
		/// </summary>
		public BindingList<ObjState> states = new BindingList<ObjState>();
        public void WriteXML(XmlWriter writer) {
            writer.WriteStartElement("animation");
            writer.WriteAttributeString("name", name);
            // numStates mirrors states.Count but is ignored by ReadXML. After reading, the count
            // is the number of "state" children actually found.
            writer.WriteAttributeString("numStates", states.Count.ToString());

            // The states container is written even when the list is empty, as an empty element,
            // which ReadObjStates handles through its empty-element check.
            writer.WriteStartElement("states");
            foreach (var state in states) {
                state.WriteXML(writer);
            }
            writer.WriteEndElement();
            writer.WriteEndElement();
        }

        public void ReadXML(XmlReader reader) {
            bool isempty = reader.IsEmptyElement;
            while (reader.MoveToNextAttribute()) {
                switch (reader.Name.ToUpper()) {
                    case "NAME": name = reader.Value; break;
                    // Accepted here so that it raises no warning, then discarded.
                    case "NUMSTATES": break;
                    default:
                        MessageBox.Show("ObjAnimation.ReadXML(): Unknown attribute " + reader.Name.ToUpper(), "Error", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                        break;
                };
            }
            if (isempty) {
                return;
            }

            // The loop ends on the animation's own end tag, since ReadObjStates returns on the
            // states end tag.
            while (reader.Read()) {
                if (reader.NodeType == XmlNodeType.Whitespace) {
                    continue;
                } else if (reader.NodeType == XmlNodeType.EndElement) {
                    break;
                } else if (reader.NodeType == XmlNodeType.Element) {
                    switch (reader.Name.ToUpper()) {
                        case "STATES": ReadObjStates(reader); break;
                        default:
                            MessageBox.Show("ObjAnimation.ReadXML(): Unknown node name " + reader.Name.ToUpper(), "Error", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                            reader.ReadSubtree().Close(); // on to its end tag
                            break;
                    }
                } else {
                    MessageBox.Show("ObjAnimation.ReadXML(): Unknown node type " + reader.Name);
                }
            }
        }

        /// <summary>
        /// Expects the reader on a "states" element. It is private, so it is reached only from
        /// ReadXML.
        /// </summary>
        private void ReadObjStates(XmlReader reader) {
            bool isempty = reader.IsEmptyElement;
            while (reader.MoveToNextAttribute()) {
                switch (reader.Name.ToUpper()) {
                    default:
                        MessageBox.Show("ObjAnimation.ReadObjStates(): Unknown attribute " + reader.Name.ToUpper(), "Error", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                        break;
                };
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
                    switch (reader.Name.ToUpper()) {
                        case "STATE":
                            var state = new ObjState();
                            state.ReadXML(reader);
                            states.Add(state);
                            break;
                        default:
                            MessageBox.Show("ObjAnimation.ReadObjStates(): Unknown node name " + reader.Name.ToUpper(), "Error", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                            reader.ReadSubtree().Close(); // on to its end tag
                            break;
                    }
                } else {
                    MessageBox.Show("ObjAnimation.ReadObjStates(): Unknown node type " + reader.Name);
                }
            }
        }
        /// <summary>
        /// Returns Name as the display text; it is null until a name is set or read.
        /// </summary>
        public override string ToString() { return Name; }
    }
}
