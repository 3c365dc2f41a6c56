/*
 * XML-mapped activity group record with id, title and resource URI elements; ToString yields only
 * the title, which is null when the element was absent.
 */
using System;
using System.Xml.Serialization;

namespace Pm1406DeviceLibrary
{
    [Serializable]
    public class ActivityGroup
    {
        [XmlElement("id")]
        public int Id { get; set; }
        [XmlElement("title")]
        public string Title { get; set; }
        [XmlElement("resource_uri")]
        public string ResourceUri { get; set; }
        public override string ToString()
        {
            return Title;
        }
    }
}
