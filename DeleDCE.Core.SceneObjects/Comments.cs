using System.Xml;

namespace DeleDCE.Core.SceneObjects
{
    /// <summary>
    /// Free text held as the content of one element, such as a primitive's comments or tag.
    /// </summary>
    public class Comments
    {
        #region Member Variables

        private string _value;

        #endregion

        #region Public Properties

        public string Value
        {
            get { return _value; }
            set { _value = value; }
        }

        #endregion

        #region I/O Section

        /// <summary>
        /// Write <see cref="Comments"/> into a given <see cref="XmlWriter"/>.
        /// </summary>
        /// <param name="writer"><see cref="XmlWriter"/> that will be written to.</param>
        /// <param name="elementName"><see cref="string"/> element name, "comments" unless given.</param>
        /// <returns><see cref="bool"/></returns>
        public bool WriteXMLData(XmlWriter writer, string elementName = "comments")
        {
            writer.WriteElementString(elementName, _value);
            return true;
        }

        /// <summary>
        /// Read <see cref="Comments"/> from a given <see cref="XmlReader"/>, leaving the reader on
        /// the element's end tag.
        /// </summary>
        /// <param name="reader"><see cref="XmlReader"/> to load from.</param>
        /// <returns><see cref="bool"/></returns>
        public bool ReadXMLData(XmlReader reader)
        {
            _value = "";
            if (reader.IsEmptyElement) return true;
            int depth = reader.Depth;
            while (reader.Read() && (reader.NodeType != XmlNodeType.EndElement || reader.Depth > depth))
            {
                if (reader.NodeType == XmlNodeType.Text || reader.NodeType == XmlNodeType.CDATA) _value += reader.Value;
            }
            return true;
        }

        #endregion
    }
}
