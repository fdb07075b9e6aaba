/*
 * Holds one vertex, made of an integer ID, a position, a joint index and a color, with XML read
 * and write for a "vertex" element. Scalar values go into attributes. The color goes into a child
 * element only when it differs from the default, and reading keeps the current color unless such a
 * child is found, so a default color survives the round trip with no extra markup.
 */
using System.Xml;
using System.Globalization;

namespace DeleDCE.Core.SceneObjects
{
    public class Vertex
    {
        #region Member Variables

        /// <summary>
        /// The ID serves as the key when VertexCollection gathers vertices, and as the display text
        /// from ToString.
        /// </summary>
        private int _id;
        private float _x;
        private float _y;
        private float _z;
        /// <summary>
        /// Defaults to -1 and stays so unless a "jointID" attribute sets it.
        /// </summary>
        private int _jointid = -1;
        /// <summary>
        /// This default has all four channels at 255, and the write compares against exactly these
        /// values.
        /// </summary>
        private Color _color = new Color(255, 255, 255, 255);

        #endregion

        #region Public Properties

        public int ID
        {
            get { return _id; }
            set { _id = value; }
        }

        public float X
        {
            get { return _x; }
            set { _x = value; }
        }

        public float Y
        {
            get { return _y; }
            set { _y = value; }
        }

        public float Z
        {
            get { return _z; }
            set { _z = value; }
        }

        public int JointID
        {
            get { return _jointid; }
            set { _jointid = value; }
        }

        public Color Color
        {
            get { return _color; }
            set { _color = value; }
        }

        #endregion

        #region I/O Section

        /// <summary>
        /// Write <see cref="Vertex"/> into a given <see cref="XmlWriter"/>.
        /// </summary>
        /// <param name="writer"><see cref="XmlWriter"/> that will be written to.</param>
        /// <returns><see cref="bool"/></returns>
        public bool WriteXMLData(XmlWriter writer)
        {
            writer.WriteStartElement("vertex");
            writer.WriteAttributeString("id", _id.ToString());
            // Coordinates are written and read with the invariant culture, whatever the machine's
            // decimal separator.
            writer.WriteAttributeString("x", _x.ToString(CultureInfo.InvariantCulture));
            writer.WriteAttributeString("y", _y.ToString(CultureInfo.InvariantCulture));
            writer.WriteAttributeString("z", _z.ToString(CultureInfo.InvariantCulture));
            writer.WriteAttributeString("jointID", _jointid.ToString());
            // Any channel off 255 gets the color written: (255, 255, 255, 128) differs in A, so it
            // is written, while (255, 255, 255, 255) is omitted.
            if (_color.R != 255 || _color.G != 255 || _color.B != 255 || _color.A != 255) _color.WriteXMLData(writer, "color");
            writer.WriteEndElement();
            return true;
        }

        /// <summary>
        /// Read <see cref="Vertex"/> from a given <see cref="XmlReader"/>.
        /// </summary>
        /// <param name="reader"><see cref="XmlReader"/> to load from.</param>
        /// <returns><see cref="bool"/></returns>
        public bool ReadXMLData(XmlReader reader)
        {
            // Saved before the attribute walk, since the flag reads false once the reader is on an
            // attribute.
            bool isEmpty = reader.IsEmptyElement;
            while (reader.MoveToNextAttribute())
            {
                string myAttributeName = reader.Name.ToUpperInvariant();
                switch (myAttributeName)
                {
                    // ID and jointID use int.Parse, which throws on a non-numeric string or a
                    // value beyond the int range instead of returning false.
                    case "ID":
                        _id = int.Parse(reader.Value);
                        break;
                    case "X":
                        _x = float.Parse(reader.Value, CultureInfo.InvariantCulture.NumberFormat);
                        break;
                    case "Y":
                        _y = float.Parse(reader.Value, CultureInfo.InvariantCulture.NumberFormat);
                        break;
                    case "Z":
                        _z = float.Parse(reader.Value, CultureInfo.InvariantCulture.NumberFormat);
                        break;
                    case "JOINTID":
                        _jointid = int.Parse(reader.Value);
                        break;
                }
            }
            if (isEmpty) return true;
            while (reader.Read())
            {
                if (reader.NodeType != XmlNodeType.Whitespace)
                {
                    if (reader.NodeType == XmlNodeType.EndElement) break;
                    string myElementName = reader.Name.ToUpperInvariant();
                    if (reader.NodeType == XmlNodeType.Element)
                    {
                        switch (myElementName)
                        {
                            case "COLOR":
                                // The color is read into the current Color instance rather than a
                                // new one, so a vertex read twice keeps its earlier color when the
                                // second element has no "color" child.
                                if (!_color.ReadXMLData(reader)) return false;
                                break;
                            default:
                                reader.ReadSubtree().Close();
                                break;
                        }
                    }
                }
            }
            return true;
        }

        #endregion

        public override string ToString()
        {
            // A vertex with ID 7 becomes the string "7".
            return ID.ToString();
        }
    }
}
