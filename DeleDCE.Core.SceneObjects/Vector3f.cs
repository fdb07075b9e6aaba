using System.Globalization;
using System.Xml;

namespace DeleDCE.Core.SceneObjects
{
    /// <summary>
    /// Three floats written as x, y and z attributes under a caller-chosen element name.
    /// </summary>
    public class Vector3f
    {
        private float _x;
        private float _y;
        private float _z;


        #region I/O Section

        /// <summary>
        /// Write <see cref="Vector3f"/> into a given <see cref="XmlWriter"/>.
        /// </summary>
        /// <param name="writer"><see cref="XmlWriter"/> that will be written to.</param>
        /// <param name="elementName"><see cref="string"/> custom element name of this <see cref="Vector3f"/>.</param>
        /// <returns><see cref="bool"/></returns>
        public bool WriteXMLData(XmlWriter writer, string elementName)
        {
            writer.WriteStartElement(elementName);
            // Invariant-culture formatting, matched by the invariant parse on reading.
            writer.WriteAttributeString("x", _x.ToString(CultureInfo.InvariantCulture));
            writer.WriteAttributeString("y", _y.ToString(CultureInfo.InvariantCulture));
            writer.WriteAttributeString("z", _z.ToString(CultureInfo.InvariantCulture));
            writer.WriteEndElement();
            return true;
        }

        /// <summary>
        /// Read <see cref="Vector3f"/> from a given <see cref="XmlReader"/>.
        /// </summary>
        /// <param name="reader"><see cref="XmlReader"/> to load from.</param>
        /// <returns><see cref="bool"/></returns>
        public bool ReadXMLData(XmlReader reader)
        {
            // Only attributes are read; the reader is left on the last attribute and any child
            // nodes stay unread.
            while (reader.MoveToNextAttribute())
            {
                string myAttributeName = reader.Name.ToUpperInvariant();
                switch (myAttributeName)
                {
                    case "X":
                        // A missing coordinate keeps its previous value, which is 0 for a new
                        // instance.
                        _x = float.Parse(reader.Value, CultureInfo.InvariantCulture.NumberFormat);
                        break;
                    case "Y":
                        _y = float.Parse(reader.Value, CultureInfo.InvariantCulture.NumberFormat);
                        break;
                    case "Z":
                        _z = float.Parse(reader.Value, CultureInfo.InvariantCulture.NumberFormat);
                        break;
                }
            }
            return true;
        }

        #endregion
    }
}
