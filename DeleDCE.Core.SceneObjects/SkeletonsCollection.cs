using System.ComponentModel;
using System.Xml;

namespace DeleDCE.Core.SceneObjects
{
    /// <summary>
    /// Skeletons are neither written nor read: the element is always empty and any children are
    /// skipped.
    /// </summary>
    public class SkeletonsCollection : BindingList<Skeleton>
    {
        #region I/O Section

        /// <summary>
        /// Write <see cref="Skeleton"/> collection into a given <see cref="XmlWriter"/>.
        /// </summary>
        /// <param name="writer"><see cref="XmlWriter"/> that will be written to.</param>
        /// <returns><see cref="bool"/></returns>
        public bool WriteXMLData(XmlWriter writer)
        {
            writer.WriteStartElement("skeletons");
            // Items in the list are dropped on save; only an empty "skeletons" element is
            // produced.
            writer.WriteEndElement();
            return true;
        }

        /// <summary>
        /// Read <see cref="Skeleton"/> collection from a given <see cref="XmlReader"/>.
        /// </summary>
        /// <param name="reader"><see cref="XmlReader"/> to load from.</param>
        /// <returns><see cref="bool"/></returns>
        public bool ReadXMLData(XmlReader reader)
        {
            bool isEmpty = reader.IsEmptyElement;
            // Attributes are walked but none are recognized.
            while (reader.MoveToNextAttribute())
            {
                string myAttributeName = reader.Name.ToUpperInvariant();
                switch (myAttributeName)
                {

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
                            // Every child is skipped whole, so nothing is added to the list on
                            // load.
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
