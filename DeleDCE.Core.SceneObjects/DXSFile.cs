using System.Collections.Generic;
using System.IO;
using System.Xml;

namespace DeleDCE.Core.SceneObjects
{
    /// <summary>
    /// A .dxs level file: an XML document whose root element is a scene. Path is the file it was
    /// opened from or last saved to; a file read from a stream has none.
    /// </summary>
    public class DXSFile
    {
        #region Member Variables

        private string _path;
        private List<Scene> _scenes = new List<Scene>();

        #endregion

        #region Public Properties

        public string Path
        {
            get { return _path; }
            set { _path = value; }
        }

        public List<Scene> Scenes
        {
            get { return _scenes; }
        }

        #endregion

        #region I/O Section

        /// <summary>
        /// Reads the file at the given path and remembers the path for <see cref="Save()"/>.
        /// Throws when the file cannot be read or is not a scene.
        /// </summary>
        public void Open(string path)
        {
            using (FileStream stream = new FileStream(path, FileMode.Open, FileAccess.Read))
            {
                Open(stream);
            }
            _path = path;
        }

        /// <summary>
        /// Reads the scene from a stream, which is left open.
        /// </summary>
        public void Open(Stream stream)
        {
            using (XmlReader reader = XmlReader.Create(stream))
            {
                reader.MoveToContent();
                Scene myNewScene = new Scene();
                if (reader.Name.ToUpperInvariant() != "SCENE" || !myNewScene.ReadXMLData(reader))
                    throw new XmlException("Not a readable scene: " + reader.Name);
                _scenes.Add(myNewScene);
            }
        }

        /// <summary>
        /// Writes back to <see cref="Path"/>.
        /// </summary>
        public void Save()
        {
            Save(_path);
        }

        /// <summary>
        /// Writes to the given path, which becomes the file's <see cref="Path"/>.
        /// </summary>
        public void Save(string path)
        {
            using (FileStream stream = new FileStream(path, FileMode.Create, FileAccess.Write))
            {
                Write(stream);
            }
            _path = path;
        }

        /// <summary>
        /// Writes the XML declaration and each scene to a stream, which is flushed and left open.
        /// Throws when a scene fails to write.
        /// </summary>
        public void Write(Stream stream)
        {
            XmlWriterSettings writerSettings = new XmlWriterSettings();
            writerSettings.Indent = true;
            writerSettings.CloseOutput = false;
            using (XmlWriter writer = XmlWriter.Create(stream, writerSettings))
            {
                writer.WriteStartDocument();
                foreach (Scene myScene in _scenes)
                {
                    if (!myScene.WriteXMLData(writer))
                        throw new XmlException("Scene could not be written");
                }
                writer.WriteEndDocument();
            }
        }

        #endregion
    }
}
