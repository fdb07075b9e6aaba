/*
 * Holds a character entry and moves it to and from a "character" XML element: a description, an
 * optional shop item id, and lists of costumes and sound replacements. WriteXML nests each Costume
 * and SoundReplace under "costumes" and "sounds" containers by calling their own WriteXML. ReadXML
 * sends those containers to ReadCostumes and ReadSoundReplacements, which build new objects and
 * hand the reader to their ReadXML. Every read method expects the reader on its start element and
 * returns with it on that element's end tag, so nested readers chain without losing their place.
 * Unknown attributes, elements and node types raise a warning box and are skipped.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;
using System.Xml;

namespace File.ZALRATOR {
	public class Character : BindableBase {
		private string description;
		public string Description {
			get { return description; }
			set { SetProperty(ref description, value); }
		}
		/// <summary>
		/// -1 means no shop item. WriteXML emits the attribute only for values above zero, so 0 and
		/// negative ids are also dropped and read back as -1 on a fresh object.
		/// </summary>
		private int shopitemid = -1;
		public int ShopItemID {
			get { return shopitemid; }
			set { SetProperty(ref shopitemid, value); }
		}
		/// <summary>
		/// These are public fields, not properties. ReadCostumes and ReadSoundReplacements append
		/// to them without clearing, so reading into an object that already holds entries adds to
		/// those entries.
		/// </summary>
		public BindingList<Costume> Costumes = new BindingList<Costume>();
		public BindingList<SoundReplace> Sounds = new BindingList<SoundReplace>();

		public void WriteXML(XmlWriter writer) {
			writer.WriteStartElement("character");
			writer.WriteAttributeString("description", description);
			if (shopitemid > 0) {
				writer.WriteAttributeString("shopitemid", shopitemid.ToString());
			}
			// An empty list produces no container element, and ReadXML copes because the list then
			// simply stays empty.
			if (Costumes.Count > 0) {
				writer.WriteStartElement("costumes");
				foreach (var costume in Costumes) {
					costume.WriteXML(writer);
				}
				writer.WriteEndElement();
			}
			if (Sounds.Count > 0) {
				writer.WriteStartElement("sounds");
				foreach (var sound in Sounds) {
					sound.WriteXML(writer);
				}
				writer.WriteEndElement();
			}
			writer.WriteEndElement();
		}

        public void ReadXML(XmlReader reader) {
            // This is captured before walking the attributes, because once the reader moves onto
            // an attribute IsEmptyElement reports false. For an empty character element the method
            // returns right after the attributes, and the caller's next Read moves past it.
            bool isempty = reader.IsEmptyElement;
            while (reader.MoveToNextAttribute()) {
                switch (reader.Name.ToUpper()) {
                    case "DESCRIPTION": description = reader.Value; break;
                    // Int32.Parse throws on text that is not an integer, which stops the whole
                    // read.
                    case "SHOPITEMID": shopitemid = Int32.Parse(reader.Value); break;
                    default:
                        MessageBox.Show("Character.ReadXML(): Unknown attribute " + reader.Name.ToUpper(), "Error", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                        break;
                };
            }
            if (isempty) {
                return;
            }

            // Read first steps from the last attribute to the element's first child. Breaking on
            // EndElement leaves the reader on this element's own end tag: each child reader
            // returns on its child's end tag, so the first end tag seen here belongs to this
            // element.
            while (reader.Read()) {
                if (reader.NodeType == XmlNodeType.Whitespace) {
                    continue;
                } else if (reader.NodeType == XmlNodeType.EndElement) {
                    break;
                } else if (reader.NodeType == XmlNodeType.Element) {
                    switch (reader.Name.ToUpper()) {
                        case "COSTUMES": ReadCostumes(reader); break;
                        case "SOUNDS": ReadSoundReplacements(reader); break;
                        // Without skipping the subtree, the unknown element's children would be
                        // read at this level, and its end tag would end this loop early.
                        default:
                            MessageBox.Show("Character.ReadXML(): Unknown node name " + reader.Name.ToUpper(), "Error", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                            reader.ReadSubtree().Close(); // on to its end tag
                            break;
                    }
                } else {
                    // Text, comments and other node types are reported, and the loop then simply
                    // reads on.
                    MessageBox.Show("Character.ReadXML(): Unknown node type " + reader.Name);
                }
            }
        }

        /// <summary>
        /// Called with the reader on a "costumes" element, which takes no attributes. Each
        /// "costume" child gets a new Costume, whose ReadXML leaves the reader on that child's end
        /// tag before the costume is appended.
        /// </summary>
        public void ReadCostumes(XmlReader reader) {
            bool isempty = reader.IsEmptyElement;
            while (reader.MoveToNextAttribute()) {
                switch (reader.Name.ToUpper()) {
                    default:
                        MessageBox.Show("Character.ReadCostumes(): Unknown attribute " + reader.Name.ToUpper(), "Error", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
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
                        case "COSTUME":
                            Costume costume = new Costume();
                            costume.ReadXML(reader);
                            Costumes.Add(costume);
                            break;
                        default:
                            MessageBox.Show("Character.ReadCostumes(): Unknown node name " + reader.Name.ToUpper(), "Error", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                            reader.ReadSubtree().Close(); // on to its end tag
                            break;
                    }
                } else {
                    MessageBox.Show("Character.ReadCostumes(): Unknown node type " + reader.Name);
                }
            }
        }

        /// <summary>
        /// Follows the same pattern as ReadCostumes for "sound" children. It appends one
        /// SoundReplace per child to Sounds, in document order.
        /// </summary>
        public void ReadSoundReplacements(XmlReader reader) {
            bool isempty = reader.IsEmptyElement;
            while (reader.MoveToNextAttribute()) {
                switch (reader.Name.ToUpper()) {
                    default:
                        MessageBox.Show("Character.ReadSoundReplacements(): Unknown attribute " + reader.Name.ToUpper(), "Error", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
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
                        case "SOUND":
                            SoundReplace sound = new SoundReplace();
                            sound.ReadXML(reader);
                            Sounds.Add(sound);
                            break;
                        default:
                            MessageBox.Show("Character.ReadSoundReplacements(): Unknown node name " + reader.Name.ToUpper(), "Error", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                            reader.ReadSubtree().Close(); // on to its end tag
                            break;
                    }
                } else {
                    MessageBox.Show("Character.ReadSoundReplacements(): Unknown node type " + reader.Name);
                }
            }
        }
    }
}
