/*
 * Holds the reflection settings of one raytracing block, two reflection factors and two colors,
 * and moves them to and from a "raytracing" XML element. Writing puts the factors into attributes
 * and each color into a named child element through that Color's own writer. Reading takes the
 * attributes first, then walks the children and routes each known color element to a fresh Color.
 * Values missing from the XML keep the field defaults, so a bare <raytracing/> yields 0.1, 0.9 and
 * two colors built from (255, 255, 255).
 */
using System.Globalization;
using System.Xml;

namespace DeleDCE.Core.SceneObjects
{
    public class Raytracing
    {
        #region Member Variables

        /// <summary>
        /// These are the defaults used when the element lacks the matching attribute, because the
        /// read only overwrites what it finds.
        /// </summary>
        private float _ambientReflection = 0.1f;
        private float _diffuseReflection = 0.9f;
        private Color _specularColor = new Color(255, 255, 255);
        private Color _reflectiveColor = new Color(255, 255, 255);

        #endregion

        #region I/O Section

        /// <summary>
        /// Write <see cref="Raytracing"/> into a given <see cref="XmlWriter"/>.
        /// </summary>
        /// <param name="writer"><see cref="XmlWriter"/> that will be written to.</param>
        /// <returns><see cref="bool"/></returns>
        public bool WriteXMLData(XmlWriter writer)
        {
            writer.WriteStartElement("raytracing");
            //Write Ambient and Diffuse Reflections
            writer.WriteAttributeString("ambientReflection", _ambientReflection.ToString(CultureInfo.InvariantCulture));
            writer.WriteAttributeString("diffuseReflection", _diffuseReflection.ToString(CultureInfo.InvariantCulture));
            //Write Specular Color
            if (_specularColor != null) if (!_specularColor.WriteXMLData(writer, "specularColor")) return false;
            //Write Reflective Color
            if (_reflectiveColor != null) if (!_reflectiveColor.WriteXMLData(writer, "reflectiveColor")) return false;
            writer.WriteEndElement();
            return true;
        }

        /// <summary>
        /// Read <see cref="Raytracing"/> from a given <see cref="XmlReader"/>.
        /// </summary>
        /// <param name="reader"><see cref="XmlReader"/> to load from.</param>
        /// <returns><see cref="bool"/></returns>
        public bool ReadXMLData(XmlReader reader)
        {
            // Captured before the attribute walk, since IsEmptyElement is false once the reader
            // sits on an attribute; without it a self-closing element would send the child loop
            // past its own node.
            bool isEmpty = reader.IsEmptyElement;
            //Read Attributes
            while (reader.MoveToNextAttribute())
            {
                //Read in the reflection values
                string myAttributeName = reader.Name.ToUpperInvariant();
                // Names are upper-cased, so "ambientReflection" and "AMBIENTREFLECTION" both
                // match; unknown attributes are ignored, and a value that float.Parse rejects
                // throws instead of returning false.
                switch (myAttributeName)
                {
                    case "AMBIENTREFLECTION":
                        _ambientReflection = float.Parse(reader.Value, CultureInfo.InvariantCulture.NumberFormat);
                        break;
                    case "DIFFUSEREFLECTION":
                        _diffuseReflection = float.Parse(reader.Value, CultureInfo.InvariantCulture.NumberFormat);
                        break;
                }
            }
            //Read in the specular and reflective color
            if (isEmpty) return true;
            // The first Read moves off the last attribute onto the first child node, and the break
            // on an end tag only finds this element's own tag if every child reader leaves the
            // reader on that child's last node.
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
                            case "SPECULARCOLOR":
                                // The color is read into a new Color and assigned only on success,
                                // so a failed read never replaces the field.
                                Color mySpecularColor = new Color();
                                if (!mySpecularColor.ReadXMLData(reader)) return false;
                                else _specularColor = mySpecularColor;
                                break;
                            case "REFLECTIVECOLOR":
                                Color myReflectiveColor = new Color();
                                if (!myReflectiveColor.ReadXMLData(reader)) return false;
                                else _reflectiveColor = myReflectiveColor;
                                break;
                            default:
                                // ReadSubtree().Close() leaves the reader on the unknown element's
                                // end tag, so its children are skipped whole.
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
