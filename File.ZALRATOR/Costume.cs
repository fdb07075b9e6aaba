/*
 * Holds one costume of a character and reads and writes it as a "costume" element: name,
 * description, an optional file name and shop item id, plus its own sound replacements and
 * material overrides. WriteXML emits the materials container before the sounds container, each
 * filled by the child objects' WriteXML. ReadXML accepts the two containers in either order and
 * routes them to ReadMaterialOverrides and ReadSoundReplacements. Each read method starts on its
 * start element and ends on its end tag, so Character.ReadCostumes can call ReadXML and carry on
 * with the next sibling. Anything unexpected raises a warning box and is skipped.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;
using System.Xml;

namespace File.ZALRATOR {
	public class Costume : BindableBase {
		private string name;
		public string Name { get { return name; } set { SetProperty(ref name, value); } }
		private string description;
		public string Description { get { return description; } set { SetProperty(ref description, value); } }
		private string filename;
		public string Filename { get { return filename; } set { SetProperty(ref filename, value); } }
		/// <summary>
		/// -1 stands for no shop item. Only values above zero are written, so an absent attribute
		/// leaves -1 after reading.
		/// </summary>
		private int shopitemid = -1;
		public int ShopItemID {
			get { return shopitemid; }
			set { SetProperty(ref shopitemid, value); }
		}
		/// <summary>
		/// The read methods append to both lists and never clear them here, so each element read
		/// needs a fresh Costume.
		/// </summary>
		public BindingList<SoundReplace> Sounds = new BindingList<SoundReplace>();
		public BindingList<MaterialOverride> MaterialOverrides = new BindingList<MaterialOverride>();

		public void WriteXML(XmlWriter writer) {
			writer.WriteStartElement("costume");
			// Name and description are always written, even when null; filename and shopitemid are
			// written only when set.
			writer.WriteAttributeString("name", name);
			writer.WriteAttributeString("description", description);
			// A null or empty file name is left out. Reading a costume without the attribute
			// leaves filename null, not empty.
			if (filename != null && filename.Length > 0) {
				writer.WriteAttributeString("filename", filename);
			}
			if (shopitemid > 0) {
				writer.WriteAttributeString("shopitemid", shopitemid.ToString());
			}
			// Materials come before sounds in the output, but the reader does not depend on this
			// order.
			if (MaterialOverrides.Count > 0) {
				writer.WriteStartElement("materials");
				foreach (var material in MaterialOverrides) {
					material.WriteXML(writer);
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
            // This must be read before MoveToNextAttribute, which moves the reader onto attribute
            // nodes where IsEmptyElement is false.
            bool isempty = reader.IsEmptyElement;
            while (reader.MoveToNextAttribute()) {
                switch (reader.Name.ToUpper()) {
                    case "NAME": name = reader.Value; break;
                    case "DESCRIPTION": description = reader.Value; break;
                    case "FILENAME": filename = reader.Value; break;
                    // Int32.Parse throws on non-integer text, which aborts the read of this
                    // costume and of the elements that contain it.
                    case "SHOPITEMID": shopitemid = Int32.Parse(reader.Value); break;
                    default:
                        MessageBox.Show("Costume.ReadXML(): Unknown attribute " + reader.Name.ToUpper(), "Error", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                        break;
                };
            }
            if (isempty) {
                return;
            }

            // The loop breaks on the first end tag it sees. That tag is this element's own,
            // because nested readers consume their children's end tags.
            while (reader.Read()) {
                if (reader.NodeType == XmlNodeType.Whitespace) {
                    continue;
                } else if (reader.NodeType == XmlNodeType.EndElement) {
                    break;
                } else if (reader.NodeType == XmlNodeType.Element) {
                    switch (reader.Name.ToUpper()) {
                        case "SOUNDS": ReadSoundReplacements(reader); break;
                        case "MATERIALS": ReadMaterialOverrides(reader); break;
                        // Skipping the subtree keeps an unknown child's content out of this loop;
                        // otherwise that child's end tag would be taken as the costume's.
                        default:
                            MessageBox.Show("Costume.ReadXML(): Unknown node name " + reader.Name.ToUpper(), "Error", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                            reader.ReadSubtree().Close(); // on to its end tag
                            break;
                    }
                } else {
                    MessageBox.Show("Costume.ReadXML(): Unknown node type " + reader.Name);
                }
            }
        }

        /// <summary>
        /// Fills Sounds from the "sound" children of a "sounds" element, one new SoundReplace per
        /// child in document order. An empty sounds element returns after the attribute pass.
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

        /// <summary>
        /// Appends MaterialOverride entries from "material" children. Any other child element
        /// raises a warning and is then passed over to its end tag.
        /// </summary>
        public void ReadMaterialOverrides(XmlReader reader) {
            bool isempty = reader.IsEmptyElement;
            while (reader.MoveToNextAttribute()) {
                switch (reader.Name.ToUpper()) {
                    default:
                        MessageBox.Show("Character.ReadMaterialOverrides(): Unknown attribute " + reader.Name.ToUpper(), "Error", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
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
                        case "MATERIAL":
                            // Each MaterialOverride starts from its own default colours and
                            // shininess, so attributes missing from the element keep those
                            // defaults.
                            MaterialOverride material = new MaterialOverride();
                            material.ReadXML(reader);
                            MaterialOverrides.Add(material);
                            break;
                        default:
                            MessageBox.Show("Character.ReadMaterialOverrides(): Unknown node name " + reader.Name.ToUpper(), "Error", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                            reader.ReadSubtree().Close(); // on to its end tag
                            break;
                    }
                } else {
                    MessageBox.Show("Character.ReadMaterialOverrides(): Unknown node type " + reader.Name);
                }
            }
        }

        /// <summary>
        /// Returns Name as the display text; it is null until a name is set or read.
        /// </summary>
        public override string ToString() { return Name; }
    }
}
