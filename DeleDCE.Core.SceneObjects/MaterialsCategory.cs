/*
 * Reads and writes a named group of materials as a "category" element, with a name attribute and
 * one "material" child per entry. Each child is delegated to Material's own methods on the shared
 * writer or reader. Reading uses the same attribute-then-children loop as Material and Layer,
 * stopping at the first end tag and skipping elements it does not know.
 */
using System.Collections.Generic;
using System.Xml;

namespace DeleDCE.Core.SceneObjects
{
    /// <summary>
    /// A named group of materials.
    /// </summary>
    public class MaterialsCategory
    {
        #region Member Variables

        private string _name;
        private List<Material> _materials = new List<Material>();

        #endregion

        #region Public Properties

        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }

        public List<Material> Materials
        {
            get { return _materials; }
        }

        #endregion

        #region I/O Section

        /// <summary>
        /// Write <see cref="MaterialsCategory"/> into a given <see cref="XmlWriter"/>.
        /// </summary>
        /// <param name="writer"><see cref="XmlWriter"/> that will be written to.</param>
        /// <returns><see cref="bool"/></returns>
        public bool WriteXMLData(XmlWriter writer)
        {
            writer.WriteStartElement("category");
            writer.WriteAttributeString("name", _name);
            // Materials are written in list order. The first failure stops the write and returns
            // false.
            foreach (Material myMaterial in _materials)
            {
                if (!myMaterial.WriteXMLData(writer)) return false;
            }
            writer.WriteEndElement();
            return true;
        }

        /// <summary>
        /// Read <see cref="MaterialsCategory"/> from a given <see cref="XmlReader"/>.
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
                    case "NAME":
                        _name = reader.Value;
                        break;
                }
            }
            // A self-closing <category/> ends here with an empty list. IsEmptyElement was captured
            // before the attribute moves changed the current node.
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
                            case "MATERIAL":
                                Material myNewMaterial = new Material();
                                // A material that fails to read is not added, and the whole
                                // category read returns false. Materials read earlier stay in the
                                // list.
                                if (!myNewMaterial.ReadXMLData(reader)) return false;
                                else _materials.Add(myNewMaterial);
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
