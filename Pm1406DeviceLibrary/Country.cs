/*
 * XML-mapped country record with title, ISO code and resource URI elements.
 */
using System;
using System.Xml.Serialization;

namespace Pm1406DeviceLibrary
{
    [Serializable]
    public class Country
    {
        [XmlElement("title")]
        public string Title { get; set; }
        [XmlElement("iso_code")]
        public string IsoCode { get; set; }
        [XmlElement("resource_uri")]
        public string ResourceUri { get; set; }

        /// <summary>
        /// Formats the title followed by the ISO code in parentheses with no space, e.g.
        /// "Title(AB)"; a null part becomes empty text.
        /// </summary>
        public override string ToString()
        {
            return Title + "(" + IsoCode + ")";
        }
    }
}
