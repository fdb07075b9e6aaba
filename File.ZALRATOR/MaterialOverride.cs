/*
 * Stores the replacement of one material name by another as a "material" element, together with
 * ambient, diffuse and specular colours and a shininess value. Each colour is split into one
 * attribute per red, green and blue channel, and alpha is not written. ReadXML rebuilds each
 * colour channel by channel, so missing channels keep the defaults set on the fields. Unknown
 * attributes, child elements and node types show a warning box and are skipped.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Xml;

namespace File.ZALRATOR {
	public class MaterialOverride : BindableBase {
		private string oldname;
		public string OldName {
			get { return oldname; }
			set {
				SetProperty(ref oldname, value);
			}
		}
		private string newname;
		public string NewName {
			get { return newname; }
			set { SetProperty(ref newname, value); }
		}
		/// <summary>
		/// These defaults apply when the element lacks channel attributes. Color.FromArgb with
		/// three arguments gives full opacity.
		/// </summary>
		private Color ambient = Color.FromArgb(196, 196, 196);
		public Color Ambient {
			get { return ambient; }
			set { SetProperty(ref ambient, value); }
		}
		private Color diffuse = Color.FromArgb(150, 150, 150);
		public Color Diffuse {
			get { return diffuse; }
			set { SetProperty(ref diffuse, value); }
		}
		private Color specular = Color.FromArgb(125, 125, 125);
		public Color Specular {
			get { return specular; }
			set { SetProperty(ref specular, value); }
		}
		/// <summary>
		/// Shininess is written with ToString and read with Single.Parse, and both use the current
		/// culture's number format.
		/// </summary>
		private float shininess = 25.0f;
		public float Shininess {
			get { return shininess; }
			set { SetProperty(ref shininess, value); }
		}
        public void WriteXML(XmlWriter writer) {
            writer.WriteStartElement("material");
            writer.WriteAttributeString("oldname", oldname);
            writer.WriteAttributeString("newname", newname);
            writer.WriteAttributeString("ambient_r", ambient.R.ToString());
            writer.WriteAttributeString("ambient_g", ambient.G.ToString());
            writer.WriteAttributeString("ambient_b", ambient.B.ToString());
            writer.WriteAttributeString("diffuse_r", diffuse.R.ToString());
            writer.WriteAttributeString("diffuse_g", diffuse.G.ToString());
            writer.WriteAttributeString("diffuse_b", diffuse.B.ToString());
            writer.WriteAttributeString("specular_r", specular.R.ToString());
            writer.WriteAttributeString("specular_g", specular.G.ToString());
            writer.WriteAttributeString("specular_b", specular.B.ToString());
            writer.WriteAttributeString("shininess", shininess.ToString());
            writer.WriteEndElement();
        }

        public void ReadXML(XmlReader reader) {
            bool isempty = reader.IsEmptyElement;
            while (reader.MoveToNextAttribute()) {
                switch (reader.Name.ToUpper()) {
                    case "OLDNAME": oldname = reader.Value; break;
                    case "NEWNAME": newname = reader.Value; break;
                    // Each channel case builds a new Color from the parsed channel and the two
                    // current channels, so the attributes may come in any order. Example: the
                    // default ambient (196,196,196) with ambient_g="10" becomes (196,10,196). A
                    // value outside 0 to 255 makes Color.FromArgb throw, and non-integer text
                    // makes Int32.Parse throw.
                    case "AMBIENT_R": Ambient = Color.FromArgb(Int32.Parse(reader.Value), ambient.G, ambient.B); break;
                    case "AMBIENT_G": Ambient = Color.FromArgb(ambient.R, Int32.Parse(reader.Value), ambient.B); break;
                    case "AMBIENT_B": Ambient = Color.FromArgb(ambient.R, ambient.G, Int32.Parse(reader.Value)); break;
                    case "DIFFUSE_R": Diffuse = Color.FromArgb(Int32.Parse(reader.Value), diffuse.G, diffuse.B); break;
                    case "DIFFUSE_G": Diffuse = Color.FromArgb(diffuse.R, Int32.Parse(reader.Value), diffuse.B); break;
                    case "DIFFUSE_B": Diffuse = Color.FromArgb(diffuse.R, diffuse.G, Int32.Parse(reader.Value)); break;
                    case "SPECULAR_R": Specular = Color.FromArgb(Int32.Parse(reader.Value), specular.G, specular.B); break;
                    case "SPECULAR_G": Specular = Color.FromArgb(specular.R, Int32.Parse(reader.Value), specular.B); break;
                    case "SPECULAR_B": Specular = Color.FromArgb(specular.R, specular.G, Int32.Parse(reader.Value)); break;
                    // Single.Parse throws on text that is not a number in the current culture's
                    // format.
                    case "SHININESS": shininess = Single.Parse(reader.Value); break;
                    default:
                        MessageBox.Show("MaterialOverride.ReadXML(): Unknown attribute " + reader.Name.ToUpper(), "Error", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                        break;
                };
            }
            if (isempty) {
                return;
            }

            // A material has no known children, so any child element is reported and skipped. The
            // loop ends on the material's end tag.
            while (reader.Read()) {
                if (reader.NodeType == XmlNodeType.Whitespace) {
                    continue;
                } else if (reader.NodeType == XmlNodeType.EndElement) {
                    break;
                } else if (reader.NodeType == XmlNodeType.Element) {
                    switch (reader.Name.ToUpper()) {
                        default:
                            MessageBox.Show("MaterialOverride.ReadXML(): Unknown node name " + reader.Name.ToUpper(), "Error", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                            reader.ReadSubtree().Close(); // on to its end tag
                            break;
                    }
                } else {
                    MessageBox.Show("MaterialOverride.ReadXML(): Unknown node type " + reader.Name);
                }
            }
        }
        /// <summary>
        /// Gives display text such as "old-&gt;new". A null name shows as nothing on its side of
        /// the arrow.
        /// </summary>
        public override string ToString() { return OldName + "->" + NewName; }
    }
}
