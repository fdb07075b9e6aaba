using System.Collections.Generic;
using System.Xml;

namespace DeleDCE.Core.SceneObjects
{
    /// <summary>
    /// The scene's materials, grouped in categories and written as one "materials" element.
    /// </summary>
    public class MaterialsCollection
    {
        #region Member Variables

        private List<MaterialsCategory> _categories = new List<MaterialsCategory>();

        #endregion

        #region Public Properties

        public List<MaterialsCategory> Categories
        {
            get { return _categories; }
        }

        /// <summary>
        /// The largest material ID over all categories, counted afresh on each read; 0 when there
        /// are none.
        /// </summary>
        public int HighestID
        {
            get
            {
                int myHighestID = 0;
                foreach (MaterialsCategory c in _categories)
                {
                    foreach (Material m in c.Materials)
                    {
                        if (myHighestID < m.ID) myHighestID = m.ID;
                    }
                }
                return myHighestID;
            }
        }

        #endregion

        /// <summary>
        /// Returns the first material with the given ID in any category, or null when none has it.
        /// </summary>
        public Material GetMaterialByID(int id)
        {
            foreach (MaterialsCategory c in _categories)
            {
                foreach (Material m in c.Materials)
                {
                    if (m.ID == id) return m;
                }
            }
            return null;
        }

        #region I/O Section

        /// <summary>
        /// Write <see cref="MaterialsCategory"/> collection into a given <see cref="XmlWriter"/>.
        /// </summary>
        /// <param name="writer"><see cref="XmlWriter"/> that will be written to.</param>
        /// <returns><see cref="bool"/></returns>
        public bool WriteXMLData(XmlWriter writer)
        {
            writer.WriteStartElement("materials");
            foreach (MaterialsCategory myCategory in _categories)
            {
                if (!myCategory.WriteXMLData(writer)) return false;
            }
            writer.WriteEndElement();
            return true;
        }

        /// <summary>
        /// Read <see cref="MaterialsCategory"/> collection from a given <see cref="XmlReader"/>.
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
                            case "CATEGORY":
                                MaterialsCategory myNewCategory = new MaterialsCategory();
                                if (!myNewCategory.ReadXMLData(reader)) return false;
                                else _categories.Add(myNewCategory);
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
