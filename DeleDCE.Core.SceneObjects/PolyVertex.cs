using System.Globalization;
using System.Xml;

namespace DeleDCE.Core.SceneObjects
{
    /// <summary>
    /// One corner of a polygon: the ID of a vertex in the primitive's VertexList, with texture
    /// (UV0) and lightmap (UV1) coordinates. A UV set is written only when its flag is set, and the
    /// flag is set on reading when its attributes are present.
    /// </summary>
    public class PolyVertex
    {
        #region Member Variables

        private int _vid;
        private float _u0;
        private float _v0;
        private float _u1;
        private float _v1;
        private bool _hasUV0;
        private bool _hasUV1;

        #endregion

        #region Public Properties

        public int VID
        {
            get { return _vid; }
            set { _vid = value; }
        }

        public float U0
        {
            get { return _u0; }
            set { _u0 = value; }
        }

        public float V0
        {
            get { return _v0; }
            set { _v0 = value; }
        }

        public float U1
        {
            get { return _u1; }
            set { _u1 = value; }
        }

        public float V1
        {
            get { return _v1; }
            set { _v1 = value; }
        }

        public bool HasUV0
        {
            get { return _hasUV0; }
            set { _hasUV0 = value; }
        }

        public bool HasUV1
        {
            get { return _hasUV1; }
            set { _hasUV1 = value; }
        }

        #endregion

        #region I/O Section

        /// <summary>
        /// Write <see cref="PolyVertex"/> into a given <see cref="XmlWriter"/>.
        /// </summary>
        /// <param name="writer"><see cref="XmlWriter"/> that will be written to.</param>
        /// <returns><see cref="bool"/></returns>
        public bool WriteXMLData(XmlWriter writer)
        {
            writer.WriteStartElement("vertex");
            writer.WriteAttributeString("vid", _vid.ToString());
            if (_hasUV0)
            {
                writer.WriteAttributeString("u0", _u0.ToString("R", CultureInfo.InvariantCulture));
                writer.WriteAttributeString("v0", _v0.ToString("R", CultureInfo.InvariantCulture));
            }
            if (_hasUV1)
            {
                writer.WriteAttributeString("u1", _u1.ToString("R", CultureInfo.InvariantCulture));
                writer.WriteAttributeString("v1", _v1.ToString("R", CultureInfo.InvariantCulture));
            }
            writer.WriteEndElement();
            return true;
        }

        /// <summary>
        /// Read <see cref="PolyVertex"/> from a given <see cref="XmlReader"/>.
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
                    case "VID":
                        _vid = int.Parse(reader.Value);
                        break;
                    case "U0":
                        _u0 = float.Parse(reader.Value, CultureInfo.InvariantCulture.NumberFormat);
                        _hasUV0 = true;
                        break;
                    case "V0":
                        _v0 = float.Parse(reader.Value, CultureInfo.InvariantCulture.NumberFormat);
                        _hasUV0 = true;
                        break;
                    case "U1":
                        _u1 = float.Parse(reader.Value, CultureInfo.InvariantCulture.NumberFormat);
                        _hasUV1 = true;
                        break;
                    case "V1":
                        _v1 = float.Parse(reader.Value, CultureInfo.InvariantCulture.NumberFormat);
                        _hasUV1 = true;
                        break;
                }
            }
            if (isEmpty) return true;
            reader.MoveToElement();
            int depth = reader.Depth;
            while (reader.Read() && (reader.NodeType != XmlNodeType.EndElement || reader.Depth > depth)) { }
            return true;
        }

        #endregion
    }
}
