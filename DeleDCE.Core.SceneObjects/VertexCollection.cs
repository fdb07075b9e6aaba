using System.Collections.Generic;
using System.Xml;

namespace DeleDCE.Core.SceneObjects
{
    /// <summary>
    /// Vertices keyed by ID; each key is the vertex's ID at the time it was added.
    /// </summary>
    public class VertexCollection : Dictionary<int, Vertex>
    {
        public int HighestID
        {
            get
            {
                // Empty collections and all-negative IDs report 0.
                int myHighestID = 0;
                foreach (int id in base.Keys)
                {
                    if (id > myHighestID) myHighestID = id;
                }
                return myHighestID;
            }
        }

        /// <summary>
        /// Returns the vertex associated with the given ID.
        /// </summary>
        /// <param name="vid"><see cref="int"/> the ID to look up.</param>
        /// <returns><see cref="Vertex"/> the vertex that is associated with the given ID.</returns>
        public Vertex GetVertexFromID(int vid)
        {
            // Throws KeyNotFoundException for an unknown ID rather than returning null.
            return base[vid];
        }

        #region I/O Section

        /// <summary>
        /// Write <see cref="Vertex"/> collection into a given <see cref="XmlWriter"/>.
        /// </summary>
        /// <param name="writer"><see cref="XmlWriter"/> that will be written to.</param>
        /// <returns><see cref="bool"/></returns>
        public bool WriteXMLData(XmlWriter writer)
        {
            writer.WriteStartElement("vertices");
            // Dictionary enumeration order is not defined, so vertices may be written in a
            // different order from how they were added.
            foreach (Vertex myVertex in base.Values)
            {
                if (!myVertex.WriteXMLData(writer)) return false;
            }
            writer.WriteEndElement();
            return true;
        }

        /// <summary>
        /// Read <see cref="Vertex"/> collection from a given <see cref="XmlReader"/>.
        /// </summary>
        /// <param name="reader"><see cref="XmlReader"/> to load from.</param>
        /// <returns><see cref="bool"/></returns>
        public bool ReadXMLData(XmlReader reader)
        {
            // This reader checks IsEmptyElement before touching attributes, so it works while the
            // reader still sits on the element itself.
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
                            case "VERTEX":
                                Vertex myNewVertex = new Vertex();
                                if (!myNewVertex.ReadXMLData(reader)) return false;
                                else base.Add(myNewVertex.ID, myNewVertex);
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
