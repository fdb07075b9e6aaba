/*
 * Holds the settings of one scene light and moves them to and from XML. WriteXMLData emits a light
 * element whose scalar settings are attributes and whose colours and vectors are child elements.
 * ReadXMLData takes the same shape back, first from the attributes and then from the children.
 * Only ID and Name are exposed as properties, and only those raise PropertyChanged; the reader
 * sets fields directly, so loading raises no change events. Both methods signal a failed child
 * read or write by returning false, though parsing a malformed number or boolean in the reader
 * throws instead.
 */
using System;
using System.Xml;
using System.ComponentModel;

namespace DeleDCE.Core.SceneObjects
{
    public class Light : System.ComponentModel.INotifyPropertyChanged
    {
        private int _id;
        private string _type;
        private string _name;
        private bool _visible;
        private int _range;
        private bool _active;
        private bool _castShadows;
        private bool _snap;
        private int _intensity;
        /// <summary>
        /// Position and direction start as three-element zero arrays, so a light written before any
        /// read still emits both vectors; a read replaces each with whatever array
        /// Vector3Xml.ReadXMLData returns.
        /// </summary>
        private float[] _position = new float[3];
        private float[] _direction = new float[3];
        /// <summary>
        /// Colours stay null until read, and a null colour is left out when writing.
        /// </summary>
        private Color _diffuse;
        private Color _specular;


        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Raises PropertyChanged with the given property name when a handler is attached, and does
        /// nothing when none is.
        /// </summary>
        private void NotifyPropertyChanged(String name)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged.Invoke(this, new PropertyChangedEventArgs(name));
            }
        }

        public int ID
        {
            get { return _id; }
            set { _id = value; NotifyPropertyChanged("ID"); }
        }

        public String Name
        {
            get { return _name; }
            set { _name = value; NotifyPropertyChanged("Name"); }
        }

        /// <summary>
        /// Returns false as soon as a child write fails, and in that case the end tag is not
        /// written, so the light element is left open in the writer.
        /// </summary>
        public bool WriteXMLData(XmlWriter writer)
        {
            writer.WriteStartElement("light");
            writer.WriteAttributeString("id", _id.ToString());
            writer.WriteAttributeString("type", _type);
            writer.WriteAttributeString("name", _name);
            // Booleans are lowered so they appear as true or false, which Boolean.Parse in the
            // reader accepts.
            writer.WriteAttributeString("visible", _visible.ToString().ToLower());
            writer.WriteAttributeString("range", _range.ToString());
            writer.WriteAttributeString("active", _active.ToString().ToLower());
            writer.WriteAttributeString("castShadows", _castShadows.ToString().ToLower());
            writer.WriteAttributeString("snap", _snap.ToString().ToLower());
            writer.WriteAttributeString("intensity", _intensity.ToString());
            // The reader matches children by name, so it does not depend on the order diffuse,
            // specular, position, direction used here.
            if (null != _diffuse)
            {
                // can also use custom types
                if (!_diffuse.WriteXMLData(writer, "diffuse"))
                    return false;
            }
            if (null != _specular)
            {
                // can also use custom types
                if (!_specular.WriteXMLData(writer, "specular"))
                    return false;
            }
            if (null != _position)
            {
                // can also use built-in types
                if (!Vector3Xml.WriteXMLData(writer, "position", _position))
                    return false;
            }
            if (null != _direction)
            {
                // can also use built-in types
                if (!Vector3Xml.WriteXMLData(writer, "direction", _direction))
                    return false;
            }
            writer.WriteEndElement();
            return true;
        }

        /// <summary>
        /// Expects the reader on the light element, fills fields from its attributes and then its
        /// child elements, and returns true at the element's end tag or straight away for an empty
        /// element.
        /// </summary>
        public bool ReadXMLData(XmlReader reader)
        {
            // loop over the XML attributes
            while (reader.MoveToNextAttribute())
            {
                // copy the values
                switch (reader.Name.ToUpperInvariant())
                {
                    case "ID":
                        // Attribute names are matched case-insensitively, unknown ones are
                        // ignored, and Int32.Parse or Boolean.Parse throw on malformed text rather
                        // than returning false.
                        _id = Int32.Parse(reader.Value);
                        break;
                    case "TYPE":
                        _type = reader.Value;
                        break;
                    case "NAME":
                        _name = reader.Value;
                        break;
                    case "VISIBLE":
                        _visible = Boolean.Parse(reader.Value);
                        break;
                    case "RANGE":
                        _range = Int32.Parse(reader.Value);
                        break;
                    case "ACTIVE":
                        _active = Boolean.Parse(reader.Value);
                        break;
                    case "CASTSHADOWS":
                        _castShadows = Boolean.Parse(reader.Value);
                        break;
                    case "SNAP":
                        _snap = Boolean.Parse(reader.Value);
                        break;
                    case "INTENSITY":
                        _intensity = Int32.Parse(reader.Value);
                        break;
                }
            }

            // return from the attributes to the element itself
            reader.MoveToElement();

            // if this is an empty element...
            if (reader.IsEmptyElement)
                return true; // nothing else to do

            // loop over the XML elements
            while (reader.Read())
            {
                // ignore whitespace
                if (XmlNodeType.Whitespace == reader.NodeType)
                    continue;

                // if we're at the end element...
                if (XmlNodeType.EndElement == reader.NodeType)
                    break; // we're done...

                // only elements carry values
                if (XmlNodeType.Element != reader.NodeType)
                    continue;

                // copy the values
                switch (reader.Name.ToUpperInvariant())
                {
                    // The colour is read into a fresh object and only assigned once its read
                    // succeeds, so a failed read leaves the previous colour in place.
                    case "DIFFUSE":
                        {
                            var color = new Color();
                            if (!color.ReadXMLData(reader))
                                return false;
                            _diffuse = color;
                        }
                        break;
                    case "SPECULAR":
                        {
                            var color = new Color();
                            if (!color.ReadXMLData(reader))
                                return false;
                            _specular = color;
                        }
                        break;
                    // Unlike the colours, the vector is assigned before the check, so a failed
                    // read leaves this field null.
                    case "POSITION":
                        _position = Vector3Xml.ReadXMLData(reader);
                        if (null == _position)
                            return false;
                        break;
                    case "DIRECTION":
                        _direction = Vector3Xml.ReadXMLData(reader);
                        if (null == _direction)
                            return false;
                        break;
                    default:
                        // skip any other elements whole, stopping on their end tag so that
                        // the loop's Read goes on to the next node.
                        reader.ReadSubtree().Close();
                        break;
                }
            }
            // Reached when the loop stops at the end tag, or when the reader runs out of input
            // first.
            return true;
        }
    }
}
