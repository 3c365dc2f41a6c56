/*
 * XML-mapped named dose-rate level, a title with a float value; ToString gives "title: value" with
 * the value formatted in the current culture.
 */
using System;
using System.Xml.Serialization;

namespace Pm1406DeviceLibrary
{
    [Serializable]
    public class DoseRateLevel
    {
        [XmlElement("title")]
        public string Title { get; set; }
        [XmlElement("value")]
        public float Value { get; set; }

        public override string ToString()
        {
            return Title + ": " + Value;
        }
    }
}
