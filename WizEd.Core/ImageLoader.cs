/*
 * Loads a texture bitmap from the loaded BPK archives. The given path is placed under "textures/"
 * and its extension chooses the decoder. Null comes back when no archive holds the file or the
 * extension is not handled.
 */
using System;
using System.Drawing;
using System.IO;

namespace WizEd.Core
{
    public static class ImageLoader
    {
        public static Bitmap LoadImage(string path)
        {
            // Prefix with "textures"
            path = "textures/" + path;
            // The extension is upper-cased, so "wall.png" and "wall.PNG" both match the ".PNG"
            // case.
            string extension = Path.GetExtension(path).ToUpper();
            Image.BUZ.BUZFile file;

            Stream stream = BPKManager.GetFile(path);


            if (stream == null)
            {
                return null;
            }

            Bitmap bitmap = null;
            switch (extension)
            {
                case ".BUZ":
                    file = new Image.BUZ.BUZFile();

                    using (BinaryReader reader = new BinaryReader(stream))
                    {
                        file.LoadBUZ(reader);
                    }
                    bitmap = file.Image;
                    break;
                case ".BMP":
                case ".PNG":
                case ".JPG":
                case ".GIF":
                case ".EXIF":
                case ".TIFF":
                    // GDI+ needs the source stream to stay open while the Bitmap is in use, so it
                    // is not disposed here.
                    bitmap = new Bitmap(stream);
                    break;
                default:
                    stream.Dispose();
                    break;
            }
            return bitmap;
        }
    }
}
