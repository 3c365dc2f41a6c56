using System.Xml.Serialization;
using Pm1406DeviceLibrary;

namespace PM1406.Utils
{
    /// <summary>
    /// XmlRoot element for WebServiceData
    /// </summary>
    [XmlRoot("response")]
    [System.Serializable]
    public class Response
    {
        /// <summary>
        /// Paging data shared by both response kinds; FETCH reads only Next.
        /// </summary>
        [XmlElement("meta")]
        public Meta Meta;
    }

    /// <summary>
    /// deserialized class for root element wich is not meta
    ///request standards
    /// </summary>
    [XmlRoot("response")]
    [System.Serializable]
    public class StandardResponse : Response
    {
        /// <summary>
        /// Maps the "objects" element holding repeated "object" entries onto Standard items.
        /// </summary>
        [XmlArrayItem(ElementName = "object")]
        [XmlArray("objects")]
        public System.Collections.Generic.List<Standard> Standards { get; set; }
    }

    /// <summary>
    /// deserialized class for root element wich is not meta
    ///request samples
    /// </summary>
    [XmlRoot("response")]
    [System.Serializable]
    public class SampleResponse : Response
    {
        /// <summary>
        /// Same "objects"/"object" layout as StandardResponse, but the items are samples.
        /// </summary>
        [XmlArray("objects")]
        [XmlArrayItem(ElementName = "object")]
        public System.Collections.Generic.List<Sample> Standards { get; set; }
    }

    /// <summary>
    /// Previous, TotalCount, Limit and Offset are deserialized but unused here.
    /// </summary>
    [System.Serializable]
    public class Meta
    {
        [XmlElement("next")]
        public string Next;
        [XmlElement("total_count")]
        public int TotalCount;
        [XmlElement("previous")]
        public string Previous;
        [XmlElement("limit")]
        public int Limit;
        [XmlElement("offset")]
        public int Offset;
    }
}
