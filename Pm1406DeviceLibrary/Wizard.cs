/*
 * XML-mapped wizard with a title, a software identifier, an id and an ordered list of steps;
 * ToString returns the title.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Pm1406DeviceLibrary
{
    [Serializable]
    public class Wizard
    {
        [XmlElement("title")]
        public string Title { get; set; }
        [XmlElement("software_id")]
        public string SoftwareID { get; set; }
        [XmlElement("id")]
        public int Id { get; set; }
        /// <summary>
        /// Steps are read from a steps wrapper with one object element each, kept in document
        /// order.
        /// </summary>
        [XmlArray("steps")]
        [XmlArrayItem(ElementName = "object")]
        public List<Step> Steps { get; set; }
        [XmlElement("resource_uri")]
        public string ResourceUri { get; set; }
        public override string ToString()
        {
            return Title;
        }
    }
}
