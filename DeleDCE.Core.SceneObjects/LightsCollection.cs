using System.ComponentModel;
using System.Xml;

namespace DeleDCE.Core.SceneObjects
{
    /// <summary>
    /// Bindable list of the scene's lights, written as one "lights" element in list order.
    /// </summary>
    public class LightsCollection : BindingList<Light>
    {
        #region I/O Section

        /// <summary>
        /// Write <see cref="Light"/> collection into a given <see cref="XmlWriter"/>.
        /// </summary>
        /// <param name="writer"><see cref="XmlWriter"/> that will be written to.</param>
        /// <returns><see cref="bool"/></returns>
        public bool WriteXMLData(XmlWriter writer)
        {
            writer.WriteStartElement("lights");
            foreach (Light myLight in this)
            {
                if (!myLight.WriteXMLData(writer)) return false;
            }
            writer.WriteEndElement();
            return true;
        }

        /// <summary>
        /// Read <see cref="Light"/> collection from a given <see cref="XmlReader"/>.
        /// </summary>
        /// <param name="reader"><see cref="XmlReader"/> to load from.</param>
        /// <returns><see cref="bool"/></returns>
        public bool ReadXMLData(XmlReader reader)
        {
            if (reader.IsEmptyElement) return true;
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
                            case "LIGHT":
                                Light myNewLight = new Light();
                                if (!myNewLight.ReadXMLData(reader)) return false;
                                else base.Add(myNewLight);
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
    }
}
