/*
 * Reads and writes a material layer as a "layer" element, with the type and blend as attributes
 * and the textures and colors as child elements. Each child is handled by its own WriteXMLData or
 * ReadXMLData on the same writer or reader. Material calls these methods for every layer it holds.
 */
using System.Collections.Generic;
using System.Xml;

namespace DeleDCE.Core.SceneObjects
{
    /// <summary>
    /// One layer of a material: its type (such as "texture" or "lightmap"), how it blends, and its
    /// textures and colors.
    /// </summary>
    public class Layer
    {
        #region Member Variables

        private string _type = "";
        private string _blend;
        private List<Color> _colors = new List<Color>();
        private List<Texture> _textures = new List<Texture>();

        #endregion

        #region Public Properties

        public string Type
        {
            get { return _type; }
            set { _type = value; }
        }

        public string Blend
        {
            get { return _blend; }
            set { _blend = value; }
        }

        public List<Color> Colors
        {
            get { return _colors; }
        }

        public List<Texture> Textures
        {
            get { return _textures; }
        }

        #endregion

        #region I/O Section

        /// <summary>
        /// Write <see cref="Layer"/> into a given <see cref="XmlWriter"/>.
        /// </summary>
        /// <param name="writer"><see cref="XmlWriter"/> that will be written to.</param>
        /// <returns><see cref="bool"/></returns>
        public bool WriteXMLData(XmlWriter writer)
        {
            // Textures are written before colors. Reading sorts children by element name, so this
            // order does not matter on the way back in.
            writer.WriteStartElement("layer");
            writer.WriteAttributeString("type", _type);
            writer.WriteAttributeString("blend", _blend);
            foreach (Texture myTexture in _textures)
            {
                // The first child that reports failure ends the write, and its false is passed up
                // unchanged.
                if (!myTexture.WriteXMLData(writer)) return false;
            }
            foreach (Color myColor in _colors)
            {
                if (!myColor.WriteXMLData(writer, "color")) return false;
            }
            writer.WriteEndElement();
            return true;
        }

        /// <summary>
        /// Read <see cref="Layer"/> from a given <see cref="XmlReader"/>.
        /// </summary>
        /// <param name="reader"><see cref="XmlReader"/> to load from.</param>
        /// <returns><see cref="bool"/></returns>
        public bool ReadXMLData(XmlReader reader)
        {
            // IsEmptyElement must be read before moving to the attributes, because on an attribute
            // node it is always false. Without this, a self-closing <layer/> would start reading
            // past its own end.
            bool isEmpty = reader.IsEmptyElement;
            while (reader.MoveToNextAttribute())
            {
                // Attribute names are matched case-insensitively by upper-casing them. Unknown
                // attributes are ignored, and a missing one leaves its field at its earlier value.
                string myAttributeName = reader.Name.ToUpperInvariant();
                switch (myAttributeName)
                {
                    case "TYPE":
                        _type = reader.Value;
                        break;
                    case "BLEND":
                        _blend = reader.Value;
                        break;
                }
            }
            if (isEmpty) return true;
            // The lists are appended to and never cleared, so reading into a Layer that already
            // has content adds to it.
            while (reader.Read())
            {
                if (reader.NodeType != XmlNodeType.Whitespace)
                {
                    // The first end tag met here is taken as this layer's own. That holds only if
                    // each child reader stops on its own end tag.
                    if (reader.NodeType == XmlNodeType.EndElement) break;
                    string myElementName = reader.Name.ToUpperInvariant();
                    if (reader.NodeType == XmlNodeType.Element)
                    {
                        switch (myElementName)
                        {
                            case "TEXTURE":
                                Texture myNewTexture = new Texture();
                                // A failing child aborts the whole read. Children read before it
                                // stay in the lists.
                                if (!myNewTexture.ReadXMLData(reader)) return false;
                                else _textures.Add(myNewTexture);
                                break;
                            case "COLOR":
                                Color myNewColor = new Color();
                                if (!myNewColor.ReadXMLData(reader)) return false;
                                else _colors.Add(myNewColor);
                                break;
                            default:
                                // Closing a subtree reader skips an unknown element and everything
                                // inside it, leaving the reader at that element's end so the loop
                                // goes on with the next sibling.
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
