using System.Xml;

namespace DeleDCE.Core.SceneObjects
{
    /// <summary>
    /// An RGBA color of 0-255 channels, written as r, g, b and a attributes under a caller-chosen
    /// element name.
    /// </summary>
    public class Color
    {
        #region Member Variables

        private byte _r;
        private byte _g;
        private byte _b;
        private byte _a;

        #endregion

        #region Constructors

        public Color() : this(0, 0, 0) { }

        public Color(byte r, byte g, byte b) : this(r, g, b, 255) { }

        public Color(byte r, byte g, byte b, byte a)
        {
            _r = r;
            _g = g;
            _b = b;
            _a = a;
        }

        #endregion

        #region Public Properties

        public byte R
        {
            get { return _r; }
            set { _r = value; }
        }

        public byte G
        {
            get { return _g; }
            set { _g = value; }
        }

        public byte B
        {
            get { return _b; }
            set { _b = value; }
        }

        public byte A
        {
            get { return _a; }
            set { _a = value; }
        }

        #endregion

        #region I/O Section

        /// <summary>
        /// Write <see cref="Color"/> into a given <see cref="XmlWriter"/>.
        /// </summary>
        /// <param name="writer"><see cref="XmlWriter"/> that will be written to.</param>
        /// <param name="elementName"><see cref="string"/> custom element name of this <see cref="Color"/>.</param>
        /// <returns><see cref="bool"/></returns>
        public bool WriteXMLData(XmlWriter writer, string elementName)
        {
            writer.WriteStartElement(elementName);
            writer.WriteAttributeString("r", _r.ToString());
            writer.WriteAttributeString("g", _g.ToString());
            writer.WriteAttributeString("b", _b.ToString());
            writer.WriteAttributeString("a", _a.ToString());
            writer.WriteEndElement();
            return true;
        }

        /// <summary>
        /// Read <see cref="Color"/> from a given <see cref="XmlReader"/>. A missing channel keeps its
        /// current value.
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
                    case "R":
                        _r = byte.Parse(reader.Value);
                        break;
                    case "G":
                        _g = byte.Parse(reader.Value);
                        break;
                    case "B":
                        _b = byte.Parse(reader.Value);
                        break;
                    case "A":
                        _a = byte.Parse(reader.Value);
                        break;
                }
            }
            if (isEmpty) return true;
            // Any content is passed over up to the element's own end tag.
            reader.MoveToElement();
            int depth = reader.Depth;
            while (reader.Read() && (reader.NodeType != XmlNodeType.EndElement || reader.Depth > depth)) { }
            return true;
        }

        #endregion
    }
}
