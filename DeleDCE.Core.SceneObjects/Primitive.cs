/*
 * Models one mesh primitive: its identity and display settings, optional comment and tag text, and
 * a vertex collection with polygons that refer to vertices by ID. Setters raise PropertyChanged so
 * bound views can refresh. WriteXMLData and ReadXMLData map the object to a "primitive" element
 * with attributes and child elements, and hand nested data to Comments, VertexCollection and
 * PolygonCollection. DeepCopy reuses that pair, writing to memory and reading back into a fresh
 * instance, so a field the XML code does not carry is not copied.
 */
using DeleDCE.Core.SceneObjects;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Xml;
using System.ComponentModel;

using System.IO;

namespace DeleDCE.Core.SceneObjects
{
    public class Primitive : INotifyPropertyChanged
    {
        int _id;
        string _name;
        string _type;
        bool _visible;
        string _snap;
        bool _autouv;

        /// <summary>
        /// Both IDs start at -1 and have no public setter. Only ReadXMLData changes them, so a
        /// primitive that was never loaded writes -1.
        /// </summary>
        int _groupid=-1;
        int _skeletonid=-1;

        Comments _comments;
        Comments _tag;

        /// <summary>
        /// The collections are created once and exposed read-only. Callers edit their contents, and
        /// ReadXMLData fills these same instances instead of replacing them.
        /// </summary>
        VertexCollection _vertexList = new VertexCollection();
        PolygonCollection _polygonList = new PolygonCollection();

        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Setters call this on every assignment, even when the new value equals the old one.
        /// </summary>
        void NotifyPropertyChanged(string name)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(name));
        }

        public int ID
        {
            get { return _id; }
            set { _id = value; NotifyPropertyChanged("ID"); }
        }
        public string Name
        {
            get { return _name; }
            set { _name = value; NotifyPropertyChanged("Name"); }
        }
        public string Type
        {
            get { return _type; }
            set { _type = value; NotifyPropertyChanged("Type"); }
        }
        public bool Visible
        {
            get { return _visible; }
            set { _visible = value; NotifyPropertyChanged("Visible"); }
        }
        public string Snap
        {
            get { return _snap; }
            set { _snap = value; NotifyPropertyChanged("Snap"); }
        }
        public bool AutoUV
        {
            get { return _autouv; }
            set { _autouv = value; NotifyPropertyChanged("AutoUV"); }
        }

        public int GroupID
        {
            get { return _groupid; }
        }
        public int SkeletonID
        {
            get { return _skeletonid; }
        }

        /// <summary>
        /// Reading returns null while no comment holder exists, and allocates nothing. Writing
        /// creates the holder on first use.
        /// </summary>
        public string Comments
        {
            get
            {
                if (_comments == null)
                    return null;

                return _comments.Value;
            }
            set
            {
                if (_comments == null)
                    _comments = new Comments();

                _comments.Value = value;
                NotifyPropertyChanged("Comments");
            }
        }

        public string Tag
        {
            // Unlike Comments, reading Tag creates an empty holder when none exists and then
            // returns its Value.
            get
            {
                if (_tag == null)
                    _tag = new Comments();

                return _tag.Value;
            }
            set
            {
                if (_tag == null)
                    _tag = new Comments();

                _tag.Value = value;
                NotifyPropertyChanged("Tag");
            }
        }

        public VertexCollection VertexList
        {
            get { return _vertexList; }
        }
        public PolygonCollection PolygonList
        {
            get { return _polygonList; }
        }

        /// <summary>
        /// Averages vertex positions per axis, summing in double before casting back to float.
        /// Example: vertices (0,0,0) and (2,4,6) give sums (2,4,6), divided by a count of 2, which
        /// returns (1,2,3).
        /// </summary>
        public float[] GetCentroid()
        {
            double[] c = new double[3];
            c[0] = c[1] = c[2] = 0;

            foreach (Vertex v in VertexList.Values)
            {
                c[0] += v.X;
                c[1] += v.Y;
                c[2] += v.Z;
            }

            c[0] /= VertexList.Count;
            c[1] /= VertexList.Count;
            c[2] /= VertexList.Count;

            return new float[] { (float)c[0], (float)c[1], (float)c[2] };
        }

        /// <summary>
        /// Removes vertices that no polygon refers to by matching each vertex ID against every
        /// PolyVertex VID. Example: with vertices 1, 2 and 3 and one polygon using 1 and 3, only
        /// vertex 2 is removed.
        /// </summary>
        public void Cleanup()
        {
            List<Vertex> delList = new List<Vertex>();

            // Find Orphaned Vertices
            foreach (Vertex v in VertexList.Values)
            {
                bool found = false;
                foreach (Polygon p in PolygonList)
                {
                    foreach (PolyVertex pv in p.Vertices)
                    {
                        if (pv.VID == v.ID)
                            found = true;
                    }
                }

                // Orphans are only collected here. They are removed after the scan so that
                // VertexList is not changed while its Values are being enumerated.
                if (!found)
                    delList.Add(v);
            }

            // Remove them
            foreach (Vertex v in delList)
                VertexList.Remove(v.ID);
        }

        /// <summary>
        /// Writes one primitive element. The scalar fields become attributes, with booleans
        /// lower-cased to "true" or "false". Comments and tag follow only when their text is
        /// non-empty, then vertices, then polygons. Returns false as soon as a nested writer
        /// reports failure.
        /// </summary>
        public bool WriteXMLData(XmlWriter writer)
        {
            writer.WriteStartElement("primitive");

            writer.WriteAttributeString("id", _id.ToString());
            writer.WriteAttributeString("name", _name);
            writer.WriteAttributeString("type", _type);
            writer.WriteAttributeString("visible", _visible.ToString().ToLower());
            writer.WriteAttributeString("snap", _snap);
            writer.WriteAttributeString("autoUV", _autouv.ToString().ToLower());
            writer.WriteAttributeString("groupID", _groupid.ToString());
            writer.WriteAttributeString("skeletonID", _skeletonid.ToString());

            // An empty comment produces no element, so after a round trip it comes back as an
            // absent holder and the getter returns null.
            if (_comments != null && _comments.Value != null && _comments.Value.Length > 0)
            {
                if (!_comments.WriteXMLData(writer))
                    return false;
            }

            if (_tag!=null && _tag.Value!=null && _tag.Value.Length > 0)
            {
                // The tag uses the same Comments writer under the element name "tag", which
                // ReadXMLData matches in its TAG case.
                if (!_tag.WriteXMLData(writer, "tag"))
                    return false;
            }

            if (!_vertexList.WriteXMLData(writer))
                return false;

            if (!_polygonList.WriteXMLData(writer))
                return false;

            writer.WriteEndElement();

            return true;
        }

        /// <summary>
        /// Expects the reader to be on the primitive element. Attribute names are matched
        /// case-insensitively. Unknown attributes are ignored, and missing ones leave their fields
        /// unchanged. Malformed numbers or booleans make Int32.Parse or Boolean.Parse throw.
        /// </summary>
        public bool ReadXMLData(XmlReader reader)
        {
            bool isEmpty = reader.IsEmptyElement;
            while (reader.MoveToNextAttribute())
            {
                switch (reader.Name.ToUpperInvariant())
                {
                    case "ID":
                        this._id = Int32.Parse(reader.Value);
                        break;
                    case "NAME":
                        this._name = reader.Value;
                        break;
                    case "TYPE":
                        this._type = reader.Value;
                        break;
                    case "VISIBLE":
                        this._visible = Boolean.Parse(reader.Value);
                        break;
                    case "SNAP":
                        this._snap = reader.Value;
                        break;
                    case "AUTOUV":
                        this._autouv = Boolean.Parse(reader.Value);
                        break;
                    case "GROUPID":
                        this._groupid = Int32.Parse(reader.Value);
                        break;
                    case "SKELETONID":
                        this._skeletonid = Int32.Parse(reader.Value);
                        break;
                }
            }

            // A self-closing element has no children, so reading stops after the attributes.
            if (isEmpty)
                return true;

            // Walks nodes from the current position, skipping whitespace and stopping at the first
            // end-element node. Each recognised child element goes to its own reader, and any
            // failure there returns false.
            do
            {
                if (reader.NodeType != XmlNodeType.Whitespace)
                {
                    if (reader.NodeType == XmlNodeType.EndElement)
                        break;

                    string name = reader.Name.ToUpperInvariant();

                    if (reader.NodeType == XmlNodeType.Element)
                    {
                        switch (name)
                        {
                            // The new Comments object replaces the field only after it reads
                            // successfully, so a failed read keeps the previous value.
                            case "COMMENTS":
                                {
                                    Comments cmt = new Comments();
                                    if (!cmt.ReadXMLData(reader))
                                        return false;

                                    this._comments = cmt;
                                    break;
                                }
                            case "TAG":
                                {
                                    Comments tag = new Comments();
                                    if (!tag.ReadXMLData(reader))
                                        return false;

                                    this._tag = tag;
                                    break;
                                }
                            // Vertices and polygons are read into the existing collection
                            // instances, not new ones.
                            case "VERTICES":
                                {
                                    if (!this._vertexList.ReadXMLData(reader))
                                        return false;

                                    break;
                                }
                            case "POLYGONS":
                                {
                                    if (!this._polygonList.ReadXMLData(reader))
                                        return false;

                                    break;
                                }
                            // Closing the subtree reader moves the main reader to the end of the
                            // unrecognised element, so the next Read continues after it and its
                            // children.
                            default:
                                {
                                    reader.ReadSubtree().Close();
                                    break;
                                }
                        }
                    }
                }
            } while (reader.Read());

            return true;
        }

        /// <summary>
        /// Clones by serialising to an in-memory XML fragment and parsing it back into a new
        /// Primitive. The copy gets its own collections and has no PropertyChanged subscribers.
        /// </summary>
        public Primitive DeepCopy()
        {
            using (MemoryStream stream = new MemoryStream())
            {
                XmlWriterSettings writerSettings = new XmlWriterSettings();
                // Fragment conformance allows a bare primitive element with no document wrapper or
                // declaration.
                writerSettings.ConformanceLevel = ConformanceLevel.Fragment;
                writerSettings.Encoding = Encoding.ASCII;
                writerSettings.Indent = true;
                writerSettings.IndentChars = "  ";
                writerSettings.OmitXmlDeclaration = true;

                XmlWriter writer = XmlWriter.Create(stream, writerSettings);
                this.WriteXMLData(writer);
                writer.Flush();

                // The stream is rewound so that the reader starts at the first written byte.
                stream.Position = 0;

                XmlReaderSettings readerSettings = new XmlReaderSettings();
                writerSettings.ConformanceLevel = ConformanceLevel.Fragment;

                using (XmlReader reader = XmlReader.Create(stream, readerSettings))
                {
                    // Moves onto the primitive element, where ReadXMLData expects to start reading
                    // attributes.
                    reader.Read();

                    Primitive newprim = new Primitive();
                    newprim.ReadXMLData(reader);
                    return newprim;
                }
            }
        }

        /// <summary>
        /// Shows the primitive by its ID alone, so ID 7 displays as "7".
        /// </summary>
        public override string ToString()
        {
            return this.ID.ToString();
        }
    }
}
