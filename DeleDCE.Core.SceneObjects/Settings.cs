/*
 * Keeps a scene's descriptive text, ambient color and shadow opacity and maps them to a "settings"
 * XML element. The three strings and the opacity go into attributes, and the ambient color goes
 * into a child element through the Color's own writer. Reading sets whichever attributes are
 * present, then hands an "ambient" child to a new Color. Shadow opacity has no property here, so
 * only reading XML changes it.
 */
using System.Xml;

namespace DeleDCE.Core.SceneObjects
{
    public class Settings
    {
        #region Member Variables

        /// <summary>
        /// A null text field is written as an empty attribute, since WriteAttributeString writes
        /// an empty value for null, so it reads back as an empty string.
        /// </summary>
        private string _name = null;
        private string _author = null;
        private string _comments = null;

        /// <summary>
        /// This field must stay non-null, since the write calls it without a check.
        /// </summary>
        private Color _ambient = new Color(0, 0, 0);

        /// <summary>
        /// As a byte it ranges from 0 to 255; byte.Parse throws on a value like 300 or -1, and on
        /// anything non-numeric.
        /// </summary>
        private byte _shadowOpacity = 0;

        #endregion

        #region Public Properties

        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }

        public string Author
        {
            get { return _author; }
            set { _author = value; }
        }

        public string Comments
        {
            get { return _comments; }
            set { _comments = value; }
        }

        public Color Ambient
        {
            get { return _ambient; }
            set { _ambient = value; }
        }

        #endregion

        #region I/O Section

        /// <summary>
        /// Write <see cref="Settings"/> into a given <see cref="XmlWriter"/>.
        /// </summary>
        /// <param name="writer"><see cref="XmlWriter"/> that will be written to.</param>
        /// <returns><see cref="bool"/></returns>
        public bool WriteXMLData(XmlWriter writer)
        {
            writer.WriteStartElement("settings");
            writer.WriteAttributeString("name", _name);
            writer.WriteAttributeString("author", _author);
            writer.WriteAttributeString("comments", _comments);
            writer.WriteAttributeString("shadowOpacity", _shadowOpacity.ToString());
            if (!_ambient.WriteXMLData(writer, "ambient")) return false;
            writer.WriteEndElement();
            return true;
        }

        /// <summary>
        /// Read <see cref="Settings"/> from a given <see cref="XmlReader"/>.
        /// </summary>
        /// <param name="reader"><see cref="XmlReader"/> to load from.</param>
        /// <returns><see cref="bool"/></returns>
        public bool ReadXMLData(XmlReader reader)
        {
            // Read before moving to attributes, because on an attribute node IsEmptyElement is
            // false, and a self-closing <settings/> would then make the loop below read past it.
            bool isEmpty = reader.IsEmptyElement;
            while (reader.MoveToNextAttribute())
            {
                string myAttributeName = reader.Name.ToUpperInvariant();
                switch (myAttributeName)
                {
                    case "NAME":
                        _name = reader.Value;
                        break;
                    case "AUTHOR":
                        _author = reader.Value;
                        break;
                    case "COMMENTS":
                        _comments = reader.Value;
                        break;
                    case "SHADOWOPACITY":
                        _shadowOpacity = byte.Parse(reader.Value);
                        break;
                }
            }

            if (isEmpty) return true;
            // Each pass skips whitespace; the first end tag met belongs to this element, given
            // that each child reader stops on its own last node.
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
                            case "AMBIENT":
                                // A fresh Color replaces the old one before reading, so the
                                // ambient from any earlier load is dropped even if this read
                                // fails.
                                _ambient = new Color();
                                if (!_ambient.ReadXMLData(reader)) return false;
                                break;
                            default:
                                // Other children are skipped whole, nested elements included.
                                reader.ReadSubtree().Close();
                                break;
                        }
                    }
                }
            }
            return true;
        }

        #endregion
    }
}
