/*
 * Ties together a scene's version, settings and four collections and writes or reads them as one
 * "scene" XML element. Writing hands the open XmlWriter to each part in a fixed order. Reading
 * parses the version attribute, then dispatches each child element by name to the reader of the
 * part that owns it, so the reader must be positioned on the scene element when called. The parts
 * are the same objects exposed by the properties, created once with the scene and filled in place
 * by reading.
 */
using System.Globalization;
using System.Windows.Forms;
using System.Xml;

namespace DeleDCE.Core.SceneObjects
{
    public class Scene
    {
        /// <summary>
        /// The version is written with the invariant culture and parsed the same way, so a value
        /// like 1.5 keeps its decimal point on any machine; a file without the attribute leaves it
        /// unchanged.
        /// </summary>
        private float _version;
        public float Version
        {
            get { return _version; }
            set { _version = value; }
        }

        // collections
        private MaterialsCollection _materialsCollection = new MaterialsCollection();
        private PrimitivesCollection _primitivesCollection = new PrimitivesCollection();
        private LightsCollection _lightsCollection = new LightsCollection();
        private SkeletonsCollection _skeletonsCollection = new SkeletonsCollection();

        // non-collections
        private Settings _settings = new Settings();

        // public properties
        public MaterialsCollection Materials { get { return _materialsCollection; } }
        public PrimitivesCollection Primitives { get { return _primitivesCollection; } }
        public SkeletonsCollection Skeletons { get { return _skeletonsCollection; } }
        public LightsCollection Lights { get { return _lightsCollection; } }
        public Settings Settings { get { return _settings; } }

        #region I/O Section

        /// <summary>
        /// Write <see cref="Scene"/> into a given <see cref="XmlWriter"/>.
        /// </summary>
        /// <param name="writer"><see cref="XmlWriter"/> that will be written to.</param>
        /// <returns><see cref="bool"/></returns>
        public bool WriteXMLData(XmlWriter writer)
        {
            // Parts are written in this order but may be read in any order. The first part that
            // returns false stops the write before the closing tag, so the caller must discard
            // that output.
            writer.WriteStartElement("scene");
            writer.WriteAttributeString("version", _version.ToString(CultureInfo.InvariantCulture));
            // write collections
            if (!_settings.WriteXMLData(writer)) return false;
            if (!_materialsCollection.WriteXMLData(writer)) return false;
            if (!_primitivesCollection.WriteXMLData(writer)) return false;
            if (!_skeletonsCollection.WriteXMLData(writer)) return false;
            if (!_lightsCollection.WriteXMLData(writer)) return false;
            writer.WriteEndElement();
            return true;
        }

        /// <summary>
        /// Read <see cref="Scene"/> from a given <see cref="XmlReader"/>.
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
                    case "VERSION":
                        _version = float.Parse(reader.Value, CultureInfo.InvariantCulture.NumberFormat);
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
                        // Each part reads into its existing object, so data is added to what the
                        // scene already holds: a second "primitives" element, or a load into a
                        // used scene, appends more primitives instead of replacing them.
                        switch (myElementName)
                        {                            
                            case "SETTINGS":
                                if (!_settings.ReadXMLData(reader)) return false;
                                break;
                            case "MATERIALS":
                                if (!_materialsCollection.ReadXMLData(reader)) return false;
                                break;
                            case "PRIMITIVES":
                                if (!_primitivesCollection.ReadXMLData(reader)) return false;
                                break;
                            case "LIGHTS":
                                if (!_lightsCollection.ReadXMLData(reader)) return false;
                                break;
                            case "SKELETONS":
                                if (!_skeletonsCollection.ReadXMLData(reader)) return false;
                                break;
                            default:
                                // An unknown child pops up a modal message box, which blocks until
                                // it is dismissed, and is then skipped whole without failing the
                                // load.
                                MessageBox.Show("Scene.ReadXMLData(): Unknown node name " + myElementName);
                                reader.ReadSubtree().Close();
                                break;
                        }
                    }
                }
            }
            // This is reached after this element's own end tag, or when the input ends first.
            return true;
        }

        #endregion
    }
}
