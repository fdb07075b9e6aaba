/*
 * Reads and writes a material as a "material" element: its ID, name and four true/false flags as
 * attributes, then an optional raytracing child, then its layers. Each Layer is handled by Layer's
 * own methods on the shared writer or reader. MaterialsCategory calls these methods for every
 * material it holds. Reading follows the same pattern as Layer: attributes first, then child
 * elements up to the first end tag, skipping any children it does not know.
 */
using System;
using System.Collections.Generic;
using System.Xml;

namespace DeleDCE.Core.SceneObjects
{
    /// <summary>
    /// A material that polygons refer to by ID, with its flags and layers.
    /// </summary>
    public class Material
    {
        #region Member Variables

        private int _id;
        private string _name;
        private bool _used;
        private bool _lightmap;
        private bool _castShadows;
        private bool _receiveShadows;
        private List<Layer> _layers = new List<Layer>();
        /// <summary>
        /// Kept only when the file has one, so that it is written back.
        /// </summary>
        private Raytracing _raytracing;

        #endregion

        #region Public Properties

        public int ID
        {
            get { return _id; }
            set { _id = value; }
        }

        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }

        public bool Used
        {
            get { return _used; }
            set { _used = value; }
        }

        public bool Lightmap
        {
            get { return _lightmap; }
            set { _lightmap = value; }
        }

        public bool CastShadows
        {
            get { return _castShadows; }
            set { _castShadows = value; }
        }

        public bool ReceiveShadows
        {
            get { return _receiveShadows; }
            set { _receiveShadows = value; }
        }

        public List<Layer> Layers
        {
            get { return _layers; }
        }

        #endregion

        #region I/O Section

        /// <summary>
        /// Write <see cref="Material"/> into a given <see cref="XmlWriter"/>.
        /// </summary>
        /// <param name="writer"><see cref="XmlWriter"/> that will be written to.</param>
        /// <returns><see cref="bool"/></returns>
        public bool WriteXMLData(XmlWriter writer)
        {
            writer.WriteStartElement("material");
            writer.WriteAttributeString("id", _id.ToString());
            writer.WriteAttributeString("name", _name);
            // Booleans are written as lower-case "true" or "false". Boolean.Parse accepts either
            // case, so the values round-trip.
            writer.WriteAttributeString("used", _used.ToString().ToLower());
            writer.WriteAttributeString("lightmap", _lightmap.ToString().ToLower());
            writer.WriteAttributeString("castShadows", _castShadows.ToString().ToLower());
            writer.WriteAttributeString("receiveShadows", _receiveShadows.ToString().ToLower());
            // Raytracing is written only when one was read, and it goes before the layers. A false
            // from it stops the write.
            if (_raytracing != null && !_raytracing.WriteXMLData(writer)) return false;
            foreach (Layer myLayer in _layers)
            {
                if (!myLayer.WriteXMLData(writer)) return false;
            }
            writer.WriteEndElement();
            return true;
        }

        /// <summary>
        /// Read <see cref="Material"/> from a given <see cref="XmlReader"/>.
        /// </summary>
        /// <param name="reader"><see cref="XmlReader"/> to load from.</param>
        /// <returns><see cref="bool"/></returns>
        public bool ReadXMLData(XmlReader reader)
        {
            // Captured before the attribute walk moves the reader off the element node, after
            // which it would read false.
            bool isEmpty = reader.IsEmptyElement;
            while (reader.MoveToNextAttribute())
            {
                string myAttributeName = reader.Name.ToUpperInvariant();
                switch (myAttributeName)
                {
                    case "ID":
                        // Parse errors throw instead of making the method return false: for
                        // example, "abc" gives a FormatException. Callers must handle both
                        // outcomes.
                        _id = int.Parse(reader.Value);
                        break;
                    case "NAME":
                        _name = reader.Value;
                        break;
                    case "USED":
                        _used = Boolean.Parse(reader.Value);
                        break;
                    case "LIGHTMAP":
                        _lightmap = Boolean.Parse(reader.Value);
                        break;
                    case "CASTSHADOWS":
                        _castShadows = Boolean.Parse(reader.Value);
                        break;
                    case "RECEIVESHADOWS":
                        _receiveShadows = Boolean.Parse(reader.Value);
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
                            case "LAYER":
                                Layer myNewLayer = new Layer();
                                // Layers keep their file order, since each is appended as it is
                                // read.
                                if (!myNewLayer.ReadXMLData(reader)) return false;
                                else _layers.Add(myNewLayer);
                                break;
                            case "RAYTRACING":
                                // A second raytracing element replaces the first, so only the last
                                // one is kept.
                                _raytracing = new Raytracing();
                                if (!_raytracing.ReadXMLData(reader)) return false;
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
