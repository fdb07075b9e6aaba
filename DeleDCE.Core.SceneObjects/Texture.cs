using System.Xml;

namespace DeleDCE.Core.SceneObjects
{
    /// <summary>
    /// Reference to a texture file, stored as a single attribute.
    /// </summary>
    public class Texture
    {
        #region Member Variables

        private string _file;

        #endregion

        #region Public Properties

        public string File
        {
            get { return _file; }
            set { _file = value; }
        }

        #endregion
        #region I/O Section

        /// <summary>
        /// Write <see cref="Texture"/> into a given <see cref="XmlWriter"/>.
        /// </summary>
        /// <param name="writer"><see cref="XmlWriter"/> that will be written to.</param>
        /// <returns><see cref="bool"/></returns>
        public bool WriteXMLData(XmlWriter writer)
        {
            writer.WriteStartElement("texture");
            // A null file name is written as an empty attribute, so it reads back as "".
            writer.WriteAttributeString("file", _file);
            writer.WriteEndElement();
            return true;
        }

        /// <summary>
        /// Read <see cref="Texture"/> from a given <see cref="XmlReader"/>.
        /// </summary>
        /// <param name="reader"><see cref="XmlReader"/> to load from.</param>
        /// <returns><see cref="bool"/></returns>
        public bool ReadXMLData(XmlReader reader)
        {
            // Only attributes are consumed; the reader is left on the last attribute and any child
            // content is for the caller to handle.
            while (reader.MoveToNextAttribute())
            {
                string myAttributeName = reader.Name.ToUpperInvariant();
                switch (myAttributeName)
                {
                    case "FILE":
                        _file = reader.Value;
                        break;
                }
            }
            return true;
        }

        #endregion
    }
}
