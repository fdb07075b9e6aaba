using System.Collections.Generic;
using System.Xml;

namespace DeleDCE.Core.SceneObjects
{
    /// <summary>
    /// A face of a primitive: its material ID and its corners in winding order.
    /// </summary>
    public class Polygon
    {
        #region Member Variables

        private int _mid;
        private List<PolyVertex> _vertices = new List<PolyVertex>();

        #endregion

        #region Public Properties

        public int MID
        {
            get { return _mid; }
            set { _mid = value; }
        }

        public List<PolyVertex> Vertices
        {
            get { return _vertices; }
        }

        #endregion

        /// <summary>
        /// Mean position of the corners, looked up in the given primitive's VertexList.
        /// </summary>
        public float[] GetCentroid(Primitive prim)
        {
            double[] c = new double[3];
            foreach (PolyVertex pv in _vertices)
            {
                Vertex v = prim.VertexList.GetVertexFromID(pv.VID);
                c[0] += v.X;
                c[1] += v.Y;
                c[2] += v.Z;
            }
            return new float[] { (float)(c[0] / _vertices.Count), (float)(c[1] / _vertices.Count), (float)(c[2] / _vertices.Count) };
        }

        /// <summary>
        /// Mean texture coordinate (U0, V0) of the corners.
        /// </summary>
        public float[] GetCentroidUV0()
        {
            double u = 0, v = 0;
            foreach (PolyVertex pv in _vertices)
            {
                u += pv.U0;
                v += pv.V0;
            }
            return new float[] { (float)(u / _vertices.Count), (float)(v / _vertices.Count) };
        }

        /// <summary>
        /// Mean lightmap coordinate (U1, V1) of the corners.
        /// </summary>
        public float[] GetCentroidUV1()
        {
            double u = 0, v = 0;
            foreach (PolyVertex pv in _vertices)
            {
                u += pv.U1;
                v += pv.V1;
            }
            return new float[] { (float)(u / _vertices.Count), (float)(v / _vertices.Count) };
        }

        /// <summary>
        /// True when the other polygon has the same vertex IDs in the same order.
        /// </summary>
        public bool IdenticalVertices(Polygon other)
        {
            if (other._vertices.Count != _vertices.Count) return false;
            for (int i = 0; i < _vertices.Count; i++)
            {
                if (other._vertices[i].VID != _vertices[i].VID) return false;
            }
            return true;
        }

        #region I/O Section

        /// <summary>
        /// Write <see cref="Polygon"/> into a given <see cref="XmlWriter"/>.
        /// </summary>
        /// <param name="writer"><see cref="XmlWriter"/> that will be written to.</param>
        /// <returns><see cref="bool"/></returns>
        public bool WriteXMLData(XmlWriter writer)
        {
            writer.WriteStartElement("poly");
            writer.WriteAttributeString("mid", _mid.ToString());
            foreach (PolyVertex myPolyVertex in _vertices)
            {
                if (!myPolyVertex.WriteXMLData(writer)) return false;
            }
            writer.WriteEndElement();
            return true;
        }

        /// <summary>
        /// Read <see cref="Polygon"/> from a given <see cref="XmlReader"/>.
        /// </summary>
        /// <param name="reader"><see cref="XmlReader"/> to load from.</param>
        /// <returns><see cref="bool"/></returns>
        public bool ReadXMLData(XmlReader reader)
        {
            bool isEmpty = reader.IsEmptyElement;
            while (reader.MoveToNextAttribute())
            {
                string myAttributeName = reader.Name.ToUpperInvariant();
                switch (myAttributeName)
                {
                    case "MID":
                        _mid = int.Parse(reader.Value);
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
                            case "VERTEX":
                                PolyVertex myNewPolyVertex = new PolyVertex();
                                if (!myNewPolyVertex.ReadXMLData(reader)) return false;
                                else _vertices.Add(myNewPolyVertex);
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
