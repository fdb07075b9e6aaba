using System.Globalization;
using System.Xml;

namespace DeleDCE.Core.SceneObjects
{
    /// <summary>
    /// Provides helper methods for serializing/deserializing three-float vectors (x, y, z) to/from XML.
    /// </summary>
    public static class Vector3Xml
    {
        /// <summary>
        /// Write a vector into a given <see cref="XmlWriter"/>.
        /// </summary>
        /// <param name="writer"><see cref="XmlWriter"/> that will be written to.</param>
        /// <param name="elementName"><see cref="string"/> custom element name of this vector.</param>
        /// <returns><see cref="bool"/></returns>
        public static bool WriteXMLData(XmlWriter writer, string elementName, float[] v)
        {
            // Expects at least three elements in v; a shorter array throws
            // IndexOutOfRangeException before the element is closed.
            writer.WriteStartElement(elementName);
            writer.WriteAttributeString("x", v[0].ToString(CultureInfo.InvariantCulture));
            writer.WriteAttributeString("y", v[1].ToString(CultureInfo.InvariantCulture));
            writer.WriteAttributeString("z", v[2].ToString(CultureInfo.InvariantCulture));
            writer.WriteEndElement();
            return true;
        }

        /// <summary>
        /// Read a vector from a given <see cref="XmlReader"/>.
        /// </summary>
        /// <param name="reader"><see cref="XmlReader"/> to load from.</param>
        /// <returns>The x, y and z values as a new array.</returns>
        public static float[] ReadXMLData(XmlReader reader)
        {
            // Missing coordinates stay 0, so an element with only x="1" yields { 1, 0, 0 }.
            float[] v = new float[3];
            // Returns an array rather than a Boolean; a malformed number throws from float.Parse.
            while (reader.MoveToNextAttribute())
            {
                string myAttributeName = reader.Name.ToUpperInvariant();
                switch (myAttributeName)
                {
                    case "X":
                        v[0] = float.Parse(reader.Value, CultureInfo.InvariantCulture.NumberFormat);
                        break;
                    case "Y":
                        v[1] = float.Parse(reader.Value, CultureInfo.InvariantCulture.NumberFormat);
                        break;
                    case "Z":
                        v[2] = float.Parse(reader.Value, CultureInfo.InvariantCulture.NumberFormat);
                        break;
                }
            }
            return v;
        }
    }
}
