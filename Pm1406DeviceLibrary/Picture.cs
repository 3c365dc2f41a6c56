/*
 * Holds an image as Base64 text in the file element for XML transport; the Image property decodes
 * that text on every read and re-encodes it on every write.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Xml.Serialization;

namespace Pm1406DeviceLibrary
{
    [Serializable]
    public class Picture
    {
        [XmlElement("content-type")]
        public string ContentType { get; set; }
        [XmlElement("name")]
        public string Name { get; set; }
        /// <summary>
        /// Ignored by the serializer, so only the Base64 file string travels in the XML.
        /// </summary>
        [XmlIgnore]
        public Image Image
        {
            get
            {
                byte[] bytes = Convert.FromBase64String(file);
                MemoryStream stream = new MemoryStream(bytes,0,bytes.Length);
                stream.Write(bytes,0,bytes.Length);
                return Image.FromStream(stream,true);
            }
            set
            {
                using (MemoryStream ms = new MemoryStream())
                {
                    // Encodes with a quality parameter of 85 using the second codec returned by
                    // GetImageEncoders, then replaces file with the Base64 of the encoded bytes.
                    EncoderParameters eps = new EncoderParameters(1);
                    eps.Param[0] = new EncoderParameter(Encoder.Quality, 85L);
                    ImageCodecInfo ici = ImageCodecInfo.GetImageEncoders()[1];

                    value.Save(ms, ici, eps);

                    file = Convert.ToBase64String(ms.ToArray());
                }
            }
        }

        [XmlElement("file")]
        public string file { get; set; }

        public override string ToString()
        {
            return Name;
        }
    }
}
