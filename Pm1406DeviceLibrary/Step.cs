/*
 * XML-mapped wizard step holding a title, description, help text and a picture carried as Base64;
 * ToString returns the title.
 */
using System;
using System.Xml.Serialization;

namespace Pm1406DeviceLibrary
{
    [Serializable]
    public class Step
    {
        [XmlElement("title")]
        public string Title { get; set; }
        [XmlElement("description")]
        public string Description { get; set; }
        [XmlElement("help_text")]
        public string HelpText { get; set; }
        [XmlElement("picture")]
        public Picture Picture { get; set; }

        public override string ToString()
        {
            return Title;
        }
    }
}
