using System.ComponentModel;
using System.Xml;

namespace DeleDCE.Core.SceneObjects
{
    /// <summary>
    /// Bindable list of a primitive's polygons, written as one "polygons" element in list order.
    /// </summary>
    public class PolygonCollection : BindingList<Polygon>
    {
        #region I/O Section

        /// <summary>
        /// Write <see cref="Polygon"/> collection into a given <see cref="XmlWriter"/>.
        /// </summary>
        /// <param name="writer"><see cref="XmlWriter"/> that will be written to.</param>
        /// <returns><see cref="bool"/></returns>
        public bool WriteXMLData(XmlWriter writer)
        {
            writer.WriteStartElement("polygons");
            foreach (Polygon myPolygon in this)
            {
                if (!myPolygon.WriteXMLData(writer)) return false;
            }
            writer.WriteEndElement();
            return true;
        }

        /// <summary>
        /// Read <see cref="Polygon"/> collection from a given <see cref="XmlReader"/>.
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
                            case "POLY":
                            case "POLYGON":
                                Polygon myNewPolygon = new Polygon();
                                if (!myNewPolygon.ReadXMLData(reader)) return false;
                                else base.Add(myNewPolygon);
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
