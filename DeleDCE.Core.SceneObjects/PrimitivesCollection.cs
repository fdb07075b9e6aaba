using System.ComponentModel;
using System.Xml;

namespace DeleDCE.Core.SceneObjects
{
    /// <summary>
    /// Bindable list of the scene's primitives, written as one "primitives" element and rebuilt
    /// from it in file order.
    /// </summary>
    public class PrimitivesCollection : BindingList<Primitive>
    {
        #region Public Properties
        
        public int HighestID
        {
            get
            {
                // Starts at 0, so an empty list or one holding only negative IDs reports 0.
                int myHighestID = 0;
                foreach (Primitive p in this)
                {
                    if (myHighestID < p.ID) myHighestID = p.ID;
                }
                return myHighestID;
            }
        }

        #endregion

        #region I/O Section

        /// <summary>
        /// Write <see cref="Primitive"/> collection into a given <see cref="XmlWriter"/>.
        /// </summary>
        /// <param name="writer"><see cref="XmlWriter"/> that will be written to.</param>
        /// <returns><see cref="bool"/></returns>
        public bool WriteXMLData(XmlWriter writer)
        {
            writer.WriteStartElement("primitives");
            // Written for the file only; ReadXMLData accepts this attribute but ignores it, since
            // the value is recomputed from the loaded items.
            writer.WriteAttributeString("highestID", HighestID.ToString());
            foreach (Primitive myPrimitive in this)
            {
                // Stops at the first failing primitive and leaves the "primitives" element open,
                // so the caller must treat the output as unusable.
                if (!myPrimitive.WriteXMLData(writer)) return false;
            }
            writer.WriteEndElement();
            return true;
        }

        /// <summary>
        /// Read <see cref="Primitive"/> collection from a given <see cref="XmlReader"/>.
        /// </summary>
        /// <param name="reader"><see cref="XmlReader"/> to load from.</param>
        /// <returns><see cref="bool"/></returns>
        public bool ReadXMLData(XmlReader reader)
        {
            // Captured before moving through attributes, because once the reader sits on an
            // attribute IsEmptyElement no longer describes the element.
            bool isEmpty = reader.IsEmptyElement;
            while (reader.MoveToNextAttribute())
            {
                string myAttributeName = reader.Name.ToUpperInvariant();
                switch (myAttributeName)
                {
                    case "HIGHESTID":
                        break;
                }
            }

            // A self-closing element has no end tag, so reading on would consume the parent's
            // content.
            if (isEmpty) return true;
            while (reader.Read())
            {
                if (reader.NodeType != XmlNodeType.Whitespace)
                {
                    // The first end tag at this depth is this element's own, since child elements
                    // are consumed whole by their readers or by ReadSubtree.
                    if (reader.NodeType == XmlNodeType.EndElement) break;
                    string myElementName = reader.Name.ToUpperInvariant();
                    if (reader.NodeType == XmlNodeType.Element)
                    {
                        switch (myElementName)
                        {
                            case "PRIMITIVE":
                                Primitive myNewprimitive = new Primitive();
                                if (!myNewprimitive.ReadXMLData(reader)) return false;
                                else base.Add(myNewprimitive);
                                break;
                            default:
                                // The whole unknown subtree is passed over, so its children are
                                // never mistaken for primitives.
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
